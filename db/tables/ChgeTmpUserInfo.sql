CREATE TABLE ChgeTmpUserInfo (
    id int NOT NULL AUTO_INCREMENT,
    loginTm datetime,
    chgeTm datetime,
    userCode varchar(50),
    AllRealPay decimal(18,2),
    tmpKd varchar(50),
    tmpDealNum int,
    tmpParkTm int,
    tmpDeposit decimal(18,2),
    tmpRealpay decimal(18,2),
    tmpAddmsg varchar(50),
    tmpAddmsg1 int,
    PRIMARY KEY (id)
);
