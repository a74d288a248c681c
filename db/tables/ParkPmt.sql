CREATE TABLE ParkPmt (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(10),
    PRIMARY KEY (id)
);
