CREATE TABLE UserType (
    id int NOT NULL AUTO_INCREMENT,
    UserTypeID varchar(10),
    name varchar(10),
    feteDay_rateId varchar(10),
    restDay_rateId varchar(10),
    rateId varchar(10),
    PRIMARY KEY (id)
);
