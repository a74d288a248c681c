CREATE TABLE T_PAK_DiscountInfo (
    T_PAK_DiscountInfoID varchar(50) NOT NULL,
    Remark varchar(50),
    MTime datetime,
    merchant_id varchar(50),
    AddMsg1 varchar(50),
    AddMsg2 varchar(50),
    AddMsg3 varchar(50),
    Name varchar(50),
    Code varchar(50),
    SerialNum varchar(50),
    TypeID varchar(50),
    UserID varchar(50),
    ValidityStartTm datetime,
    ValidityEndTm datetime,
    DealTag int NOT NULL DEFAULT 0,
    PRIMARY KEY (T_PAK_DiscountInfoID)
);
