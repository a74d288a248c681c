CREATE TABLE T_PAK_DiscountType_TimePoint (
    id int NOT NULL AUTO_INCREMENT,
    T_PAK_DiscountTypeID varchar(50),
    ParkId varchar(50),
    S_TimePoint varchar(50),
    E_TimePoint varchar(50),
    PRIMARY KEY (id),
    KEY (T_PAK_DiscountTypeID)
);
