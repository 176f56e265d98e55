/*
 * Reads and writes rows of the T_CHARGEATTITEM table, keyed by ID. Every data method follows one
 * pattern: it replaces the data field with a new instance from DataAccessFactory.instance, opens
 * it, runs parameterised SQL, and closes it in a finally block. The DataSet-based writers send
 * each row of the DataSet's T_CHARGEATTITEM table through ExecuteNonQuery, using a SqlStruct that
 * pairs parameters with row columns. The finders fill a newly created DataSet under the table name
 * T_CHARGEATTITEM and return it. Any failure, including a missing table or a bad key list, is
 * rethrown as a LogonException that keeps the original message and inner exception.
 */
using System;
using EntityData.His.Common;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Common
{
	public class ChargeatItemDAO
	{

		/// <summary>
		/// Reassigned at the start of every data method, so after a call it holds the instance that
		/// call created and closed.
		/// </summary>
		private	IDataAccess data = null;

		/// <summary>
		/// The instance stored here is not used to run queries, because each method overwrites the
		/// field before it opens a connection.
		/// </summary>
		public ChargeatItemDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 插入新记录
		/// </summary>
		/// <param name="entityData">待插入记录的DataSet</param>		
        public void insertEntity(DataSet entityData)
		{
			try
			{
                // Each call gets its own object from the factory, so no method relies on a
                // connection left open by a caller or by an earlier call.
                this.data = DataAccessFactory.instance.CreateDataAccess();
			    // Each method closes the opened connection before it returns.
			    data.Open();
				SqlStruct sqlStruct = new SqlStruct();
				//INSERT
                sqlStruct.SqlString = "INSERT INTO T_CHARGEATTITEM(ID,ITEMID, LEECHDOMNO, AMOUNT ) values (@ID, @ITEMID, @LEECHDOMNO, @AMOUNT)";
				
				// Each ParamField names a SQL parameter and the DataRow column that supplies its
				// value when ExecuteNonQuery runs for a row.
				sqlStruct.ParamFields = new ParamField[] {
                    new ParamField("@ID","ID"),
                    new ParamField("@ITEMID","ITEMID"),
                    new ParamField("@LEECHDOMNO","LEECHDOMNO"),
                    new ParamField("@AMOUNT","AMOUNT")
                                                          };

                // Every row in the table is inserted, whatever its RowState. If the DataSet has no
                // table named T_CHARGEATTITEM, Tables[...] returns null and the loop throws, which
                // surfaces as a LogonException.
                foreach (DataRow row in entityData.Tables["T_CHARGEATTITEM"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
			}
			catch(Exception ex)
			{
				// Callers see a single exception type for every failure, including SQL errors; the
				// original exception stays available as the inner exception.
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				if (data != null) data.Close();
			}
		}

		/// <summary>
		/// 修改新记录
		/// </summary>
		/// <param name="entityData">待修改记录的DataSet</param>
        public void updateEntity(DataSet entityData)
		{
		    try
			{
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                SqlStruct sqlStruct = new SqlStruct();                                        
                // ID is both set and matched to the same parameter, so the key is left unchanged;
                // only ITEMID, LEECHDOMNO and AMOUNT take new values.
                sqlStruct.SqlString = "UPDATE T_CHARGEATTITEM SET ID=@ID,ITEMID=@ITEMID,LEECHDOMNO=@LEECHDOMNO,AMOUNT=@AMOUNT where  ID=@ID ";

                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField("@ITEMID","ITEMID"),
                    new ParamField("@LEECHDOMNO","LEECHDOMNO"),
                    new ParamField("@AMOUNT","AMOUNT"),   
				    new ParamField("@ID","ID") 
                    };

                // As in insertEntity, every row is written whether or not it changed. The
                // affected-row count is not checked, so an ID that matches nothing ends without
                // error.
                foreach (DataRow row in entityData.Tables["T_CHARGEATTITEM"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct); 
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				if (data != null) data.Close();
			}
		}



		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData">待删除记录的主键</param>
        public void deleteEntity(DataSet entityData)
		{
			try
			{
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM T_CHARGEATTITEM  where ID=@ID  ";
                sqlStruct.ParamFields = new ParamField[]{ 
				new ParamField("@ID","ID")
                };

                // Each row is deleted by its ID, whatever its RowState, and the returned count is
                // ignored.
                foreach (DataRow row in entityData.Tables["T_CHARGEATTITEM"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				if (data != null) data.Close();
			}
		}

		


		/// <summary>
		/// Only KeyValue[0] is used, as the ID. An empty list makes the indexer throw
		/// ArgumentOutOfRangeException, which is rethrown as a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
				string strSql=string.Empty;
				QueryParameterCollection p;
				DataSet entityData = new DataSet();
                strSql = "SELECT ID,ITEMID,LEECHDOMNO,AMOUNT from T_CHARGEATTITEM WHERE ID=@ID";
				p = new QueryParameterCollection(1);
				p.Add("@ID",KeyValue[0]);

				data.ExecuteDataset(strSql,p,entityData,"T_CHARGEATTITEM");

				// The method returns the DataSet it created, never null, even when no row matches.
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				if (data != null) data.Close();
			}
		}

        /// <summary>
        /// Runs the same query as the ArrayList overload but takes the ID value directly.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strSql = string.Empty;
                strSql = "SELECT ID,ITEMID,LEECHDOMNO,AMOUNT FROM T_CHARGEATTITEM  WHERE  ID=@ID";
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add("@ID", strKeyValue);
                DataSet entityData = new DataSet();
                data.ExecuteDataset(strSql, p, entityData, "T_CHARGEATTITEM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                if (data != null) data.Close();
            }
        }

		public DataSet FindAll()
		{
			try
			{
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
				string strSql = string.Empty;
				DataSet entityData = new DataSet();
                // T_CHARGEATTITEM.* returns whatever columns the table has, not only the four that
                // the writers use.
                strSql = "SELECT T_CHARGEATTITEM.* from T_CHARGEATTITEM";
				data.ExecuteDataset(strSql,entityData,"T_CHARGEATTITEM");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				if (data != null) data.Close();
			}
		}


        /// <summary>
        /// Deletes by key without needing a DataSet. The count from ExecuteNonQuery is not checked,
        /// so a nonexistent ID ends without error.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strSql = string.Empty;
                strSql = "Delete FROM T_CHARGEATTITEM  WHERE  ID=@ID";
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add("@ID", strKeyValue);
                data.ExecuteNonQuery(strSql, p);
               
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                if (data != null) data.Close();
            }
        }

        /// <summary>
        /// 根据收费项目ID查询对应的单据
        /// </summary>
        /// <param name="itemId">收费项ID</param>
        /// <returns></returns>
        public DataSet FindByItemId(string itemId)
        {
            try
            {
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strSql = string.Empty;
                // All three joins are inner joins. For example, a row with ITEMID 5 and LEECHDOMNO
                // 12 is returned only if D_SUMMARY_INFO has ITEMID 5 and T_CODEX_DETAIL has
                // LEECHDOMDETAILNO 12. Two D_SUMMARY_INFO rows for ITEMID 5 would return that row
                // twice.
                strSql = "SELECT T_CHARGEATTITEM.*,D_SUMMARY_INFO.CHARGEITEM,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS FROM T_CHARGEATTITEM,D_SUMMARY_INFO,T_CODEX_DETAIL  WHERE  T_CHARGEATTITEM.ITEMID = @ITEMID and D_SUMMARY_INFO.ITEMID = T_CHARGEATTITEM.ITEMID and T_CODEX_DETAIL.LEECHDOMDETAILNO = T_CHARGEATTITEM.LEECHDOMNO ";
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add("@ITEMID", itemId);
                ChargeatItemData entityData = new ChargeatItemData();
                // The results go into the T_CHARGEATTITEM table of a ChargeatItemData, which is
                // passed and returned as a plain DataSet.
                data.ExecuteDataset(strSql, p, (DataSet)entityData, "T_CHARGEATTITEM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                if (data != null) data.Close();
            }
        }
 
	}
	 
}
