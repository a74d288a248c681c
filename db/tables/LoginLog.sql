CREATE TABLE LoginLog (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(50),
    theAction varchar(50),
    doTm datetime,
    PRIMARY KEY (id)
);
