using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare; 

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// Data-access object for table YB_ILLNESS_INFO, keyed by the illness code AKA120. Every
	/// failure is rethrown as LogonException, keeping the message and the inner exception.
	/// </summary>
	public class YBIllnessInfoDAO:IEntityDAO
	{
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so every query method fails until an IDataAccess is supplied.
		/// </summary>
		public YBIllnessInfoDAO ()
		{				
		}
		public YBIllnessInfoDAO (IDataAccess data)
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
				tmpStruct.SqlString = "INSERT INTO YB_ILLNESS_INFO (AAE011,AAE036,AAE041,AAE042,AAE043,AAE100,AKA066,AKA082,AKA120,AKA121,AKA122) values (@AAE011,@AAE036,@AAE041,@AAE042,@AAE043,@AAE100,@AKA066,@AKA082,@AKA120,@AKA121,@AKA122)";
				tmpStruct.ParamFields = new ParamField[]{new ParamField("@AAE011", "AAE011"),new ParamField("@AAE036", "AAE036"),new ParamField("@AAE041", "AAE041"),new ParamField("@AAE042", "AAE042"),new ParamField("@AAE043", "AAE043"),new ParamField("@AAE100", "AAE100"),new ParamField("@AKA066", "AKA066"),new ParamField("@AKA082", "AKA082"),new ParamField("@AKA120", "AKA120"),new ParamField("@AKA121", "AKA121"),new ParamField("@AKA122", "AKA122")};
				// Every row is inserted whatever its RowState. A row already marked Deleted cannot
				// have its values read, so the call fails.
				foreach(DataRow dr in entityData.Tables["YB_ILLNESS_INFO"].Rows)				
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
				foreach(DataRow dr in entityData.GetChanges().Tables["YB_ILLNESS_INFO"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							tmpStruct.SqlString = "INSERT INTO YB_ILLNESS_INFO (AAE011,AAE036,AAE041,AAE042,AAE043,AAE100,AKA066,AKA082,AKA120,AKA121,AKA122) values (@AAE011,@AAE036,@AAE041,@AAE042,@AAE043,@AAE100,@AKA066,@AKA082,@AKA120,@AKA121,@AKA122)";
							tmpStruct.ParamFields = new ParamField[]{new ParamField("@AAE011", "AAE011"),new ParamField("@AAE036", "AAE036"),new ParamField("@AAE041", "AAE041"),new ParamField("@AAE042", "AAE042"),new ParamField("@AAE043", "AAE043"),new ParamField("@AAE100", "AAE100"),new ParamField("@AKA066", "AKA066"),new ParamField("@AKA082", "AKA082"),new ParamField("@AKA120", "AKA120"),new ParamField("@AKA121", "AKA121"),new ParamField("@AKA122", "AKA122")};
							data.ExecuteNonQuery(dr,tmpStruct);							break;
						case DataRowState.Deleted:
							tmpStruct.SqlString = "DELETE YB_ILLNESS_INFO WHERE AKA120=@AKA120";
							tmpStruct.ParamFields = new ParamField[]{new ParamField("@AKA120", "AKA120")};
							// A Deleted row's current values cannot be read. Restoring it makes
							// AKA120 readable for the parameter. This acts on the copy from
							// GetChanges, not on the caller's set.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,tmpStruct);							break;
						case DataRowState.Modified:
							// AKA120 is the only column left out of SET, so the code is never
							// changed. A row whose AKA120 was edited is matched by its new value.
							tmpStruct.SqlString = "UPDATE YB_ILLNESS_INFO SET AAE011=@AAE011,AAE036=@AAE036,AAE041=@AAE041,AAE042=@AAE042,AAE043=@AAE043,AAE100=@AAE100,AKA066=@AKA066,AKA082=@AKA082,AKA121=@AKA121,AKA122=@AKA122 WHERE AKA120=@AKA120";
							// The parameter list follows the statement's order, with AKA120 last
							// for the WHERE clause. Keep both lists aligned when adding a column.
							tmpStruct.ParamFields = new ParamField[]{new ParamField("@AAE011", "AAE011"),new ParamField("@AAE036", "AAE036"),new ParamField("@AAE041", "AAE041"),new ParamField("@AAE042", "AAE042"),new ParamField("@AAE043", "AAE043"),new ParamField("@AAE100", "AAE100"),new ParamField("@AKA066", "AKA066"),new ParamField("@AKA082", "AKA082"),new ParamField("@AKA121", "AKA121"),new ParamField("@AKA122", "AKA122"),new ParamField("@AKA120", "AKA120")};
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
				tmpStruct.SqlString = "DELETE FROM YB_ILLNESS_INFO WHERE AKA120=@AKA120";
				tmpStruct.ParamFields = new ParamField[]{new ParamField("@AKA120", "AKA120")};
				foreach(DataRow dr in entityData.Tables["YB_ILLNESS_INFO"].Rows)
				{
					// One DELETE per row, matched on AKA120. A code with no match deletes nothing.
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
				
				YBIllnessInfoData tmpData = new YBIllnessInfoData();
				
				sSql = "SELECT YB_ILLNESS_INFO.AAE011,YB_ILLNESS_INFO.AAE036,YB_ILLNESS_INFO.AAE041,YB_ILLNESS_INFO.AAE042,YB_ILLNESS_INFO.AAE043,YB_ILLNESS_INFO.AAE100,YB_ILLNESS_INFO.AKA066,YB_ILLNESS_INFO.AKA082,YB_ILLNESS_INFO.AKA120,YB_ILLNESS_INFO.AKA121,YB_ILLNESS_INFO.AKA122 from YB_ILLNESS_INFO WHERE AKA120=@AKA120";

                QueryParameterCollection pcoll = new QueryParameterCollection(1);
                pcoll.Add("@AKA120",strKeyValue);

				data.ExecuteDataset(sSql,pcoll,tmpData,"YB_ILLNESS_INFO");
				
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
				
				YBIllnessInfoData tmpData = new YBIllnessInfoData();
				
				sSql = "SELECT YB_ILLNESS_INFO.AAE011,YB_ILLNESS_INFO.AAE036,YB_ILLNESS_INFO.AAE041,YB_ILLNESS_INFO.AAE042,YB_ILLNESS_INFO.AAE043,YB_ILLNESS_INFO.AAE100,YB_ILLNESS_INFO.AKA066,YB_ILLNESS_INFO.AKA082,YB_ILLNESS_INFO.AKA120,YB_ILLNESS_INFO.AKA121,YB_ILLNESS_INFO.AKA122 from YB_ILLNESS_INFO WHERE AKA120=@AKA120";

                QueryParameterCollection pcoll = new QueryParameterCollection(1);
                // Only the first element is used. An empty list throws, and extra elements are
                // ignored.
                pcoll.Add("@AKA120",KeyValue[0]);

				data.ExecuteDataset(sSql,pcoll,tmpData,"YB_ILLNESS_INFO");
				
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
				String sSql = "DELETE FROM　YB_ILLNESS_INFO ";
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
				// Returns an untyped DataSet, unlike the lookups by key, which fill a
				// YBIllnessInfoData.
				String sSql = "SELECT YB_ILLNESS_INFO.* FROM YB_ILLNESS_INFO ";
				DataSet tmpDataSet = new DataSet();
				data.ExecuteDataset(sSql,tmpDataSet);
				return tmpDataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据疾病编码(AKA120)获取对应的医保疾病信息
		/// </summary>
		public DataRow FindItemById(string itemid)
		{
			try
			{
				SqlStruct tmpStruct = new SqlStruct();
                QueryParameterCollection pcoll;
				YBIllnessInfoData tmpData = new YBIllnessInfoData();
				String sSql = "SELECT YB_ILLNESS_INFO.* FROM YB_ILLNESS_INFO WHERE　AKA120=@AKA120 ";
				
                pcoll = new QueryParameterCollection(1);
                pcoll.Add("@AKA120",(object)itemid);

                data.ExecuteDataset(sSql,pcoll,tmpData,"YB_ILLNESS_INFO");
				// If several rows share the code, only the first is returned. No match gives null,
				// not an empty row, so callers must check for null.
				if(tmpData.Tables[0].Rows.Count > 0)
					return tmpData.Tables[0].Rows[0];
                return null;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查找疾病信息，住院自费
		/// </summary>
		/// <returns>数据集</returns>
        public DataSet FindDBZInfo()
        {
            try
            {
                // Prefix match on the code. For example, a code starting with DBZ is included,
                // while one that only contains DBZ later is not. The prefix is fixed in the
                // statement.
                string sSql = "SELECT * FROM YB_ILLNESS_INFO WHERE　AKA120 LIKE 'DBZ%'";
                DataSet tmpDataSet = new DataSet();
                data.ExecuteDataset(sSql, tmpDataSet);
                return tmpDataSet;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 查找疾病信息，生育保险
		/// </summary>
		/// <returns>数据集</returns>
        public DataSet FindSYBXInfo()
        {
            try
            {
                // Same prefix rule as above, for codes starting with SYBX.
                string sSql = "SELECT * FROM YB_ILLNESS_INFO WHERE　AKA120 LIKE 'SYBX%'";
                DataSet tmpDataSet = new DataSet();
                data.ExecuteDataset(sSql, tmpDataSet);
                return tmpDataSet;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
