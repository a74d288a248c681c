CREATE TABLE park (
    PMSID varchar(30) NOT NULL,
    name varchar(50),
    PRIMARY KEY (PMSID)
);
