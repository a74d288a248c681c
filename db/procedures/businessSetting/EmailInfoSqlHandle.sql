DELIMITER $$
CREATE PROCEDURE EmailInfo_ADD_DJH(rSenderAddress varchar(253), rSenderUserName varchar(253), rSenderPwd varchar(253),
    rRecipientAddress varchar(253), rCCAddress varchar(253), rMailSubject varchar(253), rMailContent varchar(253), rMailAttachments varchar(253))
BEGIN
    INSERT INTO emailinfo (SenderAddress, SenderUserName, SenderPwd, RecipientAddress, CCAddress, MailSubject, MailContent, MailAttachments)
    VALUES (rSenderAddress, rSenderUserName, rSenderPwd, rRecipientAddress, rCCAddress, rMailSubject, rMailContent, rMailAttachments);
    SELECT 0;
END$$

-- The mail settings are one row: the caller passes no key, so every row takes the new values. 0 = updated, 1 = no row.
CREATE PROCEDURE EmailInfo_Update_DJH(rSenderAddress varchar(253), rSenderUserName varchar(253), rSenderPwd varchar(253),
    rRecipientAddress varchar(253), rCCAddress varchar(253), rMailSubject varchar(253), rMailContent varchar(253), rMailAttachments varchar(253))
BEGIN
    UPDATE emailinfo SET SenderAddress = rSenderAddress, SenderUserName = rSenderUserName, SenderPwd = rSenderPwd,
        RecipientAddress = rRecipientAddress, CCAddress = rCCAddress, MailSubject = rMailSubject, MailContent = rMailContent,
        MailAttachments = rMailAttachments;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE EmailInfo_GetModel_DJH(rid varchar(253))
BEGIN
    SELECT id, SenderAddress, SenderUserName, SenderPwd, RecipientAddress, CCAddress, MailSubject, MailContent, MailAttachments
    FROM emailinfo WHERE id = rid;
END$$
DELIMITER ;
