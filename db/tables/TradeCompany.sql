CREATE TABLE TradeCompany (
    id int NOT NULL AUTO_INCREMENT,
    code varchar(50) NOT NULL,
    name varchar(50),
    phone varchar(50),
    address varchar(50),
    getDiscount decimal(18,2) NOT NULL DEFAULT 0,
    allAddMon decimal(18,2) NOT NULL DEFAULT 0,
    allPayMon decimal(18,2) NOT NULL DEFAULT 0,
    leftMon decimal(18,2) NOT NULL DEFAULT 0,
    discountReel int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    UNIQUE KEY (code)
);
