CREATE TABLE Park (
    PMSID varchar(50) NOT NULL,
    name varchar(100),
    PRIMARY KEY (PMSID)
);
