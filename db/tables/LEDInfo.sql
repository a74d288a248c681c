CREATE TABLE LEDInfo (
    id int NOT NULL AUTO_INCREMENT,
    cardAdr int,
    name varchar(20),
    PRIMARY KEY (id)
);
