CREATE TABLE MonCdInOutInfoTemp_Transfer (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    serialNum varchar(50),
    inTm datetime,
    outTm datetime,
    deadline datetime,
    payTag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (serialNum)
);
