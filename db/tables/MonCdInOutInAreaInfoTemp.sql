CREATE TABLE MonCdInOutInAreaInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    serialNum varchar(50),
    inTm datetime,
    inDevAdr varchar(50),
    inCarNo varchar(20),
    outTm datetime,
    outDevAdr varchar(50),
    outUserCode varchar(50),
    dealTag int NOT NULL DEFAULT 0,
    payTm datetime,
    deadline datetime,
    ParkID varchar(45),
    PRIMARY KEY (id),
    KEY (serialNum)
);
