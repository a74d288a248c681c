CREATE TABLE dev_now_info (
    devAdr varchar(50) NOT NULL,
    denominationID varchar(50) NOT NULL,
    count int NOT NULL DEFAULT 0,
    PRIMARY KEY (devAdr, denominationID)
);
