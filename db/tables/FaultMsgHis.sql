CREATE TABLE FaultMsgHis (
    id int NOT NULL AUTO_INCREMENT,
    DevAdr varchar(20),
    DevName varchar(50),
    FaultType varchar(20),
    FaultName varchar(50),
    FaultInfo varchar(50),
    FaultTm datetime,
    AddMsg1 varchar(50),
    AddMsg2 varchar(50),
    DealUser varchar(50),
    PRIMARY KEY (id)
);
