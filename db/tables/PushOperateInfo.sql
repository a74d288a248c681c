-- Which tables (and push types) are pushed to which server of PushServerInfo.
CREATE TABLE PushOperateInfo (
    id int NOT NULL AUTO_INCREMENT,
    ServerID varchar(20),
    PushTableName varchar(20),
    PushType int,
    AddMessage1 varchar(50),
    AddMessage2 varchar(50),
    AddMessage3 varchar(50),
    PRIMARY KEY (id)
);
