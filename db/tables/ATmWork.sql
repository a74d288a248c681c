CREATE TABLE ATmWork (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(10),
    bgnTm datetime,
    endTm datetime,
    PRIMARY KEY (id)
);
