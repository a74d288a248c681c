CREATE TABLE ForceOpenBanister (
    id int NOT NULL AUTO_INCREMENT,
    doTm datetime,
    userCode varchar(50),
    devAdr varchar(50),
    devPic varchar(50),
    openReason varchar(100),
    openTm datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (id)
);
