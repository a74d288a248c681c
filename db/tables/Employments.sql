CREATE TABLE Employments (
    uCode varchar(50) NOT NULL,
    uName varchar(50),
    RoleID varchar(50),
    uRole_id int,
    uPwd varchar(20),
    uPhoto varchar(100),
    uStatus int NOT NULL DEFAULT 0,
    uAreaType int NOT NULL DEFAULT 0,
    isAdmin int NOT NULL DEFAULT 0,
    ParkID varchar(45),
    IsMemory int NOT NULL DEFAULT 0,
    token varchar(50),
    devId varchar(50),
    PRIMARY KEY (uCode)
);
