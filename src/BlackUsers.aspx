<%@ Page Language="C#" AutoEventWireup="true" CodeFile="BlackUsers.aspx.cs" Inherits="BlackUsers" %>
