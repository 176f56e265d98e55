/*
 * Reads and writes rows of the N_NEXAMREGISTRATION table through one IDataAccess given to the
 * constructor, and maps them to NNexamregistrationData entities keyed by EXAMREGISTRATIONID.
 * Insert, Update and Delete send parameterized statements and return the affected-row count from
 * ExecuteNonQuery. The query methods either fill a DataSet with rows joined to T_USERS and
 * T_OFFICE, or read rows with a data reader and map each through the private GetData into an
 * EntityList. Each database call sits in a try block that rethrows any failure as LogonException
 * or Exception, with the original kept as the inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;



namespace EntityDAO.His.Nurse
{
    /// <summary>
    /// 护理考核登记表数据访问类
    /// </summary>
    public class NNexamregistrationDAO
    {
		/// <summary>
		/// Every method in this class goes through this one shared data-access object; the class
		/// itself never opens or closes it.
		/// </summary>
		private  IDataAccess  data;
        
        public NNexamregistrationDAO(IDataAccess data)
        {
            // The value is stored without a null check. A null here fails only at the first
            // database call, and that call's catch block then wraps the failure.
            this.data = data;
        }

        #region 通用方法

        private NNexamregistrationData GetData(IDataReader reader)
        {
            // Maps the current reader row with no extra callback step; GetAll, Get and
            // GetByPrimaryKey use this form.
            return GetData(reader, null);
        }

        private NNexamregistrationData GetData(IDataReader reader, Action<IDataReader, NNexamregistrationData> action)
        {
            				// Each of the ten columns is read by name, so any custom SQL passed to
            				// GetAll, Get or GetByPrimaryKey must return every one of these column
            				// names. A column that is DBNull is skipped, so its property keeps
            				// whatever default the entity has.
            				NNexamregistrationData entity = new NNexamregistrationData();	
			if (reader["ASSESSMENTPEOPLE"] != DBNull.Value)
				entity.Assessmentpeople = reader["ASSESSMENTPEOPLE"].ToString();
			if (reader["EXAMDATE"] != DBNull.Value)
				entity.Examdate = Convert.ToDateTime(reader["EXAMDATE"]);
			if (reader["EXAMREGISTRATIONID"] != DBNull.Value)
				entity.Examregistrationid = reader["EXAMREGISTRATIONID"].ToString();
			if (reader["OPERATESCORE"] != DBNull.Value)
				entity.Operatescore = Convert.ToDouble(reader["OPERATESCORE"]);
			if (reader["OPERATORDATE"] != DBNull.Value)
				entity.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
			if (reader["OPERATORID"] != DBNull.Value)
				entity.Operatorid = reader["OPERATORID"].ToString();
			if (reader["TECHNOLOGYOPERATIONCONTENT"] != DBNull.Value)
				entity.Technologyoperationcontent = reader["TECHNOLOGYOPERATIONCONTENT"].ToString();
			if (reader["THEORETICALKNOWLEDGE"] != DBNull.Value)
				entity.Theoreticalknowledge = reader["THEORETICALKNOWLEDGE"].ToString();
			if (reader["THEORYSCORE"] != DBNull.Value)
				entity.Theoryscore = Convert.ToDouble(reader["THEORYSCORE"]);
			if (reader["USERID"] != DBNull.Value)
				entity.Userid = reader["USERID"].ToString();
			

            // The optional callback runs after all ten columns are set, so it can read or override
            // any of them from the same row.
            if (action != null)
            {
                action(reader, entity);
            }
            // AcceptChange is called last, after the columns and the callback have been applied,
            // so it sees the fully filled entity.
            entity.AcceptChange();
            return entity;
        }

        #endregion
        #region 增删改实现

                
        /// <summary>
        /// 插入一条数据

        /// </summary>
        public int Insert(NNexamregistrationData entity)
        {
            try
            {
                // The caller supplies EXAMREGISTRATIONID in the entity, and the statement inserts
                // it as given.
                string sqlText = @"INSERT INTO N_NEXAMREGISTRATION (ASSESSMENTPEOPLE,EXAMDATE,EXAMREGISTRATIONID,OPERATESCORE,OPERATORDATE,OPERATORID,TECHNOLOGYOPERATIONCONTENT,THEORETICALKNOWLEDGE,THEORYSCORE,USERID) VALUES (@ASSESSMENTPEOPLE,@EXAMDATE,@EXAMREGISTRATIONID,@OPERATESCORE,@OPERATORDATE,@OPERATORID,@TECHNOLOGYOPERATIONCONTENT,@THEORETICALKNOWLEDGE,@THEORYSCORE,@USERID)";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                                // Every column is bound as a parameter from the entity. Unset
                                // values such as a default Examdate are sent as they are.
                                queryParameter.Add("@ASSESSMENTPEOPLE",entity.Assessmentpeople);
                                queryParameter.Add("@EXAMDATE",entity.Examdate);
                                queryParameter.Add("@EXAMREGISTRATIONID",entity.Examregistrationid);
                                queryParameter.Add("@OPERATESCORE",entity.Operatescore);
                                queryParameter.Add("@OPERATORDATE",entity.Operatordate);
                                queryParameter.Add("@OPERATORID",entity.Operatorid);
                                queryParameter.Add("@TECHNOLOGYOPERATIONCONTENT",entity.Technologyoperationcontent);
                                queryParameter.Add("@THEORETICALKNOWLEDGE",entity.Theoreticalknowledge);
                                queryParameter.Add("@THEORYSCORE",entity.Theoryscore);
                                queryParameter.Add("@USERID",entity.Userid);
                
                // Returns the affected-row count, normally 1 for a successful insert.
                return data.ExecuteNonQuery(sqlText, queryParameter);
            }
            catch (Exception ex)
            {
                // Any failure, whether from the provider or from a parameter, is rethrown as
                // LogonException with the original as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

                
        /// <summary>
        /// 更新一条数据
        /// </summary>

        public int Update(NNexamregistrationData entity)
        {
            try
            {
                // All columns except the key are overwritten from the entity, so a partly filled
                // entity overwrites stored values with its defaults. The row is chosen by
                // EXAMREGISTRATIONID alone.
                string sqlText = @"UPDATE N_NEXAMREGISTRATION SET ASSESSMENTPEOPLE=@ASSESSMENTPEOPLE,EXAMDATE=@EXAMDATE,OPERATESCORE=@OPERATESCORE,OPERATORDATE=@OPERATORDATE,OPERATORID=@OPERATORID,TECHNOLOGYOPERATIONCONTENT=@TECHNOLOGYOPERATIONCONTENT,THEORETICALKNOWLEDGE=@THEORETICALKNOWLEDGE,THEORYSCORE=@THEORYSCORE,USERID=@USERID WHERE EXAMREGISTRATIONID=@EXAMREGISTRATIONID";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                                queryParameter.Add("@ASSESSMENTPEOPLE",entity.Assessmentpeople);
                                queryParameter.Add("@EXAMDATE",entity.Examdate);
                                queryParameter.Add("@OPERATESCORE",entity.Operatescore);
                                queryParameter.Add("@OPERATORDATE",entity.Operatordate);
                                queryParameter.Add("@OPERATORID",entity.Operatorid);
                                queryParameter.Add("@TECHNOLOGYOPERATIONCONTENT",entity.Technologyoperationcontent);
                                queryParameter.Add("@THEORETICALKNOWLEDGE",entity.Theoreticalknowledge);
                                queryParameter.Add("@THEORYSCORE",entity.Theoryscore);
                                queryParameter.Add("@USERID",entity.Userid);
                                // The key parameter is bound here so that it matches the WHERE
                                // clause.
                                queryParameter.Add("@EXAMREGISTRATIONID",entity.Examregistrationid);
                
                // A return of 0 means no row had that EXAMREGISTRATIONID, and nothing was changed.
                return data.ExecuteNonQuery(sqlText, queryParameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

                
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(string examregistrationid)
        {
            try
            {
                string sqlText = @"DELETE FROM N_NEXAMREGISTRATION WHERE EXAMREGISTRATIONID=@EXAMREGISTRATIONID";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                                queryParameter.Add("@EXAMREGISTRATIONID",examregistrationid);
                
                // Returns 0 when no row matches the id. No exception is thrown for that case.
                return data.ExecuteNonQuery(sqlText, queryParameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
         #endregion

        #region 扩展方法

		/// <summary>
		/// 获取指定人的ID，姓名
		/// </summary>
		/// <param name="codeno"></param>
		/// <returns></returns>
		public DataSet GetDataFill(string codeno)
		{
			try
			{
				string sqlText = string.Empty;
				DataSet ds = new System.Data.DataSet();				
				// The comma join with the OFFICEID condition acts as an inner join, so a user
				// whose OFFICEID has no T_OFFICE row is not returned.
				sqlText  = "SELECT  T_USERS.USERID,T_USERS.CODENO,T_USERS.USERNAME,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.CODENO =@codeno AND T_USERS.OFFICEID =T_OFFICE.OFFICEID";
				QueryParameterCollection queryParameter = new QueryParameterCollection(1);
				queryParameter.Add(@"@codeno", codeno);
				// The result table is named T_USERS inside the returned DataSet, so callers must
				// read ds.Tables["T_USERS"] or ds.Tables[0].
				data.ExecuteDataset(sqlText, queryParameter, ds , @"T_USERS");
				return ds ;
			}
			catch(Exception ex)
			{
				// Unlike the write methods, these extension queries wrap failures in a plain
				// Exception, not LogonException.
				throw new Exception(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获取所有ID
		/// </summary>
		/// <returns></returns>
		public DataSet  GetID( string codeno)
		{
			try
			{
				string sqlText  = string.Empty;
				DataSet ds = new System.Data.DataSet();
				// Finds the user or users whose CODENO matches, then returns every registration
				// row for those USERIDs. A user with no registration yields an empty table.
				sqlText = "SELECT EXAMREGISTRATIONID,N_NEXAMREGISTRATION.USERID FROM T_USERS,N_NEXAMREGISTRATION WHERE T_USERS.CODENO =@codeno AND T_USERS.USERID =N_NEXAMREGISTRATION.USERID";
				QueryParameterCollection queryParameter = new QueryParameterCollection(1);
				queryParameter.Add(@"@codeno", codeno);
				data.ExecuteDataset(sqlText, queryParameter, ds, @"Table");
				return ds;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}


		//判断UserID是否存在
		/// <summary>
		/// 判断UserID是否存在
		/// </summary>
		/// <param name="userid"></param>
		/// <returns></returns>
		public DataSet GetUserID(string userid)
		{
			try
			{
				string sqlText = string.Empty;
				DataSet ds = new System.Data.DataSet();
				// An empty table means no row in N_NEXAMREGISTRATION has this USERID. One row or
				// more means at least one registration exists.
				sqlText = "SELECT EXAMREGISTRATIONID,N_NEXAMREGISTRATION.USERID FROM N_NEXAMREGISTRATION WHERE  N_NEXAMREGISTRATION.USERID=@userid";
				QueryParameterCollection queryParameter = new QueryParameterCollection(1);
				queryParameter.Add(@"@userid", userid);
				data.ExecuteDataset(sqlText, queryParameter, ds, @"Table");
				return ds;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}
        #endregion
        #region 非事务层方法
        //以下方法仅供非事务层调用
        

		/// <summary>
		/// 通过编号查找记录
		/// </summary>
		/// <param name="SysID">编号</param>
		/// <returns></returns>
		public DataSet GetFill(string SysID)
		{
			try
			{
				string sqlText = string.Empty;
				// USERID appears twice in the result, once from N_NEXAMREGISTRATION.* and once
				// from T_USERS. Because of the join condition, both hold the same value. The
				// registration is returned only if its user and that user's office both exist.
				sqlText = "SELECT N_NEXAMREGISTRATION.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NEXAMREGISTRATION,T_USERS,T_OFFICE WHERE N_NEXAMREGISTRATION.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID AND EXAMREGISTRATIONID =@sysid";
				QueryParameterCollection queryParameter = new QueryParameterCollection(1);
				queryParameter.Add(@"@sysid", SysID);
				DataSet ds = new System.Data.DataSet();
				data.ExecuteDataset(sqlText, queryParameter, ds, @"Table");
				return ds;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}


		/// <summary>
		/// 初始执行的查询
		/// </summary>
		/// <returns></returns>
		public DataSet GetData()
		{
			try
			{
				string sqlText = string.Empty;
				DataSet ds = new System.Data.DataSet();
				// Takes no parameters and returns every registration whose user and office rows
				// exist. Rows are sorted by EXAMREGISTRATIONID in descending order, and the table
				// is named TNINFRO.
				sqlText = "SELECT N_NEXAMREGISTRATION.*,T_USERS.CODENO,T_USERS.USERNAME, T_OFFICE.OFFICE FROM N_NEXAMREGISTRATION,T_USERS,T_OFFICE WHERE N_NEXAMREGISTRATION.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID ORDER BY EXAMREGISTRATIONID DESC";
				data.ExecuteDataset(sqlText, ds, @"TNINFRO");
				return ds;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			
		}


		/// <summary>
		/// 科室查找护士
		/// </summary>
		/// <param name="officeid"></param>
		/// <returns></returns>
		public DataSet FindNurse(object officeid)
		{
			try
			{
				string sqlText = string.Empty;
				DataSet ds = new System.Data.DataSet();
				// The subquery returns only the OFFICEID equal to @officeid, so the filter keeps
				// registrations of users in that one office. officeid is an object and is passed
				// to the provider unchanged.
				sqlText = "SELECT N_NEXAMREGISTRATION.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NEXAMREGISTRATION,T_USERS,T_OFFICE WHERE N_NEXAMREGISTRATION.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID AND T_USERS.OFFICEID IN (SELECT OFFICEID FROM T_OFFICE WHERE OFFICEID  = @officeid) ";
				QueryParameterCollection queryParameter = new QueryParameterCollection(1);
				queryParameter.Add(@"@officeid", officeid);
				data.ExecuteDataset(sqlText, queryParameter, ds, @"T_NURSE");
				return ds;
			}
			catch (Exception ex)
			{
				// This method and FindNurseMX wrap failures in LogonException, unlike the other
				// DataSet queries above.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 科室查找护士明细
		/// </summary>
		/// <param name="officename"></param>
		/// <returns></returns>
		public DataSet FindNurseMX(string officename)
		{
			try
			{
				string sqlText = string.Empty;
				DataSet ds = new System.Data.DataSet();
				// The subquery matches every office whose DEPARTMENT equals officename, so the
				// result can span several offices of one department.
				sqlText = "SELECT N_NEXAMREGISTRATION.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NEXAMREGISTRATION,T_USERS,T_OFFICE WHERE N_NEXAMREGISTRATION.USERID =T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID AND T_USERS.OFFICEID IN (SELECT OFFICEID FROM T_OFFICE WHERE DEPARTMENT  = @officename) ";
				QueryParameterCollection queryParameter = new QueryParameterCollection(1);
				queryParameter.Add(@"@officename", officename);
				data.ExecuteDataset(sqlText, queryParameter, ds, @"T_NURSE");
				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}



		
        #endregion

        #region 查询方法
                
        /// <summary>
        /// 获取所有数据
        /// </summary>
        public EntityList<NNexamregistrationData> GetAll()
        {
            // Passing nulls for both arguments selects the default ten-column query with no ORDER
            // BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <param name="isOrderBy">true：context为排序部分的语句，false：context是整条查询语句</param>
        /// <param name="context">context为排序部分的语句，或者是整条查询语句</param>
        /// <returns></returns>
        public EntityList<NNexamregistrationData> GetAll(bool isOrderBy, string context)
        {
            // With isOrderBy true, context becomes the ORDER BY text. With false, context replaces
            // the whole SELECT statement.
            if (isOrderBy)            
                return GetAll(context, null);            
            else            
                return GetAll(null, context);            
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <param name="orderBy">orderBy为排序部分的语句</param>
        /// <param name="sqlText">sqlText是整条查询语句</param>
        /// <returns></returns>
        public EntityList<NNexamregistrationData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<NNexamregistrationData> list = new EntityList<NNexamregistrationData>();
                // An example with orderBy "EXAMDATE DESC" gives " ORDER BY EXAMDATE DESC". A null
                // or empty orderBy adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // When sqlText is given, the ORDER BY is added to the end of it. That custom
                // statement must not already end in its own ORDER BY, and it must return all ten
                // mapped columns.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ASSESSMENTPEOPLE,EXAMDATE,EXAMREGISTRATIONID,OPERATESCORE,OPERATORDATE,OPERATORID,TECHNOLOGYOPERATIONCONTENT,THEORETICALKNOWLEDGE,THEORYSCORE,USERID FROM N_NEXAMREGISTRATION" + orderBy : sqlText + orderBy;

                // The reader is disposed by the using block, even when mapping a row throws.
                using(IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNexamregistrationData entity =GetData(reader);
                        list.Add(entity);
                    }
                }
                return list ;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 按条件查询
        /// </summary>
        public EntityList<NNexamregistrationData> Get(string whereClause)
        {
            // Filters with the default column list and no sorting.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="whereClause">whereClause为过滤部分的语句，或者是整条条件语句</param>
        /// <param name="isOrderBy">true：context为排序部分的语句，false：context是整条查询语句</param>
        /// <param name="context">context为排序部分的语句，或者是整条查询语句</param>
        /// <returns></returns>
        public EntityList<NNexamregistrationData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same rule as GetAll(bool, string), with the filter passed through
            // unchanged.
            if (isOrderBy)            
                return Get(whereClause, context, null);            
            else            
                return Get(whereClause, null, context);            
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="whereClause">whereClause为过滤部分的语句</param>
        /// <param name="orderBy">orderBy为排序部分的语句</param>
        /// <param name="sqlText">sqlText是整条查询语句</param>
        public EntityList<NNexamregistrationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<NNexamregistrationData> list = new EntityList<NNexamregistrationData>();
                // The filter text is inserted as raw SQL. For example, whereClause "THEORYSCORE >
                // 60" with orderBy "EXAMDATE" gives "...FROM N_NEXAMREGISTRATION WHERE THEORYSCORE
                // > 60 ORDER BY EXAMDATE".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText gets " WHERE ..." added after it, so it must not already
                // contain its own WHERE clause when whereClause is also given.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ASSESSMENTPEOPLE,EXAMDATE,EXAMREGISTRATIONID,OPERATESCORE,OPERATORDATE,OPERATORID,TECHNOLOGYOPERATIONCONTENT,THEORETICALKNOWLEDGE,THEORYSCORE,USERID FROM N_NEXAMREGISTRATION" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using(IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNexamregistrationData entity =GetData(reader);
                        list.Add(entity);
                    }
                }
                return list ;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
                
        /// <summary>
        /// 按主键查询
        /// </summary>
        public NNexamregistrationData GetByPrimaryKey(string examregistrationid)
        {
            return GetByPrimaryKey(examregistrationid, null);
        }

        /// <summary>
        /// 按主键查询
        /// </summary>
        public NNexamregistrationData GetByPrimaryKey(string examregistrationid, string sqlText)
        {
            try
            {
                NNexamregistrationData entity = null;
                // A custom sqlText is used as given, but the @EXAMREGISTRATIONID parameter is
                // still bound below, so such text is expected to refer to it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ASSESSMENTPEOPLE,EXAMDATE,EXAMREGISTRATIONID,OPERATESCORE,OPERATORDATE,OPERATORID,TECHNOLOGYOPERATIONCONTENT,THEORETICALKNOWLEDGE,THEORYSCORE,USERID FROM N_NEXAMREGISTRATION WHERE EXAMREGISTRATIONID=@EXAMREGISTRATIONID" : sqlText;                
                QueryParameterCollection queryParameter = new QueryParameterCollection();	
				queryParameter.Add(@"@EXAMREGISTRATIONID", examregistrationid);	

                using (IDataReader reader = data.ExecuteReader(sqlText, queryParameter))
                {
                    // If no row matches, entity stays null and null is returned. If several rows
                    // match, each one overwrites the last, and the final row read is returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
         #endregion
    }
}
