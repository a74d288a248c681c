-- The bank (UnionPay) accounts the car park settles into; nothing in the project writes them.
CREATE TABLE unionpayaccountinfo (
    id int NOT NULL AUTO_INCREMENT,
    Account varchar(50),
    AccountName varchar(50),
    PRIMARY KEY (id)
);
