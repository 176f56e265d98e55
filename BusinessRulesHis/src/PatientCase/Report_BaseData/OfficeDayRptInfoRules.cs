/*
 * Handles office daily report base data through OfficeDayRptInfoDAO, together with a companion
 * record reached through the DAO's _OtherInfo methods. Each method opens its own connection,
 * delegates, and closes it in finally. Every write runs inside a SingleTransaction that is rolled
 * back on any exception. All failures are rethrown as LogonException. The three-argument
 * updateEntity replaces the main rows by deleting and then inserting them, then updates or inserts
 * the companion record depending on a flag. deleteEntity also removes the companion record keyed
 * from the first row. GetSameInOrOutInfoData turns a table of admissions into quoted,
 * comma-separated id lists before passing them to the DAO.
 */
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System;
using System.Data;
using System.Collections.Generic;
using EntityDAO.His.PatientCase.Report_BaseData;
namespace BusinessRules.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// 科室日志基础数据.
    /// </summary>
    public class OfficeDayRptInfoRules
    {   		
		/// <summary>
		/// 向数据库插入实体.
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
            // Insert delegates the whole DataSet to the DAO in a single transaction. No keys are
            // generated at this layer.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
				officeDayRptInfoEntity.insertEntity(entityData);

                st.Commit();
			}
			catch (Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}
		/// <summary>
		/// 在数据库中更新实体.
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
            // The two-argument overload below adds companion-record handling. This one forwards
            // only the DataSet.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
		    SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try{
				OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                officeDayRptInfoEntity.updateEntity(entityData);

                st.Commit();
			}
			catch(Exception e){
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

	    /// <summary>
		/// 在数据库中删除实体.
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
            // Both deletes share one transaction, so a failure in either requests a rollback of
            // both.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                officeDayRptInfoEntity.deleteEntity(entityData);
                // The companion record is addressed through the first row of the first table. An
                // empty table throws here and sends the method into the rollback path.
                officeDayRptInfoEntity.deleteEntity_OtherInfo(entityData.Tables[0].Rows[0]);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e); 
            }
            finally
            {
                da.Close();
            }
		}


		/// <summary>
		/// 根据复合主键取得ALLDATATYPES数据集.
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            // A read by a single key object. No transaction is started.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try{
				
				OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
			     
                return officeDayRptInfoEntity.FindByPrimaryKey(strKeyValue);
	   			
			}
			catch(Exception e){
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

        /// <summary>
        /// 根据复合主键取得ALLDATATYPES数据集.
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey_OtherInfo(List<string> strKeyValue)
        {
            // The string-list key is forwarded to the DAO's companion-record lookup rather than to
            // the main table lookup.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {

                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);

                return officeDayRptInfoEntity.FindByPrimaryKey_OtherInfo(strKeyValue);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 修改保存398表
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="tb"></param>
        /// <param name="isMod"></param>
        public void updateEntity(DataSet entityData, DataTable tb, bool isMod)
        {
            // All steps below share this transaction, so the delete, the insert and the companion
            // write succeed or roll back together.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                // The stored rows are replaced by deleting and then re-inserting from the same
                // DataSet. If the insert fails, the rollback restores what the delete removed.
                officeDayRptInfoEntity.deleteEntity(entityData);
                officeDayRptInfoEntity.insertEntity(entityData);
                // isMod selects an update of an existing companion record; false inserts a new
                // one. Either way only tb.Rows[0] is used, so tb must contain at least one row.
                if (isMod)
                {
                    officeDayRptInfoEntity.updateEntity_OtherInfo(tb.Rows[0]);
                }
                else
                {
                    officeDayRptInfoEntity.insertEntity_OtherInfo(tb.Rows[0]);
                }

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 判断健是否存在
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public bool HaveByPrimaryKey(List<string> strKeyValue)
        {
            // Returns the DAO's existence check for the key list unchanged, over a connection
            // closed in finally.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {

                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);

                return officeDayRptInfoEntity.HaveByPrimaryKey(strKeyValue);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据复合主键取得ALLDATATYPES数据集.
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(List<string> strKeyValue)
        {
            // A List<string> overload of FindByPrimaryKey. It goes to the DAO's main-table lookup,
            // not to the _OtherInfo one.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {

                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);

                return officeDayRptInfoEntity.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 查询病人入出情况Table
        /// </summary>
        /// <param name="iRPTDATE"></param>
        /// <param name="iOFFICEID"></param>
        /// <returns></returns>
        public DataSet OfficeGetInOrOutInfo(DateTime iRPTDATE, string iOFFICEID)
        {
            // The date and office id are passed through as given. No range or null checks happen
            // here.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                return officeDayRptInfoEntity.OfficeGetInOrOutInfo(iRPTDATE, iOFFICEID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据病人住院流水ID查询入出表
        /// </summary>
        /// <param name="iInhosid"></param>
        /// <returns></returns>
        public DataSet GetDataByInhosid(string iInhosid)
        {
            // Forwards the admission id string to the DAO without validating it.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                return officeDayRptInfoEntity.GetDataByInhosid(iInhosid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 昨日余
        /// </summary>
        /// <param name="iRPTDATE"></param>
        /// <param name="iOFFICEID"></param>
        /// <returns></returns>
        public int GetOldCount_Other(DateTime iRPTDATE, string iOFFICEID)
        {
            // Returns the DAO's integer count directly. Any DAO failure surfaces as LogonException
            // rather than as a default value.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                return officeDayRptInfoEntity.GetOldCount_Other(iRPTDATE, iOFFICEID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 自定义SQL查询
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="Params"></param>
        /// <returns></returns>
        public DataSet GetDataByPara(string condition, params object[] Params)
        {
            // The condition text and the params array are forwarded unchanged, so any placeholders
            // in the condition must match the order of Params.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                return officeDayRptInfoEntity.GetDataByPara(condition, Params);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public DataTable GetSameInOrOutInfoData(DataTable dt, DateTime dateTime, string Type)
        {
            // No transaction is started because this method only reads.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                string inhosid = "";
                string inhostimes = "";
                // When filled, para holds three entries in this order: the INHOSID list, the
                // INHOSTIMES list, and the date text.
                List<string> para = new List<string>(3);
                // When dt is null or has no rows, para stays empty and the DAO is still called
                // with an empty list.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each value is wrapped in single quotes with embedded quotes doubled. For
                        // example, the rows A and O'B produce 'A','O''B', after the trailing comma
                        // is trimmed.
                        inhosid += "'" + dr["INHOSID"].ToString().Replace("'", "''") + "'" + ",";
                        inhostimes += "'" + dr["INHOSTIMES"].ToString().Replace("'", "''") + "'" + ",";
                    }
                    // Removes the comma left after the last element. Two rows give "'A','B'"
                    // rather than "'A','B',".
                    inhosid = inhosid.TrimEnd(',');
                    inhostimes = inhostimes.TrimEnd(',');
                    para.Add(inhosid);
                    para.Add(inhostimes);
                    // The date is passed as text using DateTime.ToString() with no format
                    // argument, so its format follows the current culture.
                    para.Add(dateTime.ToString());
                }
                OfficeDayRptInfoDAO officeDayRptInfoEntity = new OfficeDayRptInfoDAO(da);
                return officeDayRptInfoEntity.GetSameInOrOutInfoData(para, Type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
	}
}
