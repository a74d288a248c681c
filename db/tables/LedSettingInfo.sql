CREATE TABLE LedSettingInfo (
    cardNum varchar(10) NOT NULL,
    cardName varchar(50),
    CommunicationMode varchar(10),
    screenWidth varchar(10),
    screenHeight varchar(10),
    serialBaund varchar(10),
    serialNum varchar(10),
    ipAddress varchar(50),
    PRIMARY KEY (cardNum)
);
