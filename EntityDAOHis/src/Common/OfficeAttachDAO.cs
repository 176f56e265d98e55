/*
 * Reads and writes operator-to-office links in T_OFFICEATTACH, and looks up the offices and users
 * joined to those links. Every method builds an SQL string, binds parameters by name and runs it
 * through the injected IDataAccess. Any exception is rethrown as a LogonException that carries the
 * original message and the inner exception. The write methods take a DataSet and use its
 * "T_OFFICEATTACH" table, mapping each parameter to a column of the same name. The query methods
 * return a new DataSet filled into a table named "T_OFFICEATTACH", or "T_OFFICE" for GetAllOffice.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// OfficeAttachDAO:操作员与科室对应关系数据访问类
	/// </summary>
	public class OfficeAttachDAO : IEntityDAO
	{
        /// <summary>
        /// Every method dereferences this field, so the object must be built with the IDataAccess
        /// constructor; the parameterless one leaves it unset.
        /// </summary>
        private IDataAccess data;
		public OfficeAttachDAO()
		{
		}

        /// <summary>
        /// 数据库构造函数
        /// </summary>
        /// <param name="data">数据库处理接口</param>
        public OfficeAttachDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 实现抽象方法
		/// <summary>
		/// Inserts each row of the table whatever its RowState, one statement per row. If a row
		/// fails, the rows before it have already been sent.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			
			try
			{
				SqlStruct t_struct=new SqlStruct();
				t_struct.SqlString="INSERT INTO T_OFFICEATTACH (OPERATORID,OFFICEID) values (@OPERATORID,@OFFICEID)";
				t_struct.ParamFields=new ParamField[2]{
					new ParamField("@OPERATORID","OPERATORID"),
					new ParamField("@OFFICEID","OFFICEID")
				};

				foreach(DataRow dr in entityData.Tables["T_OFFICEATTACH"].Rows)
				{
                    data.ExecuteNonQuery(dr, t_struct);


				}
			}
			catch(Exception ex)
			{
				// Callers see only LogonException, whatever the underlying cause; the original
				// exception stays available as the inner exception.
				throw new LogonException(ex.Message ,ex);
			}
		}

		/// <summary>
		/// Saves only the changed rows, choosing INSERT, DELETE or UPDATE from each row's RowState.
		/// Unchanged rows are never sent.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			
			// One SqlStruct is shared across all rows. Each case sets both SqlString and
			// ParamFields before executing, so no statement from a previous row carries over.
			SqlStruct t_struct=new SqlStruct();

			try
			{
				// GetChanges returns null when nothing changed; without this check the next line
				// would throw.
				if (entityData.GetChanges() == null) return;
				// GetChanges is called again here and returns a fresh copy. The RejectChanges
				// below therefore acts on that copy and leaves the caller's DataSet untouched.
				foreach(DataRow dr in entityData.GetChanges().Tables["T_OFFICEATTACH"].Rows)
				{
				switch(dr.RowState)
					{
						case DataRowState.Added:
							t_struct.SqlString="INSERT INTO T_OFFICEATTACH (OPERATORID,OFFICEID) values (@OPERATORID,@OFFICEID)";
							t_struct.ParamFields=new ParamField[2]{
								new ParamField("@OPERATORID","OPERATORID"),
								new ParamField("@OFFICEID","OFFICEID")};
                            data.ExecuteNonQuery(dr, t_struct);
							break;
						case DataRowState.Deleted:
							t_struct.SqlString="DELETE FROM T_OFFICEATTACH WHERE OPERATORID=@OPERATORID AND OFFICEID=@OFFICEID";
							t_struct.ParamFields=new ParamField[2]{
								new ParamField("@OPERATORID","OPERATORID"),
								new ParamField("@OFFICEID","OFFICEID")};
							// The values of a Deleted row cannot be read. RejectChanges restores
							// the row's original values so the key parameters can be bound, and
							// the DELETE then targets the original key pair.
							dr.RejectChanges();
                            data.ExecuteNonQuery(dr, t_struct);
							break;
						case DataRowState.Modified:
							// The key pair is both the values being set and the filter for the
							// row. The underscore parameters are bound from the same OPERATORID
							// and OFFICEID columns as the new values.
							t_struct.SqlString="UPDATE T_OFFICEATTACH SET OPERATORID=@OPERATORID,OFFICEID=@OFFICEID WHERE OPERATORID=@_OPERATORID AND OFFICEID=@_OFFICEID";
							t_struct.ParamFields=new ParamField[4]{
								new ParamField("@OPERATORID","OPERATORID"),
								new ParamField("@OFFICEID","OFFICEID"),
								new ParamField("@_OPERATORID","OPERATORID"),
								new ParamField("@_OFFICEID","OFFICEID")};
                            data.ExecuteNonQuery(dr, t_struct);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}

		/// <summary>
		/// Deletes one link per row, matched on that row's OPERATORID and OFFICEID, whatever its
		/// RowState.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			
			try
			{
				SqlStruct t_struct=new SqlStruct();
				t_struct.SqlString="DELETE FROM T_OFFICEATTACH WHERE OPERATORID=@OPERATORID AND OFFICEID=@OFFICEID";
				t_struct.ParamFields=new ParamField[2]{
					new ParamField("@OPERATORID","OPERATORID"),
					new ParamField("@OFFICEID","OFFICEID")
				};
				foreach(DataRow dr in entityData.Tables["T_OFFICEATTACH"].Rows)
				{
                    data.ExecuteNonQuery(dr, t_struct);

				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}

		/// <summary>
		/// Filters on the operator id only, so the result holds every office linked to that
		/// operator, plus the office name from T_OFFICE. Links with no matching T_OFFICE row are
		/// dropped by the join.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct t_struct=new SqlStruct();
				string selectCmd="";
				QueryParameterCollection paramCollection;
				OfficeAttachData findDataSet=new OfficeAttachData();

                selectCmd = "SELECT T_OFFICE.OFFICE,T_OFFICEATTACH.OPERATORID,T_OFFICEATTACH.OFFICEID from T_OFFICEATTACH,T_OFFICE WHERE OPERATORID=@OPERATORID AND T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID";
				paramCollection=new QueryParameterCollection(1);
				paramCollection.Add("@OPERATORID",strKeyValue);

                // Fills the typed OfficeAttachData rather than a plain DataSet.
                data.ExecuteDataset(selectCmd, paramCollection, findDataSet, "T_OFFICEATTACH");
				return findDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}

        /// <summary>
        /// KeyValue[0] must be the operator id and KeyValue[1] the office id. A list with fewer
        /// than two items throws, and that surfaces as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				//找无重复的行，用主键
				SqlStruct t_struct=new SqlStruct();
				string selectCmd="";
				QueryParameterCollection paramCollection;
				OfficeAttachData findDataSet=new OfficeAttachData();

                selectCmd = "SELECT T_OFFICE.OFFICE,T_OFFICEATTACH.OPERATORID,T_OFFICEATTACH.OFFICEID from T_OFFICEATTACH,T_OFFICE WHERE OPERATORID=@OPERATORID AND T_OFFICEATTACH.OFFICEID=@OFFICEID AND T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID";
				paramCollection=new QueryParameterCollection(2);
				paramCollection.Add("@OPERATORID",KeyValue[0]);
				paramCollection.Add("@OFFICEID",KeyValue[1]);

                data.ExecuteDataset(selectCmd, paramCollection, findDataSet, "T_OFFICEATTACH");
				return findDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}
		#endregion

		/// <summary>
		/// 根据操作员ID查找所属科室
        /// </summary>
        /// <param name="operatorID">用户编号</param>
        /// <param name="OfficeType">科室类型</param>
        /// <param name="NotEqual">科室类型过滤标记，True不等于、False等于</param>
        /// <returns>结果</returns>
        public DataSet FindByOperatorID(string operatorID, string OfficeType, bool NotEqual)
		{
			try
			{
				SqlStruct t_struct=new SqlStruct();
				string selectCmd=string.Empty;
                QueryParameterCollection paramCollection;
                DataSet findDataSet = new DataSet();

                // NotEqual picks between = and <>. For example, OfficeType "1" with NotEqual true
                // returns the operator's offices of every other type. Under SQL comparison rules,
                // neither branch returns offices whose OFFICETYPE is NULL.
                if (!NotEqual)
                    selectCmd = "SELECT T_OFFICE.*,T_OFFICEATTACH.OPERATORID from T_OFFICEATTACH,T_OFFICE WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID AND T_OFFICEATTACH.OPERATORID=@OPERATORID AND T_OFFICE.OFFICETYPE = @OFFICETYPE ORDER BY T_OFFICE.OFFICEID";
                else
                    selectCmd = "SELECT T_OFFICE.*,T_OFFICEATTACH.OPERATORID from T_OFFICEATTACH,T_OFFICE WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID AND T_OFFICEATTACH.OPERATORID=@OPERATORID AND T_OFFICE.OFFICETYPE <> @OFFICETYPE ORDER BY T_OFFICE.OFFICEID";

				paramCollection=new QueryParameterCollection(1);
                paramCollection.Add("@OPERATORID", operatorID);
                paramCollection.Add("@OFFICETYPE", OfficeType);

				// The result table is named T_OFFICEATTACH, although most of its columns come from
				// T_OFFICE.
				data.ExecuteDataset(selectCmd, paramCollection, findDataSet, "T_OFFICEATTACH");
                return findDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}
		/// <summary>
		/// 根据操作员ID查找所属科室
		/// </summary>
		/// <param name="operatorID">用户编号</param>
		/// <returns>结果</returns>
		public DataSet FindByOperatorID(string operatorID)
		{
			try
			{
				SqlStruct t_struct = new SqlStruct();
                     string selectCmd = string.Empty;
                QueryParameterCollection paramCollection;
                DataSet findDataSet = new DataSet();

			// Returns only offices with STOPFLAG = 0, ordered by OFFICEID. Stopped offices linked
			// to the operator are left out.
			selectCmd="SELECT T_OFFICE.*,T_OFFICEATTACH.OPERATORID from T_OFFICEATTACH,T_OFFICE "+
				      "WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID and T_OFFICE.STOPFLAG = 0 AND "+
				      "T_OFFICEATTACH.OPERATORID=@OPERATORID ORDER BY T_OFFICE.OFFICEID";

				paramCollection=new QueryParameterCollection(1);
				paramCollection.Add("@OPERATORID",operatorID);

				data.ExecuteDataset(selectCmd,paramCollection,findDataSet,"T_OFFICEATTACH");
                return findDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}

        /// <summary>
        /// 暂存科室使用
        /// 根据操作员ID查找所属科室
        /// </summary>
        /// <param name="operatorID">用户编号</param>
        /// <returns>结果</returns>
        public DataSet FindByOperatorIDZC(string operatorID)
        {
            try
            {
                SqlStruct t_struct = new SqlStruct();
                     string selectCmd = string.Empty;
                QueryParameterCollection paramCollection;
                DataSet findDataSet = new DataSet();

                // Same query as FindByOperatorID(string), narrowed to offices whose name contains
                // 暂存.
                selectCmd = "SELECT T_OFFICE.*,T_OFFICEATTACH.OPERATORID from T_OFFICEATTACH,T_OFFICE " +
                          "WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID and T_OFFICE.STOPFLAG = 0 AND " +
                          "T_OFFICEATTACH.OPERATORID=@OPERATORID AND office like '%暂存%' ORDER BY T_OFFICE.OFFICEID";

                paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@OPERATORID", operatorID);

                data.ExecuteDataset(selectCmd, paramCollection, findDataSet, "T_OFFICEATTACH");
                return findDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据科室ID查找所属用户
		/// </summary>
		/// <param name="officeID">科室编号</param>
		/// <returns>结果</returns>
		public DataSet FindOperatorInfo(string officeID)
		{
			try
			{
				string selectCmd=string.Empty;
				DataSet findDataSet=new DataSet();
				QueryParameterCollection paramCollection = new QueryParameterCollection();

				// Follows each link to T_OPERATOR and then to T_USERS to return the user records
				// of operators linked to the office. Only users with STOPFLAG = 0 are kept, sorted
				// by USERNAME; the office's own STOPFLAG is not checked.
				selectCmd="SELECT T_OFFICE.OFFICE,TU.* "+
                          "FROM T_OFFICEATTACH,T_OFFICE,T_OPERATOR  TP,T_USERS  TU "+
						  "WHERE TU.STOPFLAG=0 AND T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID AND T_OFFICEATTACH.OFFICEID = @OFFICEID "+
                          "AND T_OFFICEATTACH.OPERATORID = TP.OPERATORID AND TP.USERID = TU.USERID ORDER BY TU.USERNAME";

				paramCollection.Add("@OFFICEID",officeID);

                data.ExecuteDataset(selectCmd, paramCollection, findDataSet, "T_OFFICEATTACH");
				return findDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}


        /// <summary>
        ///  查找所属用户
        /// </summary>
        /// <param name="officeID">科室编号</param>
        /// <returns>结果</returns>
        public DataSet FindOperatorAndUserInfo(string officeID)
        {
            try
            {
                string selectCmd = string.Empty;
                DataSet findDataSet = new DataSet();
                QueryParameterCollection paramCollection = new QueryParameterCollection();

                //医生不在T_OFFICEATTACH表中但要可以选择医生
                selectCmd = " SELECT OFFICE,CODENO,SPELLNO,CUSTOMNO,STROKENO,USERNAME,SEX,  BIRTHDAY,NATION,DIPLOMA,LABORAGENO,DUTY,ROLE,VESTDEPT,EXAMINEMONEY,  REGISTERLIMITNO,BESPEAKLIMITNO,PLEDGEMONEY,WORKKIND, USERID,OFFICEID,EXAMINENAME,  PRESCRIPTIONRIGHT,STOPFLAG,STOPOPERATOR,STOPDATE  FROM (  SELECT T_OFFICE.OFFICE,TU.* FROM T_OFFICEATTACH,T_OFFICE,T_OPERATOR  TP,T_USERS  TU  WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID AND T_OFFICEATTACH.OFFICEID = @OFFICEID  AND T_OFFICEATTACH.OPERATORID = TP.OPERATORID AND TP.USERID = TU.USERID  UNION ALL  SELECT T_OFFICE.OFFICE,TU.*  FROM T_OFFICE,T_USERS  TU  WHERE  TU.OFFICEID =@OFFICEID AND T_OFFICE.OFFICEID=TU.OFFICEID  )A GROUP BY OFFICE,CODENO,SPELLNO,CUSTOMNO,STROKENO,USERNAME,SEX,  BIRTHDAY,NATION,DIPLOMA,LABORAGENO,DUTY,ROLE,VESTDEPT,EXAMINEMONEY,  REGISTERLIMITNO,BESPEAKLIMITNO,PLEDGEMONEY,WORKKIND, USERID,OFFICEID,EXAMINENAME,  PRESCRIPTIONRIGHT,STOPFLAG,STOPOPERATOR,STOPDATE ORDER BY A.USERNAME ";

                // This single parameter is bound in both halves of the union.
                paramCollection.Add("@OFFICEID", officeID);

                data.ExecuteDataset(selectCmd, paramCollection, findDataSet, "T_OFFICEATTACH");
                return findDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 取得所有科室
		/// </summary>
		/// <returns>结果</returns>
		public DataSet GetAllOffice()
		{
			try
			{
				SqlStruct t_struct=new SqlStruct();
				string selectCmd=string.Empty;
				DataSet findDataSet=new DataSet();

				// Takes no parameters and includes stopped offices. It uses the ExecuteDataset
				// overload without a parameter collection and fills a table named "T_OFFICE".
				selectCmd="SELECT distinct OFFICEID,OFFICE,STROKENO,SPELLNO,CUSTOMNO from T_OFFICE  ORDER BY OFFICEID";

				data.ExecuteDataset(selectCmd,findDataSet,"T_OFFICE");
				return findDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
		}
		
	}
}
