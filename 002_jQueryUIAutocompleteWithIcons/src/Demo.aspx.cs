/*
 * Code-behind for the Demo page, adding no server logic: its load handler is empty.
 */
using System;
using System.Web.Security;
using System.Web.UI;

namespace jQueryUIAutocompleteWithIcons
{
    
    public partial class Demo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
