CREATE TABLE TmpCdInOutInfoHis (
    id int NOT NULL AUTO_INCREMENT,
    cd_id varchar(50),
    inTm datetime,
    phone varchar(20),
    inCarNo varchar(20),
    inDevAdr varchar(50),
    inUserCode varchar(50),
    outTm datetime,
    shouldPay decimal(18,2),
    realPay decimal(18,2),
    ParkID varchar(50),
    PRIMARY KEY (id),
    KEY (inCarNo)
);
