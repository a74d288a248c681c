using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 LEDInfoSqlHandle (LED屏布局)
    /// </summary>
    public interface ILEDInfoSqlHandle
    {
    }
}
