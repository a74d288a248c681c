CREATE TABLE T_Trade_CouponInfo_Plate (
    serialNum varchar(50) NOT NULL,
    car_no varchar(20),
    TypeID varchar(50),
    BIZID varchar(50),
    dealTag int NOT NULL DEFAULT 0,
    dealTime varchar(30),
    deadline varchar(30),
    status int NOT NULL DEFAULT 0,
    subscribeInTm varchar(30),
    EmploymentsId varchar(50),
    RelieveTm varchar(30),
    ParkID varchar(45),
    PRIMARY KEY (serialNum),
    KEY (car_no)
);
