/*
 * Builds up to two filled-in print pages from an HTML template on the first load. Page_Load splits
 * the comma-separated card numbers, reads the template file and a style table from XML, and makes
 * a one-row table for each non-empty number with GetTableDataSource. GetPrintContent then replaces
 * each "[itemname]" placeholder in the template with that row's value, formatted by the item's
 * style row. Pages are counted into txt_printcount, and a client script calls doprint after a
 * short delay.
 */
namespace ExampleLodop
{
    using System;
    using System.Data;
    using System.Text;
    
    public partial class page_print : System.Web.UI.Page
    {
        public string KaPianBH
        {
            // When the parameter is absent, this returns an empty string, so Split yields one
            // empty element that Page_Load skips.
            get { return Request.QueryString["kapianbh"] ?? ""; }
        }

        /// <summary>
        /// 描述：生成下拉选单下拉框表格数据源
        /// </summary>
        /// <param name="as_dddwdatastring">格式：-1,请选择|1,疫苗|2,疾病</param>
        /// <returns></returns>
        private DataTable GetTableDDDW(string as_dddwdatastring)
        {
            // Parses "code,name|code,name" text into a codeid/codename table; "1,A|2,B" gives rows
            // (1,A) and (2,B).
            DataTable ddwTable = new DataTable();
            ddwTable.Columns.Add("codeid", typeof(string));
            ddwTable.Columns.Add("codename", typeof(string));
            string[] splitddd = as_dddwdatastring.Split('|');
            if (splitddd.Length > 0)
            {
                for (int i = 0; i < splitddd.Length; i++)
                {
                    string[] subitems = splitddd[i].Split(',');
                    // Entries with no comma are dropped, and any parts after the second comma are
                    // ignored.
                    if (subitems.Length >= 2)
                    {
                        ddwTable.Rows.Add(subitems[0], subitems[1]);
                    }
                }
            }
            return ddwTable;
        }

        /// <summary>
        /// 异苗卡数据源（模拟表）
        /// </summary>
        /// <param name="as_kapianbh">卡片编号</param>
        /// <returns></returns>
        private DataTable GetTableDataSource(string as_kapianbh)
        {
            // Only the two card numbers below produce a row; any other number returns an empty
            // table, so GetPrintContent leaves the template unchanged.
            DataTable tableDataSource = new DataTable();
            tableDataSource.Columns.Add("kapianbh", typeof(string));
            tableDataSource.Columns.Add("xingming", typeof(string));
            tableDataSource.Columns.Add("xingbie", typeof(string));
            tableDataSource.Columns.Add("chushengrq", typeof(DateTime));
            tableDataSource.Columns.Add("zhengzhimm", typeof(string));
            tableDataSource.Columns.Add("xianzhuzhi", typeof(string));
            tableDataSource.Columns.Add("sheng", typeof(string));
            tableDataSource.Columns.Add("shi", typeof(string));
            tableDataSource.Columns.Add("qu", typeof(string));
            if (as_kapianbh == "20110429001")
            {
                tableDataSource.Rows.Add("20110429001", "测试姓名1", "1", DateTime.Now.AddYears(-10), "2", "", "1", "11", "111");
            }
            else if (as_kapianbh == "20110429002")
            {
                tableDataSource.Rows.Add("20110429002", "测试姓名2", "2", DateTime.Now.AddYears(-20), "1", "", "1", "11", "112");
            }
            return tableDataSource;
        }

        /// <summary>
        /// 生成若干个&nbsp;
        /// </summary>
        /// <param name="ai_length">个数，小于等于0按照1处理</param>
        /// <returns></returns>
        public string GetStringNbspByLength(int ai_length)
        {
            int nbspNumber = 0;
            // Zero or negative counts still produce one &nbsp;, so the result is never empty.
            if (ai_length <= 0)
            {
                nbspNumber = 1;
            }
            else
            {
                nbspNumber = ai_length;
            }
            StringBuilder sbNbspString = new StringBuilder();
            // Emits the entity nbspNumber times; 3 gives "&nbsp;&nbsp;&nbsp;".
            for (int i = 0; i < nbspNumber; i++)
            {
                sbNbspString.Append("&nbsp;");
            }
            return sbNbspString.ToString();
        }
        
        /// <summary>
        /// 为项目子项值添加下划线
        /// </summary>
        /// <param name="as_itemvalue"></param>
        /// <returns></returns>
        public string AddItemValueBottomLine(string as_itemvalue)
        {
            // The value is concatenated without encoding, so markup already in it, such as
            // checkbox HTML, is kept inside the underlined label.
            return "<label style=\"border-bottom:1px solid black;\">" + as_itemvalue + "</label>";
        }

        /// <summary>
        /// 描述：根据模板和数据生成打印内容
        /// </summary>
        /// <param name="as_printtemplate">模板内容</param>
        /// <param name="atable_data">数据表（一笔数据）</param>
        /// <param name="atable_printstyle">打印样式</param>
        /// <returns></returns>
        public string GetPrintContent(string as_printtemplate, DataTable atable_data, DataTable atable_printstyle)
        {
            // Returns the template untouched if either table is null or empty; only the first data
            // row is ever read.
            string strPrintContent = as_printtemplate;
            if (atable_data == null || atable_data.Rows.Count <= 0) { return strPrintContent; }
            if (atable_printstyle == null || atable_printstyle.Rows.Count <= 0) { return strPrintContent; }
            foreach (DataRow printStyleRow in atable_printstyle.Rows)
            {
                string itemName = printStyleRow["itemname"].ToString();
                string itemParentName = printStyleRow["itemparename"].ToString();
                string printStyle = printStyleRow["printstyle"].ToString();
                string printFormat = printStyleRow["printformat"].ToString();
                string dataSource = printStyleRow["datasource"].ToString();
                string bottomline = printStyleRow["bottomline"].ToString();
                // The bottomline text must be something Convert.ToBoolean accepts, such as True or
                // False; any other text, including empty, throws.
                bool isBottomline = Convert.ToBoolean(bottomline);
                DataTable ddwTable = null;
                string codeValue = "";
                // A style row is skipped, and its placeholder is left in place, unless the data
                // has a column of the same name; this holds even for comboitem parents, whose own
                // value is then replaced.
                if (atable_data.Columns.Contains(itemName))
                {
                    codeValue = atable_data.Rows[0][itemName].ToString();
                    // A textbox item prints its raw value.
                    if (printStyle == "textbox")
                    {
                    }
                    else if (printStyle == "dropdownlist")
                    {
                        ddwTable = GetTableDDDW(dataSource);
                        // Quotes are doubled so the value can sit inside the Select filter; with
                        // source "1,A|2,B", code "2" becomes "B", and an unmatched code stays as
                        // it is.
                        DataRow[] drDDD = ddwTable.Select("codeid = '" + codeValue.Replace("'", "''") + "'");
                        if (drDDD.Length > 0)
                        {
                            codeValue = drDDD[0]["codename"].ToString();
                        }
                    }
                    else if (printStyle == "datetime")
                    {
                        // The stored text is parsed back to a DateTime with the current culture
                        // and reformatted with printformat; an empty value throws.
                        DateTime dataDateTime = Convert.ToDateTime(codeValue);
                        codeValue = dataDateTime.ToString(printFormat);
                    }
                    else if (printStyle == "checkboxlist")
                    {
                        ddwTable = GetTableDDDW(dataSource);
                        StringBuilder sbCheckBox = new StringBuilder();
                        // Builds one checkbox per option and checks the one whose codeid equals
                        // the raw value; value "2" with "1,A|2,B" gives an unchecked A and a
                        // checked B.
                        foreach (DataRow ddwRow in ddwTable.Rows)
                        {
                            string checkboxValue = ddwRow["codeid"].ToString();
                            string checkboxText = ddwRow["codename"].ToString();
                            if (checkboxValue == codeValue)
                            {
                                sbCheckBox.Append("<input type=\"checkbox\" checked=\"checked\" />" + checkboxText);
                            }
                            else
                            {
                                sbCheckBox.Append("<input type=\"checkbox\" />" + checkboxText);
                            }
                        }
                        codeValue = sbCheckBox.ToString();
                    }
                    else if (printStyle == "comboitem")
                    {
                        // Child rows are the style rows whose itemparename equals this item, taken
                        // in table order, and their values fill {0}, {1} and so on in printFormat.
                        DataRow[] drsParent = atable_printstyle.Select("itemparename = '" + itemName.Replace("'", "''") + "'");
                        if (drsParent.Length > 0)
                        {
                            string[] comboitemnames = new string[drsParent.Length];
                            for (int i = 0; i < drsParent.Length; i++)
                            {
                                string itemname_child_i = drsParent[i]["itemname"].ToString();
                                string printstyle_child_i = drsParent[i]["printstyle"].ToString();
                                string printformat_child_i = drsParent[i]["printformat"].ToString();
                                string codevalue_child_i = "";
                                // A child with no matching column leaves a null slot, which
                                // string.Format renders as empty text.
                                if (atable_data.Columns.Contains(itemname_child_i))
                                {
                                    codevalue_child_i = atable_data.Rows[0][itemname_child_i].ToString();
                                    // Only dropdownlist children are translated to names; children
                                    // with any other style contribute their raw value.
                                    if (printstyle_child_i == "dropdownlist")
                                    {
                                        string dataSourceChildren = drsParent[i]["datasource"].ToString();
                                        DataTable ddwTableChildren = GetTableDDDW(dataSourceChildren);
                                        DataRow[] drDDDChildren = ddwTableChildren.Select("codeid = '" + codevalue_child_i.Replace("'", "''") + "'");
                                        if (drDDDChildren.Length > 0)
                                        {
                                            codevalue_child_i = drDDDChildren[0]["codename"].ToString();
                                        }
                                    }
                                    comboitemnames[i] = codevalue_child_i;
                                }
                            }
                            // With children resolving to X, Y and Z, format "{0}-{1}-{2}" gives
                            // "X-Y-Z"; a placeholder index past the child count throws
                            // FormatException. With no children, the raw value is kept.
                            codeValue = string.Format(printFormat, comboitemnames);
                        }
                    }
                    #region 添加单元格下划线
                    // The underline is applied after formatting, so it wraps the finished text,
                    // checkbox markup included.
                    if (isBottomline)
                    {
                        codeValue = AddItemValueBottomLine(codeValue);
                    }
                    #endregion
                    // Every occurrence of the bracketed name is replaced, and later style rows
                    // work on the already-substituted text.
                    strPrintContent = strPrintContent.Replace("[" + itemName + "]", codeValue);
                }
            }
            return strPrintContent;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The work runs only on the initial GET; on a postback the handler does nothing.
            if (!IsPostBack)
            {
                string[] strKaPianBH = KaPianBH.Split(',');
                string htmlPath = Server.MapPath("~/html_template.htm");
                // The template is read once and reused for each card; GetPrintContent returns a
                // new string and leaves htmlContent unchanged.
                System.IO.StreamReader sr = new System.IO.StreamReader(htmlPath);
                string htmlContent = sr.ReadToEnd();
                sr.Close();
                int printPageCount = 0;
                if (strKaPianBH.Length > 0)
                {
                    string xmlPath = Server.MapPath("~/DataAreaPrintStyle.xml");
                    DataSet dsDataAreaPrintStyle = new DataSet();
                    dsDataAreaPrintStyle.ReadXml(xmlPath);
                    // The style table is the DataSet table named "second" inferred from the XML;
                    // if there is none, this is null and every page is the bare template.
                    DataTable dataareaprintstyle = dsDataAreaPrintStyle.Tables["second"];
                    for (int i = 0; i < strKaPianBH.Length; i++)
                    {
                        string kapianbh = strKaPianBH[i];
                        // Empty entries, as in "a,,b" or from a trailing comma, are skipped and
                        // not counted.
                        if (string.IsNullOrEmpty(kapianbh))
                        {
                            continue;
                        }
                        printPageCount++;
                        DataTable tableDataSource = GetTableDataSource(kapianbh);
                        string strPrintContent = GetPrintContent(htmlContent, tableDataSource, dataareaprintstyle);
                        // The counter gives each card's position among the non-empty numbers: the
                        // first goes to div_printcontent1, the second to div_printcontent2, and
                        // any later card is counted but not placed.
                        switch (printPageCount)
                        {
                            case 1:
                                div_printcontent1.InnerHtml = strPrintContent;
                                break;
                            case 2:
                                div_printcontent2.InnerHtml = strPrintContent;
                                break;
                        }
                    }
                }
                // The count is written even when it is zero.
                txt_printcount.Text = printPageCount.ToString();
                // The block is wrapped in script tags and registered under key "ss", and it calls
                // doprint after 100 milliseconds.
                string scriptString = "setTimeout('doprint()',100);";
                ClientScript.RegisterClientScriptBlock(GetType(), "ss", scriptString, true);
            }
        }
    }
}
