CREATE TABLE RateInfoList1 (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(50),
    freeTm int,
    fstDayMon float,
    thenDayMon float,
    promotion float,
    isForBuss int,
    isMutiTm int,
    maxMon float,
    isMaxMon int,
    RateOneID varchar(20),
    Status int NOT NULL DEFAULT 0,
    freeTimeCalType int NOT NULL DEFAULT 0,
    timePoint varchar(20),
    calWithFirstPeriod int NOT NULL DEFAULT 0,
    ParkID varchar(45),
    PRIMARY KEY (id)
);
