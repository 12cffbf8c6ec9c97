<%@ Control Language="C#" AutoEventWireup="true" CodeFile="Paging.ascx.cs" Inherits="Admin_UserControls_Paging" %>
<asp:HiddenField ID="HFcurrentPageNum" runat="server" Value="1" />
<asp:HiddenField ID="HFPageSize" runat="server" Value="5" />
<asp:HiddenField ID="HFSums" runat="server" Value="0" />
<div id="QD" runat="server">
    共<%= sums %>条 第<%= currentPageNum %>/<%= SumPageNum %>页
    <asp:ImageButton ID="btnFirstPage" runat="server" AlternateText="首页" />
    <asp:ImageButton ID="btnPrePage" runat="server" AlternateText="上一页" />
    <asp:ImageButton ID="btnNaxtPage" runat="server" AlternateText="下一页" />
    <asp:ImageButton ID="btnLastPage" runat="server" AlternateText="末页" />
    <input type="text" id="txtpages" size="3" runat="server" />
    <asp:ImageButton ID="btnPages" runat="server" AlternateText="跳转" />
    每页<asp:DropDownList ID="pSize" runat="server" AutoPostBack="true">
        <asp:ListItem>5</asp:ListItem>
        <asp:ListItem>10</asp:ListItem>
        <asp:ListItem>20</asp:ListItem>
    </asp:DropDownList>条
</div>
