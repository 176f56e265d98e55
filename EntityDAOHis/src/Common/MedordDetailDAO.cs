/*
 * Reads and writes the S_MEDORD_DETAIL table, whose rows are identified by the pair MEDORDID and
 * ITEMID, through an IDataAccess handed in by the caller. insertEntity, updateEntity and
 * deleteEntity walk the "S_MEDORD_DETAIL" table of a caller's DataSet and run one parameterized
 * statement per row. In each statement a ParamField pairs a SQL placeholder with the DataRow
 * column that supplies its value. updateEntity chooses INSERT, DELETE or UPDATE from each changed
 * row's RowState. The query methods fill a MedordDetailData set, read the check item table, or
 * return a count from a join with D_SUMMARY_INFO. Each data method rewraps any exception as a
 * LogonException that keeps the message and the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public class MedordDetailDAO : IEntityDAO
    {
		/// <summary>
		/// Every data method calls through this field. With the parameterless constructor it stays
		/// null, so the first database call throws and surfaces as a LogonException.
		/// </summary>
		private IDataAccess data;

		public MedordDetailDAO()
		{
		}
		
		public MedordDetailDAO(IDataAccess data)
		{
			this.data = data;
		}

        /// <summary>
		/// 数据提交insert动作
		/// </summary>
		/// <param name="entityData">需要提交的数据集合</param>
		/// <exception cref="LogonException">提交失败</exception>
		public void insertEntity(DataSet entityData)
		{
			try
			{
			 	SqlStruct struc = new SqlStruct();			 	
                struc.SqlString = "INSERT INTO S_MEDORD_DETAIL (MEDORDID,ITEMID,AMOUNT) values (@MEDORDID,@ITEMID,@AMOUNT)";
                struc.ParamFields = new ParamField[] { 
					new ParamField("@MEDORDID","MEDORDID"),
                    new ParamField("@ITEMID","ITEMID"),
      				new ParamField("@AMOUNT","AMOUNT")
                };
                // The table is looked up by name. If the DataSet has no table called
                // S_MEDORD_DETAIL, the indexer returns null and the Rows access throws, which the
                // catch turns into a LogonException.
                foreach (DataRow row in entityData.Tables["S_MEDORD_DETAIL"].Rows)
				{
						// Each row is inserted whatever its RowState, and the affected count is
						// not checked. Nothing here undoes rows already written when a later row
						// fails.
						data.ExecuteNonQuery(row, struc);
				}
			}
			catch(Exception e){
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 数据提交save动作
		/// </summary>
		/// <param name="entityData">需要提交的数据集合</param>
		/// <exception cref="LogonException">提交失败</exception>
		public void updateEntity(DataSet entityData)
		{
			try{
			 	SqlStruct struc = new SqlStruct();			 	
                // Iterating the copy returned by GetChanges skips unchanged rows and lets each
                // row's RowState pick the statement. Changes made to these copied rows, such as
                // the RejectChanges below, leave the caller's DataSet untouched.
                foreach (DataRow row in entityData.GetChanges().Tables["S_MEDORD_DETAIL"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
                            struc.SqlString = "INSERT INTO S_MEDORD_DETAIL (MEDORDID,ITEMID,AMOUNT) values (@MEDORDID,@ITEMID,@AMOUNT)";
                            struc.ParamFields = new ParamField[] { 
								new ParamField("@MEDORDID","MEDORDID"),
      							new ParamField("@ITEMID","ITEMID"),
      							new ParamField("@AMOUNT","AMOUNT")
								};
                            data.ExecuteNonQuery(row, struc);
							break;
						case DataRowState.Deleted:
                            struc.SqlString = "DELETE from S_MEDORD_DETAIL WHERE MEDORDID=@MEDORDID and ITEMID=@ITEMID";
                            struc.ParamFields = new ParamField[] { 
								new ParamField("@MEDORDID","MEDORDID"),
      							new ParamField("@ITEMID","ITEMID"),
      							new ParamField("@AMOUNT","AMOUNT")
								};
							// A Deleted row's values cannot be read through the default indexer.
							// RejectChanges restores the row to Unchanged with its original
							// MEDORDID and ITEMID before they are bound; without it, reading them
							// would throw DeletedRowInaccessibleException.
							row.RejectChanges();
							// As in the other branches, the affected count is ignored, so a detail
							// line that is already gone from the table causes no error.
							data.ExecuteNonQuery(row, struc);
							break;
						case DataRowState.Modified:
                            // SET takes the current values while WHERE matches the original
                            // key, so a row whose key was edited updates the stored line it
                            // came from.
                            struc.SqlString = "UPDATE S_MEDORD_DETAIL SET AMOUNT=@AMOUNT ,MEDORDID=@MEDORDID, ITEMID=@ITEMID  WHERE MEDORDID=@_MEDORDID and ITEMID=@_ITEMID";
                            // The underscore placeholders name the same columns as @MEDORDID and
                            // @ITEMID. Which row version each one receives is decided by
                            // IDataAccess when it binds them.
                            struc.ParamFields = new ParamField[] { 
								new ParamField("@AMOUNT","AMOUNT"),
								new ParamField("@MEDORDID","MEDORDID"),
								new ParamField("@ITEMID","ITEMID"),
								new ParamField("@_MEDORDID","MEDORDID"),
								new ParamField("@_ITEMID","ITEMID")
                                };
							data.ExecuteNonQuery(row, struc);
							break;
					}
				}
			}			
			catch(Exception e){
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 数据提交delete动作
		/// </summary>
		/// <param name="entityData">需要提交的数据集合</param>
		/// <exception cref="LogonException">提交失败</exception>
		public void deleteEntity(DataSet entityData)
		{
			try{
                SqlStruct struc = new SqlStruct();
                struc.SqlString = "DELETE from S_MEDORD_DETAIL WHERE MEDORDID=@MEDORDID and ITEMID=@ITEMID";
                struc.ParamFields = new ParamField[] { 
                    new ParamField("@MEDORDID","MEDORDID"),
                    new ParamField("@ITEMID","ITEMID")
                    };
                // Every row in the table is deleted by its key pair regardless of RowState. A pair
                // with no stored match is passed over without error.
                foreach (DataRow row in entityData.Tables["S_MEDORD_DETAIL"].Rows)
				{
                    data.ExecuteNonQuery(row, struc);
				}
			}
			catch(Exception e){
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
		/// 按医嘱ID删除明细
		/// </summary>
		/// <param name="MedordID">医嘱ID</param>
		/// <exception cref="LogonException">提交失败</exception>
        public void deleteEntityByMedordID(string MedordID)
		{
			try{
                // Removes all detail lines of one order in a single statement. An order with no
                // lines affects zero rows and is not treated as an error.
                string strSQL = "DELETE from S_MEDORD_DETAIL WHERE MEDORDID=@MEDORDID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@MEDORDID",MedordID);
                data.ExecuteNonQuery(strSQL, param);
			}
			catch(Exception e){
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据主键查询，返回查询数据集
		/// </summary>
		/// <param name="strKeyValue">需要查询的关键值</param>
		/// <exception cref="LogonException">查询失败</exception>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct struc = new SqlStruct();			 	
				string strSQL = "";
                QueryParameterCollection oCParam;
                MedordDetailData ds = new MedordDetailData();
                // Only MEDORDID is filtered, so this returns every line of the order rather than
                // one row: an order with three items yields three rows.
                strSQL = "SELECT S_MEDORD_DETAIL.MEDORDID,S_MEDORD_DETAIL.ITEMID,S_MEDORD_DETAIL.AMOUNT from S_MEDORD_DETAIL WHERE MEDORDID=@MEDORDID ";
				oCParam = new QueryParameterCollection(1);
				oCParam.Add("@MEDORDID",strKeyValue);
                data.ExecuteDataset(strSQL, oCParam, ds, "S_MEDORD_DETAIL");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键查询，返回查询数据集
		/// </summary>
		/// <param name="KeyValue">需要查询的关键值数组</param>
		/// <exception cref="LogonException">查询失败</exception>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{

            try
            {
                SqlStruct struc = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection oCParam;
                MedordDetailData ds = new MedordDetailData();
                strSQL = "SELECT S_MEDORD_DETAIL.MEDORDID,S_MEDORD_DETAIL.ITEMID,S_MEDORD_DETAIL.AMOUNT from S_MEDORD_DETAIL WHERE MEDORDID=@MEDORDID and ITEMID=@ITEMID";
                oCParam = new QueryParameterCollection(2);
                // KeyValue[0] must hold MEDORDID and KeyValue[1] must hold ITEMID. A list with
                // fewer than two entries throws ArgumentOutOfRangeException, which is rewrapped
                // below, and any extra entries are ignored.
                oCParam.Add("@MEDORDID", KeyValue[0]);
                oCParam.Add("@ITEMID", KeyValue[1]);
                data.ExecuteDataset(strSQL, oCParam, ds, "S_MEDORD_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAllByMedordID(string MEDORDID)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parameters;
                MedordDetailData md = new MedordDetailData();

                // The inner join drops any detail line whose ITEMID has no D_SUMMARY_INFO row. The
                // joined item columns land in the same S_MEDORD_DETAIL table of the returned set.
                strSql = " SELECT S_MEDORD_DETAIL.*,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.SUMMARY,  D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.ROLLTYPE  FROM S_MEDORD_DETAIL,D_SUMMARY_INFO  where S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID  and S_MEDORD_DETAIL.MEDORDID = @MEDORDID  ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@MEDORDID", MEDORDID);
                data.ExecuteDataset(strSql, parameters, md, "S_MEDORD_DETAIL");
                return md;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAllCheckitem()
        {
            try
            {
                string strSql = "";
                // The parentheses do not limit DISTINCT to CHECKITEMID. SQL applies DISTINCT to
                // the whole selected row, so two rows with the same ID but a different CHECKITEM
                // both come back.
                strSql = "SELECT DISTINCT (E_CHECKITEM.CHECKITEMID),E_CHECKITEM.CHECKITEM,E_CHECKITEM.CODENO,  E_CHECKITEM.SPELLNO,E_CHECKITEM.CUSTOMNO,E_CHECKITEM.STROKENO,CHECKITEMTYPE FROM E_CHECKITEM";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "E_CHECKITEM");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照医嘱ID查询查询药品停用费用数量
        /// </summary>
        /// <param name="MEDORDID"></param>
        /// <returns></returns>
        public int FindSummaryInfoStopNumByMedordID(string MEDORDID)
        {
            try
            {
                string strSql = "";

                // Counts the order's lines whose item has STOPFLAG = 1 in D_SUMMARY_INFO, using
                // the same join as FindAllByMedordID.
                strSql = " SELECT COUNT(1)  FROM S_MEDORD_DETAIL,D_SUMMARY_INFO  where S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID   and S_MEDORD_DETAIL.MEDORDID = @MEDORDID AND D_SUMMARY_INFO.STOPFLAG = 1 ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@MEDORDID", MEDORDID);
                object aa = data.ExecuteScalar(strSql, parameters);
                // The provider may return the count as int or decimal, and either one converts: a
                // decimal 2 becomes 2. Null, DBNull or any other type gives 0.
                if (aa is int || aa is decimal)
                {
                    return Convert.ToInt32(aa);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
