/*
 * Reads and writes rows of the T_CARD_AUTHORIZATION_MODE table through the IDataAccess passed to
 * the constructor. The write methods walk the rows of the DataSet table named
 * T_CARD_AUTHORIZATION_MODE and run one parameterized statement per row, pairing each @ parameter
 * with a column name of that row. The query methods fill and return a new
 * CardAuthorizationModeData. Every method catches any failure and rethrows it as a LogonException
 * that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.CardClubManager;
using SystemFramework.NewCommon;

namespace EntityDAO.His.CardClubManager
{	
    
	/// <summary>
	///	CardAuthorizationModeDAO 数据逻辑处理数据类
	/// </summary>
    public class CardAuthorizationModeDAO
	{
		
        /// <summary>
        /// Shared by every method; only the constructor that takes an IDataAccess sets it.
        /// </summary>
        private IDataAccess data;

		/// <summary>
		/// Leaves data null, so any method called on such an instance fails inside its try block
		/// and surfaces as a LogonException.
		/// </summary>
		public CardAuthorizationModeDAO()
		{
		}

		public CardAuthorizationModeDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region updateEntity(DataSet entityData)
		
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{

			try
			{

				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "INSERT INTO T_CARD_AUTHORIZATION_MODE (MODE_NO,MODE_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT) values (@MODE_NO,@MODE_NAME,@MODE_USEAGE,@ADD_DT,@USE_DT,@CANCEL_DT,@DELETE_DT)";
	            // Each ParamField pairs a SQL parameter with the row column of the same name; the
	            // seven pairs match the seven placeholders in the VALUES list.
	            sqlStruct.ParamFields = new ParamField[] {new ParamField("@MODE_NO", "MODE_NO"),new ParamField("@MODE_NAME", "MODE_NAME"),new ParamField("@MODE_USEAGE", "MODE_USEAGE"),new ParamField("@ADD_DT", "ADD_DT"),new ParamField("@USE_DT", "USE_DT"),new ParamField("@CANCEL_DT", "CANCEL_DT"),new ParamField("@DELETE_DT", "DELETE_DT")};
                
				// Every row is inserted whatever its RowState. If the DataSet has no table by this
				// name, the indexer yields null and the loop throws, which is then wrapped.
				foreach(DataRow row in entityData.Tables["T_CARD_AUTHORIZATION_MODE"].Rows)
                {					
					data.ExecuteNonQuery(row,sqlStruct);					
				}
		
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}
		
		/// <summary>
		/// 更新所有行
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();
			
				// GetChanges works on a copy that holds only the added, deleted and modified rows,
				// and it returns null when nothing changed, in which case no statement runs. The
				// row states in entityData itself are not accepted here.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
			
				foreach(DataRow row in changes.Tables["T_CARD_AUTHORIZATION_MODE"].Rows)
                {					
					switch(row.RowState)
					{
						// New rows are inserted with all seven columns, as insertEntity does.
						case DataRowState.Added:
							sqlStruct.SqlString = "INSERT INTO T_CARD_AUTHORIZATION_MODE (MODE_NO,MODE_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT) values (@MODE_NO,@MODE_NAME,@MODE_USEAGE,@ADD_DT,@USE_DT,@CANCEL_DT,@DELETE_DT)";
	            			sqlStruct.ParamFields = new ParamField[] {new ParamField("@MODE_NO", "MODE_NO"),new ParamField("@MODE_NAME", "MODE_NAME"),new ParamField("@MODE_USEAGE", "MODE_USEAGE"),new ParamField("@ADD_DT", "ADD_DT"),new ParamField("@USE_DT", "USE_DT"),new ParamField("@CANCEL_DT", "CANCEL_DT"),new ParamField("@DELETE_DT", "DELETE_DT")};
                			data.ExecuteNonQuery(row,sqlStruct);	
							break;

						case DataRowState.Deleted:
							sqlStruct.SqlString = "DELETE T_CARD_AUTHORIZATION_MODE WHERE MODE_NO=@MODE_NO";
							sqlStruct.ParamFields = new ParamField[] {new ParamField("@MODE_NO", "MODE_NO")};
							// A deleted row's current values cannot be read, so RejectChanges
							// restores its original values, MODE_NO among them, for binding. Only
							// the copy from GetChanges is affected, not entityData.
							row.RejectChanges();
                			data.ExecuteNonQuery(row,sqlStruct);	
							break;

						case DataRowState.Modified:
							// MODE_NO appears only in the WHERE clause, so the key column itself
							// is never rewritten by this update.
							sqlStruct.SqlString =  "UPDATE T_CARD_AUTHORIZATION_MODE SET MODE_NAME=@MODE_NAME,MODE_USEAGE=@MODE_USEAGE,ADD_DT=@ADD_DT,USE_DT=@USE_DT,CANCEL_DT=@CANCEL_DT,DELETE_DT=@DELETE_DT WHERE MODE_NO=@MODE_NO";
							sqlStruct.ParamFields = new ParamField[] {new ParamField("@MODE_NO", "MODE_NO"),new ParamField("@MODE_NAME", "MODE_NAME"),new ParamField("@MODE_USEAGE", "MODE_USEAGE"),new ParamField("@ADD_DT", "ADD_DT"),new ParamField("@USE_DT", "USE_DT"),new ParamField("@CANCEL_DT", "CANCEL_DT"),new ParamField("@DELETE_DT", "DELETE_DT")};
							data.ExecuteNonQuery(row,sqlStruct);	
							break;
								
					}
				}
							
		
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

			
		}
		
		/// <summary>
		/// 删除一行
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Deletes by MODE_NO for every row in the table, whatever its RowState.
				sqlStruct.SqlString = "DELETE T_CARD_AUTHORIZATION_MODE WHERE MODE_NO=@MODE_NO";
				sqlStruct.ParamFields = new ParamField[] {new ParamField("@MODE_NO", "MODE_NO")};
				
				foreach(DataRow row in entityData.Tables["T_CARD_AUTHORIZATION_MODE"].Rows)
                {					
					//删除记录					
					data.ExecuteNonQuery(row,sqlStruct);	
				}			

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}
		
		/// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				
			
				CardAuthorizationModeData entityData = new CardAuthorizationModeData();
				strSql = "SELECT T_CARD_AUTHORIZATION_MODE.MODE_NO,T_CARD_AUTHORIZATION_MODE.MODE_NAME,T_CARD_AUTHORIZATION_MODE.MODE_USEAGE,T_CARD_AUTHORIZATION_MODE.ADD_DT,T_CARD_AUTHORIZATION_MODE.USE_DT,T_CARD_AUTHORIZATION_MODE.CANCEL_DT,T_CARD_AUTHORIZATION_MODE.DELETE_DT from T_CARD_AUTHORIZATION_MODE WHERE MODE_NO=@MODE_NO";
				QueryParameterCollection Parameters = new QueryParameterCollection(1);
						Parameters.Add("@MODE_NO",strKeyValue);				
				// The result is loaded into a table named T_CARD_AUTHORIZATION_MODE in a fresh
				// data set, keyed on the single @MODE_NO parameter.
				data.ExecuteDataset(strSql,Parameters,entityData,"T_CARD_AUTHORIZATION_MODE");				
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

        public DataSet SelectAllItems(int usage)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";

                CardAuthorizationModeData entityData = new CardAuthorizationModeData();
                   // Only 0 and 1 are handled. 0 drops rows whose MODE_USEAGE is 2, and under SQL
                   // comparison rules it also drops rows whose MODE_USEAGE is NULL. 1 returns
                   // every row.
                   if (usage == 0)
                    {
                        strSql = "SELECT MODE_NO,  MODE_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT from T_CARD_AUTHORIZATION_MODE  WHERE MODE_USEAGE <> 2";
                    }
                    else if (usage == 1)
                    {
                        strSql = "SELECT MODE_NO,  MODE_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT from T_CARD_AUTHORIZATION_MODE ";
                    }

                data.ExecuteDataset(strSql, entityData, "T_CARD_AUTHORIZATION_MODE");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// Yields the next MODE_NO to use. For existing keys 0, 1 and 5, the max is 5 and the count
        /// is 3, so the result is 6. An empty table gives 0.
        /// </summary>
        public int SelectCurrentItemsNo()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                int iCurrentItemsNo = -1; 
                int iItemCount = -1; 
                string strSql = "";

                CardAuthorizationModeData entityData = new CardAuthorizationModeData();
                strSql = "SELECT COALESCE(MAX(MODE_NO),0) FROM T_CARD_AUTHORIZATION_MODE ";
                iCurrentItemsNo = (int)data.ExecuteScalar(strSql);
                
                strSql = "SELECT COALESCE(COUNT(MODE_NO),0) FROM T_CARD_AUTHORIZATION_MODE ";
                iItemCount = (int)data.ExecuteScalar(strSql);

                // COALESCE turns the max into 0 both for an empty table and for a table whose only
                // key is 0. The count tells these apart: the first gives 0, the second gives 1.
                if (iItemCount > 0)
                {
                    iCurrentItemsNo = iCurrentItemsNo + 1;
                }
                else
                {
                    iCurrentItemsNo = 0;
                }
           
                return iCurrentItemsNo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Updates every row whatever its RowState. Only MODE_NAME, MODE_USEAGE, USE_DT and
        /// CANCEL_DT are written; ADD_DT and DELETE_DT keep their stored values.
        /// </summary>
        public void UpdateChanged(DataSet entityData)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                foreach (DataRow row in entityData.Tables["T_CARD_AUTHORIZATION_MODE"].Rows)
                {

                   
                        sqlStruct.SqlString = "UPDATE T_CARD_AUTHORIZATION_MODE SET MODE_NAME=@MODE_NAME,MODE_USEAGE=@MODE_USEAGE,USE_DT=@USE_DT,CANCEL_DT=@CANCEL_DT WHERE MODE_NO=@MODE_NO";
                        sqlStruct.ParamFields = new ParamField[] { new ParamField("@MODE_NO", "MODE_NO"), new ParamField("@MODE_NAME", "MODE_NAME"), new ParamField("@MODE_USEAGE", "MODE_USEAGE"), new ParamField("@USE_DT", "USE_DT"), new ParamField("@CANCEL_DT", "CANCEL_DT") };
                        data.ExecuteNonQuery(row, sqlStruct);
                   
                }


            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }


        }

        /// <summary>
        /// Deletes by key value directly, with no DataSet; the value is bound as a parameter rather
        /// than read from a row column.
        /// </summary>
        public void deleteEntity(int MODE_NO)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                
                sqlStruct.SqlString = "DELETE T_CARD_AUTHORIZATION_MODE WHERE MODE_NO=@MODE_NO";

                QueryParameterCollection Parameters = new QueryParameterCollection(1);
                Parameters.Add("@MODE_NO", MODE_NO);
                data.ExecuteNonQuery(sqlStruct.SqlString, Parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        #endregion

	}

}
