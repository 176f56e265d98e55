using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare; 

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// Data-access object for table YB_ZYSJGS, keyed by XMDM. Every failure is rethrown as
	/// LogonException, keeping the message and the inner exception.
	/// </summary>
	public class YBZYSJGSDAO:IEntityDAO
	{
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so every query method fails until an IDataAccess is supplied.
		/// </summary>
		public YBZYSJGSDAO ()
		{				
		}
		public YBZYSJGSDAO (IDataAccess data)
		{	
			this.data = data;
		}
		#region IEntityDAO 成员
		///<summary>
		///新增
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{

				SqlStruct tmpStruct = new SqlStruct();
				tmpStruct.SqlString = "INSERT INTO YB_ZYSJGS (XMDM,SXH,XMMC,JYJGDM,JYJGJB,OPERATOR,OPERATETIME) values (@XMDM,@SXH,@XMMC,@JYJGDM,@JYJGJB,@OPERATOR,@OPERATETIME)";
				tmpStruct.ParamFields = new ParamField[]{new ParamField("@XMDM", "XMDM"),new ParamField("@SXH", "SXH"),new ParamField("@XMMC", "XMMC"),new ParamField("@JYJGDM", "JYJGDM"),new ParamField("@JYJGJB", "JYJGJB"),new ParamField("@OPERATOR", "OPERATOR"),new ParamField("@OPERATETIME", "OPERATETIME")};
				// Every row is inserted whatever its RowState. A row already marked Deleted cannot
				// have its values read, so the call fails.
				foreach(DataRow dr in entityData.Tables["YB_ZYSJGS"].Rows)				
				{
					data.ExecuteNonQuery(dr,tmpStruct);				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		///<summary>
		///修改
		///</summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				
				SqlStruct tmpStruct = new SqlStruct();
				// GetChanges returns null when nothing is pending, so calling this with an
				// unchanged set throws, wrapped as LogonException. Unchanged rows are skipped.
				foreach(DataRow dr in entityData.GetChanges().Tables["YB_ZYSJGS"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							tmpStruct.SqlString = "INSERT INTO YB_ZYSJGS (XMDM,SXH,XMMC,JYJGDM,JYJGJB,OPERATOR,OPERATETIME) values (@XMDM,@SXH,@XMMC,@JYJGDM,@JYJGJB,@OPERATOR,@OPERATETIME)";
							tmpStruct.ParamFields = new ParamField[]{new ParamField("@XMDM", "XMDM"),new ParamField("@SXH", "SXH"),new ParamField("@XMMC", "XMMC"),new ParamField("@JYJGDM", "JYJGDM"),new ParamField("@JYJGJB", "JYJGJB"),new ParamField("@OPERATOR", "OPERATOR"),new ParamField("@OPERATETIME", "OPERATETIME")};
							data.ExecuteNonQuery(dr,tmpStruct);							break;
						case DataRowState.Deleted:
							tmpStruct.SqlString = "DELETE FROM YB_ZYSJGS WHERE XMDM=@XMDM";
							tmpStruct.ParamFields = new ParamField[]{new ParamField("@XMDM", "XMDM")};
							// A Deleted row's current values cannot be read. Restoring it makes
							// XMDM readable for the parameter. This acts on the copy from
							// GetChanges, not on the caller's set.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,tmpStruct);							break;
						case DataRowState.Modified:
							// XMDM is not in SET, so the key is never changed. A row whose XMDM
							// was edited is matched by its new value.
							tmpStruct.SqlString = "UPDATE YB_ZYSJGS SET SXH=@SXH,XMMC=@XMMC,JYJGDM=@JYJGDM,JYJGJB=@JYJGJB,OPERATOR=@OPERATOR,OPERATETIME=@OPERATETIME WHERE XMDM=@XMDM";
							// XMDM comes last, matching its place in the statement after the SET
							// columns.
							tmpStruct.ParamFields = new ParamField[]{new ParamField("@SXH", "SXH"),new ParamField("@XMMC", "XMMC"),new ParamField("@JYJGDM", "JYJGDM"),new ParamField("@JYJGJB", "JYJGJB"),new ParamField("@OPERATOR", "OPERATOR"),new ParamField("@OPERATETIME", "OPERATETIME"),new ParamField("@XMDM", "XMDM")};
							data.ExecuteNonQuery(dr,tmpStruct);							break;										
						
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		///<summary>
		///删除
		///</summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct tmpStruct = new SqlStruct();
				tmpStruct.SqlString = "DELETE FROM YB_ZYSJGS WHERE XMDM=@XMDM";
				tmpStruct.ParamFields = new ParamField[]{new ParamField("@XMDM", "XMDM")};
				foreach(DataRow dr in entityData.Tables["YB_ZYSJGS"].Rows)
				{
					// One DELETE per row. Duplicate keys are harmless, and a key with no match
					// deletes nothing.
					data.ExecuteNonQuery(dr,tmpStruct);				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		///<summary>
		///查找
		///</summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			
			try
			{
				SqlStruct tmpStruct = new SqlStruct();
				String sSql = "";
				
				YBZYSJGSData tmpData = new YBZYSJGSData();
				
				sSql = "SELECT YB_ZYSJGS.XMDM,YB_ZYSJGS.SXH,YB_ZYSJGS.XMMC,YB_ZYSJGS.JYJGDM,YB_ZYSJGS.JYJGJB,YB_ZYSJGS.OPERATOR,YB_ZYSJGS.OPERATETIME from YB_ZYSJGS WHERE XMDM=@XMDM";

                QueryParameterCollection pcoll = new QueryParameterCollection(1);
                pcoll.Add("@XMDM",strKeyValue);

				data.ExecuteDataset(sSql,pcoll,tmpData,"YB_ZYSJGS");
				
				return tmpData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		///<summary>
		///查找
		///</summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			
			try
			{
				SqlStruct tmpStruct = new SqlStruct();
				String sSql = "";
				
				YBZYSJGSData tmpData = new YBZYSJGSData();
				
				sSql = "SELECT YB_ZYSJGS.XMDM,YB_ZYSJGS.SXH,YB_ZYSJGS.XMMC,YB_ZYSJGS.JYJGDM,YB_ZYSJGS.JYJGJB,YB_ZYSJGS.OPERATOR,YB_ZYSJGS.OPERATETIME from YB_ZYSJGS WHERE XMDM=@XMDM";

                QueryParameterCollection pcoll = new QueryParameterCollection(1);
                // Only the first element is used. An empty list throws, and extra elements are
                // ignored.
                pcoll.Add("@XMDM",KeyValue[0]);

				data.ExecuteDataset(sSql,pcoll,tmpData,"YB_ZYSJGS");
				
				return tmpData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		/// <summary>
		/// Deletes every row in the table, with no filter.
		/// </summary>
		public void deleteEntity()
		{
			try
			{
				String sSql = "DELETE FROM　YB_ZYSJGS ";
				data.ExecuteNonQuery(sSql);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 返回全部数据
		/// </summary>
		/// <returns>数据集</returns>
		public DataSet FindAll()
		{
			try
			{
				String sSql = "SELECT YB_ZYSJGS.* FROM YB_ZYSJGS ";
				DataSet tmpDataSet = new DataSet();
				data.ExecuteDataset(sSql,tmpDataSet);
				return tmpDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

	}
}
