-- Errors that a day-end procedure met, written by its error handler.
CREATE TABLE DayEndErrorInfo (
    id int NOT NULL AUTO_INCREMENT,
    errTm datetime,
    procName varchar(64),
    errMsg varchar(512),
    PRIMARY KEY (id)
);
