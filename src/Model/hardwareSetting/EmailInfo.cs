/*
 * Holds mail settings as eight strings covering sender, login, recipients, copy, subject, body and
 * attachments; each starts null, and nothing here checks or splits them.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 邮件设置 (emailinfo)
    /// </summary>
    public class EmailInfo
    {
        public string SenderAddress { get; set; }
        public string SenderUserName { get; set; }
        public string SenderPwd { get; set; }
        public string RecipientAddress { get; set; }
        public string CCAddress { get; set; }
        public string MailSubject { get; set; }
        public string MailContent { get; set; }
        public string MailAttachments { get; set; }
    }
}
