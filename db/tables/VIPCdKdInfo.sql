CREATE TABLE VIPCdKdInfo (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(50),
    rateId int NOT NULL DEFAULT 0,
    StIntegral int NOT NULL DEFAULT 0,
    EndIntegral int NOT NULL DEFAULT 0,
    Msg1 varchar(50),
    Msg2 varchar(50),
    ExchangeInte int NOT NULL DEFAULT 0,
    ExchangeMoney int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
