CREATE TABLE RoomKdInfo (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(10),
    devInfo varchar(100),
    price decimal(18,2) NOT NULL DEFAULT 0,
    deposit decimal(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
