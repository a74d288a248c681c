CREATE TABLE Invoice_UserInfo (
    id int NOT NULL AUTO_INCREMENT,
    UserId varchar(30),
    UserName varchar(50),
    Address varchar(200),
    Tel varchar(30),
    Email varchar(100),
    Remark varchar(200),
    PaySerialNum varchar(50),
    InvoiceNo varchar(50),
    CTime datetime,
    PRIMARY KEY (id),
    KEY (UserId)
);
