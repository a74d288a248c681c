/*
 * Holds one car park's settings as plain properties: id, name, address and phone, then a set of
 * service URLs and ETC values. Everything except id is a string, and each URL is kept exactly as
 * assigned; the class does no joining, slash handling or check of any value.
 */
using System;

namespace PMS.Model.sysSetting
{
    /// <summary>
    /// 车场信息 Park (car park settings and server addresses)
    /// </summary>
    public class Park
    {
        public int id { get; set; }
        public string name { get; set; }
        public string addr { get; set; }
        public string phone { get; set; }
        public string PMSID { get; set; }
        public string ScanPayUrl { get; set; }
        public string UploadUrl { get; set; }
        public string UnSenseServer { get; set; }
        public string WxChangeUrl { get; set; }
        public string OnlinePayUrl { get; set; }
        public string VIPServer { get; set; }
        public string ClientAPIUrl { get; set; }
        public string VideoAPIUrl { get; set; }
        public string PhotoUrl { get; set; }
        public string ETCUrl { get; set; }
        public string ETC_ParkCode { get; set; }
        public string ETC_CertPwd { get; set; }
        public string CompanyID { get; set; }
    }
}
