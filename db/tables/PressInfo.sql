CREATE TABLE PressInfo (
    id int NOT NULL AUTO_INCREMENT,
    devAdr varchar(20),
    picAdr varchar(100),
    carNum varchar(20),
    addMsg varchar(20),
    addMsg1 varchar(20),
    addMsg2 varchar(20),
    addMsg3 varchar(20),
    addMsg4 varchar(20),
    ParkID varchar(45),
    PRIMARY KEY (id),
    KEY (devAdr)
);
