<%@ Page Title="About" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="MangoMONGO.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:GridView ID="grdListEmployee" runat="server" AutoGenerateColumns="false" DataKeyNames="Id"
        OnRowEditing="grdListEmployee_RowEditing" OnRowUpdating="grdListEmployee_RowUpdating" OnRowCancelingEdit="grdListEmployee_RowCancelingEdit">
        <Columns>
            <asp:CommandField ShowEditButton="true" />
            <asp:TemplateField HeaderText="Name">
                <ItemTemplate><%# Eval("Name") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtName" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Department">
                <ItemTemplate><%# Eval("Department") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtDepartment" runat="server" Text='<%# Eval("Department") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Age">
                <ItemTemplate><%# Eval("Age") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtAge" runat="server" Text='<%# Eval("Age") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Salary">
                <ItemTemplate><%# Eval("Salary") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtSalary" runat="server" Text='<%# Eval("Salary") %>' /></EditItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
