CREATE TABLE PayStation (
    ID int NOT NULL AUTO_INCREMENT,
    PayStationID varchar(50),
    Name varchar(50),
    SerialNumber varchar(50),
    Type varchar(10),
    ParkingAreaID varchar(20),
    HeartbeatInterval int NOT NULL DEFAULT 0,
    LeaveTm int NOT NULL DEFAULT 0,
    DelState int NOT NULL DEFAULT 0,
    IsCenter int NOT NULL DEFAULT 0,
    DevIP varchar(20),
    ParkInfoID varchar(50),
    State int NOT NULL DEFAULT 0,
    HardwareStatus varchar(50),
    HeartbeatTm datetime,
    PRIMARY KEY (ID)
);
