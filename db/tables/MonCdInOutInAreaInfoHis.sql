CREATE TABLE MonCdInOutInAreaInfoHis (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    serialNum varchar(50),
    inTm datetime,
    inPic varchar(255),
    inDevAdr varchar(50),
    inCarNo varchar(20),
    outTm datetime,
    outPic varchar(255),
    outDevAdr varchar(50),
    outUserCode varchar(50),
    abnormal int NOT NULL DEFAULT 0,
    ParkID varchar(45),
    statDate datetime,
    PRIMARY KEY (id),
    KEY (cdId)
);
