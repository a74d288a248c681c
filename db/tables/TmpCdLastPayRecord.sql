-- The last payment of each car: one row a car, replaced on every payment.
CREATE TABLE TmpCdLastPayRecord (
    carNo varchar(50) NOT NULL,
    PayTm datetime,
    PayMode varchar(20),
    TmSum varchar(20),
    AddmonId varchar(20),
    Remark varchar(100),
    ParkID varchar(45),
    PRIMARY KEY (carNo)
);
