<%@ Page Language="C#" AutoEventWireup="false" Inherits="WebForm1.TWebForm1" %>
<%@ Register TagPrefix="uc" TagName="SimpleUserControl" Src="SimpleUserControl.ascx" %>
<html>
<head><title>WebForm1</title></head>
<body>
  <form runat="server">
    <uc:SimpleUserControl runat="server" Text="Hello from the user control" />
  </form>
</body>
</html>
