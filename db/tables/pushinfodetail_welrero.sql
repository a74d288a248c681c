-- The pushes waiting to be sent. The code reads them with select * under its caller's condition and deletes them by
-- id; the other columns are those of their sent copies in PushInfoDetailHis (less PushTm).
CREATE TABLE pushinfodetail_welrero (
    id int NOT NULL AUTO_INCREMENT,
    PushID varchar(50),
    ServerID varchar(50),
    ParkID varchar(50),
    InsertTm datetime,
    PushTableName varchar(50),
    PushType int,
    PushKey varchar(50),
    AddMessage1 varchar(50),
    AddMessage2 varchar(50),
    AddMessage3 varchar(50),
    PRIMARY KEY (id)
);
