/*
 * Holds seven int counts and the AreaKd1Id they go with as plain properties; no code here sums the
 * counts or keeps them from going negative.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 车位数管理 ParkingNumberManage (space counts per zone)
    /// </summary>
    public class ParkingNumberManage
    {
        public int TmpCdCarsNumber { get; set; }
        public int TmpTicketCarsNumber { get; set; }
        public int MonCdCarsNumber { get; set; }
        public int AddMonCdCarNum { get; set; }
        public int NumCdCars { get; set; }
        public int VIPCdCars { get; set; }
        public int CityCdCars { get; set; }
        public int AreaKd1Id { get; set; }
    }
}
