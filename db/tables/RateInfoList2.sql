CREATE TABLE RateInfoList2 (
    id int NOT NULL AUTO_INCREMENT,
    rate1_id int NOT NULL,
    bgnTm varchar(20),
    overTm varchar(20),
    baseTm int,
    baseMon float,
    addTm int,
    addMon float,
    maxMon float,
    isMaxMon int,
    RateOneID varchar(20),
    addTwoTm int NOT NULL DEFAULT 0,
    addTwoMon float NOT NULL DEFAULT 0,
    freeTime int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (rate1_id)
);
