<%@ WebService Language="C#" CodeBehind="CountriesService.cs" Class="jQueryUIAutocompleteWithIcons.CountriesService" %>
