CREATE TABLE Catc_t_collector_operationLog (
    id int NOT NULL AUTO_INCREMENT,
    collector_id varchar(50),
    type int,
    remark varchar(255),
    photo varchar(255),
    park_id varchar(50),
    devAdr varchar(50),
    OperationMode int,
    PRIMARY KEY (id)
);
