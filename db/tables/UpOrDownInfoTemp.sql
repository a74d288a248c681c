CREATE TABLE UpOrDownInfoTemp (
    id int NOT NULL AUTO_INCREMENT,
    srcAdr varchar(50),
    aimAdr varchar(50),
    orderData varchar(50),
    doTm datetime,
    upDownTag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
