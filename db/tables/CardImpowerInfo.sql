CREATE TABLE CardImpowerInfo (
    id int NOT NULL AUTO_INCREMENT,
    OpreateType varchar(50),
    CardType varchar(50),
    CardCode varchar(50),
    CheckInTm datetime,
    CheckOutTm datetime,
    CheckDays int,
    ExpectTm datetime,
    AddMsg varchar(50),
    Remark varchar(200),
    RoomNo varchar(50),
    PRIMARY KEY (id),
    KEY (CardCode)
);
