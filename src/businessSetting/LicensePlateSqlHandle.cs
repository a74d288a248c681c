using PMS.Common;
using PMS.DBUtility;  //Please add references
using IDAL;
namespace MySqlDAL.businessSetting
{
    public class LicensePlateSqlHandle : IDAL.businessSetting.ILicensePlateSqlHandle
    {

        /// <summary>
        /// 根据车牌号获得车辆类型
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public PMS.Model.businessSetting.LicensePlate GetModel(string name)
        {
            // Returns null for every plate number, so callers must handle a null model.
            return null;
        }
    }
}
