-- Entries of vouchers redeemed by ticket, written by the app side; nothing in this project inserts them.
CREATE TABLE couponbscinfo_trans (
    DiscountID varchar(50),
    invoiceCode varchar(50),
    TckCode varchar(50),
    Status int NOT NULL DEFAULT 0,
    KEY (TckCode)
);
