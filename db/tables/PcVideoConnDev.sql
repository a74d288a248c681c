CREATE TABLE PcVideoConnDev (
    id int NOT NULL AUTO_INCREMENT,
    pcAdr varchar(50),
    videoCode varchar(10),
    devAdr varchar(50),
    state int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
