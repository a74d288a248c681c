CREATE TABLE DevConnDevInfo (
    devAdr varchar(50) NOT NULL,
    ParkID varchar(20),
    devName varchar(50),
    areaKd1_id int,
    PRIMARY KEY (devAdr)
);
