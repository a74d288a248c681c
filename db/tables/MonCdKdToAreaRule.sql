CREATE TABLE MonCdKdToAreaRule (
    id int NOT NULL AUTO_INCREMENT,
    RuleId varchar(50) NOT NULL,
    packageId varchar(50) NOT NULL,
    ParkID varchar(50),
    PRIMARY KEY (id)
);
