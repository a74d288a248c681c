CREATE TABLE DevConnDevInfo (
    devAdr varchar(50) NOT NULL,
    devName varchar(50),
    ParkID varchar(20),
    PRIMARY KEY (devAdr)
);
