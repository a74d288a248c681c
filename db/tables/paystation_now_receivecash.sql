-- The notes and coins each pay station has taken in now.
CREATE TABLE paystation_now_receivecash (
    PayStationID varchar(30) NOT NULL,
    CashIn_1 int NOT NULL DEFAULT 0,
    CashIn_5 int NOT NULL DEFAULT 0,
    CashIn_10 int NOT NULL DEFAULT 0,
    CashIn_20 int NOT NULL DEFAULT 0,
    CashIn_50 int NOT NULL DEFAULT 0,
    CashIn_100 int NOT NULL DEFAULT 0,
    CoinIn_1 int NOT NULL DEFAULT 0,
    CoinIn_5 int NOT NULL DEFAULT 0,
    PRIMARY KEY (PayStationID)
);
