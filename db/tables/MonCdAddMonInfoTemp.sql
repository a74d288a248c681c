-- Top-ups of monthly cards (the validity each top-up buys runs from st_tm to ov_tm).
CREATE TABLE MonCdAddMonInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    doTm datetime,
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    PresentPay decimal(18,2) NOT NULL DEFAULT 0,
    cashierCode varchar(50),
    payPcAdr varchar(50),
    st_tm datetime,
    ov_tm datetime,
    dealStyle int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (cdId)
);
