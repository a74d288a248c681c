CREATE TABLE add_cash_dev_info_his (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(18),
    devAdr varchar(20),
    yuan_1 int NOT NULL DEFAULT 0,
    yuan_5 int NOT NULL DEFAULT 0,
    yuan_10 int NOT NULL DEFAULT 0,
    yuan_20 int NOT NULL DEFAULT 0,
    yuan_50 int NOT NULL DEFAULT 0,
    yuan_100 int NOT NULL DEFAULT 0,
    dealMon decimal(18,2) NOT NULL DEFAULT 0,
    add_msg varchar(50),
    dealTm datetime,
    PRIMARY KEY (id)
);
