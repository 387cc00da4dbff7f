<%@ Control Language="C#" AutoEventWireup="true" Inherits="FTReportGridUC" %>
<div id="divToolbar" runat="server">
    <asp:ImageButton ID="btnExcel" runat="server" AlternateText="Excel" OnClick="btnExport_Click" />
    <asp:ImageButton ID="btnCSV" runat="server" AlternateText="CSV" OnClick="btnExport_Click" />
    <asp:ImageButton ID="btnPrint" runat="server" AlternateText="Print" OnClientClick="window.print(); return false;" />
    <asp:ImageButton ID="btnEmail" runat="server" AlternateText="Email" OnClick="btnEmail_Click" />
</div>
<asp:GridView ID="gvReport" runat="server" ShowFooter="true" AllowPaging="true" HeaderStyle-CssClass="grdHead"
    RowStyle-CssClass="grdRows" AlternatingRowStyle-CssClass="grdAltRows" FooterStyle-CssClass="grdHead"
    OnRowDataBound="gvReport_RowDataBound" OnPageIndexChanging="gvReport_PageIndexChanging" />
