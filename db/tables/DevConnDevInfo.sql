CREATE TABLE DevConnDevInfo (
    devAdr varchar(50) NOT NULL,
    ParkID varchar(20),
    PRIMARY KEY (devAdr)
);
