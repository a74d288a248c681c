-- The free spaces left when a vehicle came in or went out (dealtag), by the record's serial number.
CREATE TABLE PushLeftNumber (
    id int NOT NULL AUTO_INCREMENT,
    serialNum varchar(50),
    dealtag int,
    leftNum int,
    inDevAdr varchar(50),
    PRIMARY KEY (id),
    KEY (serialNum)
);
