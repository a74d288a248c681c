CREATE TABLE ExtraPayment (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(50),
    price decimal(18,2) NOT NULL DEFAULT 0,
    extend varchar(100),
    extend1 varchar(100),
    PRIMARY KEY (id)
);
