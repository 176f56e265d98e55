/*
 * Reads and writes rows of H_BED_ROLLITEM, which links a charge item to an office and bed, through
 * the IDataAccess passed to the constructor. Writes take the H_BED_ROLLITEM table of a caller's
 * DataSet and send each row through a SqlStruct, where each ParamField pairs a placeholder with a
 * row column. Reads build SQL with a QueryParameterCollection and fill a new DataSet. Every method
 * wraps any failure, its own zero-row errors included, in a LogonException that keeps the original
 * message and exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	/// <summary>
	/// 功能：床位滚动费用明细DAO
	/// </summary>
	public class BedRollItemDAO:IEntityDAO
	{
		/// <summary>
		/// The only state is the data-access object that every query runs through. Only the second
		/// constructor sets it, so after the parameterless one any call that reaches it fails,
		/// wrapped like any other error.
		/// </summary>
		private IDataAccess data=null;

		public BedRollItemDAO()
		{
		}

		public BedRollItemDAO(IDataAccess data )
		{
			this.data=data;
		}

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the H_BED_ROLLITEM table whatever its RowState, one statement per
		/// row. A row that writes zero records stops the loop, and this method does not undo the
		/// rows already sent.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct=new SqlStruct();
			
				sqlStruct.SqlString="INSERT INTO H_BED_ROLLITEM "+
					"(OFFICEID,BEDID,CHARGEITEMID) VALUES (:OFFICEID,:BEDID,:CHARGEITEMID)";
				//为SQL语句注入参数
				sqlStruct.ParamFields=new ParamField[]
					{
						new ParamField(":OFFICEID","OFFICEID"),//OFFICEID
						new ParamField(":BEDID","BEDID"),//BEDID
						new ParamField(":CHARGEITEMID","CHARGEITEMID")//CHARGEITEMID
					};
                
				int iResult;
				foreach(DataRow rowCurrent in entityData.Tables["H_BED_ROLLITEM"].Rows)
				
				{
					// The affected-row count is the only success check here; zero means nothing
					// was written.
					iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
					if(iResult==0)
					{
						throw new LogonException("床位滚动费用明细没有新增成功！");
					}
				}
			}
			catch (System.Exception err)
			{
				// The zero-row LogonException thrown in the loop lands here too and is wrapped
				// again with the same message.
				throw new LogonException(err.Message,err);
			}

		}

		/// <summary>
		/// Applies only pending changes. GetChanges returns a copy that holds just the changed
		/// rows, so the RowState tests and the RejectChanges below act on that copy, and the
		/// caller's DataSet keeps its changes pending.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				//判断DataSet是否有变化
				if(entityData.GetChanges()==null)
					return;

				// One SqlStruct is reused for all rows. Each case sets both the SQL and its
				// parameter list before executing, so no row runs with the previous row's
				// statement.
				SqlStruct sqlStruct=new SqlStruct();
				int iResult;
				//如果有更新
				foreach(DataRow rowCurrent in entityData.GetChanges().Tables["H_BED_ROLLITEM"].Rows)
				
				{
					// Example: two added rows and one deleted row give two INSERTs and one DELETE,
					// in table order. Modified rows send nothing.
					switch(rowCurrent.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO H_BED_ROLLITEM "+
								"(OFFICEID,BEDID,CHARGEITEMID) VALUES (:OFFICEID,:BEDID,:CHARGEITEMID)";
							sqlStruct.ParamFields=new ParamField[]
								{
									new ParamField(":OFFICEID","OFFICEID"),//OFFICEID
									new ParamField(":BEDID","BEDID"),//BEDID
									new ParamField(":CHARGEITEMID","CHARGEITEMID")//CHARGEITEMID
								};
							iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
							if(iResult==0)
							{
								throw new LogonException("床位滚动费用明细没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM H_BED_ROLLITEM WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID AND CHARGEITEMID=:CHARGEITEMID";
							sqlStruct.ParamFields=new ParamField[]
								{
									new ParamField(":OFFICEID","OFFICEID"),//OFFICEID
									new ParamField(":BEDID","BEDID"),//BEDID
									new ParamField(":CHARGEITEMID","CHARGEITEMID")//CHARGEITEMID
								};
							// The current values of a Deleted row cannot be read, so the copy is
							// first restored to its original values. The DELETE then matches on
							// all three original key parts.
							rowCurrent.RejectChanges();							
							iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
							if(iResult==0)
							{
								throw new LogonException("床位滚动费用明细没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							//没有修改床位滚动费用明细
							break;
					}
				}
			}
			catch(System.Exception err)
			{
				throw new LogonException(err.Message ,err);
			}
		}

		/// <summary>
		/// Deletes one charge item of one bed, given by its three key parts rather than through a
		/// DataSet. If no record matches, it throws.
		/// </summary>
		public void deleteRollItem(string officeid ,string bedid,string chargeitemid )
		{
			try
			{
				
				SqlStruct sqlStruct=new SqlStruct();

				string strSql="DELETE FROM H_BED_ROLLITEM WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID AND CHARGEITEMID=:CHARGEITEMID";				
				QueryParameterCollection para=new QueryParameterCollection(3);
				para.Add(":OFFICEID",officeid);
				para.Add(":BEDID",bedid);
				para.Add(":CHARGEITEMID",chargeitemid);
				int iResult;
				iResult=data.ExecuteNonQuery(strSql,para);
				if(iResult==0)
				{
					throw new LogonException("床位档案没有删除成功！");
				}
			}
			catch(System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				// This deletes by office and bed only, so all charge items on that bed go at once, as
				// BedFileRules.deleteEntity wants for each bed it deletes. A bed without charge items
				// deletes nothing, which is no error.
				sqlStruct.SqlString="DELETE FROM H_BED_ROLLITEM WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID";
				sqlStruct.ParamFields=new ParamField[]
					{
						new ParamField(":OFFICEID","OFFICEID"),//OFFICEID
						new ParamField(":BEDID","BEDID")//BEDID
					};
                
				foreach(DataRow rowCurrent in entityData.Tables["H_BED_ROLLITEM"].Rows)
				{
					data.ExecuteNonQuery(rowCurrent,sqlStruct);
				}
			}
			catch(System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				return null;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		//增加可变参数的重载方法
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				// KeyValue must hold office, bed and charge item at positions 0, 1 and 2. A
				// shorter list throws, and the catch below wraps that error.
				string strSql="";
				QueryParameterCollection para;
				BedRollItemData d=new BedRollItemData();
				
				strSql="SELECT H_BED_ROLLITEM.OFFICEID,H_BED_ROLLITEM.BEDID,H_BED_ROLLITEM.CHARGEITEMID FROM H_BED_ROLLITEM WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID AND CHARGEITEMID=:CHARGEITEMID";				
				para=new QueryParameterCollection(3);
				para.Add(":OFFICEID",KeyValue[0]);
				para.Add(":BEDID",KeyValue[1]);
				para.Add(":CHARGEITEMID",KeyValue[2]);
				data.ExecuteDataset(strSql,para,d,"H_BED_FILE");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		public DataSet FindAll()
		{
			try
			{
				string strSql="SELECT H_BED_ROLLITEM.* FROM H_BED_ROLLITEM";				
				// Returns a plain DataSet, not BedRollItemData, with every column of every row.
				DataSet d=new DataSet();
				data.ExecuteDataset(strSql,d,"H_BED_ROLLITEM");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		public DataSet FindByBedID(string officeID,object BedID)
		{
			try
			{
				// Inner join: only roll items whose office and bed also have an H_BED_FILE row
				// come back, with the columns of both tables.
				string strSql="SELECT * FROM H_BED_ROLLITEM A, H_BED_FILE B WHERE A.OFFICEID=:OFFICEID and A.BEDID=:BEDID AND A.BEDID=B.BEDID AND A.OFFICEID=B.OFFICEID ";				
				BedRollItemData d=new BedRollItemData();
				QueryParameterCollection para;
				para=new QueryParameterCollection(2);
				para.Add(":OFFICEID",officeID);
				para.Add(":BEDID",BedID);
				data.ExecuteDataset(strSql,para,d,"H_BED_ROLLITEM");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		//根据科室获得床位
		public DataSet FindBedIDByOffice(string OfficeID)
		{
			try
			{
				// DISTINCT, with a constant '0' as CHARGEITEMID, collapses a bed's items into one
				// row, so a bed with three items yields a single row. Only beds whose H_BED_FILE
				// row has BEDSTATE 1 and BEDISUSE 0 are listed.
				string strSql="";
				QueryParameterCollection para;
				BedRollItemData d=new BedRollItemData();
				
				//查询科室中有滚动费用的床位
				strSql="SELECT DISTINCT  H_BED_ROLLITEM.OFFICEID,H_BED_ROLLITEM.BEDID,T_OFFICE.OFFICE,'0' AS CHARGEITEMID  FROM H_BED_ROLLITEM,T_OFFICE,H_BED_FILE WHERE H_BED_ROLLITEM.OFFICEID=T_OFFICE.OFFICEID AND H_BED_ROLLITEM.BEDID=H_BED_FILE.BEDID AND H_BED_FILE.BEDSTATE=1 AND H_BED_FILE.BEDISUSE=0 AND H_BED_ROLLITEM.OFFICEID=:OFFICEID ";				
				para=new QueryParameterCollection(1);
				para.Add(":OFFICEID",OfficeID);
				data.ExecuteDataset(strSql,para,d,"H_BED_ROLLITEM");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		//根据科室和床位获得床位滚动费用
		public DataSet FindRollItemByOfficeBed(string OfficeID,string BedID)
		{
			try
			{
				string strSql="";
				QueryParameterCollection para;
				BedRollItemData d=new BedRollItemData();
				
				// 'true' preselects every item in SELITEM, and PRICE and NEWPRICE both start as
				// the item's UNITPRICE. The join drops items that have no matching D_SUMMARY_INFO
				// row.
				strSql="SELECT 'true' AS SELITEM,H_BED_ROLLITEM.OFFICEID,H_BED_ROLLITEM.BEDID,H_BED_ROLLITEM.CHARGEITEMID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNITPRICE AS PRICE,D_SUMMARY_INFO.UNITPRICE AS NEWPRICE,  D_SUMMARY_INFO.UNIT FROM H_BED_ROLLITEM,D_SUMMARY_INFO WHERE H_BED_ROLLITEM.CHARGEITEMID=D_SUMMARY_INFO.ITEMID AND H_BED_ROLLITEM.OFFICEID=:OFFICEID AND H_BED_ROLLITEM.BEDID=:BEDID ";				
				para=new QueryParameterCollection(2);
				para.Add(":OFFICEID",OfficeID);
				para.Add(":BEDID",BedID);
				data.ExecuteDataset(strSql,para,d,"H_BED_ROLLITEM");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		//获取所有科室和床位滚动费用信息
		public DataSet FindAllBedInfo()
		{
			try
			{
				// Lists each item with its charge name and office name, sorted by office and then
				// bed. Items missing either lookup row are dropped by the joins.
				string strSql="SELECT H_BED_ROLLITEM.*,D_SUMMARY_INFO.CHARGEITEM,T_OFFICE.OFFICE FROM H_BED_ROLLITEM,D_SUMMARY_INFO,T_OFFICE where D_SUMMARY_INFO.ITEMID=H_BED_ROLLITEM.CHARGEITEMID and H_BED_ROLLITEM.OFFICEID=T_OFFICE.OFFICEID order by OFFICEID,BEDID";				
				DataSet d=new DataSet();
				// Adds one row per office and bed with MARK 1. A bed with three items gives three
				// rows in H_BED_ROLLITEM and one in H_BED_ROLLITEM2, both in the same plain
				// DataSet.
				string strSql2="SELECT officeid,bedid,1 as MARK FROM H_BED_ROLLITEM group by officeid,bedid";
				data.ExecuteDataset(strSql,d,"H_BED_ROLLITEM");
				data.ExecuteDataset(strSql2,d,"H_BED_ROLLITEM2");
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		public DataSet GetBedIDbyData(string BedID)
		{
			try
			{
				string strSql="";
				BedRollItemData d=new BedRollItemData();
				
				// Matches on BEDID alone, so a bed id used under several offices returns the rows
				// of each.
				strSql="SELECT * FROM H_BED_ROLLITEM WHERE BEDID = :BEDID ";				
				QueryParameterCollection para = new QueryParameterCollection(1);
				para.Add(":BEDID",BedID);
				data.ExecuteDataset(strSql,para,d,"H_BED_ROLLITEM");				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		#endregion


	}
}
