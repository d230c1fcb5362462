CREATE TABLE tblCountries (Id int PRIMARY KEY, CountryName nvarchar(100), IconPath nvarchar(200))
GO
INSERT INTO tblCountries (Id, CountryName, IconPath) VALUES
(1, 'India', 'Images/blank.png'),
(2, 'Indonesia', 'Images/blank.png'),
(3, 'Iran', 'Images/blank.png'),
(4, 'Ireland', 'Images/blank.png'),
(5, 'Italy', 'Images/blank.png'),
(6, 'Japan', 'Images/blank.png')
GO
CREATE PROCEDURE spGetCountriesDetailsWithIcons
@term nvarchar(100)
AS
SELECT Id, CountryName, IconPath FROM tblCountries WHERE CountryName LIKE CONCAT(@term, '%')
GO
