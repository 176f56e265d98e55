/*
 * Maps rows of the MM_MANUFACTURER table to MMManufacturerData entities and back, through the
 * IDataAccess object given to the constructor. Insert, Update and Delete send parameterised
 * statements through ExecuteNonQuery and return its count. GetAll, Get and GetByPrimaryKey build a
 * SELECT text, run it with ExecuteReader and pass each row to GetData, which copies the thirteen
 * columns into a new entity. The bool and short overloads only route their arguments into the
 * fuller forms, and every public method rethrows any exception as a LogonException carrying the
 * original message and inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.MedicalMaterialFull;

namespace EntityDAO.His.MedicalMaterialFull
{
    ///<summary>
    ///企业登记
    ///</summary>
    public class MMManufacturerDAO
    {
        /// <summary>
        /// 构造函数，参数为指定的数据库对象
        /// </summary>
        ///<param name="data">IDataAccess</param>
        public MMManufacturerDAO(IDataAccess data)
        {
            // Stored without a check; a null here shows up only when a method first uses it, as a
            // LogonException from that method's catch block.
            this.data = data;
        }

        /// <summary>
        /// The only state the class keeps between calls; every query and command in this class goes
        /// through it.
        /// </summary>
        IDataAccess data;

        #region 将查询出的单条记录转化为实体对象
        /// <summary>
        /// Used by all the read methods, so no row hook runs during normal queries.
        /// </summary>
        private MMManufacturerData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }
        private MMManufacturerData GetData(IDataReader reader, Action<IDataReader, MMManufacturerData> action)
        {
            // A fresh entity per row, so entities in a returned list never share an instance.
            MMManufacturerData entity = new MMManufacturerData();

            // Columns are read by name, so any custom sqlText passed to the query methods has to
            // select all thirteen of them; a DBNull column is skipped and leaves that property at
            // the value a new MMManufacturerData starts with.
            if (reader["MANUFACTURERID"] != DBNull.Value) entity.Manufacturerid = reader["MANUFACTURERID"].ToString();
            if (reader["MANUFACTURERNAME"] != DBNull.Value) entity.Manufacturername = reader["MANUFACTURERNAME"].ToString();
            if (reader["SPEELNO"] != DBNull.Value) entity.Speelno = reader["SPEELNO"].ToString();
            if (reader["CUSTOMNO"] != DBNull.Value) entity.Customno = reader["CUSTOMNO"].ToString();
            if (reader["FAXES"] != DBNull.Value) entity.Faxes = reader["FAXES"].ToString();
            if (reader["EMIAL"] != DBNull.Value) entity.Emial = reader["EMIAL"].ToString();
            if (reader["ADDRESS"] != DBNull.Value) entity.Address = reader["ADDRESS"].ToString();
            if (reader["PHONE"] != DBNull.Value) entity.Phone = reader["PHONE"].ToString();
            if (reader["REMARK"] != DBNull.Value) entity.Remark = reader["REMARK"].ToString();
            if (reader["OPERATORID"] != DBNull.Value) entity.Operatorid = reader["OPERATORID"].ToString();
            // Convert handles whatever numeric or date type the provider returns, for example a
            // decimal 1 in ISDISABLE becomes the int 1.
            if (reader["CREATEDATETIME"] != DBNull.Value) entity.Createdatetime = Convert.ToDateTime(reader["CREATEDATETIME"]);
            if (reader["ISDISABLE"] != DBNull.Value) entity.Isdisable = Convert.ToInt32(reader["ISDISABLE"]);
            if (reader["DISABLETIME"] != DBNull.Value) entity.Disabletime = Convert.ToDateTime(reader["DISABLETIME"]);

            // The hook runs after the standard columns are copied, so it can read extra columns or
            // overwrite mapped values.
            if (action != null)
            {
                action(reader, entity);
            }

            // Called after the hook, so values the hook sets are covered by the AcceptChange call
            // as well.
            entity.AcceptChange();

            return entity;
        }

        #endregion

        #region DataOperate

        ///<summary>
        ///向MM_MANUFACTURER表中添加一条记录
        ///</summary>
        ///<param name="entity">MMManufacturerData</param>
        /// <returns>int</returns>
        public int Insert(MMManufacturerData entity)
        {
            try
            {
                // Column list and VALUES list are in the same order, one parameter per column, so
                // adding a column means touching both lists, the parameter block below and
                // GetData.
                const string sql = @"INSERT INTO MM_MANUFACTURER (MANUFACTURERID,MANUFACTURERNAME,SPEELNO,CUSTOMNO,FAXES,EMIAL,ADDRESS,PHONE,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME) VALUES (@MANUFACTURERID,@MANUFACTURERNAME,@SPEELNO,@CUSTOMNO,@FAXES,@EMIAL,@ADDRESS,@PHONE,@REMARK,@OPERATORID,@CREATEDATETIME,@ISDISABLE,@DISABLETIME)";

                QueryParameterCollection inParams = new QueryParameterCollection();
                // The entity is not checked; a null entity fails on the first property read and
                // reaches the caller as a LogonException.
                inParams.Add("@MANUFACTURERID", entity.Manufacturerid);
                inParams.Add("@MANUFACTURERNAME", entity.Manufacturername);
                inParams.Add("@SPEELNO", entity.Speelno);
                inParams.Add("@CUSTOMNO", entity.Customno);
                inParams.Add("@FAXES", entity.Faxes);
                inParams.Add("@EMIAL", entity.Emial);
                inParams.Add("@ADDRESS", entity.Address);
                inParams.Add("@PHONE", entity.Phone);
                inParams.Add("@REMARK", entity.Remark);
                inParams.Add("@OPERATORID", entity.Operatorid);
                inParams.Add("@CREATEDATETIME", entity.Createdatetime);
                inParams.Add("@ISDISABLE", entity.Isdisable);
                inParams.Add("@DISABLETIME", entity.Disabletime);

                return data.ExecuteNonQuery(sql, inParams);
            }
            catch (Exception ex)
            {
                // Any failure, including a duplicate key or a bad connection, is rethrown as
                // LogonException with the same message, so callers see that one type and must look
                // at InnerException for the database error.
                throw new LogonException(ex.Message, ex);
            }
        }

        ///<summary>
        ///依据id，更新数据库中的一条记录
        ///</summary>
        ///<param name="entity">MMManufacturerData</param>
        /// <returns>int</returns>
        public int Update(MMManufacturerData entity)
        {
            try
            {
                // MANUFACTURERID appears only in the WHERE clause, so Update can never change the
                // key; an id with no matching row updates nothing and the count returned is 0.
                const string sql = "UPDATE MM_MANUFACTURER SET MANUFACTURERNAME=@MANUFACTURERNAME,SPEELNO=@SPEELNO,CUSTOMNO=@CUSTOMNO,FAXES=@FAXES,EMIAL=@EMIAL,ADDRESS=@ADDRESS,PHONE=@PHONE,REMARK=@REMARK,OPERATORID=@OPERATORID,CREATEDATETIME=@CREATEDATETIME,ISDISABLE=@ISDISABLE,DISABLETIME=@DISABLETIME WHERE MANUFACTURERID=@MANUFACTURERID";
                
                QueryParameterCollection inParams = new QueryParameterCollection();
                inParams.Add("@MANUFACTURERNAME", entity.Manufacturername);
                inParams.Add("@SPEELNO", entity.Speelno);
                inParams.Add("@CUSTOMNO", entity.Customno);
                inParams.Add("@FAXES", entity.Faxes);
                inParams.Add("@EMIAL", entity.Emial);
                inParams.Add("@ADDRESS", entity.Address);
                inParams.Add("@PHONE", entity.Phone);
                inParams.Add("@REMARK", entity.Remark);
                inParams.Add("@OPERATORID", entity.Operatorid);
                inParams.Add("@CREATEDATETIME", entity.Createdatetime);
                inParams.Add("@ISDISABLE", entity.Isdisable);
                inParams.Add("@DISABLETIME", entity.Disabletime);
                // The key parameter is added last, matching its place at the end of the statement.
                inParams.Add("@MANUFACTURERID", entity.Manufacturerid);

                return data.ExecuteNonQuery(sql, inParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        ///<summary>
        ///依据id,删除数据库中的一条记录
        ///</summary>
        /// <param name="manufacturerid">string</param>
        /// <returns>int</returns>
        public int Delete(string manufacturerid)
        {
            try
            {
                // The count from ExecuteNonQuery is returned unchanged, so 0 tells the caller no
                // row had this id.
                const string sql = "DELETE FROM MM_MANUFACTURER WHERE MANUFACTURERID=@MANUFACTURERID";

                QueryParameterCollection inParams = new QueryParameterCollection();
                inParams.Add("@MANUFACTURERID", manufacturerid);

                return data.ExecuteNonQuery(sql, inParams);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        ///<summary>
        ///取得MM_MANUFACTURER的所有记录
        ///</summary>
        /// <returns>EntityList<![CDATA[<MMManufacturerData>]]></returns>
        public EntityList<MMManufacturerData> GetAll()
        {
            // The casts pick the (string, string) overload, giving the default SELECT with no
            // ORDER BY.
            return this.GetAll(null as string, null as string);
        }
        /// <summary>
        /// 取得MM_MANUFACTURER的所有记录
        /// </summary>
        /// <param name="isOrderBy">如果采用默认orderBy则为false，否则为true</param>
        /// <param name="context">orderBy|sqlText</param>
        /// <returns></returns>
        public EntityList<MMManufacturerData> GetAll(bool isOrderBy, string context)
        {
            // With true, context is only the ORDER BY body and the default SELECT is used; with
            // false, context is a whole SELECT text run without ordering.
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }
        /// <summary>
        /// 取得MM_MANUFACTURER的所有记录
        /// </summary>
        /// <param name="orderBy">排序类，不包含order by关键字</param>
        /// <param name="sqlText">SELECT语句，如不输入，使用默认语句</param>
        /// <returns>EntityList<![CDATA[<MMManufacturerData>]]></returns>
        public EntityList<MMManufacturerData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMManufacturerData> entityList = new EntityList<MMManufacturerData>();

                // The keyword is added here, so callers pass just the column part, for example
                // "MANUFACTURERNAME DESC" yields " ORDER BY MANUFACTURERNAME DESC"; null or empty
                // adds nothing.
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : (" ORDER BY " + orderBy);
                // A caller's sqlText is used as given with the ORDER BY text appended, so it must
                // not already end in its own ORDER BY.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT MANUFACTURERID,MANUFACTURERNAME,SPEELNO,CUSTOMNO,FAXES,EMIAL,ADDRESS,PHONE,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_MANUFACTURER" + orderBy : (sqlText + orderBy);

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // Rows are read to the end; an empty table gives an empty list, never null.
                    while (reader.Read())
                    {
                        MMManufacturerData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                    return entityList;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 依据whereClause取得MM_MANUFACTURER的记录
        /// <summary>
        /// 依据whereClause取得MM_MANUFACTURER的记录
        /// </summary>
        /// <param name="whereClause">查询条件语句</param>
        /// <returns>EntityList<![CDATA[<MMManufacturerData>]]></returns>
        public EntityList<MMManufacturerData> Get(string whereClause)
        {
            // Null orderBy and sqlText select the default column list, filtered only by
            // whereClause.
            return this.Get(whereClause, null as string, null as string);
        }
        /// <summary>
        /// 依据whereClause取得MM_MANUFACTURER的记录
        /// </summary>
        /// <param name="whereClause">查询条件语句</param>
        /// <param name="isOrderBy">如果采用默认orderBy则为false，否则为true</param>
        /// <param name="context">orderBy|sqlText</param>
        /// <returns>EntityList<![CDATA[<MMManufacturerData>]]></returns>
        public EntityList<MMManufacturerData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same split as the GetAll overload: true makes context the ORDER BY body, false makes
            // it a replacement SELECT.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }
        /// <summary>
        /// 依据whereClause取得MM_MANUFACTURER的记录
        /// </summary>
        /// <param name="whereClause">查询条件语句</param>
        /// <param name="orderBy">排序类，不包含order by关键字</param>
        /// <param name="sqlText">SELECT语句，如不输入，使用默认语句</param>
        /// <returns>EntityList<![CDATA[<MMManufacturerData>]]></returns>
        public EntityList<MMManufacturerData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMManufacturerData> entityList = new EntityList<MMManufacturerData>();

                // The clause is appended verbatim after " WHERE ", for example "ISDISABLE=0" with
                // sqlText "SELECT * FROM MM_MANUFACTURER" becomes "SELECT * FROM MM_MANUFACTURER
                // WHERE ISDISABLE=0"; null or empty gives all rows.
                whereClause = String.IsNullOrEmpty(whereClause) ? String.Empty : (" WHERE " + whereClause);
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : (" ORDER BY " + orderBy);
                // WHERE comes before ORDER BY in both branches, so a custom sqlText must stop
                // where a WHERE clause can follow.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT MANUFACTURERID,MANUFACTURERNAME,SPEELNO,CUSTOMNO,FAXES,EMIAL,ADDRESS,PHONE,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_MANUFACTURER" + whereClause + orderBy : (sqlText + whereClause + orderBy);

                // No parameters are sent here, so any values in whereClause have to be written
                // into the clause text itself.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MMManufacturerData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                    return entityList;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 依据主键，取得MM_MANUFACTURER记录
        /// </summary>
        /// <param name="manufacturerid">string</param>
        /// <returns>MMManufacturerData</returns>
        public MMManufacturerData GetByPrimaryKey(string manufacturerid)
        {
            return this.GetByPrimaryKey(manufacturerid, null);
        }
        /// <summary>
        /// 依据主键，取得MM_MANUFACTURER记录
        /// </summary>
        /// <param name="manufacturerid">string</param>
        /// <param name="sqlText">SELECT语句，如不输入，使用默认语句</param>
        /// <returns>MMManufacturerData</returns>
        public MMManufacturerData GetByPrimaryKey(string manufacturerid, string sqlText)
        {
            try
            {
                MMManufacturerData entity = null;

                // The id is always sent as @MANUFACTURERID, so a custom sqlText is expected to
                // filter on that parameter name.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT MANUFACTURERID,MANUFACTURERNAME,SPEELNO,CUSTOMNO,FAXES,EMIAL,ADDRESS,PHONE,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_MANUFACTURER WHERE MANUFACTURERID=@MANUFACTURERID" : sqlText;

                QueryParameterCollection inParams = new QueryParameterCollection();
                inParams.Add("@MANUFACTURERID", manufacturerid);

                using (IDataReader reader = data.ExecuteReader(sqlText, inParams))
                {
                    // Each row overwrites the previous one, so if the query returns several rows
                    // the last is kept; no row leaves the result null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                    return entity;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

    }
}
