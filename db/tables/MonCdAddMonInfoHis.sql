CREATE TABLE MonCdAddMonInfoHis (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    doTm datetime,
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    PresentPay decimal(18,2) NOT NULL DEFAULT 0,
    cashierCode varchar(10),
    payPcAdr varchar(50),
    dealStyle int NOT NULL DEFAULT 0,
    st_tm datetime,
    ov_tm datetime,
    statDate datetime,
    PRIMARY KEY (id),
    KEY (cdId)
);
