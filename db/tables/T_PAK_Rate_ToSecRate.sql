CREATE TABLE T_PAK_Rate_ToSecRate (
    RateOneID_SecID varchar(50) NOT NULL,
    RateOneID varchar(50),
    Status int NOT NULL DEFAULT 0,
    Begin_Date varchar(30),
    End_Date varchar(30),
    RateTag varchar(10),
    ParkId varchar(50),
    KEY (RateOneID_SecID)
);
