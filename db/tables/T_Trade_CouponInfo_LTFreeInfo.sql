CREATE TABLE T_Trade_CouponInfo_LTFreeInfo (
    LTFreeID varchar(50) NOT NULL,
    Car_no varchar(20),
    DiscountTypeID varchar(30),
    StartTm varchar(30),
    EndTm varchar(30),
    Merchant varchar(30),
    Status int NOT NULL DEFAULT 0,
    EmploymentsId varchar(50),
    CTm varchar(30),
    ParkId varchar(30),
    MerchantName varchar(50),
    DiscountTypeName varchar(50),
    EmploymentsName varchar(50),
    RelieveTm varchar(50),
    PRIMARY KEY (LTFreeID),
    KEY (Car_no)
);
