CREATE TABLE FaultMsg (
    id int NOT NULL AUTO_INCREMENT,
    DevAdr varchar(20),
    DevName varchar(50),
    FaultType varchar(20),
    FaultName varchar(50),
    FaultInfo varchar(100),
    FaultTm datetime,
    AddMsg1 varchar(50),
    AddMsg2 varchar(50),
    Pic varchar(100),
    Plate varchar(20),
    ParkID varchar(45),
    DealTag int NOT NULL DEFAULT 0,
    DealUser varchar(50),
    DealTm datetime,
    EmailTag varchar(10),
    PRIMARY KEY (id)
);
