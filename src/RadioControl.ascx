<%@ Control Language="C#" AutoEventWireup="true" CodeFile="RadioControl.ascx.cs" Inherits="Admin_UserControls_RadioControl" %>
<input type="radio" id="isUse" name="isUse" value="1" runat="server" /><input type="text" id="isTxt" readonly="readonly" size="4" runat="server" />
<input type="radio" id="noUse" name="isUse" value="0" runat="server" /><input type="text" id="noTxt" readonly="readonly" size="4" runat="server" />
