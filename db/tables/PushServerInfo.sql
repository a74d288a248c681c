CREATE TABLE PushServerInfo (
    id int NOT NULL AUTO_INCREMENT,
    ServerID varchar(50),
    Name varchar(50),
    IPAddress varchar(50),
    Port varchar(10),
    Url varchar(200),
    TransportType int,
    DataStatus int NOT NULL DEFAULT 1,
    AddMessage1 varchar(50),
    AddMessage2 varchar(50),
    AddMessage3 varchar(50),
    PRIMARY KEY (id),
    KEY (ServerID)
);
