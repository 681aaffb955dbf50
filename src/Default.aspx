<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="MangoMONGO._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    Name: <asp:TextBox ID="txtName" runat="server" /><br />
    Department: <asp:TextBox ID="txtDepartment" runat="server" /><br />
    Age: <asp:TextBox ID="txtAge" runat="server" /><br />
    Salary: <asp:TextBox ID="txtSalary" runat="server" /><br />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <asp:Label ID="lblResponse" runat="server" Visible="false" EnableViewState="false" Text="Saved with id " />
</asp:Content>
