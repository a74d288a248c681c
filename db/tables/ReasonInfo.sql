CREATE TABLE ReasonInfo (
    id int NOT NULL AUTO_INCREMENT,
    Reason varchar(255),
    ReasonType varchar(50),
    PRIMARY KEY (id)
);
