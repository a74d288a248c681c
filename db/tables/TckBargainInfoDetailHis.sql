CREATE TABLE TckBargainInfoDetailHis (
    id int NOT NULL AUTO_INCREMENT,
    serialNum varchar(50),
    tckCode varchar(50),
    payTm datetime,
    payPcAdr varchar(50),
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    realPay decimal(18,2) NOT NULL DEFAULT 0,
    oddChange decimal(18,2) NOT NULL DEFAULT 0,
    addMonUserCode varchar(50),
    payMode varchar(5),
    StatTag int NOT NULL DEFAULT 0,
    dealMode varchar(20),
    tmSum int NOT NULL DEFAULT 0,
    thirdPayNo varchar(50),
    PRIMARY KEY (id),
    KEY (serialNum),
    KEY (tckCode)
);
