<%@ Control Language="C#" %>
<asp:Label ID="InUserControl" runat="server" Text="Inside the user control" />
