CREATE TABLE ControlCard (
    CardAddress int NOT NULL AUTO_INCREMENT,
    CardType int,
    CommunicationMode int,
    ScreemHeight int,
    ScreemWidth int,
    SerialBaud varchar(10),
    SerialNum int,
    NetPort int,
    IpAddress varchar(20),
    addStr1 varchar(20),
    addStr2 varchar(50),
    LEDColor varchar(20),
    SoundVolume int,
    PRIMARY KEY (CardAddress)
);
