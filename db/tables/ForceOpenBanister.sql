-- Gates opened by hand: who opened which lane, when and why.
CREATE TABLE ForceOpenBanister (
    id int NOT NULL AUTO_INCREMENT,
    userCode varchar(50),
    devAdr varchar(50),
    devPic varchar(255),
    openReason varchar(200),
    openTm datetime,
    PRIMARY KEY (id)
);
