CREATE TABLE EmpRole (
    id int NOT NULL AUTO_INCREMENT,
    pmt_id int,
    name varchar(50),
    rValues int,
    PRIMARY KEY (id)
);
