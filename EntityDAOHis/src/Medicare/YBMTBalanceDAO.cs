/*
 * Maps table YBMTBALANCE, keyed by MTBALANCENO, to YBMTBalanceData objects through the IDataAccess
 * passed to the constructor. Insert, Update and Delete bind entity properties or the key to named
 * parameters and return the count from ExecuteNonQuery. The query methods build SELECT text, open
 * a reader and turn each row into an entity through GetData. GetData copies every non-null column
 * and then calls AcceptChange on the result. The overloads that take a bool and a context string
 * only route that string to the order-by or SQL-text slot of the three-argument form. The methods
 * that touch the database wrap any exception in LogonException, with the original as inner
 * exception.
 */
using System;
using System.Data;

using Sylatro.Data;

using EntityData.His;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// 基于YBMTBALANCE表的数据访问类。
    /// </summary>
    public class YBMTBalanceDAO
    {
        #region DataAccess
		/// <summary>
		/// Set only by the constructor, and shared by every command and query in the class.
		/// </summary>
		private IDataAccess data;

        /// <summary>
        /// 创建一个YBMTBalanceDAO类。
        /// </summary>
        public YBMTBalanceDAO(IDataAccess data)
        {
            this.data = data;
        }
		#endregion
        #region 数据处理

        /// <summary>
        /// 从DataReader中得到YBMTBalanceData实体数据。
        /// <param name="reader">结果集</param>
        /// </summary>
        private YBMTBalanceData GetData(IDataReader reader)
        {
            // Passes no callback, so only the fixed column-to-property mapping below is applied.
            return GetData(reader, null);
        }

        /// <summary>
        /// 从DataReader中得到YBMTBalanceData实体数据。
        /// <param name="reader">结果集</param>
        /// <param name="action">委托方法</param>
        /// </summary>
        private YBMTBalanceData GetData(IDataReader reader, Action<IDataReader, YBMTBalanceData> action)
        {
            // Reads only the row the reader is currently on, so the caller must already have
            // called Read and got true. Every column named below must be in the result set, so any
            // custom SELECT text passed to the query methods has to return all of them, whatever
            // else it does.
            YBMTBalanceData item = new YBMTBalanceData();

            // A DBNull column is skipped, which leaves the property at whatever a new
            // YBMTBalanceData holds. A SQL NULL and that default therefore look the same
            // afterwards.
            if (reader["PAYFEETOTALMONEY"] != DBNull.Value)
            {
                item.Payfeetotalmoney = Convert.ToDecimal(reader["PAYFEETOTALMONEY"]);
            }
            if (reader["BALANCEDATE"] != DBNull.Value)
            {
                item.Balancedate = Convert.ToDateTime(reader["BALANCEDATE"]);
            }
            if (reader["SELFCOPEMONEY"] != DBNull.Value)
            {
                item.Selfcopemoney = Convert.ToDecimal(reader["SELFCOPEMONEY"]);
            }
            if (reader["MTBALANCENO"] != DBNull.Value)
            {
                // Text columns go through ToString, so a value of any other type is kept as its
                // text rather than rejected.
                item.Mtbalanceno = reader["MTBALANCENO"].ToString();
            }
            if (reader["MTAPPLYNO"] != DBNull.Value)
            {
                item.Mtapplyno = reader["MTAPPLYNO"].ToString();
            }
            if (reader["MEDICALAKA190"] != DBNull.Value)
            {
                item.Medicalaka190 = reader["MEDICALAKA190"].ToString();
            }
            if (reader["RETURNYKA103"] != DBNull.Value)
            {
                item.Returnyka103 = reader["RETURNYKA103"].ToString();
            }
            if (reader["RETURNAKA130"] != DBNull.Value)
            {
                item.Returnaka130 = reader["RETURNAKA130"].ToString();
            }
            if (reader["RETURNYKD007"] != DBNull.Value)
            {
                item.Returnykd007 = reader["RETURNYKD007"].ToString();
            }
            if (reader["RETURNAAC001"] != DBNull.Value)
            {
                item.Returnaac001 = reader["RETURNAAC001"].ToString();
            }
            if (reader["RETURNAKB020"] != DBNull.Value)
            {
                item.Returnakb020 = reader["RETURNAKB020"].ToString();
            }
            if (reader["RETURNAAE011"] != DBNull.Value)
            {
                item.Returnaae011 = reader["RETURNAAE011"].ToString();
            }
            if (reader["RETURNAAE036"] != DBNull.Value)
            {
                // Date columns use Convert.ToDateTime, which throws if the column holds something
                // that is neither a date nor a parsable string. The catch in the calling query
                // wraps that error.
                item.Returnaae036 = Convert.ToDateTime(reader["RETURNAAE036"]);
            }
            if (reader["RETURNYKA055"] != DBNull.Value)
            {
                item.Returnyka055 = Convert.ToDecimal(reader["RETURNYKA055"]);
            }
            if (reader["RETURNYKA056"] != DBNull.Value)
            {
                item.Returnyka056 = Convert.ToDecimal(reader["RETURNYKA056"]);
            }
            if (reader["RETURNYKA111"] != DBNull.Value)
            {
                item.Returnyka111 = Convert.ToDecimal(reader["RETURNYKA111"]);
            }
            if (reader["RETURNYKA057"] != DBNull.Value)
            {
                item.Returnyka057 = Convert.ToDecimal(reader["RETURNYKA057"]);
            }
            if (reader["RETURNYKC177"] != DBNull.Value)
            {
                item.Returnykc177 = Convert.ToDecimal(reader["RETURNYKC177"]);
            }
            if (reader["RETURNYKA107"] != DBNull.Value)
            {
                item.Returnyka107 = Convert.ToDecimal(reader["RETURNYKA107"]);
            }
            if (reader["RETURNYKA065"] != DBNull.Value)
            {
                item.Returnyka065 = Convert.ToDecimal(reader["RETURNYKA065"]);
            }
            if (reader["RETURNYKH012"] != DBNull.Value)
            {
                item.Returnykh012 = Convert.ToDecimal(reader["RETURNYKH012"]);
            }
            if (reader["RETURNYAB003"] != DBNull.Value)
            {
                item.Returnyab003 = reader["RETURNYAB003"].ToString();
            }
            if (reader["LASTOPERATORID"] != DBNull.Value)
            {
                item.Lastoperatorid = reader["LASTOPERATORID"].ToString();
            }
            if (reader["LASTOPERATERTIME"] != DBNull.Value)
            {
                item.Lastoperatertime = Convert.ToDateTime(reader["LASTOPERATERTIME"]);
            }
            if (reader["RECORDMAKE"] != DBNull.Value)
            {
                // Convert.ToInt32 throws OverflowException outside the Int32 range. If the value
                // arrives as a decimal, a fractional part is rounded to the nearest even integer,
                // for example 2.5 becomes 2 and 3.5 becomes 4.
                item.Recordmake = Convert.ToInt32(reader["RECORDMAKE"]);
            }
            if (reader["TOTALMONEY"] != DBNull.Value)
            {
                item.Totalmoney = Convert.ToDecimal(reader["TOTALMONEY"]);
            }
            if (reader["DISCOUNTDEFRAY"] != DBNull.Value)
            {
                item.Discountdefray = Convert.ToDecimal(reader["DISCOUNTDEFRAY"]);
            }
            if (reader["SELFMONEY"] != DBNull.Value)
            {
                item.Selfmoney = Convert.ToDecimal(reader["SELFMONEY"]);
            }

            // The optional callback can read extra columns from the same row or adjust the mapped
            // entity. It runs after the fixed mapping, so its assignments override that mapping.
            if (action != null)
            {
                action(reader, item);
            }

            // Runs last, so any values the callback set are already in place when AcceptChange is
            // called.
            item.AcceptChange();

            return item;
        }
        #endregion

        /// <summary>
        /// 创建一条新记录。如果执行成功，返回1。
        /// <param name="entity">实体</param>
        /// </summary>
        public int Insert(YBMTBalanceData entity)
        {
            try
            {
                // Every column, including the key MTBALANCENO, comes from the entity, and nothing
                // is generated here. Each placeholder has a matching named parameter added below.
                string insertString = @"INSERT INTO YBMTBALANCE
                                      (PAYFEETOTALMONEY,BALANCEDATE,SELFCOPEMONEY,MTBALANCENO,MTAPPLYNO,MEDICALAKA190,RETURNYKA103,RETURNAKA130,RETURNYKD007,RETURNAAC001,RETURNAKB020,RETURNAAE011,RETURNAAE036,RETURNYKA055,RETURNYKA056,RETURNYKA111,RETURNYKA057,RETURNYKC177,RETURNYKA107,RETURNYKA065,RETURNYKH012,RETURNYAB003,LASTOPERATORID,LASTOPERATERTIME,RECORDMAKE,TOTALMONEY,DISCOUNTDEFRAY,SELFMONEY)
                                      VALUES
                                      (@PAYFEETOTALMONEY,@BALANCEDATE,@SELFCOPEMONEY,@MTBALANCENO,@MTAPPLYNO,@MEDICALAKA190,@RETURNYKA103,@RETURNAKA130,@RETURNYKD007,@RETURNAAC001,@RETURNAKB020,@RETURNAAE011,@RETURNAAE036,@RETURNYKA055,@RETURNYKA056,@RETURNYKA111,@RETURNYKA057,@RETURNYKC177,@RETURNYKA107,@RETURNYKA065,@RETURNYKH012,@RETURNYAB003,@LASTOPERATORID,@LASTOPERATERTIME,@RECORDMAKE,@TOTALMONEY,@DISCOUNTDEFRAY,@SELFMONEY)";

                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@PAYFEETOTALMONEY", entity.Payfeetotalmoney);
                parms.Add("@BALANCEDATE", entity.Balancedate);
                parms.Add("@SELFCOPEMONEY", entity.Selfcopemoney);
                parms.Add("@MTBALANCENO", entity.Mtbalanceno);
                parms.Add("@MTAPPLYNO", entity.Mtapplyno);
                parms.Add("@MEDICALAKA190", entity.Medicalaka190);
                parms.Add("@RETURNYKA103", entity.Returnyka103);
                parms.Add("@RETURNAKA130", entity.Returnaka130);
                parms.Add("@RETURNYKD007", entity.Returnykd007);
                parms.Add("@RETURNAAC001", entity.Returnaac001);
                parms.Add("@RETURNAKB020", entity.Returnakb020);
                parms.Add("@RETURNAAE011", entity.Returnaae011);
                parms.Add("@RETURNAAE036", entity.Returnaae036);
                parms.Add("@RETURNYKA055", entity.Returnyka055);
                parms.Add("@RETURNYKA056", entity.Returnyka056);
                parms.Add("@RETURNYKA111", entity.Returnyka111);
                parms.Add("@RETURNYKA057", entity.Returnyka057);
                parms.Add("@RETURNYKC177", entity.Returnykc177);
                parms.Add("@RETURNYKA107", entity.Returnyka107);
                parms.Add("@RETURNYKA065", entity.Returnyka065);
                parms.Add("@RETURNYKH012", entity.Returnykh012);
                parms.Add("@RETURNYAB003", entity.Returnyab003);
                parms.Add("@LASTOPERATORID", entity.Lastoperatorid);
                parms.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
                parms.Add("@RECORDMAKE", entity.Recordmake);
                parms.Add("@TOTALMONEY", entity.Totalmoney);
                parms.Add("@DISCOUNTDEFRAY", entity.Discountdefray);
                parms.Add("@SELFMONEY", entity.Selfmoney);

                // Returns the affected-row count that ExecuteNonQuery reports. The summary gives 1
                // as the success value for a single inserted row.
                return data.ExecuteNonQuery(insertString, parms);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键更新一条记录。如果执行成功，返回1。
        /// <param name="entity">实体</param>
        /// </summary>
        public int Update(YBMTBalanceData entity)
        {
            try
            {
                // MTBALANCENO appears only in the WHERE clause, so an update never changes the
                // key. Changing a key takes Delete followed by Insert. Every other column is
                // overwritten from the entity, including properties the caller never set, which
                // are written at their default values.
                string updateString =
                    @"UPDATE YBMTBALANCE
                        SET 
                            PAYFEETOTALMONEY=@PAYFEETOTALMONEY,BALANCEDATE=@BALANCEDATE,
                            SELFCOPEMONEY=@SELFCOPEMONEY,
                            MTAPPLYNO=@MTAPPLYNO,MEDICALAKA190=@MEDICALAKA190,RETURNYKA103=@RETURNYKA103,
                            RETURNAKA130=@RETURNAKA130,RETURNYKD007=@RETURNYKD007,RETURNAAC001=@RETURNAAC001,
                            RETURNAKB020=@RETURNAKB020,RETURNAAE011=@RETURNAAE011,RETURNAAE036=@RETURNAAE036,
                            RETURNYKA055=@RETURNYKA055,RETURNYKA056=@RETURNYKA056,RETURNYKA111=@RETURNYKA111,
                            RETURNYKA057=@RETURNYKA057,RETURNYKC177=@RETURNYKC177,RETURNYKA107=@RETURNYKA107,
                            RETURNYKA065=@RETURNYKA065,RETURNYKH012=@RETURNYKH012,RETURNYAB003=@RETURNYAB003,
                            LASTOPERATORID=@LASTOPERATORID,LASTOPERATERTIME=@LASTOPERATERTIME,RECORDMAKE=@RECORDMAKE,
                            TOTALMONEY=@TOTALMONEY,DISCOUNTDEFRAY=@DISCOUNTDEFRAY,SELFMONEY=@SELFMONEY
                      WHERE MTBALANCENO=@MTBALANCENO";

                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@PAYFEETOTALMONEY", entity.Payfeetotalmoney);
                parms.Add("@BALANCEDATE", entity.Balancedate);
                parms.Add("@SELFCOPEMONEY", entity.Selfcopemoney);
                parms.Add("@MTAPPLYNO", entity.Mtapplyno);
                parms.Add("@MEDICALAKA190", entity.Medicalaka190);
                parms.Add("@RETURNYKA103", entity.Returnyka103);
                parms.Add("@RETURNAKA130", entity.Returnaka130);
                parms.Add("@RETURNYKD007", entity.Returnykd007);
                parms.Add("@RETURNAAC001", entity.Returnaac001);
                parms.Add("@RETURNAKB020", entity.Returnakb020);
                parms.Add("@RETURNAAE011", entity.Returnaae011);
                parms.Add("@RETURNAAE036", entity.Returnaae036);
                parms.Add("@RETURNYKA055", entity.Returnyka055);
                parms.Add("@RETURNYKA056", entity.Returnyka056);
                parms.Add("@RETURNYKA111", entity.Returnyka111);
                parms.Add("@RETURNYKA057", entity.Returnyka057);
                parms.Add("@RETURNYKC177", entity.Returnykc177);
                parms.Add("@RETURNYKA107", entity.Returnyka107);
                parms.Add("@RETURNYKA065", entity.Returnyka065);
                parms.Add("@RETURNYKH012", entity.Returnykh012);
                parms.Add("@RETURNYAB003", entity.Returnyab003);
                parms.Add("@LASTOPERATORID", entity.Lastoperatorid);
                parms.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
                parms.Add("@RECORDMAKE", entity.Recordmake);
                parms.Add("@TOTALMONEY", entity.Totalmoney);
                parms.Add("@DISCOUNTDEFRAY", entity.Discountdefray);
                parms.Add("@SELFMONEY", entity.Selfmoney);
                // The key parameter feeds only the WHERE clause. If its value matches no row,
                // nothing is updated.
                parms.Add("@MTBALANCENO", entity.Mtbalanceno);


                // The returned count is how the caller learns whether a row with this MTBALANCENO
                // existed.
                return data.ExecuteNonQuery(updateString, parms);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键删除一条数据。如果执行成功，返回1。
        /// <param name="mtbalanceno">用于删除行的主键。</param>
        /// </summary>
        public int Delete(string mtbalanceno)
        {
            try
            {
                string deleteString = "DELETE FROM YBMTBALANCE WHERE MTBALANCENO=@MTBALANCENO";

                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@MTBALANCENO", mtbalanceno);

                // A key with no matching row raises nothing here, and the returned count shows how
                // many rows were removed.
                return data.ExecuteNonQuery(deleteString, parms);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获取所有数据。
        /// </summary>
        /// <returns></returns>
        public EntityList<YBMTBalanceData> GetAll()
        {
            // Both slots are null, so this runs the default SELECT of all columns with no
            // ordering.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有数据。
        /// </summary>
        /// <param name="isOrderBy">如果该值为true,得到的将是一个排序字符串。反之则是一个SQL语句字符串</param>
        /// <param name="context">得到的SQL语句字符串或者排序字符串</param>
        /// <returns></returns>
        public EntityList<YBMTBalanceData> GetAll(bool isOrderBy, string context)
        {
            // Routes context to one slot of the three-argument form. For example, GetAll(true,
            // "BALANCEDATE DESC") runs the default SELECT followed by " ORDER BY BALANCEDATE
            // DESC". GetAll(false, text) runs text as the whole query.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 获取所有数据。
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns></returns>
        public EntityList<YBMTBalanceData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTBalanceData> items = new EntityList<YBMTBalanceData>();

                // A null or empty orderBy adds nothing. Otherwise " ORDER BY " plus the given text
                // is appended verbatim.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText replaces the default SELECT entirely and still gets the ORDER
                // BY appended. It must therefore end where an ORDER BY may follow, and it must
                // return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? // ? Default SqlText
                    "SELECT PAYFEETOTALMONEY,BALANCEDATE,SELFCOPEMONEY,MTBALANCENO,MTAPPLYNO,MEDICALAKA190,RETURNYKA103,RETURNAKA130,RETURNYKD007,RETURNAAC001,RETURNAKB020,RETURNAAE011,RETURNAAE036,RETURNYKA055,RETURNYKA056,RETURNYKA111,RETURNYKA057,RETURNYKC177,RETURNYKA107,RETURNYKA065,RETURNYKH012,RETURNYAB003,LASTOPERATORID,LASTOPERATERTIME,RECORDMAKE,TOTALMONEY,DISCOUNTDEFRAY,SELFMONEY FROM YBMTBALANCE" + orderBy
                    : sqlText + orderBy;

                // The query takes no parameters, so any filter values must already be written into
                // the text. The using block closes the reader even when GetData throws partway
                // through.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMTBalanceData entity = GetData(reader);
                        items.Add(entity);
                    }
                }
                // A query that returns no rows gives an empty list, never null.
                return items;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取匹配记录。
        /// </summary>
        /// <param name="whereClause">查询条件语句（不包含where关键字）</param>
        public EntityList<YBMTBalanceData> Get(string whereClause)
        {
            // No ordering and the default SELECT. An empty or null whereClause returns every row,
            // the same as GetAll().
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取匹配记录。
        /// </summary>
        /// <param name="whereClause">查询条件语句（不包含where关键字）</param>
        /// <param name="isOrderBy">如果该值为true,得到的将是一个排序字符串。反之则是一个SQL语句字符串</param>
        /// <param name="context">得到的SQL语句字符串或者排序字符串</param>
        public EntityList<YBMTBalanceData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string), with whereClause passed through unchanged
            // either way.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 获取匹配记录。
        /// </summary>
        /// <param name="whereClause">查询条件语句（不包含where关键字）</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">查询语句</param>
        public EntityList<YBMTBalanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTBalanceData> items = new EntityList<YBMTBalanceData>();

                // The pieces are joined in the order SELECT, WHERE, ORDER BY. For example,
                // Get("RECORDMAKE=1", "BALANCEDATE", null) runs the default SELECT followed by "
                // WHERE RECORDMAKE=1 ORDER BY BALANCEDATE". whereClause must not start with WHERE,
                // because the keyword is added here.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText gets both the WHERE and the ORDER BY appended. It must
                // therefore not contain its own WHERE, or the text becomes two WHERE clauses.
                sqlText = string.IsNullOrEmpty(sqlText) ? // ? Default SqlText
                    "SELECT PAYFEETOTALMONEY,BALANCEDATE,SELFCOPEMONEY,MTBALANCENO,MTAPPLYNO,MEDICALAKA190,RETURNYKA103,RETURNAKA130,RETURNYKD007,RETURNAAC001,RETURNAKB020,RETURNAAE011,RETURNAAE036,RETURNYKA055,RETURNYKA056,RETURNYKA111,RETURNYKA057,RETURNYKC177,RETURNYKA107,RETURNYKA065,RETURNYKH012,RETURNYAB003,LASTOPERATORID,LASTOPERATERTIME,RECORDMAKE,TOTALMONEY,DISCOUNTDEFRAY,SELFMONEY FROM YBMTBALANCE" + whereClause + orderBy
                    : sqlText + whereClause + orderBy;

                // The text is run as built, with no bound parameters, so the where clause carries
                // its values inline.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMTBalanceData entity = GetData(reader);
                        items.Add(entity);
                    }
                }
                return items;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键进行查询。
        /// </summary>
        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno)
        {
            // Uses the default SELECT, which filters on MTBALANCENO through the bound parameter.
            return GetByPrimaryKey(mtbalanceno, null);
        }

        /// <summary>
        /// 根据主键进行查询。
        /// </summary>
        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno, string sqlText)
        {
            try
            {
                YBMTBalanceData item = null;

                // A custom sqlText replaces the whole default, filter included, and nothing is
                // appended to it. @MTBALANCENO is still bound either way, so the custom text is
                // expected to use that placeholder.
                sqlText = string.IsNullOrEmpty(sqlText) ? // ? Default SqlText
                   "SELECT PAYFEETOTALMONEY,BALANCEDATE,SELFCOPEMONEY,MTBALANCENO,MTAPPLYNO,MEDICALAKA190,RETURNYKA103,RETURNAKA130,RETURNYKD007,RETURNAAC001,RETURNAKB020,RETURNAAE011,RETURNAAE036,RETURNYKA055,RETURNYKA056,RETURNYKA111,RETURNYKA057,RETURNYKC177,RETURNYKA107,RETURNYKA065,RETURNYKH012,RETURNYAB003,LASTOPERATORID,LASTOPERATERTIME,RECORDMAKE,TOTALMONEY,DISCOUNTDEFRAY,SELFMONEY FROM YBMTBALANCE WHERE MTBALANCENO=@MTBALANCENO" : sqlText;

                QueryParameterCollection inParameters = new QueryParameterCollection();

                inParameters.Add("@MTBALANCENO", mtbalanceno);

                using (IDataReader reader = data.ExecuteReader(sqlText, inParameters))
                {
                    // Each row read overwrites item, so if several rows come back the last one is
                    // returned.
                    while (reader.Read())
                    {
                        item = GetData(reader);
                    }
                }
                // Returns null when no row has the given MTBALANCENO.
                return item;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
