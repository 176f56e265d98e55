/*
 * Reads and writes rows of the E_TIMEOUTPAD_APPLY table through the IDataAccess given to the
 * constructor, and GetData maps each row to an ETimeoutpadApplyData by column name. Entity queries
 * build SQL from a fixed column list plus optional WHERE and ORDER BY text. Two DataSet queries
 * return raw rows instead, one of them joined to patient, office, operator and pad-type tables.
 * Insert, Update, Delete and the by-key lookups identify rows by APPID, and UpdateAuditState runs
 * a per-row update chosen by an operation name. Every method that reaches the database rewraps any
 * exception as a LogonException that keeps the original message.
 */
using System;
using System.Data;
using System.Linq;
using Sylatro.Data;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;
using EntityData;
using System.Data.OracleClient;
using System.Xml.Serialization;
using Sylatro;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ErpPad
{
    /// <summary>
    /// 数据访问对象E_TIMEOUTPAD_APPLY。
    /// </summary>
    public class ETimeoutpadApplyDAO
    {
        /// <summary>
        /// Shared by every query; it is set once in the constructor and never replaced, so all
        /// calls go through the same data-access object.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ETimeoutpadApplyDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Shorthand used by every query method in this class: it maps a row with no extra hook.
        /// </summary>
        private ETimeoutpadApplyData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Copies the reader's current row into a new entity. A column holding DBNull leaves its
        /// property untouched, so that property keeps the entity's default. Date and integer
        /// columns go through Convert, so a value that cannot convert throws. The reader must
        /// expose all seventeen columns looked up here, so custom SQL passed to the query methods
        /// has to select them too.
        /// </summary>
        private ETimeoutpadApplyData GetData(IDataReader reader, Action<IDataReader, ETimeoutpadApplyData> action)
        {
            ETimeoutpadApplyData entity = new ETimeoutpadApplyData();
            if (reader["APPID"] != DBNull.Value)
                entity.Appid = reader["APPID"].ToString();
            if (reader["APPOPERATORID"] != DBNull.Value)
                entity.Appoperatorid = reader["APPOPERATORID"].ToString();
            if (reader["APPTIME"] != DBNull.Value)
                entity.Apptime = Convert.ToDateTime(reader["APPTIME"]);
            if (reader["AUDITOPERATORID"] != DBNull.Value)
                entity.Auditoperatorid = reader["AUDITOPERATORID"].ToString();
            if (reader["AUDITQUESTION"] != DBNull.Value)
                entity.Auditquestion = reader["AUDITQUESTION"].ToString();
            if (reader["AUDITSTATE"] != DBNull.Value)
                entity.Auditstate = Convert.ToInt32(reader["AUDITSTATE"]);
            if (reader["AUDITTIME"] != DBNull.Value)
                entity.Audittime = Convert.ToDateTime(reader["AUDITTIME"]);
            if (reader["FILLTIME"] != DBNull.Value)
                entity.Filltime = Convert.ToDateTime(reader["FILLTIME"]);
            if (reader["INHOSID"] != DBNull.Value)
                entity.Inhosid = reader["INHOSID"].ToString();
            if (reader["INHOSTIMES"] != DBNull.Value)
                entity.Inhostimes = Convert.ToInt32(reader["INHOSTIMES"]);
            if (reader["PADNAMEID"] != DBNull.Value)
                entity.Padnameid = reader["PADNAMEID"].ToString();
            if (reader["TIMEOUTREASON"] != DBNull.Value)
                entity.Timeoutreason = reader["TIMEOUTREASON"].ToString();
            if (reader["TIMEOUTTIMES"] != DBNull.Value)
                entity.Timeouttimes = Convert.ToDateTime(reader["TIMEOUTTIMES"]);
            if (reader["OFFICEAUDITOPERATORID"] != DBNull.Value)
                entity.Officeauditoperatorid = reader["OFFICEAUDITOPERATORID"].ToString();
            if (reader["OFFICEAUDITTIME"] != DBNull.Value)
                entity.Officeaudittime = Convert.ToDateTime(reader["OFFICEAUDITTIME"]);
            if (reader["OFFICEAUDITQUESTION"] != DBNull.Value)
                entity.Officeauditquestion = reader["OFFICEAUDITQUESTION"].ToString();
            if (reader["ISREADED"] != DBNull.Value)
                entity.Isreaded =Convert.ToInt32(reader["ISREADED"]);

			// The optional hook lets a caller read extra columns from the same row. No method here
			// passes one, since they all use the one-argument overload, which sends null.
			if (action != null) 
				action(reader, entity);
			// Called after the hook, so it acts on the entity in its final, fully populated state.
			entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 当向数据库中写入信息的时候，调用此方法，将数据写入到数据库中。
        /// </summary>
        /// <param name="entity">实体类。</param>
        public int Insert(ETimeoutpadApplyData entity)
        {
            try
            {
                // Writes thirteen columns. OFFICEAUDITOPERATORID, OFFICEAUDITTIME,
                // OFFICEAUDITQUESTION and ISREADED are not in this statement; in this class they
                // are written only by Update and UpdateAuditState.
                string sqlText = "INSERT INTO E_TIMEOUTPAD_APPLY (APPID,APPOPERATORID,APPTIME,AUDITOPERATORID,AUDITQUESTION,AUDITSTATE,AUDITTIME,FILLTIME,INHOSID,INHOSTIMES,PADNAMEID,TIMEOUTREASON,TIMEOUTTIMES) VALUES (@APPID,@APPOPERATORID,@APPTIME,@AUDITOPERATORID,@AUDITQUESTION,@AUDITSTATE,@AUDITTIME,@FILLTIME,@INHOSID,@INHOSTIMES,@PADNAMEID,@TIMEOUTREASON,@TIMEOUTTIMES)";
                QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@APPID", entity.Appid);
				parameters.Add("@APPOPERATORID", entity.Appoperatorid);
				parameters.Add("@APPTIME", entity.Apptime);
				parameters.Add("@AUDITOPERATORID", entity.Auditoperatorid);
				parameters.Add("@AUDITQUESTION", entity.Auditquestion);
				parameters.Add("@AUDITSTATE", entity.Auditstate);
				parameters.Add("@AUDITTIME", entity.Audittime);
				parameters.Add("@FILLTIME", entity.Filltime);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@INHOSTIMES", entity.Inhostimes);
				parameters.Add("@PADNAMEID", entity.Padnameid);
				parameters.Add("@TIMEOUTREASON", entity.Timeoutreason);
				parameters.Add("@TIMEOUTTIMES", entity.Timeouttimes);

                // Returns the affected row count reported by ExecuteNonQuery.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
       }

       /// <summary>
       /// 当修改数据库中数据的时候，调用此方法，对数据库中的信息进行修改。
       /// </summary>
       /// <param name="entity">实体类。</param>
        public int Update(ETimeoutpadApplyData entity)
        {
            try
            {
                // Overwrites all sixteen non-key columns of the row whose APPID matches, so every
                // property must hold its intended value because nothing is updated partially. It
                // returns 0 when no row has that APPID.
                string sqlText = "UPDATE E_TIMEOUTPAD_APPLY SET APPOPERATORID=@APPOPERATORID,APPTIME=@APPTIME,AUDITOPERATORID=@AUDITOPERATORID,AUDITQUESTION=@AUDITQUESTION,AUDITSTATE=@AUDITSTATE,AUDITTIME=@AUDITTIME,FILLTIME=@FILLTIME,INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES,PADNAMEID=@PADNAMEID,TIMEOUTREASON=@TIMEOUTREASON,TIMEOUTTIMES=@TIMEOUTTIMES  ,OFFICEAUDITOPERATORID=@OFFICEAUDITOPERATORID,OFFICEAUDITTIME=@OFFICEAUDITTIME,OFFICEAUDITQUESTION=@OFFICEAUDITQUESTION,ISREADED=@ISREADED WHERE APPID=@APPID";
                QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@APPOPERATORID", entity.Appoperatorid);
				parameters.Add("@APPTIME", entity.Apptime);
				parameters.Add("@AUDITOPERATORID", entity.Auditoperatorid);
				parameters.Add("@AUDITQUESTION", entity.Auditquestion);
				parameters.Add("@AUDITSTATE", entity.Auditstate);
				parameters.Add("@AUDITTIME", entity.Audittime);
				parameters.Add("@FILLTIME", entity.Filltime);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@INHOSTIMES", entity.Inhostimes);
				parameters.Add("@PADNAMEID", entity.Padnameid);
				parameters.Add("@TIMEOUTREASON", entity.Timeoutreason);
				parameters.Add("@TIMEOUTTIMES", entity.Timeouttimes);
                parameters.Add("@OFFICEAUDITOPERATORID", entity.Officeauditoperatorid); 
				parameters.Add("@OFFICEAUDITTIME", entity.Officeaudittime); 
				parameters.Add("@OFFICEAUDITQUESTION", entity.Officeauditquestion); 
				parameters.Add("@ISREADED", entity.Isreaded);
                 
				// The key binds only the WHERE clause, so this method never changes APPID itself.
				parameters.Add("@APPID", entity.Appid);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除数据库中数据的时候，调用此方法，将数据从数据库中删除。
        /// </summary>
		/// <param name="appid">编码</param>
        public int Delete(string appid)
        {
            try
            {
                // Returns how many rows were deleted; an APPID with no matching row gives 0 rather
                // than an error.
                string sqlText = "DELETE FROM E_TIMEOUTPAD_APPLY WHERE APPID=@APPID";
                QueryParameterCollection parameters = new QueryParameterCollection();
 
				parameters.Add("@APPID", appid);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有的信息。
        /// </summary>
        public EntityList<ETimeoutpadApplyData> GetAll()
        {
            // Passing null for both arguments makes the three-argument overload use the built-in
            // SELECT with no ORDER BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有的信息。
        /// </summary>
        /// <param name="isOrderBy">判断是不是排序。</param>
        /// <param name="context">排序的参数。</param>
        public EntityList<ETimeoutpadApplyData> GetAll(bool isOrderBy, string context)
        {
            // The single string means different things depending on the flag. With isOrderBy true
            // it is the ORDER BY expression; for example "APPTIME DESC" produces the default
            // SELECT followed by ORDER BY APPTIME DESC. With false it replaces the whole SELECT
            // statement and nothing is appended.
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
        /// 获取所有的信息。
        /// </summary>
        /// <param name="orderBy">排序的条件。</param>
        /// <param name="sqlText">查询语句。</param>
        public EntityList<ETimeoutpadApplyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<ETimeoutpadApplyData> ret = new EntityList<ETimeoutpadApplyData>();

				// The ORDER BY keyword is added here, so callers pass only the sort expression; a
				// null or empty value adds nothing.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the default SELECT entirely but still gets the ORDER
                // BY suffix, and it must return every column that GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPID,APPOPERATORID,APPTIME,AUDITOPERATORID,AUDITQUESTION,AUDITSTATE,AUDITTIME,FILLTIME,INHOSID,INHOSTIMES,PADNAMEID,TIMEOUTREASON,TIMEOUTTIMES  ,OFFICEAUDITOPERATORID,OFFICEAUDITTIME,OFFICEAUDITQUESTION,ISREADED FROM E_TIMEOUTPAD_APPLY" + orderBy : sqlText + orderBy;

                // The using block closes the reader even when mapping a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ETimeoutpadApplyData entity = GetData(reader);
                        ret.Add(entity);
                    }
                    
                }

                // A query that matches nothing yields an empty list, not null.
                return ret;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获取所有的信息。
		/// </summary>
		/// <param name="whereClause">查询条件。</param>
		public EntityList<ETimeoutpadApplyData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// 获取所有的信息。
		/// </summary>
		/// <param name="whereClause">查询条件。</param>
		/// <param name="isOrderBy">判断是不是排序。</param>
		/// <param name="context">排序的参数。</param>
		public EntityList<ETimeoutpadApplyData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same switch as the GetAll overload: with the flag true, context is the sort
			// expression; with it false, context is a full replacement SELECT.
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
		/// 获取所有的信息。
		/// </summary>
		/// <param name="whereClause">查询条件。</param>
		/// <param name="orderBy">排序的条件。</param>
		/// <param name="sqlText">查询语句。</param>
		public EntityList<ETimeoutpadApplyData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<ETimeoutpadApplyData> ret = new EntityList<ETimeoutpadApplyData>();

				// WHERE is prefixed here, so whereClause is condition text only; for example
				// "AUDITSTATE=0" becomes " WHERE AUDITSTATE=0".
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// With a custom sqlText, the WHERE and ORDER BY suffixes are still appended after
				// it, so that text must not end in a WHERE clause of its own.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPID,APPOPERATORID,APPTIME,AUDITOPERATORID,AUDITQUESTION,AUDITSTATE,AUDITTIME,FILLTIME,INHOSID,INHOSTIMES,PADNAMEID,TIMEOUTREASON,TIMEOUTTIMES  ,OFFICEAUDITOPERATORID,OFFICEAUDITTIME,OFFICEAUDITQUESTION,ISREADED FROM E_TIMEOUTPAD_APPLY" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						ETimeoutpadApplyData entity = GetData(reader);
						ret.Add(entity);
					}

				}

				return ret;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 获取主键相等的实体类的信息。
        /// </summary>
		/// <param name="appid">编码</param>
        public ETimeoutpadApplyData GetByPrimaryKey(string appid)
        {
            return GetByPrimaryKey(appid, null);
        }

        /// <summary>
        /// 获取主键相等的实体类的信息。
        /// </summary>
		/// <param name="appid">编码</param>
        /// <param name="sqlText">查询语句。</param>
        public ETimeoutpadApplyData GetByPrimaryKey(string appid, string sqlText)
        {
            try
            {
                ETimeoutpadApplyData entity = null;

                // A custom sqlText replaces the query but still receives the @APPID parameter, so
                // it should filter on it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPID,APPOPERATORID,APPTIME,AUDITOPERATORID,AUDITQUESTION,AUDITSTATE,AUDITTIME,FILLTIME,INHOSID,INHOSTIMES,PADNAMEID,TIMEOUTREASON,TIMEOUTTIMES  ,OFFICEAUDITOPERATORID,OFFICEAUDITTIME,OFFICEAUDITQUESTION,ISREADED FROM E_TIMEOUTPAD_APPLY WHERE APPID=@APPID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
 
				parameters.Add("@APPID", appid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows come back, each one overwrites the previous, so the last row
                    // wins. When no row comes back, entity stays null, and the caller gets null.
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

        /// <summary>
        /// 获取超时单据申请单的信息
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <param name="padNameID">申请单类型</param>
        /// <param name="auditState">单据是否已审核</param>
        /// <returns>DataSet</returns>
        public DataSet GetTimeOutPadAppInfo(string inHosID, int inHosTimes, string padNameID, int auditState)
        {
            try
            {
                // SELECT * returns whatever columns the table has, as a DataSet rather than
                // entities, sorted by APPID descending. All four filters must match.
                string strSQL = "SELECT * FROM E_TIMEOUTPAD_APPLY WHERE INHOSID = @INHOSID " +
                                "AND INHOSTIMES = @INHOSTIMES AND PADNAMEID = @PADNAMEID AND AUDITSTATE=@AUDITSTATE ORDER BY APPID DESC";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@INHOSID", inHosID);
                parameters.Add("@INHOSTIMES", inHosTimes);
                parameters.Add("@PADNAMEID", padNameID);
                parameters.Add("@AUDITSTATE", auditState);

                // Fills the DataSet created above, which is then handed back to the caller.
                data.ExecuteDataset(strSQL, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取待审批或已完成超时单据申请单信息
        /// </summary>
        /// <param name="action">
        /// 查询条件子句</param>
        /// <returns>
        /// 符合条件的应用申请单明细信息
        /// </returns>
        public DataSet GetTimeOutForAudit(string action)
        {
            try
            {

                // Joins each application to its inpatient record, its patient, its office, the
                // applying, auditing and office-auditing operators, and its pad type. T_OPERATOR
                // is joined three times under different aliases, so the names come out as
                // OPERATORNAME, AUDITOPERATOR and OFFICEAUDITOPERATOR.
                string sqlText=" select TO2.OFFICE AS INHOSOFFICE,EPD.*,TP.PATIENTNAME " +
                               ",TU.OPERATORNAME,EP.PADNAME,TUA.OPERATORNAME AS AUDITOPERATOR,TUB.OPERATORNAME as OFFICEAUDITOPERATOR ";
                sqlText += " from E_TIMEOUTPAD_APPLY EPD ";
                // Left joins keep every application row even when a related record is absent; the
                // joined columns are then null.
                sqlText += "  left join H_INHOS_RECORD EPR ON EPR.INHOSID=EPD.INHOSID  AND EPR.INHOSTIMES=EPD.INHOSTIMES  ";
                sqlText += "  left join T_PATIENT_INFO TP ON EPR.DIAGNOSEID=TP.DIAGNOSEID  ";
                sqlText += "  left join T_OFFICE TO2 ON EPR.INHOSOFFICEID=TO2.OFFICEID  ";
                sqlText += "  left join T_OPERATOR TU ON EPD.APPOPERATORID=TU.OPERATORID  ";
                sqlText += "  left join T_OPERATOR TUA ON EPD.AUDITOPERATORID=TUA.OPERATORID  ";
                sqlText += "  left join T_OPERATOR TUB ON EPD.OFFICEAUDITOPERATORID=TUB.OPERATORID  ";
                // The action text is appended after the last join, so it carries the caller's
                // WHERE and ORDER BY clauses, keywords included. An empty or null string returns
                // every application.
                sqlText += "  left join E_PADTYPE EP ON EPD.PADNAMEID=EP.PADNAMEID " + action;

                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlText, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新超时单据申请单的申请状态
        /// </summary>
        /// <param name="dtApp">超时单据申请单信息</param>
        /// <param name="operatState">操作状态：审核、确认</param>
        public int UpdateAuditState(DataTable dtApp, string operatState)
        {
            try
            {
                string strSQL = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Each row becomes its own UPDATE keyed on that row's APPID, and the rows run in
                // table order.
                foreach (DataRow row in dtApp.Rows)
                {
                    strSQL = string.Empty;
                    // A fresh collection for each row keeps one row's parameters from carrying
                    // into the next statement.
                    parameters = new QueryParameterCollection();
                    // The operation name is matched as exact text. The first name writes the full
                    // audit result taken from the row; the second only sets ISREADED to 1.
                    if (operatState == "审核")
                    {
                        strSQL = "UPDATE E_TIMEOUTPAD_APPLY SET FILLTIME=@FILLTIME, AUDITSTATE=@AUDITSTATE,AUDITTIME=@AUDITTIME,AUDITOPERATORID=@AUDITOPERATORID,AUDITQUESTION=@AUDITQUESTION  ,OFFICEAUDITOPERATORID=@OFFICEAUDITOPERATORID,OFFICEAUDITTIME=@OFFICEAUDITTIME,OFFICEAUDITQUESTION=@OFFICEAUDITQUESTION,ISREADED=@ISREADED WHERE APPID=@APPID";
                        // The time columns and ISREADED are passed as the raw row objects, while
                        // AUDITSTATE and the ids are converted to strings first.
                        parameters.Add("@FILLTIME", row["FILLTIME"]);
                        parameters.Add("@AUDITSTATE", row["AUDITSTATE"].ToString());
                        parameters.Add("@AUDITTIME", row["AUDITTIME"]);
                        parameters.Add("@AUDITOPERATORID", row["AUDITOPERATORID"].ToString());
                        parameters.Add("@AUDITQUESTION", (row["AUDITQUESTION"] == null) ? "" : row["AUDITQUESTION"].ToString());

                        parameters.Add("@OFFICEAUDITOPERATORID", (row["OFFICEAUDITOPERATORID"] == null) ? "" : row["OFFICEAUDITOPERATORID"].ToString());
                        parameters.Add("@OFFICEAUDITTIME", row["OFFICEAUDITTIME"]);
                        parameters.Add("@OFFICEAUDITQUESTION", (row["OFFICEAUDITQUESTION"] == null) ? "" : row["OFFICEAUDITQUESTION"].ToString());
                        parameters.Add("@ISREADED", row["ISREADED"]);

                        parameters.Add("@APPID", row["APPID"].ToString());
                    }
                    else if (operatState == "确认")
                    {
                        strSQL = "UPDATE E_TIMEOUTPAD_APPLY SET ISREADED=1 WHERE APPID=@APPID";
                        parameters.Add("@APPID", row["APPID"].ToString());
                    }

                    int i = data.ExecuteNonQuery(strSQL, parameters);

                    // A row that updates nothing, such as one whose APPID is no longer in the
                    // table, throws and stops the loop. The statements for rows already processed
                    // have been executed by then.
                    if (i <= 0)
                    {
                        throw new LogonException(operatState + "失败");
                    }
                }
                // Returns 1, not a count, whenever every row updated at least one record; an empty
                // table also returns 1.
                return 1;
            }
            catch (Exception ex)
            {
                // The exception thrown for a failed row is caught here too and wrapped again, with
                // its message kept.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
