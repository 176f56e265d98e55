/*
 * Maps rows of the I_BALANCE_LIQUIDATIONAPPLY table to IBalanceLiquidationapplyData entities and
 * back through the IDataAccess given at construction. Insert, Update and Delete each build a
 * parameterised statement keyed on ICODE and return the affected-row count from ExecuteNonQuery.
 * The reading methods build or accept SQL text, run it through a data reader and turn each row
 * into an entity with GetData. The bool-taking overloads only decide whether their text argument
 * is an ORDER BY expression or a replacement query. Every database error is rethrown as
 * LogonException carrying the original message and the original exception as its inner exception.
 */
using System;

using EntityData.His.Medicare;
using SystemFramework.NewCommon;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    ///   IBalanceLiquidationapplyDAO Class 对应表 I_BALANCE_LIQUIDATIONAPPLY 的DataAccess Object
    /// </summary>
    public class IBalanceLiquidationapplyDAO
    {
        /// <summary>
        /// Shared by every method and never replaced after construction, so all calls on one
        /// instance use the same connection or transaction context that the caller supplied.
        /// </summary>
        private IDataAccess data;

        public IBalanceLiquidationapplyDAO(IDataAccess data)
        {
            this.data = data;
        }


        /// <summary>
        /// Fills the Entity Type passed with the data that is available in the reader
        /// </summary>
        /// <param name="reader">Data reader returned by the database</param>
        /// <returns>Entity containing the database data</returns>
        private IBalanceLiquidationapplyData GetData(IDataReader reader)
        {
            // Passes no callback, so the entity holds only the columns mapped below.
            return GetData(reader, null);
        }
        
        private IBalanceLiquidationapplyData GetData(IDataReader reader, Action<IDataReader, IBalanceLiquidationapplyData> action)
        {
            IBalanceLiquidationapplyData entity = new IBalanceLiquidationapplyData();
            
            if (reader["ICODE"] != DBNull.Value)
            {
                entity.Icode = reader["ICODE"].ToString();
            }
            if (reader["YAB003"] != DBNull.Value)
            {
                entity.Yab003 = reader["YAB003"].ToString();
            }
            if (reader["YKE151"] != DBNull.Value)
            {
                entity.Yke151 = Convert.ToDateTime(reader["YKE151"]);
            }
            if (reader["YKB037"] != DBNull.Value)
            {
                entity.Ykb037 = reader["YKB037"].ToString();
            }
            if (reader["YKA316"] != DBNull.Value)
            {
                entity.Yka316 = reader["YKA316"].ToString();
            }
            if (reader["YKA055"] != DBNull.Value)
            {
                entity.Yka055 = Convert.ToDouble(reader["YKA055"]);
            }
            if (reader["YKA065"] != DBNull.Value)
            {
                entity.Yka065 = Convert.ToDouble(reader["YKA065"]);
            }
            if (reader["YKA107"] != DBNull.Value)
            {
                entity.Yka107 = Convert.ToDouble(reader["YKA107"]);
            }
            if (reader["STATUS"] != DBNull.Value)
            {
                entity.Status = reader["STATUS"].ToString();
            }
            if (reader["YKB053"] != DBNull.Value)
            {
                entity.Ykb053 = reader["YKB053"].ToString();
            }
            if (reader["ITEM1"] != DBNull.Value)
            {
                entity.Item1 = reader["ITEM1"].ToString();
            }
            if (reader["ITEM2"] != DBNull.Value)
            {
                entity.Item2 = reader["ITEM2"].ToString();
            }
            if (reader["ITEM3"] != DBNull.Value)
            {
                entity.Item3 = reader["ITEM3"].ToString();
            }
            if (reader["ITEM4"] != DBNull.Value)
            {
                entity.Item4 = reader["ITEM4"].ToString();
            }
            if (reader["ITEM5"] != DBNull.Value)
            {
                entity.Item5 = reader["ITEM5"].ToString();
            }
            if (reader["ITEM6"] != DBNull.Value)
            {
                entity.Item6 = reader["ITEM6"].ToString();
            }
            if (reader["ITEM7"] != DBNull.Value)
            {
                entity.Item7 = reader["ITEM7"].ToString();
            }
            if (reader["ITEM8"] != DBNull.Value)
            {
                entity.Item8 = reader["ITEM8"].ToString();
            }
            if (reader["STARTDATE"] != DBNull.Value)
            {
                entity.Startdate = Convert.ToDateTime(reader["STARTDATE"]);
            }
            // Runs after the standard mapping, so values the callback sets can overwrite the
            // mapped ones.
            if (action != null)
            {
                action(reader, entity);
            }
            
            // Called last, after the callback, so that values set by the callback are also covered
            // by the accept step before the entity goes back to the caller.
            entity.AcceptChange();
            return entity;
        }
        
        /// <summary>
        /// Writes every mapped column, including unset fields as whatever default the entity holds.
        /// It returns the affected-row count, which is 1 for one inserted row.
        /// </summary>
        public int Insert(IBalanceLiquidationapplyData entity)
        {
            try
            {
                string struCommand = "INSERT INTO I_BALANCE_LIQUIDATIONAPPLY (ICODE,YAB003,YKE151,YKB037,YKA316,YKA055,YKA065,YKA107,STATUS,YKB053,ITEM1,ITEM2,ITEM3,ITEM4,STARTDATE,ITEM5,ITEM6,ITEM7,ITEM8) VALUES (@ICODE,@YAB003,@YKE151,@YKB037,@YKA316,@YKA055,@YKA065,@YKA107,@STATUS,@YKB053,@ITEM1,@ITEM2,@ITEM3,@ITEM4,@STARTDATE,@ITEM5,@ITEM6,@ITEM7,@ITEM8)";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@ICODE",entity.Icode);
                param.Add("@YAB003",entity.Yab003);
                param.Add("@YKE151",entity.Yke151);
                param.Add("@YKB037",entity.Ykb037);
                param.Add("@YKA316",entity.Yka316);
                param.Add("@YKA055",entity.Yka055);
                param.Add("@YKA065",entity.Yka065);
                param.Add("@YKA107",entity.Yka107);
                param.Add("@STATUS",entity.Status);
                param.Add("@YKB053",entity.Ykb053);
                param.Add("@ITEM1",entity.Item1);
                param.Add("@ITEM2",entity.Item2);
                param.Add("@ITEM3",entity.Item3);
                param.Add("@ITEM4",entity.Item4);
                param.Add("@ITEM5", entity.Item5);
                param.Add("@ITEM6", entity.Item6);
                param.Add("@ITEM7",entity.Item7);
                param.Add("@ITEM8",entity.Item8);
                param.Add("@STARTDATE",entity.Startdate);
                return data.ExecuteNonQuery(struCommand,param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ICODE stays out of the SET list and serves only as the WHERE key, so this method cannot
        /// change a row's key. It overwrites every other column with the entity's values. A return
        /// of 0 means no row had that ICODE.
        /// </summary>
        public int Update(IBalanceLiquidationapplyData entity)
        {
            try
            {
                string struCommand = "UPDATE I_BALANCE_LIQUIDATIONAPPLY SET YAB003=@YAB003,YKE151=@YKE151,YKB037=@YKB037,YKA316=@YKA316,YKA055=@YKA055,YKA065=@YKA065,YKA107=@YKA107,STATUS=@STATUS,YKB053=@YKB053,ITEM1=@ITEM1,ITEM2=@ITEM2,ITEM3=@ITEM3,ITEM4=@ITEM4,STARTDATE=@STARTDATE,ITEM5=@ITEM5,ITEM6=@ITEM6,ITEM7=@ITEM7,ITEM8=@ITEM8 WHERE ICODE=@ICODE";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@YAB003", entity.Yab003);
                param.Add("@YKE151", entity.Yke151);
                param.Add("@YKB037", entity.Ykb037);
                param.Add("@YKA316", entity.Yka316);
                param.Add("@YKA055", entity.Yka055);
                param.Add("@YKA065", entity.Yka065);
                param.Add("@YKA107", entity.Yka107);
                param.Add("@STATUS", entity.Status);
                param.Add("@YKB053", entity.Ykb053);
                param.Add("@ITEM1", entity.Item1);
                param.Add("@ITEM2", entity.Item2);
                param.Add("@ITEM3", entity.Item3);
                param.Add("@ITEM4", entity.Item4);
                param.Add("@STARTDATE", entity.Startdate);
                param.Add("@ITEM5", entity.Item5);
                param.Add("@ITEM6", entity.Item6);
                param.Add("@ITEM7", entity.Item7);
                param.Add("@ITEM8", entity.Item8);
                // The key parameter goes in last, matching its place in the WHERE clause at the
                // end of the statement.
                param.Add("@ICODE", entity.Icode);
                return data.ExecuteNonQuery(struCommand,param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Removes at most the rows whose ICODE matches and returns how many went. An unknown code
        /// returns 0 and does not throw.
        /// </summary>
        public int Delete(string icode)
        {
            try
            {
                string struCommand = "DELETE FROM I_BALANCE_LIQUIDATIONAPPLY WHERE ICODE=@ICODE";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@ICODE",icode);
                return data.ExecuteNonQuery(struCommand, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Returns every row of the table in the database's own order.
        /// </summary>
        public EntityList<IBalanceLiquidationapplyData> GetAll()
        {
            return GetAll(null, null);
        }
        
        /// <summary>
        /// When isOrderBy is true, context is used as the ORDER BY expression over the standard
        /// select. Otherwise context replaces the whole SELECT statement. For example, GetAll(true,
        /// "YKE151 DESC") sorts the full table by YKE151 in descending order.
        /// </summary>
        public EntityList<IBalanceLiquidationapplyData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            return GetAll(null, context);
        }
        
        /// <summary>
        /// With both arguments empty this runs the standard full-table select. A supplied sqlText
        /// still gets the ORDER BY suffix added, so it must end at a point where an ORDER BY can
        /// follow. For example, orderBy "ICODE" produces "...FROM I_BALANCE_LIQUIDATIONAPPLY ORDER
        /// BY ICODE".
        /// </summary>
        public EntityList<IBalanceLiquidationapplyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<IBalanceLiquidationapplyData> entityList = new EntityList<IBalanceLiquidationapplyData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ICODE,YAB003,YKE151,YKB037,YKA316,YKA055,YKA065,YKA107,STATUS,YKB053,ITEM1,ITEM2,ITEM3,ITEM4,STARTDATE,ITEM5,ITEM6,ITEM7,ITEM8 FROM I_BALANCE_LIQUIDATIONAPPLY" + orderBy : sqlText + orderBy;
                
                // The using block closes the reader even when GetData throws partway through the
                // rows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        IBalanceLiquidationapplyData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                
                return entityList;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        
        /// <summary>
        /// Behaves like the bool overload of GetAll, but whereClause is always applied whichever
        /// way context is read.
        /// </summary>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            return Get(whereClause, null, context);
        }
        
        /// <summary>
        /// whereClause is raw SQL text without the word WHERE and is inserted unchanged. Its values
        /// are not bound as parameters. The suffixes go in the order WHERE, then ORDER BY. For
        /// example, whereClause "STATUS='1'" with orderBy "YKE151" gives "... WHERE STATUS='1'
        /// ORDER BY YKE151". A custom sqlText must not contain its own WHERE, because one more is
        /// appended whenever whereClause is set.
        /// </summary>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<IBalanceLiquidationapplyData> entityList = new EntityList<IBalanceLiquidationapplyData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ICODE,YAB003,YKE151,YKB037,YKA316,YKA055,YKA065,YKA107,STATUS,YKB053,ITEM1,ITEM2,ITEM3,ITEM4,STARTDATE,ITEM5,ITEM6,ITEM7,ITEM8 FROM I_BALANCE_LIQUIDATIONAPPLY" + whereClause + orderBy : sqlText + whereClause + orderBy;
                
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        IBalanceLiquidationapplyData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                
                return entityList;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        public IBalanceLiquidationapplyData GetByPrimaryKey(string icode)
        {
            return GetByPrimaryKey(icode, null);
        }
        
        public IBalanceLiquidationapplyData GetByPrimaryKey(string icode, string sqlText)
        {
            try
            {
                IBalanceLiquidationapplyData entity = null;
                
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ICODE,YAB003,YKE151,YKB037,YKA316,YKA055,YKA065,YKA107,STATUS,YKB053,ITEM1,ITEM2,ITEM3,ITEM4,STARTDATE,ITEM5,ITEM6,ITEM7,ITEM8 FROM I_BALANCE_LIQUIDATIONAPPLY WHERE ICODE=@ICODE" : sqlText;
                
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@ICODE",icode);
                
                using (IDataReader reader = data.ExecuteReader(sqlText, param))
                {
                    // The loop keeps only the last row read. The method returns null when no row
                    // matches, so callers must check for null rather than catch an exception.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                
                return entity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        #region 扩展方法

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="Sbbh">社保编号</param>
        /// <param name="QSType">清算类型</param>
        /// <param name="dtStartDate">开始时间</param>
        /// <param name="dtEndDate">截止时间</param>
        /// <returns></returns>
        public EntityList<IBalanceLiquidationapplyData> GetLiquidationRecord(string whereClause, string Sbbh, string QSType, DateTime dtStartDate, DateTime dtEndDate) 
        {
            // Filters on YKE151 within an inclusive range, so rows exactly at dtStartDate or
            // dtEndDate are included. Sbbh adds a match on YKB037 and QSType a match on YKA316,
            // each only when the value is non-empty. whereClause is appended after " and " as raw
            // text. SELECT * is used, so GetData depends on the table still containing all the
            // columns it maps.
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                strSql = @" SELECT * FROM I_BALANCE_LIQUIDATIONAPPLY
                    WHERE YKE151 >= @STARTDATE AND YKE151<= @ENDDATE ";
                if (!string.IsNullOrEmpty(Sbbh)) strSql += " AND YKB037 = @SBBH ";
                if (!string.IsNullOrEmpty(QSType)) strSql += " AND yka316 =@QSTYPE";
                if (!string.IsNullOrEmpty(whereClause)) strSql += " and " + whereClause;

                QueryParameterCollection param = new QueryParameterCollection(4);
                // All four parameters are added even when their conditions were left out of the
                // SQL, so the collection always holds the same four names.
                param.Add("@SBBH", Sbbh);
                param.Add("@QSTYPE", QSType);
                param.Add("@STARTDATE", dtStartDate);
                param.Add("@ENDDATE", dtEndDate);
                EntityList<IBalanceLiquidationapplyData> entityList = new EntityList<IBalanceLiquidationapplyData>();
                using (IDataReader reader = data.ExecuteReader(strSql, param))
                    while (reader.Read())
                    {
                        IBalanceLiquidationapplyData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
     }
     
     
}
