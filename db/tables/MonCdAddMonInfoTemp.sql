CREATE TABLE MonCdAddMonInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    doTm datetime,
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    PresentPay decimal(18,2) NOT NULL DEFAULT 0,
    cashierCode varchar(50),
    payPcAdr varchar(50),
    dealStyle int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (cdId)
);
