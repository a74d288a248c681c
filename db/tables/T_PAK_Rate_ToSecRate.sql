CREATE TABLE T_PAK_Rate_ToSecRate (
    RateOneID_SecID varchar(50) NOT NULL,
    RateOneID varchar(50),
    KEY (RateOneID_SecID)
);
