CREATE TABLE TmpCdInOutInfoHis (
    id int NOT NULL AUTO_INCREMENT,
    cd_id varchar(50),
    inTm datetime,
    phone varchar(20),
    inCarNo varchar(20),
    inDevAdr varchar(50),
    outTm datetime,
    outDevAdr varchar(50),
    leaveTm int,
    shouldPay decimal(18,2),
    realPay decimal(18,2),
    cashierCode varchar(50),
    payTm datetime,
    payPcAdr varchar(50),
    payTag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (inCarNo)
);
