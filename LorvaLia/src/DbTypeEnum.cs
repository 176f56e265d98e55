/*
 * Maps a type name, ignoring case and surrounding spaces, to the integer value of the matching
 * DB2Type member, in the same numeric form that DB2DataAccess.PrepareCommand casts back to
 * DB2Type.
 */
using System;
using IBM.Data.DB2;
using IBM.Data.DB2Types;
using Sylatro.Data;

namespace LorvaLia
{
    /// <summary>
    /// DB2枚举类型
    /// </summary>
    public class DbTypeEnum : IDbTypeEnum
    {
        /// <summary>
        /// /// 得到与DB2数据库对应的数据库类型
        /// </summary>
        /// <param name="dbType">数据库类型字符串</param>
        /// <returns>对应平台的数据库类型的整数值</returns>
        public int GetTypeEnum(string dbType)
        {
            // A null dbType throws here; " varchar " and "VarChar" both match "VARCHAR".
            switch (dbType.Trim().ToUpper())
            {
                // An enum's GetHashCode returns its underlying value, so each case yields the
                // DB2Type number itself.
                case "BINARY": return DB2Type.Binary.GetHashCode();
                case "BIGINT": return DB2Type.BigInt.GetHashCode();
                case "CHAR": return DB2Type.Char.GetHashCode();
                // "DATETIME" maps to DB2 Timestamp, so a value passed with this type keeps its
                // time of day.
                case "DATETIME": return DB2Type.Timestamp.GetHashCode();
                case "DECIMAL": return DB2Type.Decimal.GetHashCode();
                case "DOUBLE": return DB2Type.Double.GetHashCode();
                case "FLOAT": return DB2Type.Float.GetHashCode();
                case "CLOB": return DB2Type.Clob.GetHashCode();
                case "INTEGER": return DB2Type.Integer.GetHashCode();
                case "NUMERIC": return DB2Type.Numeric.GetHashCode();
                case "TIME": return DB2Type.Time.GetHashCode();
                case "TIMESTAMP": return DB2Type.Timestamp.GetHashCode();
                case "VARCHAR": return DB2Type.VarChar.GetHashCode();
                // Any other name, such as "SMALLINT", yields -1.
                default: return -1;
            }
        }
    }
}
