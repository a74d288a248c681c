CREATE TABLE NumCdKdInfo (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(50),
    psbkSta int NOT NULL DEFAULT 0,
    feteDaySta int NOT NULL DEFAULT 0,
    restDaySta int NOT NULL DEFAULT 0,
    number int NOT NULL DEFAULT 0,
    months int NOT NULL DEFAULT 0,
    shouldPay decimal(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
