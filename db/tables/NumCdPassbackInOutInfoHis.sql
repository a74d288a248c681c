CREATE TABLE NumCdPassbackInOutInfoHis (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    serialNum varchar(50),
    dealTm datetime,
    dealPic varchar(255),
    dealCarNo varchar(20),
    dealDevAdr varchar(50),
    userCode varchar(10),
    statTag int NOT NULL DEFAULT 0,
    statDate datetime,
    PRIMARY KEY (id),
    KEY (cdId)
);
