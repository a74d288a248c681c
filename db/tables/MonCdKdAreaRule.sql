CREATE TABLE MonCdKdAreaRule (
    RuleId varchar(50) NOT NULL,
    RuleName varchar(50),
    AreaId varchar(50),
    LimitTimeId varchar(50),
    ParkId varchar(50),
    RateID varchar(50),
    HolidayRateID varchar(50),
    WeekEndRateID varchar(50),
    ParkType int NOT NULL DEFAULT 0,
    Settle_tag int NOT NULL DEFAULT 0,
    Status int NOT NULL DEFAULT 0,
    PRIMARY KEY (RuleId)
);
