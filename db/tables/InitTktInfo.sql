-- The ticket display settings: one row, which InitTktInfo_Update_YS and _MELVANOR change and nothing in the
-- project inserts, so it ships here.
CREATE TABLE InitTktInfo (
    id int NOT NULL AUTO_INCREMENT,
    tckNum int NOT NULL DEFAULT 0,
    imageAdr varchar(100),
    isStat int NOT NULL DEFAULT 0,
    discountNum int NOT NULL DEFAULT 0,
    currencySymbol varchar(10),
    PicturePath varchar(100),
    downDevAdr varchar(50),
    PRIMARY KEY (id)
);
INSERT INTO InitTktInfo (tckNum) VALUES (0);
