<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="page_main.aspx.cs" Inherits="ExampleLodop.page_main" %>

<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>卡片打印</title>
    <script type="text/javascript">
        // 打开打印页面，卡片编号为所勾选卡片的编号，以','连接。
        function openprint() {
            var kapianbh = [];
            var ids = ["cbx_kapianbh1", "cbx_kapianbh2"];
            for (var i = 0; i < ids.length; i++) {
                if (document.getElementById(ids[i]).checked) {
                    kapianbh.push(document.querySelector("label[for='" + ids[i] + "']").innerHTML);
                }
            }
            window.open("page_print.aspx?kapianbh=" + kapianbh.join(","));
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbl_kapianbh" runat="server" Text="卡片编号"></asp:Label>
        <asp:CheckBox ID="cbx_kapianbh1" runat="server" Text="20110429001" />
        <asp:CheckBox ID="cbx_kapianbh2" runat="server" Text="20110429002" />
        <asp:Button ID="btn_print" runat="server" Text="打印" OnClientClick="return openprint();" />
    </form>
</body>
</html>
