CREATE TABLE RestDayInfo (
    RestID varchar(100) NOT NULL,
    Sunday varchar(10),
    Monday varchar(10),
    Tuesday varchar(10),
    Wednesday varchar(10),
    Thursday varchar(10),
    Friday varchar(10),
    Saturday varchar(10),
    ParkID varchar(100),
    PRIMARY KEY (RestID)
);
