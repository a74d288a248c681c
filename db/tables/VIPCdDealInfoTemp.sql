CREATE TABLE VIPCdDealInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    name varchar(50),
    inTm datetime,
    inPic varchar(255),
    inDevAdr varchar(50),
    outTm datetime,
    outPic varchar(255),
    outDevAdr varchar(50),
    outUserCode varchar(10),
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    dealTag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (cdId)
);
