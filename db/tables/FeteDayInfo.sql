CREATE TABLE FeteDayInfo (
    theDay varchar(50) NOT NULL,
    name varchar(50),
    Discount decimal(18,2) NOT NULL DEFAULT 0,
    ParkID varchar(45),
    KEY (theDay)
);
