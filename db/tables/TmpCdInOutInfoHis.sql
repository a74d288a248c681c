CREATE TABLE TmpCdInOutInfoHis (
    id int NOT NULL AUTO_INCREMENT,
    inTm datetime,
    phone varchar(20),
    inCarNo varchar(20),
    outTm datetime,
    shouldPay decimal(18,2),
    realPay decimal(18,2),
    PRIMARY KEY (id),
    KEY (inCarNo)
);
