<%@ Control Language="C#" AutoEventWireup="true" CodeFile="DDLControl.ascx.cs" Inherits="Admin_UserControls_DDLControl" %>
<select id="ddl" runat="server"></select>
