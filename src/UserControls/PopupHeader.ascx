<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControls_PopupHeader" %>
<div id="divTopHeader" runat="server" class="grdHead">
    <b><%= Page.Title %></b> <a href="javascript:window.close();">Close</a>
</div>
