CREATE TABLE TmpCdKdInfo (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(50),
    rateId int NOT NULL DEFAULT 0,
    deposit float NOT NULL DEFAULT 0,
    cloud_rateId varchar(20),
    Status int NOT NULL DEFAULT 0,
    MonKdID varchar(20),
    settle_tag int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
