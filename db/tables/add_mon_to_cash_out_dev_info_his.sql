CREATE TABLE add_mon_to_cash_out_dev_info_his (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(10),
    devAdr varchar(50),
    yuan_1 int NOT NULL DEFAULT 0,
    yuan_5 int NOT NULL DEFAULT 0,
    yuan_10 int NOT NULL DEFAULT 0,
    yuan_20 int NOT NULL DEFAULT 0,
    yuan_50 int NOT NULL DEFAULT 0,
    yuan_100 int NOT NULL DEFAULT 0,
    dealTm datetime,
    dealMon decimal(12,2) NOT NULL DEFAULT 0,
    Add_msg varchar(50),
    PRIMARY KEY (id)
);
