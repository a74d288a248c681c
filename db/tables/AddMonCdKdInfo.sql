CREATE TABLE AddMonCdKdInfo (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(10),
    psbkSta int NOT NULL DEFAULT 0,
    feteDaySta int NOT NULL DEFAULT 0,
    restDaySta int NOT NULL DEFAULT 0,
    getDiscount decimal(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
