CREATE TABLE T_Trade_CouponInfo_BscInfo (
    T_PAK_DiscountInfoID varchar(50) NOT NULL,
    serialNum varchar(50) NOT NULL,
    PRIMARY KEY (T_PAK_DiscountInfoID, serialNum)
);
