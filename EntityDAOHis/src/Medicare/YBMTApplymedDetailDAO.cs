/*
 * Moves records between the YBMTAPPLYMEDDETAIL table and YBMTApplymedDetailData objects through
 * the IDataAccess given to the constructor. Writes build one named parameter per column and call
 * ExecuteNonQuery; reads run a SELECT through ExecuteReader and turn each row into an entity with
 * GetData, which skips DBNull columns. The Get and GetAll overloads all end in their
 * three-argument versions, which build the SQL by concatenating optional WHERE, ORDER BY and
 * replacement statement text. One more query returns a DataSet of YBMTAPPLYDETAIL rows joined with
 * matching YBMTApplyMedDetail rows, and failures of the database calls are rethrown as
 * LogonException.
 */
using Sylatro.ExceptionManagement;
using System;
using Sylatro.Framework;
using Sylatro.Data;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.Medicare;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// Each instance holds the one IDataAccess from its constructor and sends every statement
    /// through it; no method here opens or commits a transaction itself.
    /// </summary>
    public class YBMTApplymedDetailDAO
    {
        #region Atribute

        /// <summary>
        /// 接口
        /// </summary>
        private IDataAccess data;

        #endregion

        #region 构造函数

        public YBMTApplymedDetailDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion

        #region public method

        /// <summary>
        /// 由当前记录生成YbmtapplymeddetailData数据
        /// </summary>
        /// <param name="reader">IDataReader对象,只会装载一条数据</param>
        private YBMTApplymedDetailData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// 由当前记录生成YbmtapplymeddetailData数据
        /// </summary>
        /// <param name="reader">IDataReader对象,只会装载一条数据</param>
        /// <param name="action">委托,外部需要处理的事情</param>
        private YBMTApplymedDetailData GetData(IDataReader reader, Action<IDataReader, YBMTApplymedDetailData> action)
        {
            // Reads the reader's current row, so the caller must already have called Read; all
            // eleven columns are looked up by name and must be in the result set, so any custom
            // sqlText given to Get, GetAll or GetByPrimaryKey has to select them all. A DBNull
            // column leaves its property at the default.
            YBMTApplymedDetailData entity = new YBMTApplymedDetailData();
            if (reader["MTAPPLYNO"] != DBNull.Value)
                entity.Mtapplyno = reader["MTAPPLYNO"].ToString();
            if (reader["HISITEMNO"] != DBNull.Value)
                entity.Hisitemno = reader["HISITEMNO"].ToString();
            if (reader["MEDITEMNO"] != DBNull.Value)
                entity.Meditemno = reader["MEDITEMNO"].ToString();
            if (reader["MTUSAGE"] != DBNull.Value)
                entity.Mtusage = Convert.ToInt32(reader["MTUSAGE"]);
            if (reader["USEAMOUNT"] != DBNull.Value)
                entity.Useamount = Convert.ToDecimal(reader["USEAMOUNT"]);
            if (reader["MTCYCLE"] != DBNull.Value)
                entity.Mtcycle = Convert.ToInt32(reader["MTCYCLE"]);
            if (reader["APPLYTOTALAMOUNT"] != DBNull.Value)
                entity.Applytotalamount = Convert.ToDecimal(reader["APPLYTOTALAMOUNT"]);
            if (reader["MTAPPLYMEDDETAILNO"] != DBNull.Value)
                entity.Mtapplymeddetailno = reader["MTAPPLYMEDDETAILNO"].ToString();
            if (reader["HISITEMNAME"] != DBNull.Value)
                entity.Hisitemname = reader["HISITEMNAME"].ToString();
            if (reader["UPLOADTIME"] != DBNull.Value)
                entity.Uploadtime = Convert.ToDateTime(reader["UPLOADTIME"]);
            if (reader["OPERATORID"] != DBNull.Value)
                entity.Operatorid = reader["OPERATORID"].ToString();
           
            // The optional action runs after the columns are copied and before AcceptChange, so
            // whatever it sets is already on the entity when AcceptChange is called.
            if (action != null)
            {
                action(reader, entity);
            }

            entity.AcceptChange();
            return entity;
        }

      

		/// <summary>
		/// 插入一条YBMTAPPLYMEDDETAIL记录
		/// </summary>
        /// <param name="entity">YbmtapplymeddetailData数据对象</param>
        /// <returns>影响的记录条数</returns>
        public int Insert(YBMTApplymedDetailData entity)
        {
            try
            {
                // Writes all eleven columns, including the key MTAPPLYMEDDETAILNO, which the
                // caller must supply; the count returned is whatever data.ExecuteNonQuery reports.
                string insertString = "INSERT INTO YBMTAPPLYMEDDETAIL (MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID) VALUES (@MTAPPLYNO,@HISITEMNO,@MEDITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@APPLYTOTALAMOUNT,@MTAPPLYMEDDETAILNO,@HISITEMNAME,@UPLOADTIME,@OPERATORID)";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                parameters.Add("@HISITEMNO", entity.Hisitemno);
                parameters.Add("@MEDITEMNO", entity.Meditemno);
                parameters.Add("@MTUSAGE", entity.Mtusage);
                parameters.Add("@USEAMOUNT", entity.Useamount);
                parameters.Add("@MTCYCLE", entity.Mtcycle);
                parameters.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
                parameters.Add("@MTAPPLYMEDDETAILNO", entity.Mtapplymeddetailno);
                parameters.Add("@HISITEMNAME", entity.Hisitemname);
                parameters.Add("@UPLOADTIME", entity.Uploadtime);
                parameters.Add("@OPERATORID", entity.Operatorid);

                return data.ExecuteNonQuery(insertString, parameters);
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

         /// <summary>
        /// 插入多条YBMTAPPLYMEDDETAIL记录
        /// </summary>
        /// <param name="entitys">插入数据</param>
        public void Insert(SystemFramework.NewCommon.EntityList<YBMTApplymedDetailData> entitys)
        {
            try
            {
               // Each entity gets its own INSERT and parameter set; an empty list sends nothing,
               // and an exception stops the loop after earlier entities have already been
               // executed, then is wrapped like the others.
               foreach(YBMTApplymedDetailData entity in entitys)
               {
                  string insertString = "INSERT INTO YBMTAPPLYMEDDETAIL (MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID) VALUES (@MTAPPLYNO,@HISITEMNO,@MEDITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@APPLYTOTALAMOUNT,@MTAPPLYMEDDETAILNO,@HISITEMNAME,@UPLOADTIME,@OPERATORID)";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                parameters.Add("@HISITEMNO", entity.Hisitemno);
                parameters.Add("@MEDITEMNO", entity.Meditemno);
                parameters.Add("@MTUSAGE", entity.Mtusage);
                parameters.Add("@USEAMOUNT", entity.Useamount);
                parameters.Add("@MTCYCLE", entity.Mtcycle);
                parameters.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
                parameters.Add("@MTAPPLYMEDDETAILNO", entity.Mtapplymeddetailno);
                parameters.Add("@HISITEMNAME", entity.Hisitemname);
                parameters.Add("@UPLOADTIME", entity.Uploadtime);
                parameters.Add("@OPERATORID", entity.Operatorid);

                 data.ExecuteNonQuery(insertString, parameters);
               }
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 更新YBMTAPPLYMEDDETAIL记录
        /// </summary>
        /// <param name="entity">YbmtapplymeddetailData数据对象</param>
        /// <returns>影响的记录条数</returns>
        public int Update(YBMTApplymedDetailData entity)
        {
            try
            {
                // Every column except MTAPPLYMEDDETAILNO is overwritten from the entity, including
                // MTAPPLYNO; the key appears only in the WHERE clause and is never changed by this
                // call.
                string updateString = @"UPDATE YBMTAPPLYMEDDETAIL SET MTAPPLYNO=@MTAPPLYNO,HISITEMNO=@HISITEMNO,MEDITEMNO=@MEDITEMNO,MTUSAGE=@MTUSAGE,USEAMOUNT=@USEAMOUNT,MTCYCLE=@MTCYCLE,APPLYTOTALAMOUNT=@APPLYTOTALAMOUNT,HISITEMNAME=@HISITEMNAME,UPLOADTIME=@UPLOADTIME,OPERATORID=@OPERATORID WHERE MTAPPLYMEDDETAILNO=@MTAPPLYMEDDETAILNO";
                
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                parameters.Add("@HISITEMNO", entity.Hisitemno);
                parameters.Add("@MEDITEMNO", entity.Meditemno);
                parameters.Add("@MTUSAGE", entity.Mtusage);
                parameters.Add("@USEAMOUNT", entity.Useamount);
                parameters.Add("@MTCYCLE", entity.Mtcycle);
                parameters.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
                parameters.Add("@HISITEMNAME", entity.Hisitemname);
                parameters.Add("@UPLOADTIME", entity.Uploadtime);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@MTAPPLYMEDDETAILNO", entity.Mtapplymeddetailno);

                return data.ExecuteNonQuery(updateString, parameters);
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除YBMTAPPLYMEDDETAIL记录
        /// </summary>
        /// <param name="mtapplymeddetailno">主键</param>
        /// <returns>影响的记录条数</returns>
        public int Delete(string mtapplymeddetailno)
        {
            try
            {
                string deleteString = "DELETE FROM YBMTAPPLYMEDDETAIL WHERE MTAPPLYMEDDETAILNO=@MTAPPLYMEDDETAILNO";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYMEDDETAILNO", mtapplymeddetailno);

                // Affects only rows whose MTAPPLYMEDDETAILNO equals the argument; the return value
                // is the count from data.ExecuteNonQuery.
                return data.ExecuteNonQuery(deleteString, parameters);
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除医保医嘱比对明细表
        /// </summary>
        /// <param name="MTApplyNo">医保备案主键</param>
        public int DeleteByMTApplyNo(string MTApplyNo)
        {
            try
            {
                // Deletes by MTAPPLYNO, so every detail row belonging to that application number
                // is removed in one statement, which can be many rows.
                string deleteString = "DELETE FROM YBMTAPPLYMEDDETAIL WHERE MTAPPLYNO=@MTAPPLYNO";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", MTApplyNo);

                return data.ExecuteNonQuery(deleteString, parameters);
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public EntityList<YBMTApplymedDetailData> GetAll()
        {

           // Null for both arguments makes the three-argument GetAll use its built-in SELECT with
           // no ordering.
           return GetAll(null, null);
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <param name="isOrderBy">如果为True则认为传过来的是orderby条件语句，false则认为是sql语句</param> 
        /// <param name="context">orderby条件语句或sql语句</param>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public EntityList<YBMTApplymedDetailData> GetAll(bool isOrderBy, string context)
        {
            // The single context string is routed by the flag: true sends it as the ORDER BY text,
            // false as a full SQL statement with no ordering added.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <param name="orderBy">orderby条件语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public EntityList<YBMTApplymedDetailData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTApplymedDetailData> entitys = new EntityList<YBMTApplymedDetailData>();

                // Null or empty fragments become nothing; otherwise the prefix is added and the
                // text is concatenated verbatim. Example: orderBy "UPLOADTIME DESC" with no
                // sqlText gives the built-in SELECT followed by " ORDER BY UPLOADTIME DESC"; with
                // sqlText S and orderBy "MTCYCLE" the statement is S + " ORDER BY MTCYCLE", so S
                // must not carry its own ORDER BY.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL" + orderBy : sqlText + orderBy;

  

                // The using block disposes the reader even when GetData throws; each row read
                // becomes one entity, in the order the query returns them.
                using(IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while(reader.Read())
                    {
                        YBMTApplymedDetailData entity = GetData(reader);
                        entitys.Add(entity);
                    }
                }

                return entitys;
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public EntityList<YBMTApplymedDetailData> Get(string whereClause)
        {
            // Uses the built-in SELECT with only the WHERE text; a null or empty whereClause
            // returns every row.
            return Get(whereClause, null, null);            
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <param name="isOrderBy">如果为True则认为传过来的是orderby条件语句，false则认为是sql语句</param> 
        /// <param name="context">orderby条件语句或sql语句</param>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public EntityList<YBMTApplymedDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string), with whereClause passed through unchanged in
            // both branches.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <param name="orderBy">orderby条件语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public EntityList<YBMTApplymedDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTApplymedDetailData> entitys = new EntityList<YBMTApplymedDetailData>();

                // The fragments are joined in the order statement, WHERE, ORDER BY. Example:
                // whereClause "MTCYCLE > 2" and orderBy "UPLOADTIME" give the built-in SELECT + "
                // WHERE MTCYCLE > 2 ORDER BY UPLOADTIME". A custom sqlText receives the same
                // suffix, so it must end where a WHERE can follow and must not already have a
                // top-level WHERE.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL" + whereClause + orderBy : sqlText + whereClause + orderBy;

                // No parameters are sent here, unlike GetByPrimaryKey; every value must already be
                // written into the statement text.
                using(IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while(reader.Read())
                    {
                        YBMTApplymedDetailData entity = GetData(reader);
                        entitys.Add(entity);
                    }
                }

                return entitys;
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <param name="mtapplymeddetailno">主键</param>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno)
        {
            // Null sqlText selects the built-in statement keyed on @MTAPPLYMEDDETAILNO.
            return GetByPrimaryKey(mtapplymeddetailno, null);
        }

        /// <summary>
        /// 由Sql语句得到记录
        /// SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL
        /// </summary>
        /// <param name="mtapplymeddetailno">主键</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>YbmtapplymeddetailData数据集</returns>
        public YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, string sqlText)
        {
            try
            {
                // Stays at its default value if no row is read; when several rows come back the
                // loop overwrites entity, so the last one read is returned.
                YBMTApplymedDetailData entity = default(YBMTApplymedDetailData);
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTAPPLYNO,HISITEMNO,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,MTAPPLYMEDDETAILNO,HISITEMNAME,UPLOADTIME,OPERATORID FROM YBMTAPPLYMEDDETAIL WHERE MTAPPLYMEDDETAILNO=@MTAPPLYMEDDETAILNO" : sqlText;

                // @MTAPPLYMEDDETAILNO is added even for a custom sqlText, so such text has to use
                // that parameter name to filter by the key.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYMEDDETAILNO", mtapplymeddetailno );

                using(IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while(reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过明细获取药品行政费用明细对照表和药品目录字典
        /// </summary>
        /// <param name="MTApplyNo">备案主键</param>
        /// <returns>药品明细和经费至五列药品的比对集合</returns>
        public DataSet GetApplyDetailAndMedData(string MTApplyNo)
        {
            try
            {
                DataSet ds = new DataSet();

                // Starts from the YBMTAPPLYDETAIL rows of the application and left-joins
                // YBMTApplyMedDetail where the detail number equals the med detail number, so
                // application rows without a match still appear; their joined numeric columns come
                // back as 0 through COALESCE, while the joined text columns are NULL. Joined
                // columns carry a 1 suffix, except HISITEMNAME.
                string sql = @"select a.*,b.HISITEMNO HISITEMNO1,b.HISITEMNAME HISITEMNAME,b.MEDITEMNO MEDITEMNO1,
                COALESCE(b.MTCYCLE,0) MTCYCLE1,COALESCE(b.MTUSAGE,0) MTUSAGE1,COALESCE(b.USEAMOUNT,0) USEAMOUNT1,COALESCE(b.APPLYTOTALAMOUNT,0) APPLYTOTALAMOUNT1 from YBMTAPPLYDETAIL as a
                left join YBMTApplyMedDetail as b
                on a.MTAPPLYDETAILNO = b.MTAPPLYMEDDETAILNO
                where a.MTAPPLYNO =@MTAPPLYNO";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", MTApplyNo);
                // Returns the DataSet from ExecuteDataset as is; no GetData mapping is applied to
                // these rows.
                ds = data.ExecuteDataset(sql,parameters);
                return ds;
            }
            catch (Exception e)
            {
                // 写入日志
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
