-- The LED texts of each pay station (ID is its PayStationID).
CREATE TABLE PayStation_LEDScreen (
    ID varchar(50) NOT NULL,
    LedNormal varchar(50),
    LedMaintain varchar(50),
    AdvertisContent varchar(50),
    PRIMARY KEY (ID)
);
