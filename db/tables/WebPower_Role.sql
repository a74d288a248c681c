CREATE TABLE WebPower_Role (
    ID int NOT NULL AUTO_INCREMENT,
    RoleID varchar(50),
    RoleName varchar(50),
    RolePages varchar(5000),
    RolePages_m varchar(5000),
    RolePages_Rpt varchar(5000),
    Status int,
    PRIMARY KEY (ID)
);
