<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeFile="TableSpace.aspx.cs" Inherits="TableSpace" %>

<asp:content id="Content1" contentplaceholderid="content" runat="Server">
    <div class="container-fluid main-content">
        <div class="page-title clearfix">
            <h4><i></i>系统管理 / 表空间</h4>
        </div>
        <table class="table display wrapper">
            <%=RenderTableSpaceTable()%>
        </table>
    </div>
</asp:content>
