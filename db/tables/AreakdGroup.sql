CREATE TABLE AreakdGroup (
    groupid int NOT NULL AUTO_INCREMENT,
    groupname varchar(20) NOT NULL,
    areakd1ID int NOT NULL DEFAULT 0,
    isused int NOT NULL DEFAULT 0,
    PRIMARY KEY (groupid)
);
