/*
 * Describes one push destination: its ServerID and name, address parts (IPAddress, Port, Url), a
 * TransportType code and a DataStatus int.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送目的IP表 (PushServerInfo)
    /// </summary>
    public class PushServerInfo
    {
        public int id { get; set; }
        public string AddMessage3 { get; set; }
        public int DataStatus { get; set; }
        public string ServerID { get; set; }
        public string Name { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Port is a string, so it needs parsing before it is used as a number.
        /// </summary>
        public string Port { get; set; }
        public string Url { get; set; }
        public int TransportType { get; set; }
        public string AddMessage1 { get; set; }
        public string AddMessage2 { get; set; }
    }
}
