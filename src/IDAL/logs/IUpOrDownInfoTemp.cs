using System;

namespace IDAL.logs
{
    /// <summary>
    /// 接口层 UpOrDownInfoTemp (上下位机通讯记录)
    /// </summary>
    public interface IUpOrDownInfoTemp
    {
    }
}
