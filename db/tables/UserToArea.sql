CREATE TABLE UserToArea (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(50),
    areaKd1_Id int,
    PRIMARY KEY (id),
    KEY (uCode)
);
