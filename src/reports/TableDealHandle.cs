/*
 * Reshapes the rows of a report query into a new typed DataTable for each kind of report. The
 * target table's name goes in the first column, and the source columns are copied by position
 * after it. Each of the three methods builds its own column list and sets the types of the time,
 * amount and count columns. It then copies every source row, so the result has one row per source
 * row; the methods share no state.
 */
using IDAL.reports;
using System;
using System.Data;

namespace MySqlDAL.reports
{
    /// <summary>
    /// Has no fields, so one instance can serve the three methods in any order.
    /// </summary>
    public class TableDealHandle : ITableDealHandle
    {

        /// <summary>
        /// 整理入出场流水报表数据
        /// </summary>
        /// <param name="tableName">目标表名</param>
        /// <param name="dt">查询到的源数据</param>
        public DataTable TableInOutInfoDeal(string tableName, DataTable dt)
        {
            // Adding a column by name alone makes it a string column; the type changes below turn
            // some of these columns into typed ones.
            DataTable table = new DataTable
            {
                Columns =
                {
                    "tableName",
                    "code",
                    "inTm",
                    "inDevName",
                    "inUName",
                    "inCarNo",
                    "outTm",
                    "outDevName",
                    "outUName",
                    "outCarNo",
                    "leaveTm",
                    "shouldPay",
                    "realPay"
                }
            };

            DataColumnCollection columns = table.Columns;
            // The types must be set here, while the table has no rows, because a DataTable will
            // not change a column's type once the column holds data.
            columns["inTm"].DataType = typeof(DateTime);
            columns["outTm"].DataType = typeof(DateTime);
            columns["leaveTm"].DataType = typeof(int);
            columns["shouldPay"].DataType = typeof(decimal);
            columns["realPay"].DataType = typeof(decimal);
            object[] temp = new object[dt.Columns.Count];
            // An empty source gives back a table with all its columns and no rows.
            int n1 = dt.Rows.Count;
            for (int i = 0; i < n1; ++i)
            {
                // The table starts empty, so the row just added is at index i, which the indexing
                // below relies on.
                table.Rows.Add(table.NewRow());
                table.Rows[i][0] = tableName;
                // A source with fewer columns leaves the last target columns DBNull. For example,
                // 11 source columns fill target indexes 1 to 11, so realPay at index 12 stays
                // DBNull.
                int n2 = dt.Columns.Count;
                for (int j = 0; j < n2; ++j)
                {
                    string s = dt.Rows[i][j].ToString();
                    // Source column j fills target column j + 1 by position, not by name. The
                    // query must return columns in the order listed above. A source with more
                    // columns than the target has, minus one, throws. The DataTable converts the
                    // value to the column type, so text that will not convert to DateTime, int or
                    // decimal throws; a NULL stays NULL.
                    table.Rows[i][j + 1] = dt.Rows[i][j];
                }
            }
            return table;
        }

        /// <summary>
        /// 整理收费流水表数据
        /// </summary>
        /// <param name="tableName">目标表名</param>
        /// <param name="dt">查询到的源数据</param>
        public DataTable TableIncomeInfoDeal(string tableName, DataTable dt)
        {
            DataTable table = new DataTable
            {
                Columns =
                {
                    "tableName",
                    "code",
                    "payTm",
                    "shouldPay",
                    "realPay",
                    "cashierName",
                    "payPcName",
                    "presentPay",
                    "dealStyle"
                }
            };

            // These nine target columns take eight source values. They arrive in the order code,
            // payTm, shouldPay, realPay, cashierName, payPcName, presentPay, dealStyle, so source
            // column 7 must convert to int.
            DataColumnCollection columns = table.Columns;
            columns["payTm"].DataType = typeof(DateTime);
            columns["dealStyle"].DataType = typeof(int);
            columns["shouldPay"].DataType = typeof(decimal);
            columns["realPay"].DataType = typeof(decimal);
            columns["presentPay"].DataType = typeof(decimal);

            object[] temp = new object[dt.Columns.Count];
            int n1 = dt.Rows.Count;
            for (int i = 0; i < n1; ++i)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[i][0] = tableName;
                int n2 = dt.Columns.Count;
                for (int j = 0; j < n2; ++j)
                {
                    string s = dt.Rows[i][j].ToString();

                    // A ninth source column would target index 9 and throw, since this table ends
                    // at index 8.
                    table.Rows[i][j + 1] = dt.Rows[i][j]; 
                }
            }
            return table;
        }

        /// <summary>
        /// 整理异常流水表数据
        /// </summary>
        /// <param name="tableName">目标表名</param>
        /// <param name="dt">查询到的源数据</param>
        public DataTable TableChargeErrorInfoDeal(string tableName, DataTable dt)
        {
            // payTm is the last column here, unlike the income table, so the source must put the
            // payment time in column 7 and presentPay in column 5.
            DataTable table = new DataTable
            {
                Columns =
                {
                    "tableName",
                    "code",
                    "carNo",
                    "uName",
                    "shouldPay",
                    "realPay",
                    "presentPay",
                    "remarks",
                    "payTm",
                }
            };

            DataColumnCollection columns = table.Columns;
            columns["payTm"].DataType = typeof(DateTime);
            columns["shouldPay"].DataType = typeof(decimal);
            columns["realPay"].DataType = typeof(decimal);
            columns["presentPay"].DataType = typeof(decimal);

            object[] temp = new object[dt.Columns.Count];
            int n1 = dt.Rows.Count;
            for (int i = 0; i < n1; ++i)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[i][0] = tableName;
                int n2 = dt.Columns.Count;
                for (int j = 0; j < n2; ++j)
                {
                    string s = dt.Rows[i][j].ToString();
                    // Source column 7 must hold a value that converts to DateTime for payTm at
                    // index 8.
                    table.Rows[i][j + 1] = dt.Rows[i][j];
                }
            }
            // The returned table is new and shares no rows with dt.
            return table;
        }
    }
}
