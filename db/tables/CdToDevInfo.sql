CREATE TABLE CdToDevInfo (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50) NOT NULL,
    devAdr varchar(50) NOT NULL,
    isCharge int NOT NULL DEFAULT 0,
    PRIMARY KEY (id),
    KEY (cdId)
);
