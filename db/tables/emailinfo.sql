CREATE TABLE emailinfo (
    id int NOT NULL AUTO_INCREMENT,
    SenderAddress varchar(253),
    SenderUserName varchar(253),
    SenderPwd varchar(253),
    RecipientAddress varchar(253),
    CCAddress varchar(253),
    MailSubject varchar(253),
    MailContent varchar(253),
    MailAttachments varchar(253),
    PRIMARY KEY (id)
);
