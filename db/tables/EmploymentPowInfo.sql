CREATE TABLE EmploymentPowInfo (
    id int NOT NULL AUTO_INCREMENT,
    uCode varchar(50) NOT NULL,
    sysMsg varchar(50),
    hardwareMsg varchar(20),
    businessMsg varchar(20),
    areaMsg varchar(20),
    userMsg varchar(20),
    nowConsumeMsg varchar(20),
    hisConsumeMsg varchar(20),
    doLogMsg varchar(20),
    dayCash varchar(20),
    dataMng varchar(20),
    special varchar(20),
    PRIMARY KEY (id),
    UNIQUE KEY (uCode)
);
