CREATE TABLE CdUsedLog (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(50),
    carNo varchar(20),
    style int NOT NULL DEFAULT 0,
    doTm datetime,
    PRIMARY KEY (id)
);
