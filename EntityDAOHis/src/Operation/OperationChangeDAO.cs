/*
 * Reads and writes rows of the O_OPERATIONCHANGE table through an IDataAccess supplied at
 * construction, and runs two charge-summary queries over related billing tables. insertEntity,
 * updateEntity and deleteEntity walk the O_OPERATIONCHANGE table of a caller's DataSet and send
 * one parameterized statement per row, and a row that affects zero rows counts as a failure;
 * updateEntity picks INSERT, DELETE or UPDATE from each changed row's RowState. The find methods
 * fill an OperationChangeData or a plain DataSet and return it. Every method other than the
 * constructors wraps any exception, including the ones it throws itself, in a LogonException that
 * carries the original message. FindMaxChangeno reads the largest change number, while
 * InsertToOPERATIONCHANGEByOperationNO stores whatever number its caller passes, so working out
 * the next number is the caller's job.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Operation;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Operation
{
	/// <summary>
	/// OperationChangeDAO:手术变更信息实体DAO
	/// </summary>
	public class OperationChangeDAO:IEntityDAO
	{   
        /// <summary>
        /// Every method sends its SQL through this object, so it must be set before any of them is
        /// called.
        /// </summary>
        private IDataAccess data ;

		/// <summary>
		/// Leaves data unset; a method called on an instance built this way fails when it reaches
		/// data, and that failure surfaces as a LogonException.
		/// </summary>
		public OperationChangeDAO()
		{

		} 


		/// <summary>
		/// The instance keeps the given IDataAccess and uses it for all later calls.
		/// </summary>
		public OperationChangeDAO(IDataAccess data)
		{
            this.data = data;
		} 


		/// <summary>
		/// 插入记录
		/// </summary>
		/// <param name="OperationChangeDS">手术变更信息DataSet数据</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				//插入操作
				//手术变更信息

                SqlStruct s = new SqlStruct();
                // The column list and the values list are matched by position, so adding or moving
                // a column means editing both lists and the ParamField array below in step.
                s.SqlString = "INSERT INTO O_OPERATIONCHANGE (BEDID,CLINICID,INHOSID,PATIENTNAME,AGE,SEX,XRAYNO,OCCUPATION,REGISTERLOCUS,DIAGNOSEID,OPERATIONNAMEID,OPERATIONDOCTORID,FIRSTASSISTANT,SECONDASSISTANT,WASHNURSE,SECONDWASHNURSE,HOCUSTYPE,HOCUSDOCTOR,SECONDHOCUSDOCTOR,OPERATEDTIME,DOCTORINCHARGEID,OPERATORID,EXAMSTATE,OPERATIONOFFICEID,APPLYTIME,EXAMERID,EXAMTIME,CHANGENO,STATE,OPERATIONNO,OFFICEID,SICKROOM) values (@BEDID,@CLINICID,@INHOSID,@PATIENTNAME,@AGE,@SEX,@XRAYNO,@OCCUPATION,@REGISTERLOCUS,@DIAGNOSEID,@OPERATIONNAMEID,@OPERATIONDOCTORID,@FIRSTASSISTANT,@SECONDASSISTANT,@WASHNURSE,@SECONDWASHNURSE,@HOCUSTYPE,@HOCUSDOCTOR,@SECONDHOCUSDOCTOR,@OPERATEDTIME,@DOCTORINCHARGEID,@OPERATORID,@EXAMSTATE,@OPERATIONOFFICEID,@APPLYTIME,@EXAMERID,@EXAMTIME,@CHANGENO,@STATE,@OPERATIONNO,@OFFICEID,@SICKROOM)";

                // Each pair names an @-placeholder in SqlString and, as its second string, the
                // DataRow column that goes with it; the statement needs all 32 placeholders to
                // have an entry.
                s.ParamFields = new ParamField[]
				{
					new ParamField("@BEDID", "BEDID"),
					new ParamField("@CLINICID", "CLINICID"),
					new ParamField("@INHOSID", "INHOSID"),
					new ParamField("@PATIENTNAME", "PATIENTNAME"),
					new ParamField("@AGE", "AGE"),
					new ParamField("@SEX", "SEX"),
					new ParamField("@XRAYNO", "XRAYNO"),
					new ParamField("@OCCUPATION", "OCCUPATION"),
					new ParamField("@REGISTERLOCUS", "REGISTERLOCUS"),
					new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
					new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
					new ParamField("@OPERATIONDOCTORID", "OPERATIONDOCTORID"),
					new ParamField("@FIRSTASSISTANT", "FIRSTASSISTANT"),
					new ParamField("@SECONDASSISTANT", "SECONDASSISTANT"),
					new ParamField("@WASHNURSE", "WASHNURSE"),
					new ParamField("@SECONDWASHNURSE", "SECONDWASHNURSE"),
					new ParamField("@HOCUSTYPE", "HOCUSTYPE"),
					new ParamField("@HOCUSDOCTOR", "HOCUSDOCTOR"),
					new ParamField("@SECONDHOCUSDOCTOR", "SECONDHOCUSDOCTOR"),
					new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
					new ParamField("@DOCTORINCHARGEID", "DOCTORINCHARGEID"),
					new ParamField("@OPERATORID", "OPERATORID"),
					new ParamField("@EXAMSTATE", "EXAMSTATE"),
					new ParamField("@OPERATIONOFFICEID", "OPERATIONOFFICEID"),
					new ParamField("@APPLYTIME", "APPLYTIME"),
					new ParamField("@EXAMERID", "EXAMERID"),
					new ParamField("@EXAMTIME", "EXAMTIME"),
					new ParamField("@CHANGENO", "CHANGENO"),
					new ParamField("@STATE", "STATE"),
					new ParamField("@OPERATIONNO", "OPERATIONNO"),
					new ParamField("@OFFICEID", "OFFICEID"),
					new ParamField("@SICKROOM", "SICKROOM")
				}
				;
				// The same SqlStruct is reused for every row; only the row passed to
				// ExecuteNonQuery changes.
				int rows=0;
				// Every row in the table is sent as an INSERT whatever its RowState. The table
				// must exist under this exact name, because the DataTableCollection indexer
				// returns null for a missing name, and the loop would then fail.
				foreach (DataRow dataRow in entityData.Tables["O_OPERATIONCHANGE"].Rows)
				{
                    rows = data.ExecuteNonQuery(dataRow, s);
					// The loop stops at the first row that reports zero affected rows, and rows
					// already sent before it are not undone by this method.
					if (rows == 0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}

			}
			catch (System.Exception e)
			{
				// The LogonException thrown just above is caught here too and wrapped again, so
				// callers see it as the InnerException of a new LogonException with the same
				// message.
				throw new LogonException(e.Message, e);
			}


		}

		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="OperationChangeDS">OperationChangeDataSet数据记录</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
                SqlStruct s = new SqlStruct(); ;
                // This array is assigned only in the Added and Modified cases; the Deleted case
                // builds its own one-entry array.
                ParamField[] Paramelds;

				//处理数据使之一致化（解决并发造成的数据错误）
				if (!entityData.HasChanges())
				{
					// With no pending changes the method returns before touching the database, so
					// an unchanged DataSet costs no round trip.
					return;
				}
				// GetChanges returns a separate DataSet holding only the changed rows, so
				// entityData itself keeps its pending changes after this method succeeds. Calling
				// updateEntity again would resend them unless the caller accepts the changes.
				foreach (DataRow dataRow in entityData.GetChanges().Tables["O_OPERATIONCHANGE"].Rows)
				{
					// Rows are handled in table order, and Added, Deleted and Modified rows can be
					// mixed in one call. Any other state matches no case and is skipped.
					switch (dataRow.RowState) 
					{
						case DataRowState.Added:
                            // This is the same column list as insertEntity, so the two statements
                            // must be kept alike when the table gains or loses columns.
                            s.SqlString = "INSERT INTO O_OPERATIONCHANGE (BEDID,CLINICID,INHOSID,PATIENTNAME,AGE,SEX,XRAYNO,OCCUPATION,REGISTERLOCUS,DIAGNOSEID,OPERATIONNAMEID,OPERATIONDOCTORID,FIRSTASSISTANT,SECONDASSISTANT,WASHNURSE,SECONDWASHNURSE,HOCUSTYPE,HOCUSDOCTOR,SECONDHOCUSDOCTOR,OPERATEDTIME,DOCTORINCHARGEID,OPERATORID,EXAMSTATE,OPERATIONOFFICEID,APPLYTIME,EXAMERID,EXAMTIME,CHANGENO,STATE,OPERATIONNO,OFFICEID,SICKROOM) values (@BEDID,@CLINICID,@INHOSID,@PATIENTNAME,@AGE,@SEX,@XRAYNO,@OCCUPATION,@REGISTERLOCUS,@DIAGNOSEID,@OPERATIONNAMEID,@OPERATIONDOCTORID,@FIRSTASSISTANT,@SECONDASSISTANT,@WASHNURSE,@SECONDWASHNURSE,@HOCUSTYPE,@HOCUSDOCTOR,@SECONDHOCUSDOCTOR,@OPERATEDTIME,@DOCTORINCHARGEID,@OPERATORID,@EXAMSTATE,@OPERATIONOFFICEID,@APPLYTIME,@EXAMERID,@EXAMTIME,@CHANGENO,@STATE,@OPERATIONNO,@OFFICEID,@SICKROOM)";

                            Paramelds = new ParamField[]
						{
							new ParamField("@BEDID", "BEDID"),
							new ParamField("@CLINICID", "CLINICID"),
							new ParamField("@INHOSID", "INHOSID"),
							new ParamField("@PATIENTNAME", "PATIENTNAME"),
							new ParamField("@AGE", "AGE"),
							new ParamField("@SEX", "SEX"),
							new ParamField("@XRAYNO", "XRAYNO"),
							new ParamField("@OCCUPATION", "OCCUPATION"),
							new ParamField("@REGISTERLOCUS", "REGISTERLOCUS"),
							new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
							new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
							new ParamField("@OPERATIONDOCTORID", "OPERATIONDOCTORID"),
							new ParamField("@FIRSTASSISTANT", "FIRSTASSISTANT"),
							new ParamField("@SECONDASSISTANT", "SECONDASSISTANT"),
							new ParamField("@WASHNURSE", "WASHNURSE"),
							new ParamField("@SECONDWASHNURSE", "SECONDWASHNURSE"),
							new ParamField("@HOCUSTYPE", "HOCUSTYPE"),
							new ParamField("@HOCUSDOCTOR", "HOCUSDOCTOR"),
							new ParamField("@SECONDHOCUSDOCTOR", "SECONDHOCUSDOCTOR"),
							new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
							new ParamField("@DOCTORINCHARGEID", "DOCTORINCHARGEID"),
							new ParamField("@OPERATORID", "OPERATORID"),
							new ParamField("@EXAMSTATE", "EXAMSTATE"),
							new ParamField("@OPERATIONOFFICEID", "OPERATIONOFFICEID"),
							new ParamField("@APPLYTIME", "APPLYTIME"),
							new ParamField("@EXAMERID", "EXAMERID"),
							new ParamField("@EXAMTIME", "EXAMTIME"),
							new ParamField("@CHANGENO", "CHANGENO"),
							new ParamField("@STATE", "STATE"),
							new ParamField("@OPERATIONNO", "OPERATIONNO"),
							new ParamField("@OFFICEID", "OFFICEID"),
							new ParamField("@SICKROOM", "SICKROOM")
						}
						;
                            s.ParamFields = Paramelds;
                            // A zero count throws at once, so rows after the failing one in the
                            // change set are not sent.
                            int addRows = data.ExecuteNonQuery(dataRow, s);
							if (addRows == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;

                        case DataRowState.Deleted:
                            // A deleted row is matched only by CHANGENO, the same key that
                            // FindByPrimaryKey and the UPDATE's WHERE clause use.
                            s.SqlString = "DELETE FROM O_OPERATIONCHANGE WHERE CHANGENO=@CHANGENO";
                            s.ParamFields = new ParamField[]
						{
							new ParamField("@CHANGENO", "CHANGENO")
						};
                            // A row in the Deleted state gives no current values in ADO.NET.
                            // RejectChanges restores it to Unchanged with its original values, so
                            // CHANGENO can be read for the WHERE clause. This only changes the row
                            // in the GetChanges copy.
                            dataRow.RejectChanges();					
                            int deleteRows = data.ExecuteNonQuery(dataRow, s);
							if (deleteRows == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;

						case DataRowState.Modified:
                            // CHANGENO appears only in the WHERE clause, so this statement never
                            // rewrites the key; every other column is overwritten with the row's
                            // values, including columns the caller did not edit.
                            s.SqlString = "UPDATE O_OPERATIONCHANGE SET BEDID=@BEDID,CLINICID=@CLINICID,INHOSID=@INHOSID,PATIENTNAME=@PATIENTNAME,AGE=@AGE,SEX=@SEX,XRAYNO=@XRAYNO,OCCUPATION=@OCCUPATION,REGISTERLOCUS=@REGISTERLOCUS,DIAGNOSEID=@DIAGNOSEID,OPERATIONNAMEID=@OPERATIONNAMEID,OPERATIONDOCTORID=@OPERATIONDOCTORID,FIRSTASSISTANT=@FIRSTASSISTANT,SECONDASSISTANT=@SECONDASSISTANT,WASHNURSE=@WASHNURSE,SECONDWASHNURSE=@SECONDWASHNURSE,HOCUSTYPE=@HOCUSTYPE,HOCUSDOCTOR=@HOCUSDOCTOR,SECONDHOCUSDOCTOR=@SECONDHOCUSDOCTOR,OPERATEDTIME=@OPERATEDTIME,DOCTORINCHARGEID=@DOCTORINCHARGEID,OPERATORID=@OPERATORID,EXAMSTATE=@EXAMSTATE,OPERATIONOFFICEID=@OPERATIONOFFICEID,APPLYTIME=@APPLYTIME,EXAMERID=@EXAMERID,EXAMTIME=@EXAMTIME,STATE=@STATE,OPERATIONNO=@OPERATIONNO,OFFICEID=@OFFICEID,SICKROOM=@SICKROOM WHERE CHANGENO=@CHANGENO";
                            Paramelds = new ParamField[]
						        {
							        new ParamField("@BEDID", "BEDID"),
							        new ParamField("@CLINICID", "CLINICID"),
							        new ParamField("@INHOSID", "INHOSID"),
							        new ParamField("@PATIENTNAME", "PATIENTNAME"),
							        new ParamField("@AGE", "AGE"),
							        new ParamField("@SEX", "SEX"),
							        new ParamField("@XRAYNO", "XRAYNO"),
							        new ParamField("@OCCUPATION", "OCCUPATION"),
							        new ParamField("@REGISTERLOCUS", "REGISTERLOCUS"),
							        new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
							        new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
							        new ParamField("@OPERATIONDOCTORID", "OPERATIONDOCTORID"),
							        new ParamField("@FIRSTASSISTANT", "FIRSTASSISTANT"),
							        new ParamField("@SECONDASSISTANT", "SECONDASSISTANT"),
							        new ParamField("@WASHNURSE", "WASHNURSE"),
							        new ParamField("@SECONDWASHNURSE", "SECONDWASHNURSE"),
							        new ParamField("@HOCUSTYPE", "HOCUSTYPE"),
							        new ParamField("@HOCUSDOCTOR", "HOCUSDOCTOR"),
							        new ParamField("@SECONDHOCUSDOCTOR", "SECONDHOCUSDOCTOR"),
							        new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
							        new ParamField("@DOCTORINCHARGEID", "DOCTORINCHARGEID"),
							        new ParamField("@OPERATORID", "OPERATORID"),
							        new ParamField("@EXAMSTATE", "EXAMSTATE"),
							        new ParamField("@OPERATIONOFFICEID", "OPERATIONOFFICEID"),
							        new ParamField("@APPLYTIME", "APPLYTIME"),
							        new ParamField("@EXAMERID", "EXAMERID"),
							        new ParamField("@EXAMTIME", "EXAMTIME"),
							        new ParamField("@CHANGENO", "CHANGENO"),
							        new ParamField("@STATE", "STATE"),
							        new ParamField("@OPERATIONNO", "OPERATIONNO"),
							        new ParamField("@OFFICEID", "OFFICEID"),
							        new ParamField("@SICKROOM", "SICKROOM")
						        }
						;
                            s.ParamFields = Paramelds;
                            // Zero affected rows, for example when no stored row has this
                            // CHANGENO, is reported as a failed update rather than ignored.
                            int updateRows = data.ExecuteNonQuery(dataRow, s);
                            if (updateRows == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
							break;
					}

				}

			}
			catch (System.Exception e)
			{
				// The same double-wrapping as in insertEntity applies to the failure messages
				// thrown inside the switch.
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="OperationChangeDS">OperationChangeDataSet数据记录</param>
		public void deleteEntity(DataSet entityData)
		{
			
			try 
			{
				//删除操作

                SqlStruct s = new SqlStruct();
                // Only CHANGENO is needed from each row, so the rest of the row's values play no
                // part in the delete.
                s.SqlString = "DELETE FROM O_OPERATIONCHANGE WHERE CHANGENO=@CHANGENO";
                s.ParamFields = new ParamField[]
						{
							new ParamField("@CHANGENO", "CHANGENO")
						}
				;
                int rows =0;
				// Every row of the table is deleted by key whatever its RowState, and the first
				// row that matches nothing stored stops the loop with an exception.
				foreach (DataRow dataRow in entityData.Tables["O_OPERATIONCHANGE"].Rows)
				{
                    rows = data.ExecuteNonQuery(dataRow, s);
					if (rows == 0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}

			}
			catch (System.Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// 查找手术变更信息记录并返回手术变更信息DataSet数据集
		/// </summary>
		/// <param name="strKeyValue">关键字值</param>
		/// <returns>OperationChangeDataSet数据记录</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue) 
		{
			
			try 
			{
                //手术变更信息
                SqlStruct s = new SqlStruct(); ;
                string strSqlO_OPERATIONCHANGE = "";

                QueryParameterCollection parameters ;				

				OperationChangeData OperationChangeDS = new OperationChangeData();

                strSqlO_OPERATIONCHANGE = "SELECT O_OPERATIONCHANGE.BEDID,O_OPERATIONCHANGE.CLINICID,O_OPERATIONCHANGE.INHOSID,O_OPERATIONCHANGE.PATIENTNAME,O_OPERATIONCHANGE.AGE,O_OPERATIONCHANGE.SEX,O_OPERATIONCHANGE.XRAYNO,O_OPERATIONCHANGE.OCCUPATION,O_OPERATIONCHANGE.REGISTERLOCUS,O_OPERATIONCHANGE.DIAGNOSEID,O_OPERATIONCHANGE.OPERATIONNAMEID,O_OPERATIONCHANGE.OPERATIONDOCTORID,O_OPERATIONCHANGE.FIRSTASSISTANT,O_OPERATIONCHANGE.SECONDASSISTANT,O_OPERATIONCHANGE.WASHNURSE,O_OPERATIONCHANGE.SECONDWASHNURSE,O_OPERATIONCHANGE.HOCUSTYPE,O_OPERATIONCHANGE.HOCUSDOCTOR,O_OPERATIONCHANGE.SECONDHOCUSDOCTOR,O_OPERATIONCHANGE.OPERATEDTIME,O_OPERATIONCHANGE.DOCTORINCHARGEID,O_OPERATIONCHANGE.OPERATORID,O_OPERATIONCHANGE.EXAMSTATE,O_OPERATIONCHANGE.OPERATIONOFFICEID,O_OPERATIONCHANGE.APPLYTIME,O_OPERATIONCHANGE.EXAMERID,O_OPERATIONCHANGE.EXAMTIME,O_OPERATIONCHANGE.CHANGENO,O_OPERATIONCHANGE.STATE,O_OPERATIONCHANGE.OPERATIONNO,O_OPERATIONCHANGE.OFFICEID,O_OPERATIONCHANGE.SICKROOM from O_OPERATIONCHANGE WHERE CHANGENO=@CHANGENO";
				// One parameter is bound; the key value goes to the database as given, with no
				// conversion here.
				parameters = new QueryParameterCollection(1);
				parameters.Add("@CHANGENO", strKeyValue);
				// The rows are loaded into the table named O_OPERATIONCHANGE inside the typed
				// DataSet, the same name the write methods look up. The count that comes back is
				// not checked, so a key with no match is not treated as an error.
				data.ExecuteDataset(strSqlO_OPERATIONCHANGE, parameters, OperationChangeDS, "O_OPERATIONCHANGE");//填充记录集

				return OperationChangeDS;
							
			}
			catch (System.Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}
		/// <summary>
		/// 查找手术变更信息记录并返回手术变更信息DataSet数据集
		/// </summary>
		/// <param name="KeyValue">ArrayList类型变量</param>
		/// <returns>OperationChangeDataSet数据记录</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			
			try 
			{
                //手术变更信息
                SqlStruct s = new SqlStruct();
                string strSqlO_OPERATIONCHANGE = "";

                QueryParameterCollection parameters;				

				OperationChangeData OperationChangeDS = new OperationChangeData();

                strSqlO_OPERATIONCHANGE = "SELECT O_OPERATIONCHANGE.BEDID,O_OPERATIONCHANGE.CLINICID,O_OPERATIONCHANGE.INHOSID,O_OPERATIONCHANGE.PATIENTNAME,O_OPERATIONCHANGE.AGE,O_OPERATIONCHANGE.SEX,O_OPERATIONCHANGE.XRAYNO,O_OPERATIONCHANGE.OCCUPATION,O_OPERATIONCHANGE.REGISTERLOCUS,O_OPERATIONCHANGE.DIAGNOSEID,O_OPERATIONCHANGE.OPERATIONNAMEID,O_OPERATIONCHANGE.OPERATIONDOCTORID,O_OPERATIONCHANGE.FIRSTASSISTANT,O_OPERATIONCHANGE.SECONDASSISTANT,O_OPERATIONCHANGE.WASHNURSE,O_OPERATIONCHANGE.SECONDWASHNURSE,O_OPERATIONCHANGE.HOCUSTYPE,O_OPERATIONCHANGE.HOCUSDOCTOR,O_OPERATIONCHANGE.SECONDHOCUSDOCTOR,O_OPERATIONCHANGE.OPERATEDTIME,O_OPERATIONCHANGE.DOCTORINCHARGEID,O_OPERATIONCHANGE.OPERATORID,O_OPERATIONCHANGE.EXAMSTATE,O_OPERATIONCHANGE.OPERATIONOFFICEID,O_OPERATIONCHANGE.APPLYTIME,O_OPERATIONCHANGE.EXAMERID,O_OPERATIONCHANGE.EXAMTIME,O_OPERATIONCHANGE.CHANGENO,O_OPERATIONCHANGE.STATE,O_OPERATIONCHANGE.OPERATIONNO,O_OPERATIONCHANGE.OFFICEID,O_OPERATIONCHANGE.SICKROOM from O_OPERATIONCHANGE WHERE CHANGENO=@CHANGENO";
				parameters = new QueryParameterCollection(1);
				// Only the first element is used as the key and any further elements are ignored.
				// An empty list throws ArgumentOutOfRangeException here, which then surfaces as a
				// LogonException.
				parameters.Add("@CHANGENO", KeyValue[0]);
				data.ExecuteDataset(strSqlO_OPERATIONCHANGE, parameters, OperationChangeDS, "O_OPERATIONCHANGE");//填充记录集

				return OperationChangeDS;
							
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}

		}

        /// <summary>
        /// 取得所有异常变更信息
        /// </summary>
        /// <returns>OperationChangeDataSet数据记录</returns>
        public DataSet FindAll()
        {

            try
            {
                //手术变更信息
                string strSqlO_OPERATIONCHANGE = "";

                OperationChangeData OperationChangeDS = new OperationChangeData();

                // There is no filter and no ORDER BY, so every row is loaded and the row order is
                // whatever the database returns.
                strSqlO_OPERATIONCHANGE = "SELECT * FROM O_OPERATIONCHANGE ";
                data.ExecuteDataset(strSqlO_OPERATIONCHANGE, OperationChangeDS, "O_OPERATIONCHANGE");//填充记录集

                return OperationChangeDS;

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }



        /// <summary>
        /// 取得MAX异常变更号
        /// </summary>
        /// <returns>string</returns>
        public string FindMaxChangeno()
        {

            try
            {
                //手术变更信息
                string strSqlO_OPERATIONCHANGE = "";
                object curResult;

                // MAX over an empty table yields SQL NULL. If CHANGENO is stored as text, MAX
                // compares it as text, so '9' ranks above '10'.
                strSqlO_OPERATIONCHANGE = "SELECT MAX(CHANGENO) as MAXNO FROM O_OPERATIONCHANGE ";
                curResult = null;
                curResult = data.ExecuteScalar(strSqlO_OPERATIONCHANGE);

                // A null result becomes an empty string. A DBNull result would also become an
                // empty string through ToString, so callers should treat "" as meaning there is no
                // change number yet.
                if (curResult != null)
                {
                    string I_Competence = curResult.ToString();
                    return I_Competence;
                }
                else
                {
                    return "";
                }

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找手术变更信息记录并返回手术变更信息DataSet数据集
        /// </summary>
        /// <param name="OperationNO">手术号</param>
        /// <returns>OperationChangeDataSet数据记录</returns>
        public DataSet FindOneByOperationNO(Object OperationNO)
        {
            try
            {
                SqlStruct s=new SqlStruct();
                string strSqlOperationChange = "";
                QueryParameterCollection parameters;
                OperationChangeData ds = new OperationChangeData();
                // The comma joins act as inner joins, so a change row drops out of the result if
                // any of its seven looked-up IDs (operator, office, diagnosis, operation, doctor
                // in charge, operating doctor, operating office) has no match. T_USERS and
                // T_OFFICE are each joined twice under different aliases because each resolves two
                // different ID columns. Every change row with this operation number is returned;
                // nothing limits the result to one row.
                strSqlOperationChange = " SELECT O_OPERATIONCHANGE.*,t1.OPERATORNAME As OPERATOR, t3.OFFICE As OFFICE , t4.SICKNESSNAME As DIAGNOSE,t5.OPERATIONS As OPERATIONNAME, t6.USERNAME As DOCTORINCHARGE,t7.USERNAME As OPERATIONDOCTOR , t8.OFFICE As OPERATIONOFFICE FROM O_OPERATIONCHANGE,T_OPERATOR t1,T_OFFICE t3, S_SICKNESSCODE t4,C_OPSCODE t5 ,T_USERS t6,T_USERS t7,T_OFFICE t8 WHERE O_OPERATIONCHANGE.OPERATORID = t1.OPERATORID  and O_OPERATIONCHANGE.OFFICEID = t3.OFFICEID  and O_OPERATIONCHANGE.DIAGNOSEID = t4.SICKNESSID and O_OPERATIONCHANGE.OPERATIONNAMEID = t5.OPSID and O_OPERATIONCHANGE.DOCTORINCHARGEID = t6.USERID and O_OPERATIONCHANGE.OPERATIONDOCTORID = t7.USERID and O_OPERATIONCHANGE.OPERATIONOFFICEID = t8.OFFICEID  and O_OPERATIONCHANGE.OPERATIONNO = @OPERATIONNO";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@OPERATIONNO", OperationNO);
                data.ExecuteDataset(strSqlOperationChange, parameters, ds, "O_OPERATIONCHANGE");//填充记录集
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

    


        /// <summary>
        /// 通过手术号把手术通知单插入O_OPERATIONCHANGE
        /// </summary>
        /// <param name="OperationNO">手术号,MaxChangeNO异常变更号</param>
        public void InsertToOPERATIONCHANGEByOperationNO(object OperationNO, object MaxChangeNO)
        {
            try
            {
                // This copies O_OPERATIONINFORM rows straight into O_OPERATIONCHANGE. Columns are
                // matched by position, not by name: ASSISTANT1 and ASSISTANT2 fill FIRSTASSISTANT
                // and SECONDASSISTANT, WASHNURSE2 fills SECONDWASHNURSE, the NARCOSIS columns fill
                // the HOCUS columns, ATTENDINGDOCTORID fills DOCTORINCHARGEID and PROPOSERID fills
                // OPERATORID. Both lists must keep the same order.
                string strSqlOperation = "INSERT INTO O_OPERATIONCHANGE( OPERATIONNO, OFFICEID, SICKROOM, BEDID, CLINICID,"
                                        + "INHOSID, PATIENTNAME,AGE, SEX, XRAYNO, OCCUPATION, REGISTERLOCUS,"
                                        + "DIAGNOSEID, OPERATIONNAMEID,OPERATIONDOCTORID, FIRSTASSISTANT, SECONDASSISTANT,"
                                        + "WASHNURSE,SECONDWASHNURSE, HOCUSTYPE, HOCUSDOCTOR, SECONDHOCUSDOCTOR,"
                                        + "OPERATEDTIME,DOCTORINCHARGEID, OPERATORID, EXAMSTATE, OPERATIONOFFICEID,"
                                        + "APPLYTIME, EXAMERID,"
                                        + "EXAMTIME, CHANGENO, STATE)"
                                        + "select  OPERATIONNO, OFFICEID, SICKROOM, BEDID, CLINICID,"
                                        + "INHOSID, PATIENTNAME, AGE, SEX, XRAYNO, OCCUPATION, REGISTERLOCUS,"
                                        + "DIAGNOSEID, OPERATIONNAMEID, OPERATIONDOCTORID, ASSISTANT1, ASSISTANT2, WASHNURSE, WASHNURSE2, NARCOSISTYPE, NARCOSISDOCTOR, NARCOSISDOCTOR2,"
                                        + "OPERATEDTIME, ATTENDINGDOCTORID, PROPOSERID, EXAMSTATE, OPERATIONOFFICEID,"
                                        + "APPLYTIME, EXAMERID, EXAMTIME,@CHANGENO as CHANGENO,STATE"
                                        + " FROM O_OPERATIONINFORM " +
                                          "WHERE OPERATIONNO = @OPERATIONNO ";

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // The change number is stored as given and is not incremented here. If several
                // rows share the operation number, all the copied rows get this same CHANGENO.
                parameters.Add("@CHANGENO", Convert.ToString(MaxChangeNO));
                parameters.Add("@OPERATIONNO", OperationNO);
                // The affected-row count is not read, so an operation number that matches nothing
                // inserts nothing and raises no error.
                data.ExecuteNonQuery(strSqlOperation, parameters);

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 查询手术费用统计
        /// </summary>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="srtEndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllMoney(string strStartTime, string strEndTime)
        {
            try
            {

                string strSql = "";
               
                DataSet ds = new DataSet();
                QueryParameterCollection parameters= new QueryParameterCollection(2);
                // Two blocks are combined. The first block counts distinct operation numbers and
                // sums money from O_CHARGRREGISTER for each admitting office and charge type,
                // taking patients from both the in-hospital and the discharged record tables and
                // then adding the two together. The second block sums item 01–04 charges raised by
                // offices whose OFFICETYPE is '手术', labels them '药品费' with times fixed at 0, and
                // draws from both detail tables. The blocks are joined with UNION rather than
                // UNION ALL, so fully identical result rows collapse into one.
                strSql = "select * from ( select OperaTable.INHOSOFFICEID,sum(OperaTable.times) as times,sum(OperaTable.money) as money,OperaTable.type from (SELECT H_INHOS_RECORD.INHOSOFFICEID,count( distinct  O_CHARGRREGISTER.operationno) as times, sum(O_CHARGRREGISTER.money) as money,O_CHARGRREGISTER.type " +
                            " FROM O_CHARGRREGISTER ,H_INHOS_RECORD where H_INHOS_RECORD.INHOSID=O_CHARGRREGISTER.inhosid and operatedtime>=@STARTTIME AND operatedtime<=@ENDTIME " +
                            "group by H_INHOS_RECORD.INHOSOFFICEID,O_CHARGRREGISTER.type " +

                            " union all " +
                            "SELECT H_leaveHOS_RECORD.INHOSOFFICEID,count( distinct  O_CHARGRREGISTER.operationno) as times, sum(O_CHARGRREGISTER.money) as money,O_CHARGRREGISTER.type " +
                            " FROM O_CHARGRREGISTER ,H_leaveHOS_RECORD where H_leaveHOS_RECORD.INHOSID=O_CHARGRREGISTER.inhosid and operatedtime>=@STARTTIME AND operatedtime<=@ENDTIME " +
                            "group by H_leaveHOS_RECORD.INHOSOFFICEID,O_CHARGRREGISTER.type ) as OperaTable" +
                            " group by OperaTable.INHOSOFFICEID,OperaTable.type " +
                               "union " +
                               "  select LeechTable.INHOSOFFICEID,LeechTable.times,sum(LeechTable.money) as money,LeechTable.type from ( " +
                             "SELECT H_INHOS_RECORD.INHOSOFFICEID,0 as times, sum(H_INHOSCHARGE_DETAIL.money) as money,'药品费' as type " +
                            "FROM H_INHOSCHARGE_DETAIL ,H_INHOS_RECORD where H_INHOS_RECORD.INHOSID=H_INHOSCHARGE_DETAIL.inhosid and " +
                             " (H_INHOSCHARGE_DETAIL.itemid='01'or H_INHOSCHARGE_DETAIL.itemid='02'or H_INHOSCHARGE_DETAIL.itemid='03' or H_INHOSCHARGE_DETAIL.itemid='04') and " +
                             "H_INHOSCHARGE_DETAIL.occurofficeid in (select T_OFFICE.OFFICEID from T_OFFICE where T_OFFICE.OFFICETYPE='手术')" +
                             "  and operatedate>=@STARTTIME AND operatedate<=@ENDTIME  group by  H_INHOS_RECORD.INHOSOFFICEID " +
                             "\u3000union all " +
                             " SELECT H_Leavehos_RECORD.INHOSOFFICEID,0 as times, sum(H_leaveHOSCHARGE_DETAIL.money) as money,'药品费' as type " +
                            "FROM H_leaveHOSCHARGE_DETAIL ,H_Leavehos_RECORD where H_Leavehos_RECORD.INHOSID=H_leaveHOSCHARGE_DETAIL.inhosid and " +
                             " (H_leaveHOSCHARGE_DETAIL.itemid='01'or H_leaveHOSCHARGE_DETAIL.itemid='02'or H_leaveHOSCHARGE_DETAIL.itemid='03' or H_leaveHOSCHARGE_DETAIL.itemid='04') and " +
                             "H_leaveHOSCHARGE_DETAIL.occurofficeid in (select T_OFFICE.OFFICEID from T_OFFICE where T_OFFICE.OFFICETYPE='手术')" +
                             "  and operatedate>=@STARTTIME AND operatedate<=@ENDTIME  group by  H_Leavehos_RECORD.INHOSOFFICEID ) as LeechTable " +
                              " group by LeechTable.INHOSOFFICEID,LeechTable.times,LeechTable.type  ) as table order by table.INHOSOFFICEID ,table.type";

                // Both bounds are inclusive. Convert.ToDateTime throws FormatException on text it
                // cannot parse, and a date-only string parses to midnight, so used as the end
                // bound it leaves out charges made later that day.
                parameters.Add("@STARTTIME", Convert.ToDateTime(strStartTime));
                parameters.Add("@ENDTIME", Convert.ToDateTime(strEndTime));
                // The plain DataSet gets a single table named T_OPERATION_MONEY with the columns
                // INHOSOFFICEID, times, money and type, ordered by office and then type.
                data.ExecuteDataset(strSql, parameters, ds, "T_OPERATION_MONEY");//填充记录集

                return ds;

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 查询住院手术费用统计
        /// </summary>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="srtEndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllhosMoney(string strStartTime, string strEndTime)
        {
            try
            {

                string strSql = "";

                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // Unlike FindAllMoney, this query picks operating offices by name, so any office
                // whose name contains '手术' anywhere counts. It groups by billing office and by the
                // SUMMARY category joined through ITEMID, and times is always 0. Lines with money
                // 0 are dropped before grouping, but lines of 30 and -30 in one group both survive
                // and produce a row with money 0.
                strSql = @"select inhosofficeid,type,sum(times) as times,sum(money)as money  from (SELECT BILLOFOFFICEID as inhosofficeid,money,0 as times,   D_SUMMARY_INFO.SUMMARY as type   FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO   where OCCUROFFICEID in   (select OFFICEID from T_OFFICE where OFFICE like '%手术%' )   and D_SUMMARY_INFO.ITEMID = H_INHOSCHARGE_DETAIL.ITEMID   and H_INHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME   AND H_INHOSCHARGE_DETAIL.OPERATEDATE<=@ENDTIME  union all   SELECT BILLOFOFFICEID as inhosofficeid,money,0 as times,  D_SUMMARY_INFO.SUMMARY as type   FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO   where OCCUROFFICEID in   (select OFFICEID from T_OFFICE where OFFICE like '%手术%' )   and D_SUMMARY_INFO.ITEMID = H_LEAVEHOSCHARGE_DETAIL.ITEMID   and H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME   AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE<=@ENDTIME)T where money <> 0 group by inhosofficeid,type ";
                // The bounds are inclusive on OPERATEDATE and follow the same Convert.ToDateTime
                // parsing rules as FindAllMoney, midnight for a date-only string included.
                parameters.Add("@STARTTIME", Convert.ToDateTime(strStartTime));
                parameters.Add("@ENDTIME", Convert.ToDateTime(strEndTime));
                data.ExecuteDataset(strSql, parameters, ds, "T_OPERATION_MONEY");//填充记录集

                return ds;

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
    }
}
