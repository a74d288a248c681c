CREATE TABLE Currency (
    currencyID varchar(50) NOT NULL,
    currencyName varchar(50) NOT NULL,
    currencySymbol varchar(50),
    exchangeRate decimal(18,4),
    isMajor int NOT NULL DEFAULT 0,
    addMsg1 varchar(100),
    addMsg2 varchar(100),
    addMsg3 varchar(100),
    devDownAdr varchar(10),
    PRIMARY KEY (currencyID)
);
