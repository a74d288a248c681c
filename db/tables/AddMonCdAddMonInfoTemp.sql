-- Top-ups of stored-value (AddMonCd) cards.
CREATE TABLE AddMonCdAddMonInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    doTm datetime,
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    cashierCode varchar(50),
    payPcAdr varchar(50),
    st_tm datetime,
    ov_tm datetime,
    PRIMARY KEY (id),
    KEY (cdId)
);
