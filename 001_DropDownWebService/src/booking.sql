CREATE TABLE tblStopageMeta (Id int PRIMARY KEY, Stopage nvarchar(100))
GO
INSERT INTO tblStopageMeta (Id, Stopage) VALUES (1, 'Dhaka'), (2, 'Comilla'), (3, 'Chittagong'), (4, 'Sylhet')
GO
