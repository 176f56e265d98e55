/*
 * Stores and looks up T_MEDICINE_TYPE rows through an IDataAccess given to the second constructor,
 * passing data as DataSets whose T_MEDICINE_TYPE table holds the rows. insertEntity and
 * deleteEntity send one statement per row of that table. updateEntity walks only pending changes
 * and chooses INSERT, DELETE or UPDATE from each row's RowState. The finders fill a new
 * MedicineTypeData, and every data method rethrows any failure as a LogonException that wraps the
 * original.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
	public class MedicineTypeDAO : IEntityDAO
	{
		#region 属性定义
		/// <summary>
		/// Stays null with the parameterless constructor, in which case every data method fails on
		/// first use with a LogonException.
		/// </summary>
		private IDataAccess data;

		public MedicineTypeDAO()
		{
		}

		public MedicineTypeDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts each row of the T_MEDICINE_TYPE table as it stands, ignoring RowState; the first
		/// row that affects no record stops the loop after earlier rows were already written.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "INSERT INTO T_MEDICINE_TYPE (MATERIAID,CODENO,SPELLNO,CUSTOMNO,MATERIATYPE) values (@MATERIAID,@CODENO,@SPELLNO,@CUSTOMNO,@MATERIATYPE)";
				// Each pair names a placeholder of the statement and the row column that supplies
				// its value.
				ParamField[] paramFieldStruct = {new ParamField("@MATERIAID","MATERIAID"),new ParamField("@CODENO","CODENO"),
                                                    new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),
                                                    new ParamField("@MATERIATYPE","MATERIATYPE") };
				sqlStruct.ParamFields = paramFieldStruct;
				int nRecordAffected;
				foreach(DataRow dr in entityData.Tables["T_MEDICINE_TYPE"].Rows)
				{
					nRecordAffected = data.ExecuteNonQuery(dr,sqlStruct);
					if (nRecordAffected == 0 )
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges returns a copy holding only changed rows, or null when nothing
				// changed, in which case this line throws and the caller gets a LogonException.
				foreach(DataRow dr in entityData.GetChanges().Tables["T_MEDICINE_TYPE"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString = "INSERT INTO T_MEDICINE_TYPE (MATERIAID,CODENO,SPELLNO,CUSTOMNO,MATERIATYPE) values (@MATERIAID,@CODENO,@SPELLNO,@CUSTOMNO,@MATERIATYPE)";
							ParamField[] addParamFieldStruct = {new ParamField("@MATERIAID","MATERIAID"),new ParamField("@CODENO","CODENO")
                                                                  ,new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO")
                                                                  ,new ParamField("@MATERIATYPE","MATERIATYPE")};
							sqlStruct.ParamFields = addParamFieldStruct;
							int nRecordAffected = data.ExecuteNonQuery(dr,sqlStruct);
							if (nRecordAffected == 0 )
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString = "DELETE FROM T_MEDICINE_TYPE WHERE MATERIAID=@MATERIAID";
							ParamField[] delParamFieldStruct = {new ParamField("@MATERIAID","MATERIAID")};
							sqlStruct.ParamFields = delParamFieldStruct;
							// A Deleted row's current values cannot be read, so RejectChanges
							// first restores the original values in the copy, letting MATERIAID be
							// read for the WHERE clause.
							dr.RejectChanges();
							int nRecordAffected1 = data.ExecuteNonQuery(dr,sqlStruct);
							if (nRecordAffected1 == 0 )
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							sqlStruct.SqlString = "UPDATE T_MEDICINE_TYPE SET CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,MATERIATYPE=@MATERIATYPE WHERE MATERIAID=@MATERIAID";
							// MATERIAID is listed last, matching where its placeholder sits in the
							// statement; it is the key and this UPDATE never changes it.
							ParamField[] modParamFieldStruct = {new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@MATERIATYPE","MATERIATYPE"),new ParamField("@MATERIAID","MATERIAID")};
							sqlStruct.ParamFields = modParamFieldStruct;
							int nRecordAffected2 = data.ExecuteNonQuery(dr,sqlStruct);
							if (nRecordAffected2 == 0 )
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
						default :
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
		/// Deletes by MATERIAID each row of the T_MEDICINE_TYPE table; a key with no database match
		/// stops the loop with a LogonException.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE FROM T_MEDICINE_TYPE WHERE MATERIAID=@MATERIAID";
				ParamField[] paramFieldStruct = {new ParamField("@MATERIAID","MATERIAID")};
				sqlStruct.ParamFields = paramFieldStruct;
				int nRecordAffected;
				foreach(DataRow dr in entityData.Tables["T_MEDICINE_TYPE"].Rows)
				{
					nRecordAffected = data.ExecuteNonQuery(dr,sqlStruct);
					if (nRecordAffected == 0 )
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Selects only the five listed columns into a MedicineTypeData that is new on every call;
		/// an unmatched key returns it with no rows.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				EntityData.His.Common.MedicineTypeData entityData = new EntityData.His.Common.MedicineTypeData();
				strSql = "SELECT T_MEDICINE_TYPE.MATERIAID,T_MEDICINE_TYPE.CODENO,T_MEDICINE_TYPE.SPELLNO,T_MEDICINE_TYPE.CUSTOMNO,T_MEDICINE_TYPE.MATERIATYPE from T_MEDICINE_TYPE " 
				        +"WHERE MATERIAID=@MATERIAID";
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				qpc.Add("@MATERIAID", strKeyValue);
				data.ExecuteDataset(strSql,qpc,entityData,"T_MEDICINE_TYPE");
   
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Only KeyValue[0] is used as MATERIAID; an empty list throws and comes back as a
		/// LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				EntityData.His.Common.MedicineTypeData entityData = new EntityData.His.Common.MedicineTypeData();
				strSql = "SELECT T_MEDICINE_TYPE.MATERIAID,T_MEDICINE_TYPE.CODENO,T_MEDICINE_TYPE.SPELLNO,T_MEDICINE_TYPE.CUSTOMNO,T_MEDICINE_TYPE.MATERIATYPE from T_MEDICINE_TYPE " 
				        +"WHERE MATERIAID=@MATERIAID";
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				qpc.Add("@MATERIAID", KeyValue[0]);
				data.ExecuteDataset(strSql,qpc,entityData,"T_MEDICINE_TYPE");
   
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Loads every row with no ORDER BY, so row order is whatever the database returns.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				EntityData.His.Common.MedicineTypeData entityData = new EntityData.His.Common.MedicineTypeData();

				strSql = "SELECT * from T_MEDICINE_TYPE";

				this.data.ExecuteDataset(strSql,entityData,"T_MEDICINE_TYPE");
   
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion
	}
}
