CREATE TABLE TradeCompanyDiscountReel (
    id int NOT NULL AUTO_INCREMENT,
    drCode varchar(50),
    tcCode varchar(50),
    endTime datetime,
    discount decimal(18,2),
    isUsed int NOT NULL DEFAULT 0,
    userCode varchar(50),
    pcAdr varchar(50),
    PRIMARY KEY (id)
);
