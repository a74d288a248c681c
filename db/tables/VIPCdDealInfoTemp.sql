CREATE TABLE VIPCdDealInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    pcName varchar(50),
    userName varchar(50),
    tag int NOT NULL DEFAULT 0,
    dealTm datetime,
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (cdId)
);
