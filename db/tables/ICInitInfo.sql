CREATE TABLE ICInitInfo (
    userTag varchar(30) NOT NULL,
    cdInitCode varchar(100),
    use1 varchar(50),
    use2 varchar(50),
    use3 varchar(50),
    downDevAdr varchar(50),
    PRIMARY KEY (userTag)
);
