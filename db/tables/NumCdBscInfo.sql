CREATE TABLE NumCdBscInfo (
    cdId varchar(50) NOT NULL,
    kd_id int,
    cdCode varchar(50),
    name varchar(100),
    carNum varchar(50),
    st_tm datetime,
    ov_tm datetime,
    PRIMARY KEY (cdId)
);
