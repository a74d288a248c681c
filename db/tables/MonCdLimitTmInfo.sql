CREATE TABLE MonCdLimitTmInfo (
    id int NOT NULL AUTO_INCREMENT,
    kd_id int,
    RuleId varchar(50),
    Sunday varchar(50),
    Monday varchar(50),
    Tuesday varchar(50),
    Wednesday varchar(50),
    Thursday varchar(50),
    Friday varchar(50),
    Saturday varchar(50),
    LimDay varchar(50),
    IsFreeHolidays varchar(2),
    ParkID varchar(50),
    PRIMARY KEY (id)
);
