<%@ Control Language="C#" AutoEventWireup="false" Inherits="SimpleUserControl.TWebUserControl1" %>
<span><%= Text %></span>
