CREATE TABLE MonCdPassbackInOutInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    serialNum varchar(50),
    dealTm datetime,
    dealPic varchar(100),
    dealCarNo varchar(20),
    dealDevAdr varchar(50),
    userCode varchar(50),
    statTag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (cdId)
);
