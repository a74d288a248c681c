CREATE TABLE PcPlateIdentify (
    id int NOT NULL AUTO_INCREMENT,
    pcAdr varchar(10),
    videoCode varchar(10),
    devAdr varchar(10),
    devIP varchar(50),
    msg varchar(50),
    CameraSerialno varchar(50),
    status int NOT NULL DEFAULT 0,
    ParkID varchar(50),
    CameraType int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
