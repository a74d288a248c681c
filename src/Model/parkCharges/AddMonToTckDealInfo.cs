using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 票务账期缴费明细 AddMonToTckDealInfo (ticket finance detail for a billing period)
    /// </summary>
    public class AddMonToTckDealInfo
    {
        public string tckCode { get; set; }
        public decimal addMonLater { get; set; }
        public string addMonUserCode { get; set; }
        public string offLineTckNum { get; set; }
    }
}
