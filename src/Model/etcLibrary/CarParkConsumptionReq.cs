/*
 * Carries the fields of one consumption request as settable properties with no logic, in the
 * etcLibrary namespace rather than PMS.Model. Times such as EnterTime, ExitTime and UploadDate are
 * strings, so no date format is checked here.
 */
using System;

namespace etcLibrary
{
    /// <summary>
    /// ETC停车场消费请求 (AddCarParkConsumptionReq)
    /// </summary>
    public class CarParkConsumptionReq
    {
        public string Id { get; set; }
        public string UploadDate { get; set; }
        public string Station { get; set; }
        public string SubStation { get; set; }
        public string ExitLine { get; set; }
        public string EnterTime { get; set; }
        public string ExitTime { get; set; }
        public int Fee { get; set; }
        /// <summary>
        /// realFee, PreBalance and PostBalance are ulong while Fee is int. A negative int needs an
        /// explicit cast and then wraps, and in an unchecked context PreBalance 100 minus
        /// PostBalance 150 wraps to 18446744073709551566 instead of going negative.
        /// </summary>
        public ulong realFee { get; set; }
        public ulong PreBalance { get; set; }
        public ulong PostBalance { get; set; }
        public int ParkTime { get; set; }
        public int DiscountType { get; set; }
        public string CardId { get; set; }
        public string ObuId { get; set; }
        public string VehicleNumber { get; set; }
        public int VehicleColor { get; set; }
        public int VehicleType { get; set; }
        public int VehicleClass { get; set; }
        public string TransNo { get; set; }
        public string TerminalTransNo { get; set; }
        public string Tac { get; set; }
        public string IssuerId { get; set; }
        public string ObuIssuerId { get; set; }
        public int ObuSign { get; set; }
        public string TransType { get; set; }
        public string TerminalNo { get; set; }
        public string ServiceType { get; set; }
        public string AlgorithmIdentifier { get; set; }
        public string Description { get; set; }
        public string VehicleSignImage { get; set; }
        public string VehicleSignTailImage { get; set; }
        public string VehicleSignId { get; set; }
        public string operatorId { get; set; }
        public string sac2 { get; set; }
        public string discountSpecial { get; set; }
    }
}
