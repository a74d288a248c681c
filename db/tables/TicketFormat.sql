CREATE TABLE TicketFormat (
    id int NOT NULL AUTO_INCREMENT,
    ticketHead1 varchar(50),
    ticketHead2 varchar(50),
    ticketNoTitle varchar(50),
    entryTmTitle varchar(50),
    payTmTitle varchar(50),
    totalPayTitle varchar(50),
    expirationTmTitle varchar(50),
    ticFormat varchar(10),
    addMsg2 varchar(50),
    addMsg3 varchar(50),
    addMsg4 varchar(50),
    PRIMARY KEY (id)
);
