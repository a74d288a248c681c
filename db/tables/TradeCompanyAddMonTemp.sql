CREATE TABLE TradeCompanyAddMonTemp (
    id int NOT NULL AUTO_INCREMENT,
    tcCode varchar(50),
    addMon decimal(18,2),
    presentPay decimal(18,2),
    realPay decimal(18,2),
    cashierCode varchar(50),
    payPcAdr varchar(50),
    statTag int,
    PRIMARY KEY (id)
);
