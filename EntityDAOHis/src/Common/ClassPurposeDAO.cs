/*
 * Reads and writes T_CLASS_PURPOSE rows, addressed by the pair LEECHDOMCLASSNO and CLASSPURPOSE,
 * and looks up class values by LEECHDOMPURPOSENO. All database work goes through the IDataAccess
 * in the data field, which the one-argument constructor sets. The insert, update and delete
 * methods send one parameterised statement per DataSet row and treat zero affected rows as
 * failure. The lookups either fill a new ClassPurposeData or return a single value as a string.
 * Every exception leaves as a LogonException with the original message.
 */
using System;
using System.Collections;

using System.Data;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
/// <summary>
/// 药品分类与用途
/// </summary>
namespace EntityDAO.His.Common
{
	public class ClassPurposeDAO: IEntityDAO 
	{
		public ClassPurposeDAO()
		{			
		}
		public ClassPurposeDAO(IDataAccess data)
		{
			this.data=data;
		}
		#region IEntityDAO 成员

		/// <summary>
		/// Connection for every method, assigned only in the one-argument constructor.
		/// </summary>
		IDataAccess data;
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				
				SqlStruct sqlStruct=new SqlStruct();
				// LEECHDOMPURPOSENO is written along with both key columns. Each ParamField pairs
				// a placeholder with the row column of the same spelling.
				sqlStruct.SqlString="INSERT INTO T_CLASS_PURPOSE (LEECHDOMCLASSNO,CLASSPURPOSE,LEECHDOMPURPOSENO) VALUES (:LEECHDOMCLASSNO,:CLASSPURPOSE,:LEECHDOMPURPOSENO)";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
					new ParamField(":CLASSPURPOSE","CLASSPURPOSE"),
					new ParamField(":LEECHDOMPURPOSENO","LEECHDOMPURPOSENO")};
				// Only Added rows are inserted; rows in other states are passed over.
				foreach(DataRow dataRow in entityData.Tables["T_CLASS_PURPOSE"].Rows)
				{
					if(dataRow.RowState==DataRowState.Added)
					{
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						// Zero affected rows throws here; the catch below wraps it once more. Rows
						// inserted earlier in the loop remain in the database.
						if(length==0)
						{
							throw new LogonException("药品分类与用途没有新增成功！");
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);			
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{			
			try
			{
				// GetChanges returns null when the DataSet holds no pending change, and the method
				// then ends without any database call.
				if(entityData.GetChanges()==null)return;
				SqlStruct sqlStruct=new SqlStruct();
				// This loop walks a fresh GetChanges copy holding only changed rows. The
				// RejectChanges below therefore acts on the copy, and the caller's DataSet keeps
				// its row states.
				foreach(DataRow dataRow in entityData.GetChanges().Tables["T_CLASS_PURPOSE"].Rows)
				{
				switch(dataRow.RowState)
				{
					case DataRowState.Added:
					{
						sqlStruct.SqlString="INSERT INTO T_CLASS_PURPOSE (LEECHDOMCLASSNO,CLASSPURPOSE,LEECHDOMPURPOSENO) VALUES (:LEECHDOMCLASSNO,:CLASSPURPOSE,:LEECHDOMPURPOSENO)";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
							new ParamField(":CLASSPURPOSE","CLASSPURPOSE"),
							new ParamField(":LEECHDOMPURPOSENO","LEECHDOMPURPOSENO")};
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("药品分类与用途没有新增成功！");
						}
						break;
					}
					case DataRowState.Deleted:
					{
						// The delete needs both key columns, since a LEECHDOMCLASSNO alone can sit
						// in several rows with different CLASSPURPOSE values.
						sqlStruct.SqlString="DELETE FROM T_CLASS_PURPOSE WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO AND CLASSPURPOSE=:CLASSPURPOSE";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
							new ParamField(":CLASSPURPOSE","CLASSPURPOSE")};
						// A Deleted row's values cannot be read. RejectChanges brings back its
						// original values so that both key columns can fill the WHERE clause.
						dataRow.RejectChanges();
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("药品分类与用途没有删除成功！");
						}
						break;
					}
					case DataRowState.Modified:
					{
						// Only LEECHDOMPURPOSENO is set. The two key columns appear only in WHERE,
						// so an update never writes them.
						sqlStruct.SqlString="UPDATE T_CLASS_PURPOSE SET LEECHDOMPURPOSENO=:LEECHDOMPURPOSENO WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO AND CLASSPURPOSE=:CLASSPURPOSE";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":LEECHDOMPURPOSENO","LEECHDOMPURPOSENO"),
							new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
							new ParamField(":CLASSPURPOSE","CLASSPURPOSE")};
						// Zero affected rows stops the loop with an exception, and rows already
						// sent in this call stay written.
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("药品分类与用途没有更新成功！");
						}
						break;
					}
					default:break;
				}}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				
				SqlStruct sqlStruct=new SqlStruct();
				// Runs against every row in the table, whatever its row state, matching on both
				// key columns. A pair with no database row throws and stops the loop.
				sqlStruct.SqlString="DELETE FROM T_CLASS_PURPOSE WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO AND CLASSPURPOSE=:CLASSPURPOSE";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
					new ParamField(":CLASSPURPOSE","CLASSPURPOSE")};
				foreach(DataRow dataRow in entityData.Tables["T_CLASS_PURPOSE"].Rows)
				{
					int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
					if(length==0)
					{
						throw new LogonException("药品分类与用途没有删除成功！");
					}
				}
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message,ex);

			}
		}
		//通过主键得到DataSet
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{				
				return null;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//通过复合主键得到DataSet
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{	
				SqlStruct sqlStruct=new SqlStruct();
				string SelectCmd="";
				QueryParameterCollection parms;
				EntityData.His.Common.ClassPurposeData dataset=new EntityData.His.Common.ClassPurposeData();
				// The query matches on both key columns, so the list must carry both values in the
				// order set below.
				SelectCmd="SELECT T_CLASS_PURPOSE.LEECHDOMCLASSNO,T_CLASS_PURPOSE.CLASSPURPOSE,T_CLASS_PURPOSE.LEECHDOMPURPOSENO FROM T_CLASS_PURPOSE WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO AND CLASSPURPOSE=:CLASSPURPOSE";					 
				parms=new QueryParameterCollection(2);
				// KeyValue[0] is taken as LEECHDOMCLASSNO and KeyValue[1] as CLASSPURPOSE. A list
				// with fewer than two items throws ArgumentOutOfRangeException, which the catch
				// rewraps.
				parms.Add(":LEECHDOMCLASSNO",KeyValue[0]);
				parms.Add(":CLASSPURPOSE",KeyValue[1]);
				this.data.ExecuteDataset(SelectCmd,parms,dataset,"T_CLASS_PURPOSE");	
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindAll()
		{
			try
			{
				// Returns all rows with no ORDER BY, so the row order is whatever the database
				// yields.
				string sql="SELECT * FROM T_CLASS_PURPOSE";
				EntityData.His.Common.ClassPurposeData entityData=new EntityData.His.Common.ClassPurposeData();
				this.data.ExecuteDataset(sql,entityData,"T_CLASS_PURPOSE");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);		
			}
		}

		#endregion
	
		//根据主键pID得到相应的ClassID
		public string GetClassIDByPurID(string PurPoseID)
		{
			try
			{
				// The SQL has no ORDER BY. When several rows share the purpose number, this SQL
				// does not fix which LEECHDOMCLASSNO the scalar call returns.
				string sqlStr="SELECT LEECHDOMCLASSNO FROM T_CLASS_PURPOSE WHERE LEECHDOMPURPOSENO = :LEECHDOMPURPOSENO";
				  
				QueryParameterCollection parameters= new QueryParameterCollection(1);
				EntityData.His.Common.ClassPurposeData entityData=new EntityData.His.Common.ClassPurposeData();

				parameters.Add(":LEECHDOMPURPOSENO",PurPoseID);
				// If the scalar call yields null, ToString throws and the catch turns it into a
				// LogonException.
				return this.data.ExecuteScalar(sqlStr,parameters).ToString();
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);			
			}
		}

		//根据PurPoseID得到分类
		public string GetClassPurByPurID(string PurPoseID)
		{
			try
			{
				// Same lookup as above but returns CLASSPURPOSE, with the same rule for several
				// matches and for a null scalar.
				string sqlStr="SELECT CLASSPURPOSE FROM T_CLASS_PURPOSE WHERE LEECHDOMPURPOSENO = :LEECHDOMPURPOSENO";
				  
				QueryParameterCollection parameters= new QueryParameterCollection(1);
				EntityData.His.Common.ClassPurposeData entityData=new EntityData.His.Common.ClassPurposeData();

				parameters.Add(":LEECHDOMPURPOSENO",PurPoseID);
				return this.data.ExecuteScalar(sqlStr,parameters).ToString();
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);			
			}
		}
		//根据PurPoseID将相应的药品分类与用途数据查询返回
		public DataSet FindAllByPurID(string PurPoseID)
		{
			try
			{
				// Unlike the two scalar lookups, this returns every matching row with all its
				// columns, and an empty table when nothing matches.
				string sqlStr="SELECT * FROM T_CLASS_PURPOSE WHERE LEECHDOMPURPOSENO = :LEECHDOMPURPOSENO";
				  
				QueryParameterCollection parameters= new QueryParameterCollection(1);
				EntityData.His.Common.ClassPurposeData entityData=new EntityData.His.Common.ClassPurposeData();

				parameters.Add(":LEECHDOMPURPOSENO",PurPoseID);
				this.data.ExecuteDataset(sqlStr,parameters,entityData,"T_CLASS_PURPOSE");
				return entityData;
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);			
			}
		}
	}
}
