CREATE TABLE Employments (
    uCode varchar(50) NOT NULL,
    uName varchar(50),
    RoleID varchar(50),
    PRIMARY KEY (uCode)
);
