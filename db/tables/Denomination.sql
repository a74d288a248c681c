CREATE TABLE Denomination (
    denominationID varchar(50) NOT NULL,
    currencyId varchar(50) NOT NULL,
    type varchar(10) NOT NULL,
    currencyType varchar(10) NOT NULL,
    denomination decimal(18,2) NOT NULL,
    isAvailable int NOT NULL DEFAULT 1,
    addMsg1 varchar(100),
    addMsg2 varchar(100),
    addMsg3 varchar(100),
    devDownAdr varchar(10),
    PRIMARY KEY (denominationID)
);
