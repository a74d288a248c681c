CREATE TABLE add_coin_dev_info_tmp (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(50),
    devAdr varchar(50),
    jiao_5 int NOT NULL DEFAULT 0,
    yuan_1 int NOT NULL DEFAULT 0,
    dealTm datetime,
    dealMon decimal(12,2) NOT NULL DEFAULT 0,
    add_msg varchar(50),
    PRIMARY KEY (id)
);
