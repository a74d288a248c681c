CREATE TABLE RateInfoAll (
    RateID varchar(50) NOT NULL,
    rateName varchar(50),
    PRIMARY KEY (RateID)
);
