CREATE TABLE PressVehicles (
    devAdr varchar(20) NOT NULL,
    isPress int NOT NULL DEFAULT 0,
    PRIMARY KEY (devAdr)
);
