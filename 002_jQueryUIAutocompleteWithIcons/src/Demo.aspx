<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Demo.aspx.cs" Inherits="jQueryUIAutocompleteWithIcons.Demo" %>

<!DOCTYPE html>
<html>
<head>
    <title>Countries</title>
    <link href="../../node_modules/jquery-ui/dist/themes/base/jquery-ui.min.css" rel="stylesheet" />
    <script src="../../node_modules/jquery/dist/jquery.min.js"></script>
    <script src="../../node_modules/jquery-ui/dist/jquery-ui.min.js"></script>
    <script>
        $(function () {
            $('#txtCountry').autocomplete({
                source: function (request, response) {
                    $.post('CountriesService.asmx/GetCountriesDetails', { term: request.term }, function (countries) {
                        response($.map(countries, function (country) {
                            return { value: country.CountryName, icon: country.IconPath };
                        }));
                    }, 'json');
                }
            }).autocomplete('instance')._renderItem = function (ul, item) {
                var icon = $('<img>', { src: item.icon, width: 16, height: 16 });
                return $('<li>').append($('<div>').text(' ' + item.value).prepend(icon)).appendTo(ul);
            };
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="text" id="txtCountry" />
    </form>
</body>
</html>
