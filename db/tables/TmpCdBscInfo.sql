CREATE TABLE TmpCdBscInfo (
    cdId varchar(50) NOT NULL,
    kd_id int,
    cdCode varchar(50),
    cdStatus varchar(10) NOT NULL DEFAULT '0',
    isOpen int NOT NULL DEFAULT 0,
    cdTag int NOT NULL DEFAULT 0,
    st_tm varchar(20),
    ov_tm varchar(20),
    MonKdID varchar(20),
    Status int NOT NULL DEFAULT 0,
    ParkID varchar(45),
    PRIMARY KEY (cdId)
);
