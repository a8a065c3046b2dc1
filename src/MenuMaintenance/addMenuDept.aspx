<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addMenuDept.aspx.cs" Inherits="MenuDeptSetting_addMenuDept" %>
<!DOCTYPE html>
<html>
<head>
    <title>Menu Department</title>
</head>
<body>
    <form id="frmAddMenuDept" runat="server">
        <h1><asp:Label ID="Label1" runat="server" /></h1>
        <p><asp:Label ID="Label2" runat="server" /> <asp:TextBox ID="txtMenuDeptID" runat="server" /></p>
        <p><asp:Label ID="Label3" runat="server" /> <asp:TextBox ID="txtNameDefault" runat="server" /></p>
        <p><asp:Label ID="Label4" runat="server" /> <asp:TextBox ID="txtName1" runat="server" /></p>
        <p><asp:Label ID="Label5" runat="server" /> <asp:TextBox ID="txtName2" runat="server" /></p>
        <p><asp:Label ID="Label6" runat="server" /> <asp:TextBox ID="txtDeptOrder" runat="server" /></p>
        <p>
            <asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
            <input type="button" id="btnCancel" runat="server" onclick="history.back()" />
        </p>
        <div id="previousPage" runat="server"></div>
    </form>
</body>
</html>
