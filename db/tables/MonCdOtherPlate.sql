CREATE TABLE MonCdOtherPlate (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    othercdId varchar(50) NOT NULL,
    orderId varchar(50),
    Status int NOT NULL DEFAULT 0,
    ParkID varchar(50),
    CTime datetime,
    PRIMARY KEY (id),
    KEY (othercdId)
);
