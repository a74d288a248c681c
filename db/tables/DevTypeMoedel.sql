CREATE TABLE DevTypeMoedel (
    DevType varchar(50) NOT NULL,
    DevModel varchar(50),
    PRIMARY KEY (DevType)
);
