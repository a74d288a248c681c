-- The notes and coins each pay station holds now for giving change.
CREATE TABLE paystation_now_changecash (
    PayStationID varchar(30) NOT NULL,
    CashOut_1 int NOT NULL DEFAULT 0,
    CashOut_5 int NOT NULL DEFAULT 0,
    CashOut_10 int NOT NULL DEFAULT 0,
    CashOut_20 int NOT NULL DEFAULT 0,
    CashOut_50 int NOT NULL DEFAULT 0,
    CoinOut_1 int NOT NULL DEFAULT 0,
    CoinOut_5 int NOT NULL DEFAULT 0,
    PRIMARY KEY (PayStationID)
);
