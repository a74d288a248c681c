CREATE TABLE AddMonToTckDealInfo (
    id int NOT NULL AUTO_INCREMENT,
    tckCode varchar(50),
    addMonLater decimal(18,2) NOT NULL DEFAULT 0,
    addMonUserCode varchar(50),
    offLineTckNum varchar(50),
    dealTm datetime,
    PRIMARY KEY (id)
);
