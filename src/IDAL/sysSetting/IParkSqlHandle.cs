using System;

namespace IDAL.sysSetting
{
    /// <summary>
    /// 接口层 ParkSqlHandle (车场信息)
    /// </summary>
    public interface IParkSqlHandle
    {
    }
}
