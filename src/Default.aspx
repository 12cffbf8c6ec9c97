<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="_Default" %>
<%@ Register TagPrefix="uc" TagName="DDL" Src="DDLControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Radio" Src="RadioControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="Paging.ascx" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用户控件示例</title></head>
<body>
<form id="form1" runat="server">
    分类: <uc:DDL ID="ddlCategory" runat="server" TableName="Category" TextValue="Id" TextFild="Name" SqlWhere="IsShow = 1" DefaultSelectID="2" />
    置顶: <uc:Radio ID="radTop" runat="server" IsText="是" NoText="否" defaultChecked="1" />
    <asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnReset" runat="server" Text="重置" OnClick="btnReset_Click" />
    <asp:Button ID="btnNo" runat="server" Text="选否" OnClick="btnNo_Click" />
    <asp:Label ID="lblResult" runat="server" />
    <asp:GridView ID="gvArticle" runat="server">
        <Columns>
            <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="CategoryId,IsTop" DataNavigateUrlFormatString="Default.aspx?cat={0}&amp;top={1}" />
            <asp:HyperLinkField Text="查看" DataNavigateUrlFields="CategoryId,IsTop" DataNavigateUrlFormatString="Default.aspx?cat={0}&amp;top={1}&amp;view=1" />
        </Columns>
    </asp:GridView>
    <uc:Paging ID="pager" runat="server" tableName="Article" keyFiled="Id" selFiled="CategoryId" showField="Id, Title, CategoryId, IsTop"
        OnFirstClick="BindGrid" OnEventPreClick="BindGrid" OnEventNextClick="BindGrid" OnEventLastClick="BindGrid" OnEventGetClick="BindGrid" OnEventPageSizeClick="BindGrid" />
</form>
</body>
</html>
