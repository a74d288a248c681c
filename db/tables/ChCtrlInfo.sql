CREATE TABLE ChCtrlInfo (
    id int NOT NULL AUTO_INCREMENT,
    devBscAdr varchar(50),
    openTm datetime,
    closeTm datetime,
    feteDaySta int,
    restDaySta int,
    Is_valid int,
    PRIMARY KEY (id)
);
