/*
 * Stores meal-confirmation records in the TakeMealInfo table and reads them back through one
 * shared instance, whose EasyAccess object is created on first use. Values go into the SQL text
 * with single quotes doubled. Rows read back become MealConfirm objects by matching column names
 * to property names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Data;

namespace Mivezo.TakeMealForm.Common
{
    public class TakeMealDB
    {
        #region 单例
        private static TakeMealDB _instance = null;
        private static EasyAccess _access;
        private TakeMealDB()
        {
            _access = new EasyAccess();
        }

        public static TakeMealDB Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TakeMealDB();
                }
                return _instance;
            }
        }
        #endregion

        public void PutTakeMealIntoDB(MealConfirm mealConfirm)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" INSERT INTO TakeMealInfo(useraccount,olderid,orderid,isfree,token) ");
                sb.Append(" VALUES ( ");
                // Each value passes through EscapeSql and is wrapped in quotes, so isfree is
                // stored in its string form, and the token is taken from InitTool at insert time.
                sb.Append(string.Format(" '{0}','{1}','{2}','{3}','{4}' "
                            , EscapeSql(mealConfirm.useraccount)
                            , EscapeSql(mealConfirm.olderid)
                            , EscapeSql(mealConfirm.orderid)
                            , EscapeSql(mealConfirm.isfree)
                            , EscapeSql(InitTool.Instance.Token)));
                sb.Append(")");
                _access.ExecuteNonQuery(sb.ToString());
            }
            catch (Exception ex)
            {
                // The original exception's type is lost, and callers see a plain Exception whose
                // message is the full original text.
                throw new Exception(ex.ToString());
            }
        }

        public List<MealConfirm> GetTakeMealInfoList()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT id,useraccount,olderid,orderid,isfree,token FROM TakeMealInfo ");

            DataTable dt = _access.ExecuteDataTable(sb.ToString());
            return DataTableToList<MealConfirm>(dt);
        }


        private static List<T> DataTableToList<T>(DataTable dt)
        {
            //创建一个T的列表
            List<T> list = new List<T>();
            //获取T泛型的类型对象
            List<PropertyInfo> prlist = new List<PropertyInfo>(typeof(T).GetProperties());
            //遍历dt中的每一行数据
            foreach (DataRow item in dt.Rows)
            {
                //创建Ｔ类型对象
                T t = Activator.CreateInstance<T>();

                //查找T类型指定名称的属性
                PropertyInfo p = null;

                //遍历datatable中的所有列数据
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                   // Matching is exact and case-sensitive: columns without a property of that name
                   // are ignored, and properties without a column keep their defaults.
                   p = prlist.Find(t2 => t2.Name == dt.Columns[i].ColumnName);
                    if (p != null)
                    {
                        if (!Convert.IsDBNull(item[i])) //为空则不赋值
                        {
                            // SetValue throws if the column's value cannot be assigned to the
                            // property's type.
                            p.SetValue(t, item[i], null);//给T的属性对象 设置值
                        }
                    }
                }
                list.Add(t);
            }
            //返回这个列表
            return list;
        }

        public void BatchDeleteTakeMealInfo(List<MealConfirm> list)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            foreach (var item in list)
            {
                StringBuilder sb = new StringBuilder();
                // Deletes every row with this olderid, not only the one the item was read from.
                sb.Append(string.Format(" DELETE FROM TakeMealInfo WHERE olderid = '{0}' ", EscapeSql(item.olderid)));
                _access.ExecuteDataTable(sb.ToString());
            }
            // Clears the caller's list once all deletes have run.
            list.Clear();
        }

        private static string EscapeSql(object value)
        {
            // A null value becomes an empty string, and O'Neil becomes O''Neil.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
