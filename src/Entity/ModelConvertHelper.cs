/*
 * Maps each DataTable row onto a new T by copying every column whose name matches a writable
 * public property; columns without a matching property and properties without a column are
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

namespace BrilaTro.ERPWMS.Entity
{
    public class ModelConvertHelper<T> where T : new()
    {
        public static IList<T> ConvertToModel(DataTable dt)
        {
            // 定义集合
            IList<T> ts = new List<T>();

            string tempName = "";

            foreach (DataRow dr in dt.Rows)
            {
                // Values are assigned without conversion, so a column's .NET type must be
                // assignable to the property, e.g. an int column into a decimal property makes
                // SetValue throw; DBNull leaves the default or initializer.
                T t = new T();
                // 获得此模型的公共属性
                PropertyInfo[] propertys = t.GetType().GetProperties();
                foreach (PropertyInfo pi in propertys)
                {
                    tempName = pi.Name;  // 检查DataTable是否包含此列

                    if (dt.Columns.Contains(tempName))
                    {
                        // 判断此属性是否有Setter
                        if (!pi.CanWrite) continue;

                        object value = dr[tempName];
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }
                }
                ts.Add(t);
            }
            // An empty table gives an empty list.
            return ts;
        }
    }
}
