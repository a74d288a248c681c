CREATE TABLE CommunicateDevManager (
    devAdr varchar(10) NOT NULL,
    devIP varchar(20),
    devType varchar(10),
    PRIMARY KEY (devAdr)
);
