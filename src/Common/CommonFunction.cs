using System;
using System.Data;

namespace PMS.Common
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public static class CommonFunction
    {
        /// <summary>
        /// Returns the text of a row's cell, or defaultValue when the column is missing or the cell is NULL.
        /// </summary>
        public static string CellGetString(DataRow row, string columnName, string defaultValue)
        {
            if (!row.Table.Columns.Contains(columnName) || row[columnName] == DBNull.Value)
            {
                return defaultValue;
            }
            return row[columnName].ToString();
        }
    }
}
