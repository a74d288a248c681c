CREATE TABLE VIPCdBscInfo (
    cdId varchar(50) NOT NULL,
    cdCode varchar(50),
    cdStatus varchar(50),
    Msg1 varchar(50),
    Msg2 varchar(50),
    PRIMARY KEY (cdId)
);
