/*
 * Holds the text settings for a printed layout: two header strings, several title strings, a
 * ticFormat string and spare addMsg slots. All are free-form and null until set, and this class
 * has no layout logic.
 */
using System;

namespace PMS.Model.devInfo
{
    /// <summary>
    /// 发票格式设定 (TicketFormat)
    /// </summary>
    public class TicketFormat
    {
        public string ticketHead1 { get; set; }
        public string ticketHead2 { get; set; }
        public string ticketNoTitle { get; set; }
        public string entryTmTitle { get; set; }
        public string payTmTitle { get; set; }
        public string totalPayTitle { get; set; }
        public string expirationTmTitle { get; set; }
        public string ticFormat { get; set; }
        public string addMsg2 { get; set; }
        public string addMsg3 { get; set; }
        public string addMsg4 { get; set; }
    }
}
