/*
 * Moves rows of the C_AUTOMEDORD_MASTER table between a DataSet and the database through
 * IDataAccess, using colon-prefixed parameters that SqlStruct binds to column names. Writes check
 * the affected-row count for each row and stop at the first row that changes nothing. Reads fill a
 * typed AutoMedOrdMasterData. Some reads join in the usage text from C_MEDUSAGE and the frequency
 * text from C_PERFORMFREQ. FindAutoMedOrdID finds an existing AUTOMEDORDID from an item's
 * attributes. Every data method rethrows any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public class AutoMedOrdMasterDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. The parameterless constructor leaves it null,
		/// so data calls on such an instance fail.
		/// </summary>
		private IDataAccess data;
		public AutoMedOrdMasterDAO()
		{
		}
		public AutoMedOrdMasterDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region 增加AutoMedOrdMaster数据信息
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				struuct.SqlString="INSERT INTO C_AUTOMEDORD_MASTER (ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,CHILDREN,AUTOMEDORDID,OPERATORID,OWER) values (:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:CHILDREN,:AUTOMEDORDID,:OPERATORID,:OWER)";
				struuct.ParamFields=new ParamField[]{
															new	ParamField(":ITEMNO","ITEMNO"),
															new	ParamField(":MEDORDTYPE","MEDORDTYPE"),
															new	ParamField(":MEDORD","MEDORD"),
															new	ParamField(":FREQID","FREQID"),
															new	ParamField(":USAGEID","USAGEID"),
															new	ParamField(":CHILDREN","CHILDREN"),
															new	ParamField(":AUTOMEDORDID","AUTOMEDORDID"),
															new ParamField(":OPERATORID","OPERATORID"),
															new ParamField(":OWER","OWER")};
				int rowNum;
				foreach(DataRow dr in entityData.Tables["C_AUTOMEDORD_MASTER"].Rows)
				{
					rowNum=data.ExecuteNonQuery(dr,struuct);
					// A zero count means the insert had no effect. The exception thrown here is
					// caught below and wrapped in a second LogonException with the same message,
					// so the first one becomes its InnerException.
					if (rowNum==0)
					{
						throw new LogonException("附属医嘱没有新增成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 修改AutoMedOrdMaster数据信息
		public void updateEntity(DataSet entityData)
		{
			try
			{

				SqlStruct struuct=new SqlStruct();

				// Only pending changes are replayed, and each row chooses INSERT, DELETE or UPDATE
				// by its RowState. Unchanged rows are absent from GetChanges. With no changes at
				// all, GetChanges returns null and the loop fails into the catch.
				foreach(DataRow dr in entityData.GetChanges().Tables["C_AUTOMEDORD_MASTER"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							struuct.SqlString="INSERT INTO C_AUTOMEDORD_MASTER (ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,CHILDREN,AUTOMEDORDID,OPERATORID,OWER) values (:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:CHILDREN,:AUTOMEDORDID,:OPERATORID,:OWER)";
							struuct.ParamFields=new ParamField[]{
																		new	ParamField(":ITEMNO","ITEMNO"),
																		new	ParamField(":MEDORDTYPE","MEDORDTYPE"),
																		new	ParamField(":MEDORD","MEDORD"),
																		new	ParamField(":FREQID","FREQID"),
																		new	ParamField(":USAGEID","USAGEID"),
																		new	ParamField(":CHILDREN","CHILDREN"),
																		new	ParamField(":AUTOMEDORDID","AUTOMEDORDID"),
																		new ParamField(":OPERATORID","OPERATORID"),
																		new ParamField(":OWER","OWER")};
							// Added rows get the same statement and zero-count check as
							// insertEntity.
							int reAddNum=data.ExecuteNonQuery(dr,struuct);
							if (reAddNum==0)
							{
								throw new LogonException("附属医嘱没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							struuct.SqlString="DELETE FROM C_AUTOMEDORD_MASTER WHERE AUTOMEDORDID=:AUTOMEDORDID";
							struuct.ParamFields=new ParamField[]{
																		new ParamField(":AUTOMEDORDID","AUTOMEDORDID")													
																};
							// RejectChanges brings back the deleted row's original values so
							// AUTOMEDORDID can be bound. It affects only the GetChanges copy, not
							// the caller's DataSet.
							dr.RejectChanges();
							int reDeleteNum=data.ExecuteNonQuery(dr,struuct);
							if (reDeleteNum==0)
							{
								throw new LogonException("附属医嘱没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							// Every column except the key AUTOMEDORDID is rewritten from the row.
							// The key is matched in the WHERE clause and is listed last in
							// ParamFields.
							struuct.SqlString="UPDATE C_AUTOMEDORD_MASTER SET ITEMNO=:ITEMNO,MEDORDTYPE=:MEDORDTYPE,MEDORD=:MEDORD,FREQID=:FREQID,USAGEID=:USAGEID,CHILDREN=:CHILDREN,OPERATORID=:OPERATORID,OWER=:OWER WHERE AUTOMEDORDID=:AUTOMEDORDID";
							struuct.ParamFields=new ParamField[]{
																		new	ParamField(":ITEMNO","ITEMNO"),
																		new	ParamField(":MEDORDTYPE","MEDORDTYPE"),
																		new	ParamField(":MEDORD","MEDORD"),
																		new	ParamField(":FREQID","FREQID"),
																		new	ParamField(":USAGEID","USAGEID"),
																		new	ParamField(":CHILDREN","CHILDREN"),
																		new ParamField(":OPERATORID","OPERATORID"),
																		new ParamField(":OWER","OWER"),
																		new ParamField(":AUTOMEDORDID","AUTOMEDORDID")};
							int reUpdateNum=data.ExecuteNonQuery(dr,struuct);
							if (reUpdateNum==0)
							{
								throw new LogonException("附属医嘱没有更新成功！");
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
		#endregion

		#region 删除AutoMedOrdMaster数据信息
		/// <summary>
		/// Removes by AUTOMEDORDID for each row as given, ignoring RowState. It fails on the first
		/// row that matches nothing.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				struuct.SqlString="DELETE FROM C_AUTOMEDORD_MASTER WHERE AUTOMEDORDID=:AUTOMEDORDID";
				struuct.ParamFields=new ParamField[]{
															new ParamField(":AUTOMEDORDID","AUTOMEDORDID")													
														};
				int rowNum;
				foreach(DataRow dr in entityData.Tables["C_AUTOMEDORD_MASTER"].Rows)
				{
					rowNum=data.ExecuteNonQuery(dr,struuct);
					if (rowNum==0)
					{
						throw new LogonException("附属医嘱没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据主键查找记录AutoMedOrdMaster数据信息
		/// <summary>
		/// Selects only the nine table columns. An argument typed as object binds to this overload,
		/// while a string argument binds to the string overload below and also gets the joined
		/// usage and frequency texts.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				string strSql="";
				QueryParameterCollection parameter;
				EntityData.His.Common.AutoMedOrdMasterData entityData=new AutoMedOrdMasterData();
				strSql="SELECT C_AUTOMEDORD_MASTER.ITEMNO,C_AUTOMEDORD_MASTER.MEDORDTYPE,C_AUTOMEDORD_MASTER.MEDORD,C_AUTOMEDORD_MASTER.FREQID,C_AUTOMEDORD_MASTER.USAGEID,C_AUTOMEDORD_MASTER.CHILDREN,C_AUTOMEDORD_MASTER.AUTOMEDORDID,C_AUTOMEDORD_MASTER.OPERATORID,C_AUTOMEDORD_MASTER.OWER from C_AUTOMEDORD_MASTER WHERE AUTOMEDORDID=:AUTOMEDORDID";
				parameter=new QueryParameterCollection(1);
				
				parameter.Add(":AUTOMEDORDID",strKeyValue);
				
				data.ExecuteDataset(strSql,parameter,entityData,"C_AUTOMEDORD_MASTER");
				return (entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(string strKeyValue)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				string strSql="";
				QueryParameterCollection parameter;
				EntityData.His.Common.AutoMedOrdMasterData entityData=new AutoMedOrdMasterData();
				// The inner query adds MEDUSAGE by USAGEID and the outer query adds PERFORMFREQ by
				// FREQID. Both are left outer joins, so a master row without a match still comes
				// back: a row whose FREQID is absent from C_PERFORMFREQ returns with PERFORMFREQ
				// null.
				strSql="SELECT * FROM (SELECT C_AUTOMEDORD_MASTER.*, C_PERFORMFREQ.PERFORMFREQ FROM (SELECT C_AUTOMEDORD_MASTER.*, C_MEDUSAGE.MEDUSAGE FROM C_AUTOMEDORD_MASTER LEFT OUTER " +
					" JOIN " +
					" C_MEDUSAGE " +
					" ON " +
					" C_AUTOMEDORD_MASTER.USAGEID = C_MEDUSAGE.USAGEID ) AS C_AUTOMEDORD_MASTER LEFT OUTER " +
					" JOIN " +
					" C_PERFORMFREQ " +
					" ON " +
					" C_AUTOMEDORD_MASTER.FREQID  = C_PERFORMFREQ.FREQID) "+
					" AS "+
					" A "+
					" WHERE "+
					" A.AUTOMEDORDID=:AUTOMEDORDID";
				parameter=new QueryParameterCollection(1);
				
				parameter.Add(":AUTOMEDORDID",(object)strKeyValue);
				
				data.ExecuteDataset(strSql,parameter,entityData,"C_AUTOMEDORD_MASTER");
				return (entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				string strSql="";
				QueryParameterCollection parameter;
				EntityData.His.Common.AutoMedOrdMasterData entityData=new AutoMedOrdMasterData();
				strSql="SELECT C_AUTOMEDORD_MASTER.ITEMNO,C_AUTOMEDORD_MASTER.MEDORDTYPE,C_AUTOMEDORD_MASTER.MEDORD,C_AUTOMEDORD_MASTER.FREQID,C_AUTOMEDORD_MASTER.USAGEID,C_AUTOMEDORD_MASTER.CHILDREN,C_AUTOMEDORD_MASTER.AUTOMEDORDID,C_AUTOMEDORD_MASTER.OPERATORID,C_AUTOMEDORD_MASTER.OWER from C_AUTOMEDORD_MASTER WHERE AUTOMEDORDID=:AUTOMEDORDID";
				parameter=new QueryParameterCollection(1);
				
				// Only KeyValue[0] is used. An empty list throws, and that is rethrown as
				// LogonException.
				parameter.Add(":AUTOMEDORDID",KeyValue[0]);
				
				data.ExecuteDataset(strSql,parameter,entityData,"C_AUTOMEDORD_MASTER");
				return (entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 在AutoMedOrdMaster数据表中查找所的记录		
		public DataSet FindAll()
		{
			try
			{
				// Uses the same two left joins as the string FindByPrimaryKey, without the key
				// filter and ordered by AUTOMEDORDID. A master row therefore appears once for each
				// matching usage and frequency row, or once with nulls when there is no match.
				string strSql="SELECT C_AUTOMEDORD_MASTER.*, C_PERFORMFREQ.PERFORMFREQ FROM (SELECT C_AUTOMEDORD_MASTER.*, C_MEDUSAGE.MEDUSAGE FROM C_AUTOMEDORD_MASTER LEFT OUTER " +
					" JOIN " +
					" C_MEDUSAGE " +
					" ON " +
					" C_AUTOMEDORD_MASTER.USAGEID = C_MEDUSAGE.USAGEID ) AS C_AUTOMEDORD_MASTER LEFT OUTER " +
					" JOIN " +
					" C_PERFORMFREQ " +
					" ON " +
					" C_AUTOMEDORD_MASTER.FREQID  = C_PERFORMFREQ.FREQID " +
					" ORDER BY C_AUTOMEDORD_MASTER.AUTOMEDORDID";
				EntityData.His.Common.AutoMedOrdMasterData entityData=new AutoMedOrdMasterData();
				
				data.ExecuteDataset(strSql,entityData,"C_AUTOMEDORD_MASTER");
				return (entityData);
			}
			catch(Exception ex)
			{
			
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据药品信息查找其附属医嘱ID信息
		/// <summary>
		/// Returns the AUTOMEDORDID of a stored entry that matches the given item, or an empty
		/// string when none matches. If several entries match, the first row returned is used, and
		/// the query sets no order.
		/// </summary>
		public string FindAutoMedOrdID(object MedOrdType, object ItemNo,object MedOrd,object FreqID,object UsageID,object ChildRen)
		{
			try
			{
				#region 根据药品信息查找其附属医嘱ID信息
				// For the three drug types (drug fee, Chinese herbal medicine, self-supplied
				// drug), frequency and usage must match as well. A null MedOrdType makes ToString
				// throw, and that surfaces as LogonException.
				if(MedOrdType.ToString() =="药品费" || MedOrdType.ToString() =="中草药" || MedOrdType.ToString() =="自备药品")
				{
					string strSql="";
					strSql	="";
					strSql	+="SELECT C_AUTOMEDORD_MASTER.AUTOMEDORDID ";
					strSql	+="FROM C_AUTOMEDORD_MASTER ";
					strSql	+="WHERE MEDORDTYPE=:MEDORDTYPE ";
					strSql	+="AND ITEMNO=:ITEMNO ";	
					strSql	+="AND MEDORD=:MEDORD ";	
					strSql	+="AND FREQID=:FREQID ";	
					strSql	+="AND USAGEID=:USAGEID ";	
					strSql	+="AND CHILDREN=:CHILDREN ";
					QueryParameterCollection parameter=new QueryParameterCollection(6);
					parameter.Add(":MEDORDTYPE",MedOrdType);
					parameter.Add(":ITEMNO",ItemNo);
					parameter.Add(":MEDORD",MedOrd);
					parameter.Add(":FREQID",FreqID);
					parameter.Add(":USAGEID",UsageID);
					parameter.Add(":CHILDREN",ChildRen);
					DataSet ds=new DataSet();
					data.ExecuteDataset(strSql,parameter,ds);
					// An empty result yields "" rather than null, so callers must test for the
					// empty string.
					if(ds.Tables[0].Rows.Count==0)
					{
						return "";
					}
					else
						return ds.Tables[0].Rows[0]["AUTOMEDORDID"].ToString();
				}
				else
				{

					// FREQID and USAGEID are left out here, so for other types an entry matches on
					// MEDORDTYPE, ITEMNO, MEDORD and CHILDREN whatever its frequency or usage.
					string strSql="";
					strSql	="";
					strSql	+="SELECT C_AUTOMEDORD_MASTER.AUTOMEDORDID ";
					strSql	+="FROM C_AUTOMEDORD_MASTER ";
					strSql	+="WHERE MEDORDTYPE=:MEDORDTYPE ";
					strSql	+="AND ITEMNO=:ITEMNO ";	
					strSql	+="AND MEDORD=:MEDORD ";	
					strSql	+="AND CHILDREN=:CHILDREN ";
					QueryParameterCollection parameter=new QueryParameterCollection(4);
					parameter.Add(":MEDORDTYPE",MedOrdType);
					parameter.Add(":ITEMNO",ItemNo);
					parameter.Add(":MEDORD",MedOrd);
					parameter.Add(":CHILDREN",ChildRen);
					DataSet ds=new DataSet();
					data.ExecuteDataset(strSql,parameter,ds);
					if(ds.Tables[0].Rows.Count==0)
					{
						return "";
					}
					else
						return ds.Tables[0].Rows[0]["AUTOMEDORDID"].ToString();
				}
				#endregion
			}
			catch(Exception ex)
			{				
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
