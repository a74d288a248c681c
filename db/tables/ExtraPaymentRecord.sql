CREATE TABLE ExtraPaymentRecord (
    id int NOT NULL AUTO_INCREMENT,
    devAdr varchar(50),
    paymentId varchar(50),
    price decimal(18,2) NOT NULL DEFAULT 0,
    userCode varchar(50),
    payTm datetime,
    PRIMARY KEY (id)
);
