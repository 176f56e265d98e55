/*
 * Reads and writes transfer rows of H_TRANSFER_OFFICE and runs the lookups a ward or bed transfer
 * needs, all through the IDataAccess passed to the constructor. The three write methods pair SQL
 * placeholders with DataRow column names in a SqlStruct, and each row is sent on its own.
 * updateEntity instead picks INSERT, DELETE or UPDATE from each changed row's state. The query
 * methods bind parameters and return a new DataSet, a string or a count, and ExeProcTransferOffice
 * runs the PH_TRANSFEROFFICE stored procedure and turns its error code into a message. Every
 * method rewraps any exception as LogonException.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using EntityDAO.His.Inpatient;
using EntityData.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// Implements IEntityDAO for the transfer table and keeps no state besides the data access
	/// object.
	/// </summary>
	public class ChangeBedDAO:IEntityDAO 
	{
		/// <summary>
		/// Used by every method. The parameterless constructor leaves it null, and such an instance
		/// fails inside each try block, so the caller gets a LogonException.
		/// </summary>
		private IDataAccess data;
		public ChangeBedDAO()
		{
		}
        /// <summary>
        /// Stores the caller's data access object as given, with no null check.
        /// </summary>
        public ChangeBedDAO(IDataAccess data)
        {
            this.data = data;
        }

		/// <summary>
		/// 机构业务层接口，将机构数据类与数据库对应起来。包括增加、修改、删除记录
		/// </summary>
		/// <param name="entityData">机构数据DataSet</param>
		public  void   insertEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves every row: SqlString holds the statement, and each
				// ParamField pairs a placeholder with the DataRow column that fills it.
				SqlStruct myStruct=new SqlStruct();
				myStruct.SqlString="INSERT INTO H_TRANSFER_OFFICE (TRANSFEROFFICEID,INHOSID,CURRENTINHOSMARK,TRANSFEROUTOFFICEID,PRIMEBEDID,TRANSFERINOFFICEID,NOWBEDID,TRANSFERTIME,DEALTIME,OPERATORID,MARK) values (:TRANSFEROFFICEID,:INHOSID,:CURRENTINHOSMARK,:TRANSFEROUTOFFICEID,:PRIMEBEDID,:TRANSFERINOFFICEID,:NOWBEDID,:TRANSFERTIME,:DEALTIME,:OPERATORID,:MARK)";
				myStruct.ParamFields=new ParamField[] {
														  new ParamField(":TRANSFEROFFICEID","TRANSFEROFFICEID"),
														  new ParamField(":INHOSID","INHOSID"),
														  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
														  new ParamField(":TRANSFEROUTOFFICEID","TRANSFEROUTOFFICEID"),
														  new ParamField(":PRIMEBEDID","PRIMEBEDID"),
														  new ParamField(":TRANSFERINOFFICEID","TRANSFERINOFFICEID"),
														  new ParamField(":NOWBEDID","NOWBEDID"),
														  new ParamField(":TRANSFERTIME","TRANSFERTIME"),
														  new ParamField(":DEALTIME","DEALTIME"),
														  new ParamField(":OPERATORID","OPERATORID"),
														  new ParamField(":MARK","MARK")
													  };
				int count;
				// Every row of the table is inserted whatever its RowState. Rows are sent one at a
				// time and no transaction is opened here, so rows already sent are not rolled back
				// by this method when a later row fails.
				foreach ( DataRow tbRow in entityData.Tables["H_TRANSFER_OFFICE"].Rows)
				{
					count=data.ExecuteNonQuery(tbRow,myStruct);
					// A zero affected-row count counts as failure and stops the loop. That
					// exception is caught below and rewrapped, and its message is kept.
					if(count==0)
					{
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch (System.Exception eOdb)
			{
					// The rewrap keeps the message text and stores the original exception as
					// InnerException, so callers only ever catch LogonException.
					throw new LogonException(eOdb.Message,eOdb);
			}
		}

		/// <summary>
		/// 机构业务层接口，将机构数据类与数据库对应起来。包括增加、修改、删除记录
		/// </summary>
		/// <param name="entityData">机构数据类</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				int count=0;
				SqlStruct myStruct=new SqlStruct();
				ParamField[] element;
				// GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
				// unchanged rows are skipped and the caller's row states stay as they were. If
				// nothing changed, GetChanges returns null and the dereference throws, which ends
				// as a LogonException.
				foreach ( DataRow tbRow in entityData.GetChanges().Tables["H_TRANSFER_OFFICE"].Rows)
				{
					// Each row chooses its own statement. A set with an added row followed by a
					// deleted row runs one INSERT, then one DELETE, in row order.
					switch( tbRow.RowState ) 
					{
						case DataRowState.Added:
							myStruct.SqlString="INSERT INTO H_TRANSFER_OFFICE (TRANSFEROFFICEID,INHOSID,CURRENTINHOSMARK,TRANSFEROUTOFFICEID,PRIMEBEDID,TRANSFERINOFFICEID,NOWBEDID,TRANSFERTIME,DEALTIME,OPERATORID,MARK) values (:TRANSFEROFFICEID,:INHOSID,:CURRENTINHOSMARK,:TRANSFEROUTOFFICEID,:PRIMEBEDID,:TRANSFERINOFFICEID,:NOWBEDID,:TRANSFERTIME,:DEALTIME,:OPERATORID,:MARK)";
							element = new ParamField[] {
														  new ParamField(":TRANSFEROFFICEID","TRANSFEROFFICEID"),
														  new ParamField(":INHOSID","INHOSID"),
														  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
														  new ParamField(":TRANSFEROUTOFFICEID","TRANSFEROUTOFFICEID"),
														  new ParamField(":PRIMEBEDID","PRIMEBEDID"),
														  new ParamField(":TRANSFERINOFFICEID","TRANSFERINOFFICEID"),
														  new ParamField(":NOWBEDID","NOWBEDID"),
														  new ParamField(":TRANSFERTIME","TRANSFERTIME"),
														  new ParamField(":DEALTIME","DEALTIME"),
														  new ParamField(":OPERATORID","OPERATORID"),
														  new ParamField(":MARK","MARK")
													  };
							// ParamFields is replaced in every case because the one SqlStruct is
							// reused for rows in different states.
							myStruct.ParamFields=element;
							count=data.ExecuteNonQuery(tbRow,myStruct);
							if(count==0)
							{
								throw new LogonException("数据插入失败!");
							}
							break;
						case DataRowState.Deleted:
							myStruct.SqlString="DELETE  FROM H_TRANSFER_OFFICE WHERE TRANSFEROFFICEID=:TRANSFEROFFICEID";
							element = new ParamField[] {
														  new ParamField(":TRANSFEROFFICEID","TRANSFEROFFICEID")
													  };
							myStruct.ParamFields=element;
							// The current values of a Deleted row cannot be read. RejectChanges
							// restores this row in the change copy to its original values, which
							// makes TRANSFEROFFICEID readable for the key. The caller's DataSet is
							// untouched because the row belongs to the GetChanges copy.
							tbRow.RejectChanges();
							count=data.ExecuteNonQuery(tbRow,myStruct);
							if(count==0)
							{
								throw new LogonException("数据删除失败!");
							}
							break;
						case DataRowState.Modified:
							// Rewrites every non-key column of the stored row that matches
							// TRANSFEROFFICEID.
							myStruct.SqlString="UPDATE H_TRANSFER_OFFICE SET INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,TRANSFEROUTOFFICEID=:TRANSFEROUTOFFICEID,PRIMEBEDID=:PRIMEBEDID,TRANSFERINOFFICEID=:TRANSFERINOFFICEID,NOWBEDID=:NOWBEDID,TRANSFERTIME=:TRANSFERTIME,DEALTIME=:DEALTIME,OPERATORID=:OPERATORID,MARK=:MARK WHERE TRANSFEROFFICEID=:TRANSFEROFFICEID";
							// Fields are listed in the order their placeholders appear in the
							// statement, with the key last to match the WHERE clause.
							element = new ParamField[] {
														  new ParamField(":INHOSID","INHOSID"),
														  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
														  new ParamField(":TRANSFEROUTOFFICEID","TRANSFEROUTOFFICEID"),
														  new ParamField(":PRIMEBEDID","PRIMEBEDID"),
														  new ParamField(":TRANSFERINOFFICEID","TRANSFERINOFFICEID"),
														  new ParamField(":NOWBEDID","NOWBEDID"),
														  new ParamField(":TRANSFERTIME","TRANSFERTIME"),
														  new ParamField(":DEALTIME","DEALTIME"),
														  new ParamField(":OPERATORID","OPERATORID"),
														  new ParamField(":MARK","MARK"),
														  new ParamField(":TRANSFEROFFICEID","TRANSFEROFFICEID")
													  };
							myStruct.ParamFields=element;
							count=data.ExecuteNonQuery(tbRow,myStruct);
							// A zero count means no stored row matched the row's TRANSFEROFFICEID.
							if(count==0)
							{
								throw new LogonException("数据更新失败!");
							}
							break;
					}
				}
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}

		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void   deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				myStruct.SqlString="DELETE FROM H_TRANSFER_OFFICE WHERE TRANSFEROFFICEID=:TRANSFEROFFICEID";
				myStruct.ParamFields=new ParamField[] {
														  new ParamField(":TRANSFEROFFICEID","TRANSFEROFFICEID")
													  };
				int count;
				// Deletes by TRANSFEROFFICEID for every row in the table, regardless of RowState.
				// A key that matches nothing raises the delete failure and stops the loop.
				foreach ( DataRow tbRow in entityData.Tables["H_TRANSFER_OFFICE"].Rows)
				{
					count=data.ExecuteNonQuery(tbRow,myStruct);
					if(count==0)
					{
						throw new LogonException("数据删除失败!");
					}
				}
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}
	
	
		/// <summary>
		/// Fills a new typed ChangeBedData under the table name H_TRANSFER_OFFICE. An unknown key
		/// returns no rows and does not throw here.
		/// </summary>
		public DataSet FindByPrimaryKey(object	strKeyValue)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				string sqlString="";
				QueryParameterCollection parms;	
				ChangeBedData cDS =new ChangeBedData();
				sqlString="SELECT H_TRANSFER_OFFICE.TRANSFEROFFICEID,H_TRANSFER_OFFICE.INHOSID,H_TRANSFER_OFFICE.CURRENTINHOSMARK,H_TRANSFER_OFFICE.TRANSFEROUTOFFICEID,H_TRANSFER_OFFICE.PRIMEBEDID,H_TRANSFER_OFFICE.TRANSFERINOFFICEID,H_TRANSFER_OFFICE.NOWBEDID,H_TRANSFER_OFFICE.TRANSFERTIME,H_TRANSFER_OFFICE.DEALTIME,H_TRANSFER_OFFICE.OPERATORID,H_TRANSFER_OFFICE.MARK from H_TRANSFER_OFFICE WHERE TRANSFEROFFICEID=:TRANSFEROFFICEID";
				parms = new QueryParameterCollection(1);
				parms.Add(":TRANSFEROFFICEID",strKeyValue);
				data.ExecuteDataset(sqlString,parms,cDS,"H_TRANSFER_OFFICE");
				return cDS;
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}
		/// <summary>
		/// Only the first element is used, as TRANSFEROFFICEID, and the rest are ignored. An empty
		/// list throws ArgumentOutOfRangeException, which is rewrapped as LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				string sqlString="";
				QueryParameterCollection parms ;	
				ChangeBedData cDS =new ChangeBedData();
				sqlString="SELECT H_TRANSFER_OFFICE.TRANSFEROFFICEID,H_TRANSFER_OFFICE.INHOSID,H_TRANSFER_OFFICE.CURRENTINHOSMARK,H_TRANSFER_OFFICE.TRANSFEROUTOFFICEID,H_TRANSFER_OFFICE.PRIMEBEDID,H_TRANSFER_OFFICE.TRANSFERINOFFICEID,H_TRANSFER_OFFICE.NOWBEDID,H_TRANSFER_OFFICE.TRANSFERTIME,H_TRANSFER_OFFICE.DEALTIME,H_TRANSFER_OFFICE.OPERATORID,H_TRANSFER_OFFICE.MARK from H_TRANSFER_OFFICE WHERE TRANSFEROFFICEID=:TRANSFEROFFICEID";
				parms = new QueryParameterCollection(1);
				parms.Add(":TRANSFEROFFICEID",KeyValue[0]);
				data.ExecuteDataset(sqlString,parms,cDS,"H_TRANSFER_OFFICE");
				return cDS;
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}
	

		#region 自定义方法
		/// <summary>
		/// 按照住院号查询该病人的住院信息
		/// </summary>
		/// <param name="InHosNo"></param>
		/// <returns></returns>
		public DataSet FindInHosInfo(string InHosNo)
		{
			
			string strNoAtre="";
			try
			{
				DataSet ds=new DataSet();
                // A null or empty number returns every inpatient record; any other value filters
                // to that INHOSID.
                if ((InHosNo == null || InHosNo == ""))
                {
                    // UNION ALL joins two branches. The first adds the admission diagnosis name
                    // from S_SICKNESSCODE. The second returns an empty ENTERHOSDIAGNOSE and does
                    // not join the code table, so a record whose diagnosis matches a sickness code
                    // comes back once from each branch.
                    strNoAtre = "SELECT H_INHOS_RECORD.*,OFFICE AS INHOSOFFICE,SICKNESSNAME AS ENTERHOSDIAGNOSE,"
                             + "T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.CARDID  "
                             + "FROM H_INHOS_RECORD,T_PATIENT_INFO,S_SICKNESSCODE,T_OFFICE WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                             + "AND ENTERHOSDIAGNOSEID = SICKNESSID AND INHOSOFFICEID = T_OFFICE.OFFICEID "
                             + "union all "
                             + "SELECT H_INHOS_RECORD.*,OFFICE AS INHOSOFFICE,'' AS ENTERHOSDIAGNOSE,"
                             + "T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.CARDID  "
                             + "FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                             + "AND INHOSOFFICEID = T_OFFICE.OFFICEID";

					data.ExecuteDataset(strNoAtre,ds);
				}
				else
				{
                    // Both branches use :INHOSID, while the collection below holds a single
                    // parameter of that name.
                    strNoAtre = "SELECT H_INHOS_RECORD.*,OFFICE AS INHOSOFFICE,SICKNESSNAME AS ENTERHOSDIAGNOSE,"
                             + "T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.CARDID  "
                             + "FROM H_INHOS_RECORD,T_PATIENT_INFO,S_SICKNESSCODE,T_OFFICE WHERE INHOSID=:INHOSID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                             + "AND ENTERHOSDIAGNOSEID = SICKNESSID AND INHOSOFFICEID = T_OFFICE.OFFICEID "
                             + "union all "
                             + "SELECT H_INHOS_RECORD.*,OFFICE AS INHOSOFFICE,'' AS ENTERHOSDIAGNOSE,"
                             + "T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.CARDID  "
                             + "FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE INHOSID=:INHOSID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                             + "AND INHOSOFFICEID = T_OFFICE.OFFICEID";
					QueryParameterCollection pms=new QueryParameterCollection(1);	
					pms.Add(":INHOSID",InHosNo);
					data.ExecuteDataset(strNoAtre,pms,ds);
				}

				return ds;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}
	
		/// <summary>
		/// 按照科室编号查询这个科室下的还在住院数据信息
		/// </summary>
		/// <param name="strOfficeID"></param>
		/// <returns></returns>
		public DataSet FindInHosInfoByOffice(string strOfficeID )
		{
			/*
			 * 查询语句
			 **/
			string strHosInfoByOffice="";
			try
			{
				DataSet ds=new DataSet();
				// Returns only records with INHOSSTATE 0 in the given office. T_OFFICE is joined
				// twice: alias A gives the current office as INHOSOFFICE, and B gives the
				// admitting office as ENTERHOSOFFICE. All joins are inner joins, so a record with
				// no matching charge kind, sickness code or office is left out.
				strHosInfoByOffice="SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,H_INHOS_RECORD.DIAGNOSEID,H_INHOS_RECORD.CASEID,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,S_CHARGE_KIND.CHARGEKIND AS FEETYPE,H_INHOS_RECORD.LINKMAN,H_INHOS_RECORD.RELATION,A.OFFICE AS INHOSOFFICE,H_INHOS_RECORD.ADDRESS,H_INHOS_RECORD.ENTERHOSDATE,H_INHOS_RECORD.LINKMODE,H_INHOS_RECORD.ENTERMODE,S_SICKNESSCODE.SICKNESSNAME AS ENTERHOSDIAGNOSE,H_INHOS_RECORD.ENTEROFFICEDATE,B.OFFICE AS ENTERHOSOFFICE,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.BEDDATE,H_INHOS_RECORD.ADVANCEMONEY,H_INHOS_RECORD.TOTALCONSUMEMONEY,H_INHOS_RECORD.INHOSTRACK,H_INHOS_RECORD.BALANCEMONEY,H_INHOS_RECORD.INHOSTIMES,H_INHOS_RECORD.INHOSSTATE,H_INHOS_RECORD.MOTHERID,H_INHOS_RECORD.OPERATORID,H_INHOS_RECORD.BESPEAKID,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,H_INHOS_RECORD.TRANSACTDATE,H_INHOS_RECORD.MARK,H_INHOS_RECORD.CHARGEDOCTORID,H_INHOS_RECORD.RELATIONTELEPHONE,H_INHOS_RECORD.RELATIONPOSTCODE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX "
					+" FROM H_INHOS_RECORD,T_PATIENT_INFO,S_CHARGE_KIND,T_OFFICE A,T_OFFICE B,S_SICKNESSCODE WHERE INHOSOFFICEID=:INHOSOFFICEID "
					+" AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 and S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID AND A.OFFICEID = H_INHOS_RECORD.INHOSOFFICEID and S_SICKNESSCODE.SICKNESSID = H_INHOS_RECORD.ENTERHOSDIAGNOSEID AND B.OFFICEID = H_INHOS_RECORD.ENTERHOSOFFICEID";
				QueryParameterCollection pms=new QueryParameterCollection(1);	
				pms.Add(":INHOSOFFICEID",strOfficeID);
				data.ExecuteDataset(strHosInfoByOffice,pms,ds);
				return ds;

			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}

		}
	
		/// <summary>
		/// 得到住院科室
		/// </summary>
		/// <returns></returns>
		public DataSet GetInHosOffice()
		{
			try
			{
			
				// DISTINCT gives one row for each office that appears on at least one inpatient
				// record, whatever the record's state.
				string strOffice="SELECT DISTINCT INHOSOFFICEID,OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID";
				DataSet ds=new DataSet();
				data.ExecuteDataset(strOffice,ds);
				return ds;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}
	
		/// <summary>
		/// 得到当前病区中还没有出院的病人
		/// </summary>
		/// <param name="strValue"></param>
		/// <returns></returns>
		public DataSet GetInHosPatient(object strValue)
		{
			try
			{
				// Returns all columns of both tables, including DIAGNOSEID from each, for
				// INHOSSTATE 0 in the office, with the newest INHOSID first.
				string strWard="SELECT * FROM H_INHOS_RECORD A, T_PATIENT_INFO B WHERE A.INHOSOFFICEID=:INHOSOFFICEID AND A.DIAGNOSEID = B.DIAGNOSEID AND A.INHOSSTATE=0 ORDER BY INHOSID DESC";
				QueryParameterCollection pms=new QueryParameterCollection(1);	
				pms.Add(":INHOSOFFICEID",strValue);
				DataSet ds=new DataSet();
				data.ExecuteDataset(strWard,pms,ds);
				return ds;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}
		//取得病人的最近的转科时间
		public string getLastTransTime(string inhosID)
		{
			try
			{
				// Latest TRANSFERTIME for the patient across all stays. FETCH FIRST limits the
				// result to one row.
				string strSql="SELECT TRANSFERTIME FROM H_TRANSFER_OFFICE WHERE INHOSID=@INHOSID ORDER BY  TRANSFERTIME DESC  FETCH FIRST 1 ROWS ONLY";
				QueryParameterCollection pms=new QueryParameterCollection(1);	
				pms.Add("@INHOSID",inhosID);
				// Convert.ToString turns a null or DBNull result into an empty string, which is
				// the value returned when the patient has no transfer.
				string transfertime=Convert.ToString(data.ExecuteScalar(strSql,pms));
				return transfertime;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}


		//取得上次换床时间
		public string getLastChangeBedTime(string InHosID)
		{
			try
			{
				string strSql="";
				// MAX always yields one row, and its value is NULL when nothing matches. The join
				// to H_InHos_Record compares only CurrentInHosMark.
				strSql="select max(H_Transfer_Office.dealtime) From H_Transfer_Office,H_InHos_Record "
					+"Where H_Transfer_Office.InHosId=:INHOSID and H_Transfer_Office.CurrentInHosMark = H_InHos_Record.CurrentInHosMark ";
				QueryParameterCollection pms=new QueryParameterCollection(1);	
				pms.Add(":INHOSID",InHosID);
				// ToString is called directly, so a null object from ExecuteScalar throws here
				// instead of becoming an empty string as in getLastTransTime.
				string chaneBeDate=data.ExecuteScalar(strSql,pms).ToString();
				return chaneBeDate;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}
		/// <summary>
		/// 查询没有出院的病人，按照需要转入的病床编号OfficeBedID
		/// </summary>
		/// <param name="OfficeBedID"></param>
		/// <returns></returns>
		public int getInHosInfoByBedID(string OfficeBedID)
		{
			try
			{
				// Counts every record on that bed with no INHOSSTATE condition, so records in any
				// state are included.
				string strSql="SELECT COUNT(*) FROM H_INHOS_RECORD WHERE OFFICEBEDID=:OFFICEBEDID ";
				QueryParameterCollection pms=new QueryParameterCollection(1);	
				pms.Add(":OFFICEBEDID",OfficeBedID);
				int bedCount=Convert.ToInt32(data.ExecuteScalar(strSql,pms));
				return bedCount;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}
		
		/// <summary>
		/// 转科
		/// </summary>
		/// <param name="InHosID">住院号</param>
		public void ExeProcTransferOffice(string InHosID)
		{
			int result=0;
			try
			{
				QueryParameterCollection pms=new QueryParameterCollection(2);
				QueryParameter pm=null;
				// Parameters go in procedure order, zyh as input first and err as output second,
				// which is why the result is read back from index 1.
				pm=new QueryParameter("zyh",InHosID,"VARCHAR",ParameterDirection.Input);
				pms.Add(pm);
				// result is only the initial value of the output slot and is never read again.
				pm=new QueryParameter("err",result,"INTEGER",ParameterDirection.Output);
				pms.Add(pm);
				this.data.ExecuteNonQuery(CommandType.StoredProcedure,"PH_TRANSFEROFFICE",pms);
				// Convert.ToInt32 maps a null value to 0, and 0 counts as success.
				int res =Convert.ToInt32(pms[1].Value);  //存储过程返回值
				string message=string.Empty;
				// Codes 1 to 4 get a specific message. Any other nonzero code still fails below,
				// with an empty reason after the prefix.
				switch(res)
				{
					case 1:
						message="转科日期不能小于入院日期";
						break;
					case 2:
						message="转科日期不能小于最后一次转科日期";
						break;
					case 3:
						message="该床已被暂用";
						break;
					case 4:
						message="该病人属于家庭病床";
						break;
				}

				if(res!=0) 			
				{
					// This plain Exception is caught just below and rewrapped, so the caller
					// receives a LogonException that carries this text.
					throw new Exception("调用存储过程失败："+message);
				}
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
			
		}


		#region 获取转入信息的时间和转入床号
				
		/// <summary>
		/// 获得转入信息的时间和转入床号
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="CurrentInHosMark"></param>
		/// <returns></returns>
		public DataSet GetTransfertimeAndNowbedid(string InHosID,int CurrentInHosMark)
		{		
			try
			{
				DataSet ds=new DataSet();
				// Picks the most recent transfer of this stay by DEALTIME, not by TRANSFERTIME,
				// and keeps one row. A stay with no transfer yields an empty H_TRANSFER_OFFICE
				// table.
				string strSql="";
				//限制查询条数
				strSql="SELECT TRANSFERTIME,NOWBEDID FROM H_TRANSFER_OFFICE WHERE " +
					"INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ORDER BY DEALTIME DESC " +
					"FETCH FIRST 1 ROWS ONLY";
				QueryParameterCollection pms=new QueryParameterCollection(2);	
				pms.Add(":INHOSID",InHosID);
				pms.Add(":CURRENTINHOSMARK",CurrentInHosMark);

				data.ExecuteDataset(strSql,pms,ds,"H_TRANSFER_OFFICE");
				return ds;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}
		#endregion


		#region 得到指定科室或主治医生的转科信息
				
		/// <summary>
		/// 得到指定科室或主治医生的转科信息
		/// </summary>
		/// <param name="chargeDoctorID"></param>
		/// <param name="officeID"></param>
		/// <param name="isAllOffice"></param>
		/// <returns></returns>
		public DataSet GetTransferOffice(string chargeDoctorID,string officeID,bool isAllOffice)
		{
			try
			{
				DataSet ds=new DataSet();
				string strTransferOffice=string.Empty;
				QueryParameterCollection pms=new QueryParameterCollection();
				// isAllOffice chooses the filter. True matches the office and ignores
				// chargeDoctorID; false matches the charge doctor and ignores officeID.
				if(isAllOffice)
				{
					// Both branches join each transfer to its own stay on INHOSID plus
					// CURRENTINHOSMARK and add INHOSTIMES from the stay.
					strTransferOffice=" SELECT HT.*,H.INHOSTIMES"+
						" FROM H_INHOS_RECORD  H,H_TRANSFER_OFFICE  HT "+
						" WHERE H.INHOSID = HT.INHOSID AND H.CURRENTINHOSMARK = HT.CURRENTINHOSMARK "+
						" AND H.INHOSOFFICEID = @INHOSOFFICEID ";
					pms.Add("@INHOSOFFICEID",officeID);
				}
				else
				{
					strTransferOffice=" SELECT HT.*,H.INHOSTIMES"+
						" FROM H_INHOS_RECORD  H,H_TRANSFER_OFFICE  HT "+
						" WHERE H.INHOSID = HT.INHOSID AND H.CURRENTINHOSMARK = HT.CURRENTINHOSMARK "+
						" AND H.CHARGEDOCTORID = @CHARGEDOCTORID ";
					pms.Add("@CHARGEDOCTORID",chargeDoctorID);
				}
				data.ExecuteDataset(strTransferOffice,pms,ds);
				return ds;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message,objEx);
			}
		}
		#endregion


		#endregion 





	}
}
