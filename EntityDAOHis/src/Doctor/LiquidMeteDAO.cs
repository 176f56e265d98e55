/*
 * Stores and reads fluid intake and output records in the O_LIQUIDMETE table through an injected
 * IDataAccess; each record carries an in item, amount and unit, an out item, amount and unit, and
 * an operated time. The DataSet-based insert, update and delete bind each DataRow to SQL
 * placeholders through ParamField lists. The string- and date-based methods build a
 * QueryParameterCollection. NOTEID alone identifies a row for deletes and key lookups, while
 * updates also match INHOSID. Affected-row counts are never checked.
 */
using EntityData.His.Doctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Data;
using Sylatro.LoggingService;
using System.Collections;

namespace EntityDAO.His.Doctor
{
	public class LiquidMeteDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor; after the parameterless constructor every
		/// method fails on this null reference.
		/// </summary>
		private IDataAccess data=null;
		public LiquidMeteDAO()
		{
		}
		public LiquidMeteDAO(IDataAccess data)
		{
			this.data=data;
		}
		/// <summary>
		/// 向液量表中插入数据
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				sqlProp.SqlString="INSERT INTO O_LIQUIDMETE (NOTEID,INHOSID,INITEM,INNUM,INUNIT,OPERATEDTIME,OUTITEM,OUTNUM,OUTUNIT) values (:NOTEID,:INHOSID,:INITEM,:INNUM,:INUNIT,:OPERATEDTIME,:OUTITEM,:OUTNUM,:OUTUNIT)";
				sqlProp.ParamFields=new ParamField[] {
														 new ParamField(":NOTEID","NOTEID"),
														 new ParamField(":INHOSID","INHOSID"),
														 new ParamField(":INITEM","INITEM"),
														 new ParamField(":INNUM","INNUM"),
														 new ParamField(":INUNIT","INUNIT"),
														 new ParamField(":OPERATEDTIME","OPERATEDTIME"),
														 new ParamField(":OUTITEM","OUTITEM"),
														 new ParamField(":OUTNUM","OUTNUM"),
														 new ParamField(":OUTUNIT","OUTUNIT")
													 };
				foreach (DataRow dr in entityData.Tables["O_LIQUIDMETE"].Rows) 
				{
					// The affected-row count is ignored, so every row is sent and none is rejected
					// for inserting nothing.
					data.ExecuteNonQuery(dr,sqlProp);
				}
			}
				
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新液量表中的数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				// Matches on INHOSID and NOTEID and rewrites the seven other columns, so neither
				// key value is changed by an update.
				sqlProp.SqlString="UPDATE O_LIQUIDMETE SET INITEM=:INITEM,INNUM=:INNUM,INUNIT=:INUNIT,OPERATEDTIME=:OPERATEDTIME,OUTITEM=:OUTITEM,OUTNUM=:OUTNUM,OUTUNIT=:OUTUNIT WHERE INHOSID=:INHOSID AND NOTEID=:NOTEID";
				sqlProp.ParamFields=new ParamField[] {
														 new ParamField(":NOTEID","NOTEID"),
														 new ParamField(":INITEM","INITEM"),
														 new ParamField(":INNUM","INNUM"),
														 new ParamField(":INUNIT","INUNIT"),
														 new ParamField(":OPERATEDTIME","OPERATEDTIME"),
														 new ParamField(":OUTITEM","OUTITEM"),
														 new ParamField(":OUTNUM","OUTNUM"),
														 new ParamField(":OUTUNIT","OUTUNIT"),
														 new ParamField(":INHOSID","INHOSID")
													 };
				foreach (DataRow dr in entityData.Tables["O_LIQUIDMETE"].Rows) 
				{
					// Every row in the table is sent whatever its RowState, and a row matching no
					// record passes without error.
					data.ExecuteNonQuery(dr,sqlProp);
				}
			}
				
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除液量表中的一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				foreach (DataRow dr in entityData.Tables["O_LIQUIDMETE"].Rows) 
				{
					// Only rows marked Deleted produce a DELETE; Added, Modified or Unchanged rows
					// in the same table are skipped, so a freshly loaded table deletes nothing.
					if(dr.RowState == DataRowState.Deleted)
					{
						SqlStruct sqlProp=new SqlStruct();
						sqlProp.SqlString="DELETE FROM O_LIQUIDMETE WHERE NOTEID=:NOTEID";
						sqlProp.ParamFields=new ParamField[] {
																 new ParamField(":NOTEID","NOTEID")
															 };

						data.ExecuteNonQuery(dr,sqlProp);
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public void DeleteEntity(string noteid)
		{
			try
			{
				string strSql=string.Empty;
				strSql="DELETE FROM O_LIQUIDMETE WHERE NOTEID=:NOTEID";
				QueryParameterCollection parms=new QueryParameterCollection(1) ;
				parms.Add(":NOTEID",noteid);
				data.ExecuteNonQuery(strSql,parms);
			}
			catch(Exception ex)
			{
				// Only the message is carried over into a plain Exception; the original exception
				// is not attached as InnerException.
				throw new Exception(ex.Message);
			}
		}
		
		/// <summary>
		/// 读取液量表中的一条数据
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				string strSql="";
				
				strSql="SELECT O_LIQUIDMETE.NOTEID,O_LIQUIDMETE.INHOSID,O_LIQUIDMETE.INITEM,O_LIQUIDMETE.INNUM,O_LIQUIDMETE.INUNIT,O_LIQUIDMETE.OPERATEDTIME,O_LIQUIDMETE.OUTITEM,O_LIQUIDMETE.OUTNUM,O_LIQUIDMETE.OUTUNIT from O_LIQUIDMETE WHERE NOTEID=:NOTEID";
				QueryParameterCollection parms=new QueryParameterCollection(1) ;
				parms.Add(":NOTEID",strKeyValue);

				LiquidMeteData LiquidMeteData=new LiquidMeteData();
				data.ExecuteDataset(strSql,parms,LiquidMeteData,"O_LIQUIDMETE") ;
				return LiquidMeteData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}
		/// <summary>
		/// 读取液量表中的一条数据
		/// </summary>
		/// <param name="KeyValue">关键字</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlProp=new SqlStruct();
				string strSql="";
				
				strSql="SELECT O_LIQUIDMETE.NOTEID,O_LIQUIDMETE.INHOSID,O_LIQUIDMETE.INITEM,O_LIQUIDMETE.INNUM,O_LIQUIDMETE.INUNIT,O_LIQUIDMETE.OPERATEDTIME,O_LIQUIDMETE.OUTITEM,O_LIQUIDMETE.OUTNUM,O_LIQUIDMETE.OUTUNIT from O_LIQUIDMETE WHERE NOTEID=:NOTEID";
				QueryParameterCollection parms=new QueryParameterCollection(1) ;
				// Only the first list entry is used, as NOTEID; any further entries are ignored.
				parms.Add(":NOTEID",KeyValue[0]);

				LiquidMeteData LiquidMeteData=new LiquidMeteData();
				data.ExecuteDataset(strSql,parms,LiquidMeteData,"O_LIQUIDMETE") ;
				return LiquidMeteData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindLiquidMeteByInhosIdOperatedTime(string inhosid,DateTime operatedtime)
		{
			try
			{
				string strSql=string.Empty;
				// Half-open window of exactly one day from the given time: passing midnight covers
				// that whole calendar day, while passing 08:00 covers up to, but not including,
				// 08:00 the next day.
				strSql="select * from O_LIQUIDMETE where INHOSID=:INHOSID AND OPERATEDTIME>=:OPERATEDTIME AND OPERATEDTIME<:ENDTIME";
				QueryParameterCollection parms=new QueryParameterCollection(3) ;
				parms.Add(":INHOSID",inhosid);
				parms.Add(":OPERATEDTIME",operatedtime);
				parms.Add(":ENDTIME",operatedtime.AddDays(1));
				
				LiquidMeteData LiquidMeteData=new LiquidMeteData();
				data.ExecuteDataset(strSql,parms,LiquidMeteData,"O_LIQUIDMETE") ;
				return LiquidMeteData;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		/// <summary>
		/// 根据某段DateTime查询病人的液体数据集
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="begintime"></param>
		/// <param name="endtime"></param>
		/// <returns></returns>
		public DataSet GetLiquidMeteInhosIdTime(string inhosid,DateTime begintime,DateTime endtime)
		{
			try
			{
				string strSql=string.Empty;
				// Both bounds are inclusive, unlike the one-day query above, so a record stamped
				// exactly at endtime is included.
				strSql="SELECT * FROM O_LIQUIDMETE WHERE INHOSID=:INHOSID AND OPERATEDTIME>=:BEGINTIME AND OPERATEDTIME<=:ENDTIME";
				QueryParameterCollection parms=new QueryParameterCollection(3);
				parms.Add(":INHOSID",inhosid);
				parms.Add(":BEGINTIME",begintime);
				parms.Add(":ENDTIME",endtime);
				DataSet ds=new DataSet();
				// Fills a plain DataSet without passing a table name, so callers cannot look the
				// result up as O_LIQUIDMETE the way they can with the other queries.
				data.ExecuteDataset(strSql,parms,ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}
}
