CREATE TABLE moncdkdtoarea (
    MonKdID varchar(30) NOT NULL,
    AreaId varchar(30) NOT NULL
);
