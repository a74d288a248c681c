CREATE TABLE clear_coin_dev_info_his (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(50),
    devAdr varchar(50),
    jiao_5 int NOT NULL DEFAULT 0,
    yuan_1 int NOT NULL DEFAULT 0,
    jiaoOut_5 int NOT NULL DEFAULT 0,
    yuanOut_1 int NOT NULL DEFAULT 0,
    dealTm datetime,
    dealMon decimal(12,2) NOT NULL DEFAULT 0,
    add_msg varchar(50),
    cleartag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
