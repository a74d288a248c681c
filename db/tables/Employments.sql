CREATE TABLE Employments (
    uCode varchar(50) NOT NULL,
    RoleID varchar(50),
    PRIMARY KEY (uCode)
);
