CREATE TABLE PushInfoDetailHis (
    id int NOT NULL AUTO_INCREMENT,
    PushID varchar(50),
    ServerID varchar(50),
    ParkID varchar(50),
    InsertTm datetime,
    PushTm datetime,
    PushTableName varchar(50),
    PushType int,
    PushKey varchar(50),
    AddMessage1 varchar(50),
    AddMessage2 varchar(50),
    AddMessage3 varchar(50),
    PRIMARY KEY (id),
    KEY (PushID)
);
