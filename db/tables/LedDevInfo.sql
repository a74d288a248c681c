CREATE TABLE LedDevInfo (
    showType varchar(20) NOT NULL,
    ParkID varchar(45) NOT NULL DEFAULT '',
    inWord varchar(50),
    outWord varchar(50),
    thirdWord varchar(50),
    insecondWord varchar(50),
    PRIMARY KEY (showType, ParkID)
);
