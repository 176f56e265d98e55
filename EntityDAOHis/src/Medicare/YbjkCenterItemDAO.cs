/*
 * Reads and writes rows of the YBJK_CENTERITEM table through an injected IDataAccess, keyed by the
 * pair ITEMTYPE plus ITEMNOYB. The write methods take a DataSet whose YBJK_CENTERITEM table
 * supplies one statement's parameters per row. The read methods fill a YbjkCenterItemData with the
 * matching rows, and FindByMaxItemNoYb derives the next ten-digit ITEMNOYB for a type. Every
 * method wraps any failure in a LogonException that carries the original message and inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
namespace EntityDAO.His.Medicare
{	
	/// <summary>
	/// YbjkCenterItemDAO 的摘要说明
	/// </summary>
	public class YbjkCenterItemDAO :  IEntityDAO
	{
		/// <summary>
		/// Set only by the constructor that takes an IDataAccess; after the parameterless
		/// constructor it stays null, so any method called then throws, and the catch block
		/// rethrows it as a LogonException.
		/// </summary>
		private IDataAccess data;
		public YbjkCenterItemDAO()
		{

		}

		public YbjkCenterItemDAO(IDataAccess data)
		{
			this.data=data;
		}
        #region IEntityDAO 成员

        /// <summary>
        /// Writes every row of the YBJK_CENTERITEM table whatever its RowState, one INSERT per row.
        /// If the DataSet has no table by that name the indexer yields null, the loop throws, and
        /// the error surfaces as a LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //参数化sql
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"INSERT INTO YBJK_CENTERITEM "
                + "(FLAG,ITEMDATAYB,ITEMMEMO,ITEMNAMEYB,ITEMNOYB,ITEMTYPE) "
                + "values (@FLAG,@ITEMDATAYB,@ITEMMEMO,@ITEMNAMEYB,@ITEMNOYB,@ITEMTYPE)";
                // Each ParamField pairs an SQL parameter with the column of the same name in the
                // row passed to ExecuteNonQuery.
                sqlStruct.ParamFields = new ParamField[] {
				new ParamField("@FLAG","FLAG"),
				new ParamField("@ITEMDATAYB","ITEMDATAYB"),
				new ParamField("@ITEMMEMO","ITEMMEMO"),
				new ParamField("@ITEMNAMEYB","ITEMNAMEYB"),
				new ParamField("@ITEMNOYB","ITEMNOYB"),
				new ParamField("@ITEMTYPE","ITEMTYPE")};

                // One shared SqlStruct serves all rows, so the SQL and parameter list are built
                // once outside the loop.
                foreach (DataRow dr in entityData.Tables["YBJK_CENTERITEM"].Rows)
                {
                    this.data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                // Rows already executed before a failure are not undone here.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Replays only the pending changes: Added rows become INSERTs, Deleted rows become DELETEs
        /// by key, Modified rows become UPDATEs, and Unchanged or Detached rows are skipped.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges returns a new DataSet holding only changed rows, so the work below
                // never alters entityData itself. When nothing has changed it returns null, and
                // the resulting exception is rethrown as a LogonException.
                foreach (DataRow dr in entityData.GetChanges().Tables["YBJK_CENTERITEM"].Rows)
                {
                    // The SqlStruct is reused across rows, so each case sets both SqlString and
                    // ParamFields before executing.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = @"INSERT INTO YBJK_CENTERITEM "
                           + "(FLAG,ITEMDATAYB,ITEMMEMO,ITEMNAMEYB,ITEMNOYB,ITEMTYPE) "
                           + "values (@FLAG,@ITEMDATAYB,@ITEMMEMO,@ITEMNAMEYB,@ITEMNOYB,@ITEMTYPE)";
                            sqlStruct.ParamFields = new ParamField[] {
				                new ParamField("@FLAG","FLAG"),
				                new ParamField("@ITEMDATAYB","ITEMDATAYB"),
				                new ParamField("@ITEMMEMO","ITEMMEMO"),
				                new ParamField("@ITEMNAMEYB","ITEMNAMEYB"),
				                new ParamField("@ITEMNOYB","ITEMNOYB"),
				                new ParamField("@ITEMTYPE","ITEMTYPE")};
                            this.data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString= "DELETE from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";
                            sqlStruct.ParamFields = new ParamField[] {new ParamField("@ITEMTYPE","ITEMTYPE"),new ParamField("@ITEMNOYB","ITEMNOYB")};
                            // A Deleted row's current values cannot be read. RejectChanges
                            // restores its original values, so ITEMTYPE and ITEMNOYB can fill the
                            // DELETE's key parameters. This acts on the copied row from
                            // GetChanges.
                            dr.RejectChanges();
                            this.data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Modified:
                            // The key columns appear only in WHERE, never in SET, so this branch
                            // cannot change a row's ITEMTYPE or ITEMNOYB.
                            sqlStruct.SqlString = @"UPDATE YBJK_CENTERITEM SET FLAG=@FLAG,ITEMDATAYB=@ITEMDATAYB,ITEMMEMO=@ITEMMEMO,ITEMNAMEYB=@ITEMNAMEYB WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";
                            sqlStruct.ParamFields = new ParamField[] {
				                new ParamField("@FLAG","FLAG"),
				                new ParamField("@ITEMDATAYB","ITEMDATAYB"),
				                new ParamField("@ITEMMEMO","ITEMMEMO"),
				                new ParamField("@ITEMNAMEYB","ITEMNAMEYB"),
				                new ParamField("@ITEMTYPE","ITEMTYPE"),
				                new ParamField("@ITEMNOYB","ITEMNOYB")
                            };
                            this.data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        default:
                            break;
                    }                   
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Issues a DELETE for each row in the table, using that row's ITEMTYPE and ITEMNOYB as the
        /// key, whatever its RowState.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"DELETE YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";
                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@ITEMTYPE", "ITEMTYPE"), 
                    new ParamField("@ITEMNOYB", "ITEMNOYB") 
                };

                foreach (DataRow dr in entityData.Tables["YBJK_CENTERITEM"].Rows)
                {              
                    this.data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlQuery = "";
                QueryParameterCollection queryParameters = null;
                // Results are loaded into the typed YbjkCenterItemData under the table name
                // YBJK_CENTERITEM.
                YbjkCenterItemData ds = new YbjkCenterItemData();


                sqlQuery = "SELECT * from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";
                queryParameters = new QueryParameterCollection(2);
                queryParameters.Add("@ITEMTYPE", strKeyValue);
                queryParameters.Add("@ITEMNOYB", strKeyValue);

                this.data.ExecuteDataset(sqlQuery, queryParameters, ds, "YBJK_CENTERITEM");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 按项目类型和医保编码删除
        /// </summary>
        /// <param name="ITEMTYPE"></param>
        /// <param name="ITEMNOYB"></param>
        public void deleteByItemNoYB(string ITEMTYPE, string ITEMNOYB)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"DELETE from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";

                string strSql = "DELETE from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";

                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add("@ITEMTYPE", ITEMTYPE);
                queryParameters.Add("@ITEMNOYB", ITEMNOYB);

                this.data.ExecuteNonQuery(CommandType.Text, strSql, queryParameters, null, null);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        } 

         #region IEntityDAO 成员

        /// <summary>
        /// Expects KeyValue[0] to be the item type and KeyValue[1] the ITEMNOYB code. A list with
        /// fewer than two elements throws, and the error is rethrown as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlQuery = "";
                QueryParameterCollection queryParameters = null;
                YbjkCenterItemData ds = new YbjkCenterItemData();


                sqlQuery = "SELECT * from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";
                queryParameters = new QueryParameterCollection(2);
                queryParameters.Add("@ITEMTYPE", KeyValue[0]);
                queryParameters.Add("@ITEMNOYB",  KeyValue[1]);

                this.data.ExecuteDataset(sqlQuery, queryParameters, ds, "YBJK_CENTERITEM");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据项目类型和医院编码查询
        /// </summary>
        /// <param name="ItemType"></param>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string ItemType, string ItemID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlQuery = "";
                QueryParameterCollection queryParameters = null;
                YbjkCenterItemData ds = new YbjkCenterItemData();


                sqlQuery = "SELECT * from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOYB=@ITEMNOYB";
                queryParameters = new QueryParameterCollection(2);
                queryParameters.Add("@ITEMTYPE", ItemType);
                queryParameters.Add("@ITEMNOYB", ItemID);

                this.data.ExecuteDataset(sqlQuery, queryParameters, ds, "YBJK_CENTERITEM");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据项目类型查询
        /// </summary>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        public DataSet FindByItemType(string ItemType)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlQuery = "";
                QueryParameterCollection queryParameters = null;
                YbjkCenterItemData ds = new YbjkCenterItemData();


                sqlQuery = "SELECT * from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE ";
                queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@ITEMTYPE", ItemType);

                this.data.ExecuteDataset(sqlQuery, queryParameters, ds, "YBJK_CENTERITEM");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据项目类型及医院查询
        /// </summary>
        /// <param name="ItemType"></param>
        /// <param name="hospitalName"></param>
        /// <returns></returns>
        public DataSet FindByItemType(string ItemType,string hospitalName)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlQuery = "";
                QueryParameterCollection queryParameters = null;
                YbjkCenterItemData ds = new YbjkCenterItemData();


                if (hospitalName=="XM")
                {
                    sqlQuery = @"SELECT * from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE ";
                }
                queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@ITEMTYPE", ItemType);

                this.data.ExecuteDataset(sqlQuery, queryParameters, ds, "YBJK_CENTERITEM");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 得到某项目类型下的医保代码表中最大的itemnoyb 加1
        /// </summary>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        public string FindByMaxItemNoYb(string ItemType)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlQuery = "";
                QueryParameterCollection queryParameters = null;
                // A plain DataSet is used here because the result holds a single computed column.
                DataSet ds = new DataSet();

                // MAX over no rows returns one row holding NULL, so Rows[0] exists even when the
                // type has no items.
                sqlQuery = "SELECT MAX(YBJK_CENTERITEM.ITEMNOYB) as ITEMNOYB from YBJK_CENTERITEM WHERE ITEMTYPE=@ITEMTYPE ";
                queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@ITEMTYPE", ItemType);
                this.data.ExecuteDataset(sqlQuery, queryParameters, ds, "YBJK_CENTERITEM");

                // A NULL maximum becomes DBNull, whose ToString is empty, so an empty type starts
                // at "0000000001". Otherwise the value is parsed as a UInt32 and incremented; for
                // example "0000000041" becomes 41 + 1 = 42, padded to "0000000042". A non-numeric
                // maximum makes Convert.ToUInt32 throw, and that is rethrown as a LogonException.
                if (ds.Tables[0].Rows[0]["ITEMNOYB"].ToString().Trim()=="")
                    return "0000000001";
                else
                    return Convert.ToString(Convert.ToUInt32(ds.Tables[0].Rows[0]["ITEMNOYB"].ToString()) + 1).PadLeft(10, '0');
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
	}
}
