CREATE TABLE T_PAK_RatePlateColor (
    id int NOT NULL AUTO_INCREMENT,
    PlateColor varchar(20),
    CommRateID varchar(20),
    HolidayRateID varchar(20),
    WeekEndRateID varchar(20),
    Status int NOT NULL DEFAULT 0,
    RateType varchar(20),
    ParkID varchar(45),
    ParkingAreaID varchar(45),
    package_id varchar(45),
    PRIMARY KEY (id)
);
