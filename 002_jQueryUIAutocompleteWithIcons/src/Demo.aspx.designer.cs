namespace jQueryUIAutocompleteWithIcons
{
    public partial class Demo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
