CREATE TABLE CouponBargainInfoHis (
    serialNum varchar(50) NOT NULL,
    tckCode varchar(50),
    name varchar(50),
    CouponNum varchar(50),
    Price decimal(18,2),
    TotalMoney decimal(18,2),
    statDate datetime,
    DealTime datetime,
    AddMsg1 varchar(50),
    AddMsg2 varchar(50),
    AddMsg3 varchar(50),
    AddMsg4 varchar(50),
    AddMsg5 varchar(50),
    PRIMARY KEY (serialNum)
);
