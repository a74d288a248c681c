CREATE TABLE DiscountInfo (
    id int NOT NULL AUTO_INCREMENT,
    DiscountRateID int,
    DiscountNumber varchar(50),
    PrintTm datetime,
    AddMsg1 varchar(50),
    AddMsg2 varchar(50),
    AddMsg3 varchar(50),
    isUsed int NOT NULL DEFAULT 0,
    cd_id varchar(20),
    SmTm int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (DiscountNumber)
);
