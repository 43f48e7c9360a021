<%@ Control Language="C#" Inherits="Portal.Basic.BaseWidget" %>
<asp:Panel ID="SettingContainer" runat="server" OnLoad="BindSettingValues">
    <asp:TextBox ID="Title" runat="server" />
    <asp:CheckBox ID="ShowDate" runat="server" Text="显示日期" />
    <asp:DropDownList ID="Color" runat="server">
        <asp:ListItem Value="red" />
        <asp:ListItem Value="blue" />
    </asp:DropDownList>
    <asp:CheckBoxList ID="Days" runat="server">
        <asp:ListItem Value="Mon" />
        <asp:ListItem Value="Tue" />
        <asp:ListItem Value="Wed" />
    </asp:CheckBoxList>
</asp:Panel>
