/*
 * Moves rows of the I_DETAIL_RELATIONS table between a DataSet and the database through one
 * IDataAccess field. Insert, update and delete walk every row of the DataSet table named
 * I_DETAIL_RELATIONS and run one parameterized statement per row. The find methods fill a new
 * DataSet under that same table name, so a result can be edited and passed back to the write
 * methods. Every statement keys on REDETAIL_ID. The data field must be set through the second
 * constructor before any other call, because every method dereferences it.
 */
#region  using语句
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System.Collections;
#endregion
namespace EntityDAO.His.Medicare
{
	/// <summary>
    /// 收支信息关系表
	/// </summary>
	public class I_DETAIL_RELATIONSDAO :IEntityDAO 
	{
		#region  类构造函数

        /// <summary>
        /// Shared by every method; the parameterless constructor leaves it null.
        /// </summary>
        private IDataAccess data;
		public I_DETAIL_RELATIONSDAO()
		{
		}
		public I_DETAIL_RELATIONSDAO(IDataAccess data)
		{
			this.data = data;
		}

		#endregion
		/// <summary>
		/// 插入指定的DataSet
		/// </summary>
		/// <param name="ds">被插入的DataSet</param>
		#region
		public void insertEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlstruct = new SqlStruct();

                sqlstruct.SqlString = "INSERT INTO I_DETAIL_RELATIONS(OPTYPE, REDETAIL_ID, DETAILACCOUNTID, LEECHDOMNO, OPERATORDATE, MRMO_0,DIAGNOSEID ) values ( @OPTYPE, @REDETAIL_ID, @DETAILACCOUNTID, @LEECHDOMNO, @OPERATORDATE, @MRMO_0,@DIAGNOSEID)";

                // Each pair gives a SQL parameter and its matching column name, so the row needs
                // all seven columns, DIAGNOSEID included.
                sqlstruct.ParamFields = new ParamField[] { new ParamField("@OPTYPE", "OPTYPE"), new ParamField("@REDETAIL_ID", "REDETAIL_ID"), new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID"), new ParamField("@LEECHDOMNO", "LEECHDOMNO"), new ParamField("@OPERATORDATE", "OPERATORDATE"), new ParamField("@MRMO_0", "MRMO_0")
                                                           ,new ParamField("@DIAGNOSEID","DIAGNOSEID")};

                // Every row is sent regardless of its RowState, one ExecuteNonQuery per row, and
                // the loop stops at the first exception. If the DataSet has no table with this
                // name, the indexer returns null and the foreach throws.
                foreach (DataRow row in entityData.Tables["I_DETAIL_RELATIONS"].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlstruct);
                }
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
		/// <summary>
		/// 批量更新指定的DataSet
		/// </summary>
		/// <param name="ds">待更新的DataSet</param>
		#region
		public void updateEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlstruct = new SqlStruct();

                // REDETAIL_ID is both set and used in the WHERE clause with the row's current
                // value. A row whose REDETAIL_ID was changed in memory therefore matches under its
                // new value.
                sqlstruct.SqlString = "UPDATE I_DETAIL_RELATIONS SET OPTYPE=@OPTYPE,REDETAIL_ID=@REDETAIL_ID,DETAILACCOUNTID=@DETAILACCOUNTID,LEECHDOMNO=@LEECHDOMNO,OPERATORDATE=@OPERATORDATE,MRMO_0=@MRMO_0,DIAGNOSEID=@DIAGNOSEID where  REDETAIL_ID=@REDETAIL_ID ";

                sqlstruct.ParamFields = new ParamField[] { new ParamField("@OPTYPE", "OPTYPE"), new ParamField("@REDETAIL_ID", "REDETAIL_ID"), new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID"), new ParamField("@LEECHDOMNO", "LEECHDOMNO"), new ParamField("@OPERATORDATE", "OPERATORDATE"), new ParamField("@MRMO_0", "MRMO_0")
                ,new ParamField("@DIAGNOSEID","DIAGNOSEID")};

                // This is the same per-row loop as insertEntity. A row whose key matches no record
                // updates nothing.
                foreach (DataRow row in entityData.Tables["I_DETAIL_RELATIONS"].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlstruct);
                }
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
		/// <summary>
		/// 批量删除指定的DataSet
		/// </summary>
		/// <param name="ds">待删除的DataSet</param>
		#region
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlstruct = new SqlStruct();

                sqlstruct.SqlString = "DELETE FROM I_DETAIL_RELATIONS  where REDETAIL_ID=@REDETAIL_ID  ";

                // Only the key is bound, so no other column of the row affects which record is
                // removed.
                sqlstruct.ParamFields = new ParamField[] { new ParamField("@REDETAIL_ID", "REDETAIL_ID") };

                foreach (DataRow row in entityData.Tables["I_DETAIL_RELATIONS"].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlstruct);
                }
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		/// <summary>
		/// 通过主键返回DataSet
		/// </summary>
		/// <param name="strKeyValue">主键索引</param>
		/// <returns>指定主键的DataSet</returns>
		#region
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
                string strsql = "";
                QueryParameterCollection paramCol;
                DataSet dataset = new DataSet();

                // DIAGNOSEID is absent from the select list, so rows read here carry six of the
                // seven columns that the insert and update statements bind.
                strsql = "SELECT OPTYPE,REDETAIL_ID,DETAILACCOUNTID,LEECHDOMNO,OPERATORDATE,MRMO_0 from I_DETAIL_RELATIONS WHERE REDETAIL_ID=@REDETAIL_ID";
                paramCol = new Sylatro.Data.QueryParameterCollection(1);
                // Only the first element is used. An empty list makes the ArrayList indexer throw
                // ArgumentOutOfRangeException, and any further elements are ignored.
                paramCol.Add("@REDETAIL_ID", KeyValue[0]);
                      
                // The table is filled under the name I_DETAIL_RELATIONS, which is the name the
                // write methods look up.
                data.ExecuteDataset(strsql, paramCol, dataset, "I_DETAIL_RELATIONS");
                return dataset;

			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

        #region  扩展方法
        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {

                QueryParameterCollection paramCol;
                DataSet dataset = new DataSet();

                string strsql = "SELECT OPTYPE,REDETAIL_ID,DETAILACCOUNTID,LEECHDOMNO,OPERATORDATE,MRMO_0 FROM I_DETAIL_RELATIONS " +
                    " WHERE  REDETAIL_ID=@REDETAIL_ID";
                paramCol = new Sylatro.Data.QueryParameterCollection(1);
                // A value whose static type is ArrayList binds to the other overload. Any other
                // value is bound here directly as the key.
                paramCol.Add("@REDETAIL_ID", strKeyValue);
                                    
                data.ExecuteDataset(strsql, paramCol, dataset, "I_DETAIL_RELATIONS");
                return dataset;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
               
                string strsql = "";
             
                DataSet dataset = new DataSet();

                strsql = "SELECT OPTYPE,REDETAIL_ID,DETAILACCOUNTID,LEECHDOMNO,OPERATORDATE,MRMO_0 from I_DETAIL_RELATIONS";

                // There is no WHERE clause, so the whole table is loaded into one DataSet.
                data.ExecuteDataset(strsql, dataset, "I_DETAIL_RELATIONS");
                return dataset;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除主键条件的记录
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
               

                string vWhereClause = "Delete FROM I_DETAIL_RELATIONS " +
                    " WHERE  REDETAIL_ID=@REDETAIL_ID";
                QueryParameterCollection paramCol = new Sylatro.Data.QueryParameterCollection(1);
                paramCol.Add("@REDETAIL_ID", strKeyValue);

                // This deletes straight by key with no DataSet involved. A key that matches no
                // record removes nothing.
                data.ExecuteNonQuery(vWhereClause, paramCol);
               

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
	}
}
