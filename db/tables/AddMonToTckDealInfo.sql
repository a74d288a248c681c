CREATE TABLE AddMonToTckDealInfo (
    id int NOT NULL AUTO_INCREMENT,
    tckCode varchar(50),
    addMonLater decimal(18,2),
    addMonUserCode varchar(10),
    offLineTckNum varchar(50),
    PRIMARY KEY (id)
);
