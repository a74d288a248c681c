CREATE TABLE RoomBscInfo (
    id int NOT NULL AUTO_INCREMENT,
    kd_id int,
    roomName varchar(50),
    roomStatus varchar(30),
    PRIMARY KEY (id)
);
