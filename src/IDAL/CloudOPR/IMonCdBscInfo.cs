using System;

namespace IDAL.CloudOPR
{
    /// <summary>
    /// 接口层MonCdBscInfo (云端)
    /// </summary>
    public interface IMonCdBscInfo
    {
    }
}
