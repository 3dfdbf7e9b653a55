/*
 * Code-behind for a page whose load handler does no work.
 */
namespace ExampleLodop
{
    using System;
    
    public partial class page_main : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
