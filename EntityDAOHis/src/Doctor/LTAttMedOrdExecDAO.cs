/*
 * Reads and writes rows of the C_LTATTMEDORDEXEC table through an injected IDataAccess, moving
 * data in DataSets whose table is also named C_LTATTMEDORDEXEC. The write methods bind each
 * DataRow to named SQL placeholders through ParamField lists. The lookups build a
 * QueryParameterCollection and then fill a DataSet or read a scalar. A row is identified by five
 * columns: PARENTNO, ATTACHNO, EXECTIMES, INHOSID and CURRENTINHOSMARK. Every method rethrows any
 * failure, including its own zero-row checks, as a LogonException that carries the original
 * message and exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Data;
using EntityData.His.Doctor;
using System.Collections;
using Sylatro.LoggingService;

namespace EntityDAO.His.Doctor
{
	public class LTAttMedOrdExecDAO : IEntityDAO
	{
		/// <summary>
		/// Shared by every method and set only by the IDataAccess constructor; after the
		/// parameterless constructor it stays null, so any call fails with a NullReferenceException
		/// wrapped in LogonException.
		/// </summary>
		private IDataAccess data = null;
		private LogService log = null;
		public LTAttMedOrdExecDAO()
		{
		}
		public LTAttMedOrdExecDAO(IDataAccess data)
		{
			this.data = data;
			// Logger obtained under the name HisServer, created once per instance when a data
			// access object is supplied.
			log = LogService.Createinstance("HisServer");
		}
		/// <summary>
		/// 向临时医嘱执行情况表中插入数据
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				sqlProp.SqlString="INSERT INTO C_LTATTMEDORDEXEC (PARENTNO,ATTACHNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,INVALIDMARK) values (:PARENTNO,:ATTACHNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:INVALIDMARK)";
				// Each ParamField pairs a SQL placeholder with the DataRow column whose value
				// fills it, so the column names must exist in the passed table.
				sqlProp.ParamFields=new ParamField[] {
													new ParamField(":PARENTNO","PARENTNO"),
													new ParamField(":ATTACHNO","ATTACHNO"),
													new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
													new ParamField(":EXECTYPE","EXECTYPE"),
													new ParamField(":EXECDATE","EXECDATE"),
													new ParamField(":EXECTIMES","EXECTIMES"),
													new ParamField(":INHOSID","INHOSID"),
													new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
													new ParamField(":OPERATORID","OPERATORID"),
													new ParamField(":DIAGNOSEID","DIAGNOSEID"),
													new ParamField(":INVALIDMARK","INVALIDMARK")
													 };
				// Rows are sent one at a time with the same statement. A row that affects 0
				// records throws, which ends the loop, and rows already sent before it are not
				// undone by this method.
				foreach (DataRow dr in entityData.Tables["C_LTATTMEDORDEXEC"].Rows) 
				{
					int result=data.ExecuteNonQuery(dr,sqlProp);
					if(result==0)
					{
						throw new LogonException("插入没有成功");
					}
				}
			}
			catch(Exception ex)
			{
				// The zero-row LogonException thrown above also lands here and is wrapped again,
				// so callers then see a LogonException whose InnerException is another
				// LogonException with the same message.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按行状态插入、删除或更新临时医嘱执行情况表中的数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				// GetChanges returns a copy holding only Added, Deleted and Modified rows, so
				// Unchanged rows are skipped. With no pending changes it returns null and the call
				// ends in a LogonException. The one SqlStruct is reused, with its SQL and fields
				// replaced for each row state.
				foreach (DataRow dr in entityData.GetChanges().Tables["C_LTATTMEDORDEXEC"].Rows) 
				{
					switch (dr.RowState)
					{
						case DataRowState.Added:
							sqlProp.SqlString="INSERT INTO C_LTATTMEDORDEXEC (PARENTNO,ATTACHNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,INVALIDMARK) values (:PARENTNO,:ATTACHNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:INVALIDMARK)";
							sqlProp.ParamFields=new ParamField[] {
								new ParamField(":PARENTNO","PARENTNO"),
								new ParamField(":ATTACHNO","ATTACHNO"),
								new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
								new ParamField(":EXECTYPE","EXECTYPE"),
								new ParamField(":EXECDATE","EXECDATE"),
								new ParamField(":EXECTIMES","EXECTIMES"),
								new ParamField(":INHOSID","INHOSID"),
								new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
								new ParamField(":OPERATORID","OPERATORID"),
								new ParamField(":DIAGNOSEID","DIAGNOSEID"),
								new ParamField(":INVALIDMARK","INVALIDMARK")
													 };
							int resultInsert=data.ExecuteNonQuery(dr,sqlProp);
							if(resultInsert==0)
							{
								throw new LogonException("插入没有成功");
							}

							break;
						case DataRowState.Deleted:
							sqlProp.SqlString="DELETE FROM C_LTATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
							sqlProp.ParamFields=new ParamField[] {
										  new ParamField(":PARENTNO","PARENTNO"),
										  new ParamField(":ATTACHNO","ATTACHNO"),
										  new ParamField(":EXECTIMES","EXECTIMES"),
										  new ParamField(":INHOSID","INHOSID"),
										  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
									  };
							// A Deleted row's current values cannot be read, so its change is
							// rejected in the GetChanges copy to bring back the original key
							// values for binding; the caller's own DataSet is not altered by this.
							dr.RejectChanges();
							int resultDel=data.ExecuteNonQuery(dr,sqlProp);
							if(resultDel==0)
							{
								throw new LogonException("删除没有成功");
							}
							break;
						case DataRowState.Modified:
							// Only DETAILACCOUNTID, EXECTYPE, EXECDATE, OPERATORID, DIAGNOSEID and
							// INVALIDMARK are rewritten; the five key columns are matched in
							// WHERE, so a row whose key was edited is looked up under its new key.
							sqlProp.SqlString="UPDATE C_LTATTMEDORDEXEC SET DETAILACCOUNTID=:DETAILACCOUNTID,EXECTYPE=:EXECTYPE,EXECDATE=:EXECDATE,OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID,INVALIDMARK=:INVALIDMARK WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
							sqlProp.ParamFields=new ParamField[] {
													  new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
													  new ParamField(":EXECTYPE","EXECTYPE"),
													  new ParamField(":EXECDATE","EXECDATE"),
													  new ParamField(":OPERATORID","OPERATORID"),
													  new ParamField(":DIAGNOSEID","DIAGNOSEID"),
													  new ParamField(":PARENTNO","PARENTNO"),
													  new ParamField(":ATTACHNO","ATTACHNO"),
													  new ParamField(":EXECTIMES","EXECTIMES"),
													  new ParamField(":INHOSID","INHOSID"),
													  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
													  new ParamField(":INVALIDMARK","INVALIDMARK")
												  };
							int resultUpdate=data.ExecuteNonQuery(dr,sqlProp);
							if(resultUpdate==0)
							{
								throw new LogonException("更新没有成功");
							}
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除临时医嘱执行情况表中的一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				sqlProp.SqlString="DELETE FROM C_LTATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				sqlProp.ParamFields=new ParamField[] {
								  new ParamField(":PARENTNO","PARENTNO"),
								  new ParamField(":ATTACHNO","ATTACHNO"),
								  new ParamField(":EXECTIMES","EXECTIMES"),
								  new ParamField(":INHOSID","INHOSID"),
								  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
							  };
				// Every row in the table is deleted by its five-column key, whatever its RowState.
				foreach (DataRow dr in entityData.Tables["C_LTATTMEDORDEXEC"].Rows) 
				{
					int result=data.ExecuteNonQuery(dr,sqlProp);
					if(result==0)
					{
						throw new LogonException("删除没有成功");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院号和明细账户ID删除临时医嘱执行情况表中的数据
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="currentinhosmark"></param>
		/// <param name="detailaccountid"></param>
		public void deleteEntity(string inhosid,int currentinhosmark,string detailaccountid)
		{
			
			try
			{
				// Removes all execution records of one admission (INHOSID plus CURRENTINHOSMARK)
				// for one detail account, which may be several rows; if none match, the zero count
				// throws.
				string strSql="DELETE FROM C_LTATTMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
				
				QueryParameterCollection parms=new QueryParameterCollection(3) ;
				parms.Add(":INHOSID",inhosid);
				parms.Add(":CURRENTINHOSMARK",currentinhosmark);
				parms.Add(":DETAILACCOUNTID",detailaccountid);

				int result=data.ExecuteNonQuery(strSql,parms);
					if(result==0)
					{
						throw new LogonException("删除没有成功");
					}
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 读取临时医嘱执行情况表中的一条数据
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				string strSql="";
				
				// Returns ten columns, leaving out INVALIDMARK, into the typed
				// LTAttMedOrdExecData; with no match the table is simply empty.
				strSql="SELECT C_LTATTMEDORDEXEC.PARENTNO,C_LTATTMEDORDEXEC.ATTACHNO,C_LTATTMEDORDEXEC.DETAILACCOUNTID,C_LTATTMEDORDEXEC.EXECTYPE,C_LTATTMEDORDEXEC.EXECDATE,C_LTATTMEDORDEXEC.EXECTIMES,C_LTATTMEDORDEXEC.INHOSID,C_LTATTMEDORDEXEC.CURRENTINHOSMARK,C_LTATTMEDORDEXEC.OPERATORID,C_LTATTMEDORDEXEC.DIAGNOSEID from C_LTATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				QueryParameterCollection parms=new QueryParameterCollection(5) ;
				parms.Add(":PARENTNO",strKeyValue);
				parms.Add(":ATTACHNO",strKeyValue);
				parms.Add(":EXECTIMES",strKeyValue);
				parms.Add(":INHOSID",strKeyValue);
				parms.Add(":CURRENTINHOSMARK",strKeyValue);

				LTAttMedOrdExecData LiquidMeteData=new LTAttMedOrdExecData();
				data.ExecuteDataset(strSql,parms,LiquidMeteData,"C_LTATTMEDORDEXEC") ;
				return LiquidMeteData;
			}

			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}
		/// <summary>
		/// 读取临时医嘱执行情况表中的一条数据
		/// </summary>
		/// <param name="KeyValue">关键字</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				string strSql="";
				
				strSql="SELECT C_LTATTMEDORDEXEC.PARENTNO,C_LTATTMEDORDEXEC.ATTACHNO,C_LTATTMEDORDEXEC.DETAILACCOUNTID,C_LTATTMEDORDEXEC.EXECTYPE,C_LTATTMEDORDEXEC.EXECDATE,C_LTATTMEDORDEXEC.EXECTIMES,C_LTATTMEDORDEXEC.INHOSID,C_LTATTMEDORDEXEC.CURRENTINHOSMARK,C_LTATTMEDORDEXEC.OPERATORID,C_LTATTMEDORDEXEC.DIAGNOSEID from C_LTATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				QueryParameterCollection parms=new QueryParameterCollection(5) ;
				// The list must hold five entries in this order: PARENTNO, ATTACHNO, EXECTIMES,
				// INHOSID, CURRENTINHOSMARK; fewer entries raise ArgumentOutOfRangeException,
				// which is wrapped in LogonException.
				parms.Add(":PARENTNO",KeyValue[0]);
				parms.Add(":ATTACHNO",KeyValue[1]);
				parms.Add(":EXECTIMES",KeyValue[2]);
				parms.Add(":INHOSID",KeyValue[3]);
				parms.Add(":CURRENTINHOSMARK",KeyValue[4]);

				LTAttMedOrdExecData LiquidMeteData=new LTAttMedOrdExecData();
				data.ExecuteDataset(strSql,parms,LiquidMeteData,"C_LTATTMEDORDEXEC") ;
				return LiquidMeteData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据病人住院号和明细账户ID 查询医嘱执行情况
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="currentinhosmark"></param>
		/// <param name="detailaccountid"></param>
		/// <returns></returns>
		public DataSet FindByDetailAccountID(string inhosid,int currentinhosmark,string detailaccountid)
		{
			try
			{
				DataSet dt=new DataSet();

				QueryParameterCollection parms;
				// Selects all columns into an untyped DataSet under the table name
				// C_LTATTMEDORDEXEC; no match yields an empty table rather than an error.
				string strSql=
					"SELECT * FROM C_LTATTMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
				parms=new QueryParameterCollection(3);
				parms.Add(":INHOSID",inhosid);
				parms.Add(":CURRENTINHOSMARK",currentinhosmark);
				parms.Add(":DETAILACCOUNTID",detailaccountid);
				data.ExecuteDataset(strSql,parms,dt,"C_LTATTMEDORDEXEC");
				return dt;
			
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据病人住院号、在院标记和执行主项编号查询临时医嘱及其执行情况
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindAttExecInfoForInvalid(string inhosID,int currentMark,int parentNO, int childNO)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				string strSql="";
				QueryParameterCollection parms=new QueryParameterCollection(4) ;

				LTAttMedOrdExecData LiquidMeteData=new LTAttMedOrdExecData();

				// The inner join keeps only orders that have execution rows, matched on PARENTNO,
				// ATTACHNO, INHOSID and CURRENTINHOSMARK. The left join adds the executing office
				// name and leaves OFFICE null when EXECOFFICEID has no T_OFFICE row.
				strSql=
							"SELECT C.*,CL.*,O.OFFICE "
										+" FROM C_LTATTMEDORD C "
							+" inner JOIN C_LTATTMEDORDEXEC CL ON CL.PARENTNO=C.PARENTNO AND CL.ATTACHNO=C.ATTACHNO "
							+" AND CL.INHOSID=C.INHOSID AND CL.CURRENTINHOSMARK=C.CURRENTINHOSMARK "
							+" LEFT JOIN T_OFFICE O ON O.OFFICEID=C.EXECOFFICEID "
							+" WHERE C.INHOSID=:INHOSID "
							+" AND C.CURRENTINHOSMARK=:CURRENTINHOSMARK AND C.PARENTNO=:PARENTNO ";
				parms.Add(":INHOSID",inhosID);
				parms.Add(":CURRENTINHOSMARK",currentMark);
				parms.Add(":PARENTNO",parentNO);
								
				data.ExecuteDataset(strSql,parms,LiquidMeteData,"C_LTATTMEDORDEXEC");
				return LiquidMeteData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据住院号和总的医嘱号查询临时医嘱执行情况表的子项号
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <returns></returns>
		public int FindLTAttMedOrdChildNo(string inhosID,string currentMark,string parentNO)
		{
			try
			{			
				SqlStruct sqlProp=new SqlStruct();
				string strSql="";
				QueryParameterCollection parms=new QueryParameterCollection(3) ;					
				// MAX picks the highest ATTACHNO already used under one PARENTNO of an admission.
				strSql="SELECT MAX(ATTACHNO) FROM C_LTATTMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO";
				parms.Add(":INHOSID",inhosID);
				parms.Add(":CURRENTINHOSMARK",currentMark);
				parms.Add(":PARENTNO",parentNO);
						
				string strChildNO	= data.ExecuteScalar(strSql,parms).ToString();
				// With no matching rows MAX yields NULL, whose DBNull ToString is empty, so 0 is
				// returned; if the highest ATTACHNO is 3, the string "3" converts to 3.
				if( strChildNO == "")
				{
					return 0;
				}
				else
				{
					return Convert.ToInt32(strChildNO);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
