/*
 * Records one push: the target server (ServerID) and park, the source table and key, a push type,
 * and when the row was inserted and pushed.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送历史 (PushInfoDetailHis)
    /// </summary>
    public class PushInfoDetailHis
    {
        public int id { get; set; }
        public string AddMessage3 { get; set; }
        public string ServerID { get; set; }
        public string ParkID { get; set; }
        public string PushID { get; set; }
        /// <summary>
        /// InsertTm and PushTm are non-nullable DateTimes, so an unset time reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime InsertTm { get; set; }
        public DateTime PushTm { get; set; }
        public string PushTableName { get; set; }
        public int PushType { get; set; }
        public string PushKey { get; set; }
        public string AddMessage1 { get; set; }
        public string AddMessage2 { get; set; }
    }
}
