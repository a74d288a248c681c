CREATE TABLE AddMonCdRateInfo (
    id int NOT NULL AUTO_INCREMENT,
    AddMonKindID varchar(50),
    StartTm int NOT NULL DEFAULT 0,
    EndTm int NOT NULL DEFAULT 0,
    Rate varchar(50),
    AddMsg varchar(50),
    PRIMARY KEY (id)
);
