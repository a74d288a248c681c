-- Entries and exits of VIP cards, with the card holder's name.
CREATE TABLE VIPCdDealInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    name varchar(50),
    inTm datetime,
    inDevAdr varchar(50),
    outTm datetime,
    outDevAdr varchar(50),
    outUserCode varchar(50),
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    inPic varchar(255),
    outPic varchar(255),
    dealTag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (cdId)
);
