CREATE TABLE DevConnDevInfo (
    devAdr varchar(50),
    devName varchar(50),
    ParkingAreaID varchar(50),
    KEY (devAdr)
);
