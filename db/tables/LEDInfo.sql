CREATE TABLE LEDInfo (
    id int NOT NULL AUTO_INCREMENT,
    cardAdr int,
    name varchar(20),
    screeWidth int NOT NULL DEFAULT 0,
    screeHeight int NOT NULL DEFAULT 0,
    direction int NOT NULL DEFAULT 0,
    area int NOT NULL DEFAULT 0,
    x_index int NOT NULL DEFAULT 0,
    y_index int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
