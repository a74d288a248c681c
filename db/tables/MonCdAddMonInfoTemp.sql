CREATE TABLE MonCdAddMonInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    doTm datetime,
    shouldPay decimal(18,2),
    realPay decimal(18,2),
    PresentPay decimal(18,2),
    cashierCode varchar(10),
    payPcAdr varchar(50),
    st_tm datetime,
    ov_tm datetime,
    dealStyle int,
    PRIMARY KEY (id),
    KEY (cdId)
);
