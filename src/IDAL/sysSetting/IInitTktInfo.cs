using System;

namespace IDAL.sysSetting
{
    /// <summary>
    /// 接口层 InitTktInfo (票面初始化)
    /// </summary>
    public interface IInitTktInfo
    {
    }
}
