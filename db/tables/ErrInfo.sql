-- Internal serial numbers that a device read and could not match; the devices write it, this project only reads it.
CREATE TABLE ErrInfo (
    id int NOT NULL AUTO_INCREMENT,
    cdId varchar(50),
    devAdr varchar(50),
    doTm datetime,
    PRIMARY KEY (id)
);
