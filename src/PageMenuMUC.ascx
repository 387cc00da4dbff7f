<%@ Control Language="C#" AutoEventWireup="true" Inherits="PageMenuMUC" %>
<asp:BulletedList ID="blPageMenu" runat="server" DisplayMode="HyperLink" EnableViewState="false" />
