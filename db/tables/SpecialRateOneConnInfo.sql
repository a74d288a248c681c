CREATE TABLE SpecialRateOneConnInfo (
    id int NOT NULL AUTO_INCREMENT,
    father_id int NOT NULL,
    perTm int,
    perMon float,
    perOrder int,
    RateOneId varchar(20),
    PRIMARY KEY (id),
    KEY (father_id)
);
