CREATE TABLE ForceOpenBanister (
    id int NOT NULL AUTO_INCREMENT,
    doTm datetime,
    userCode varchar(10),
    devAdr varchar(50),
    devPic varchar(50),
    openReason varchar(100),
    PRIMARY KEY (id)
);
