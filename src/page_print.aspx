<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="page_print.aspx.cs" Inherits="ExampleLodop.page_print" %>

<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>打印</title>
    <script type="text/javascript" src="LodopFuncs.js"></script>
    <script type="text/javascript">
        // 每个已填写的打印区域作为一页交给打印控件；只有两个打印区域。
        function doprint() {
            var LODOP = getLodop();
            var printcount = parseInt(document.getElementById("txt_printcount").value, 10);
            LODOP.PRINT_INIT("打印卡片");
            for (var i = 1; i <= printcount && i <= 2; i++) {
                LODOP.NEWPAGE();
                LODOP.ADD_PRINT_HTM(0, 0, "100%", "100%", document.getElementById("div_printcontent" + i).innerHTML);
            }
            LODOP.PRINT();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txt_printcount" runat="server" style="display:none"></asp:TextBox>
        <div id="div_printcontent1" runat="server"></div>
        <div id="div_printcontent2" runat="server"></div>
    </form>
</body>
</html>
