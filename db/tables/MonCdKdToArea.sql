CREATE TABLE MonCdKdToArea (
    id int NOT NULL AUTO_INCREMENT,
    MonKdID varchar(50) NOT NULL,
    AreaId varchar(50) NOT NULL,
    PRIMARY KEY (id)
);
