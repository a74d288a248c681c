CREATE TABLE DevConnDevInfo (
    devAdr varchar(10) NOT NULL,
    devName varchar(50),
    areaKd1_id int,
    PRIMARY KEY (devAdr)
);
