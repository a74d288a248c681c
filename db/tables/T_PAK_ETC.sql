CREATE TABLE T_PAK_ETC (
    CarkitNo varchar(50) NOT NULL,
    ParkinglotID varchar(50) NOT NULL,
    Status int NOT NULL DEFAULT 0,
    CTime datetime,
    PRIMARY KEY (CarkitNo, ParkinglotID)
);
