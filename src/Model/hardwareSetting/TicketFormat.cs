/*
 * Defines a ticket print layout: name, title and two remarks, bool switches for printing code,
 * entry time, expiry and logo, a device type, target device address, and create and modify times.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 车票打印格式 (TicketFormat)
    /// </summary>
    public class TicketFormat
    {
        public string ticketName { get; set; }
        public string ticketTitle { get; set; }
        public string ticketRemark1 { get; set; }
        public string ticketRemark2 { get; set; }
        /// <summary>
        /// The four bools default to false, so unset switches leave those items off.
        /// </summary>
        public bool code { get; set; }
        public bool entryTm { get; set; }
        public bool expirationTm { get; set; }
        public bool needLogo { get; set; }
        public string devType { get; set; }
        public int TicketType { get; set; }
        public int id { get; set; }
        public string ticketID { get; set; }
        public string addMsg1 { get; set; }
        public string addMsg2 { get; set; }
        public string addMsg3 { get; set; }
        public DateTime CTime { get; set; }
        public DateTime MTime { get; set; }
        public string downDevAdr { get; set; }
    }
}
