/*
 * Logs one collector action: collector and park ids, an integer type and OperationMode, a remark,
 * a photo string and the device address.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 收费员操作日志 Catc_t_collector_operationLog (toll-collector operation log)
    /// </summary>
    public class Catc_t_collector_operationLog
    {
        public string collector_id { get; set; }
        public int type { get; set; }
        public string remark { get; set; }
        public string photo { get; set; }
        public string park_id { get; set; }
        public string devAdr { get; set; }
        public int OperationMode { get; set; }
    }
}
