<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_MarginReport" %>
<%@ Register Src="~/UserControls/PopupHeader.ascx" TagName="PopupHeader" TagPrefix="uc" %>
<%@ Register Src="~/PageMenuMUC.ascx" TagName="PageMenuMUC" TagPrefix="uc" %>
<%@ Register Src="~/FTReportGridUC.ascx" TagName="FTReportGridUC" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Margin Report</title>
    <%= strCSS %>
</head>
<body>
    <form id="frmMarginReport" runat="server">
        <uc:PopupHeader ID="PopupHeader1" runat="server" />
        <uc:PageMenuMUC ID="PMUC1" runat="server" />
        <input type="hidden" id="hidRptType" runat="server" />
        <ft:FTWebLabel ID="lblMessage" runat="server" />
        <table>
            <tr>
                <td><ft:FTWebLiteral ID="reporttype" runat="server" Text="Report Type" /></td>
                <td>
                    <asp:RadioButtonList ID="rdReportType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true"
                        OnSelectedIndexChanged="rdReportType_SelectedIndexChanged">
                        <asp:ListItem Value="1" Text="Overall" Selected="True" />
                        <asp:ListItem Value="2" Text="Segment wise" />
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td><ft:FTWebLiteral ID="exch" runat="server" Text="Select" /> <%= strExchangeCaption %></td>
                <td><select id="cmbPeriodicity" runat="server"></select></td>
            </tr>
            <tr>
                <td></td>
                <td><ft:FTWebButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></td>
            </tr>
        </table>
        <div id="ocDiv" runat="server">
            <asp:MultiView ID="mvMarginReport" runat="server">
                <asp:View ID="vReport1" runat="server">
                    <uc:FTReportGridUC ID="FTReportGridUC1" runat="server" />
                </asp:View>
                <asp:View ID="vReport2" runat="server">
                    <uc:FTReportGridUC ID="FTReportGridUC2" runat="server" />
                </asp:View>
            </asp:MultiView>
        </div>
    </form>
</body>
</html>
