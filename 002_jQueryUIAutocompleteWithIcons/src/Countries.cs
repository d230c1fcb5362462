/*
 * Plain data shape for one country row: identifier, display name and icon path.
 */
using System.Web;

namespace jQueryUIAutocompleteWithIcons
{
    public class Countries
    {
        public int Id { get; set; }
        public string CountryName { get; set; }

        public string IconPath { get; set; }
    }
}
