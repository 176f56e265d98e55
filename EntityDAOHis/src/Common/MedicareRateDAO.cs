/*
 * Reads and writes the T_MEDICARE_RATE table for the caller. The write methods take a DataSet that
 * holds a table named T_MEDICARE_RATE. They turn each row into a parameterized INSERT, UPDATE or
 * DELETE and run it through the IDataAccess held in the data field. The read methods load results
 * into a new MedicareRateData under the same table name. Every method reads data, so the instance
 * must be built with the one-argument constructor before any call. Each method wraps any failure,
 * including a statement that touches no rows, in a LogonException that keeps the inner exception's
 * message.
 */
using System;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Data.OleDb;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
    /// <summary>
    /// MedicareRateDAO
    /// </summary>
    public class MedicareRateDAO : IEntityDAO
	{
		/// <summary>
		/// The data access object that every method sends its SQL through. Its DatabaseType also
		/// decides how the COMMENT column name is written.
		/// </summary>
		private IDataAccess data;

        /// <summary>
        /// MedicareRateDAO
        /// </summary>
        public MedicareRateDAO()
        {
        }

        public MedicareRateDAO(IDataAccess data)
        {
            this.data = data;
        }

		/// <summary>
		/// 新增实体对象到数据库中
		/// </summary>
		/// <param name="entityData">数据集,包含要新增的数据,表名用T_MEDICARE_RATE</param>
		public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string tn = "";
                // On SQL Server the COMMENT column name goes into the SQL wrapped in double
                // quotes, and on other database types it goes in bare. The parameter stays
                // @COMMENT1 either way.
                if (data.DatabaseType == DatabaseType.SqlServer)
                {
                    tn = "\"COMMENT\"";
                }
                else {
                    tn = "COMMENT"; 
                }
                // Each ParamField pairs a parameter name with the row column named second, so the
                // DataRow must have COMMENT, ID, REBATEID, SELFRATE and STOPMONEY columns.
                sqlStruct.SqlString = "INSERT INTO T_MEDICARE_RATE (" + tn + ",ID,REBATEID,SELFRATE,STOPMONEY) values (@COMMENT1,@ID,@REBATEID,@SELFRATE,@STOPMONEY)";
                sqlStruct.ParamFields = new ParamField[]{
				   new ParamField("@COMMENT1", "COMMENT"),
				   new ParamField("@ID", "ID"),
				   new ParamField("@REBATEID", "REBATEID"),
				   new ParamField("@SELFRATE", "SELFRATE"),
				   new ParamField("@STOPMONEY", "STOPMONEY")
				};
                int i;
                // One INSERT runs per row, whatever its RowState. If the set has no
                // T_MEDICARE_RATE table, the indexer yields null, and the resulting exception is
                // wrapped by the catch below.
                foreach (DataRow row in entityData.Tables["T_MEDICARE_RATE"].Rows)
                {
                    i = data.ExecuteNonQuery(row, sqlStruct);
                    // A zero affected-row count counts as failure. Rows before this one have
                    // already been inserted when it throws.
                    if (i == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also wraps the LogonException thrown inside the try, so callers can
                // get a LogonException whose inner exception is another LogonException.
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// 更新数据库中的实体对象
		/// </summary>
		/// <param name="entityData">数据集,包含要更新的数据,表名用T_MEDICARE_RATE</param>
		public void updateEntity(DataSet entityData)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string tn = "";
                if (data.DatabaseType == DatabaseType.SqlServer)
                {
                    tn = "\"COMMENT\"";
                }
                else
                {
                    tn = "COMMENT";
                }
                int i;
                int d;
                int u;
                // GetChanges keeps only added, deleted and modified rows, so unchanged rows send
                // no SQL. Rows are handled in table order, and a failure stops the loop after
                // earlier statements have already run.
                foreach (DataRow row in entityData.GetChanges().Tables["T_MEDICARE_RATE"].Rows)
                {
                    // The same sqlStruct is reused, and each case replaces both its SQL text and
                    // its parameter list before it executes. Rows in any other state fall through
                    // without a statement.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO T_MEDICARE_RATE (" + tn + ",ID,REBATEID,SELFRATE,STOPMONEY) values (@COMMENT1,@ID,@REBATEID,@SELFRATE,@STOPMONEY)";
                            sqlStruct.ParamFields = new ParamField[]{
				   new ParamField("@COMMENT1", "COMMENT"),
				   new ParamField("@ID", "ID"),
				   new ParamField("@REBATEID", "REBATEID"),
				   new ParamField("@SELFRATE", "SELFRATE"),
				   new ParamField("@STOPMONEY", "STOPMONEY")
				};
                            i=data.ExecuteNonQuery(row, sqlStruct);
                            if (i == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM T_MEDICARE_RATE WHERE ID=@ID";
                            sqlStruct.ParamFields = new ParamField[]{
				   new ParamField("@ID", "ID")
				};
                            // A Deleted row's current values cannot be read. RejectChanges
                            // restores the row's original values so @ID can be taken from it. This
                            // acts on the row from the GetChanges copy, not on the row in
                            // entityData.
                            row.RejectChanges();
                             d=data.ExecuteNonQuery(row, sqlStruct);
                             if (d == 0)
                             {
                                 throw new LogonException("记录没有删除成功！");
                             }
                            break;
                        case DataRowState.Modified:
                            // ID appears only in the WHERE clause, so this statement can never
                            // change a row's key. The other four columns are all overwritten with
                            // the row's current values.
                            sqlStruct.SqlString = "UPDATE T_MEDICARE_RATE SET " + tn + "=@COMMENT1,REBATEID=@REBATEID,SELFRATE=@SELFRATE,STOPMONEY=@STOPMONEY WHERE ID=@ID";
                            sqlStruct.ParamFields = new ParamField[]{
                                 new ParamField("@COMMENT1", "COMMENT"),
				   new ParamField("@REBATEID", "REBATEID"),
				   new ParamField("@SELFRATE", "SELFRATE"),
				   new ParamField("@STOPMONEY", "STOPMONEY"),
				   new ParamField("@ID", "ID")
				};
                            u = data.ExecuteNonQuery(row, sqlStruct);
                            // For example, if another user deleted ID 5 before this UPDATE, the
                            // statement matches no rows, u is 0, and the update fails with a
                            // LogonException.
                            if (u == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// 从数据库中删除实体对象
		/// </summary>
		/// <param name="entityData">数据集,包含要删除的数据,表名用T_MEDICARE_RATE</param>
		public void deleteEntity(DataSet entityData)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Deletion is matched on ID alone.
                sqlStruct.SqlString = "DELETE FROM T_MEDICARE_RATE WHERE ID=@ID";
                sqlStruct.ParamFields = new ParamField[]{
				   new ParamField("@ID", "ID")
				};
                int i;
                // Every row in the table is deleted by its ID regardless of RowState, and the
                // first ID that matches nothing stops the loop.
                foreach (DataRow row in entityData.Tables["T_MEDICARE_RATE"].Rows)
                {
                    i=data.ExecuteNonQuery(row, sqlStruct);
                    if (i == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

		}

		/// <summary>
		/// 按主键获取一条数据并返回T_MEDICARE_RATE表
		/// </summary>
		/// <param name="strKeyValue">主键列的值</param>
		/// <returns>返回包含数据的结果集,返回的结果集表名用T_MEDICARE_RATE</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection collect;
                MedicareRateData medicareRateData = new MedicareRateData();
                // The columns are selected one by one and qualified with the table name. @ID is
                // bound to the key value passed in.
                strSql = @"SELECT T_MEDICARE_RATE.COMMENT,T_MEDICARE_RATE.ID,T_MEDICARE_RATE.REBATEID,T_MEDICARE_RATE.SELFRATE,T_MEDICARE_RATE.STOPMONEY from T_MEDICARE_RATE WHERE ID=@ID";
                collect = new QueryParameterCollection(1);
                collect.Add("@ID", strKeyValue);
                // ExecuteDataset fills the fresh MedicareRateData under the table name
                // T_MEDICARE_RATE. No row is returned when no row has that ID.
                data.ExecuteDataset(strSql, collect, medicareRateData, "T_MEDICARE_RATE");
                return medicareRateData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// 按主键获取一条数据并返回T_MEDICARE_RATE表
		/// </summary>
		/// <param name="KeyValue">主键列的值</param>
		/// <returns>返回包含数据的结果集,返回的结果集表名用T_MEDICARE_RATE</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection collect;
                MedicareRateData medicareRateData = new MedicareRateData();
                strSql = @"SELECT T_MEDICARE_RATE.COMMENT,T_MEDICARE_RATE.ID,T_MEDICARE_RATE.REBATEID,T_MEDICARE_RATE.SELFRATE,T_MEDICARE_RATE.STOPMONEY from T_MEDICARE_RATE WHERE ID=@ID";
                collect = new QueryParameterCollection(1);
                // Only the first list element is used as the key. An empty list throws when it is
                // indexed, and that exception is wrapped below.
                collect.Add("@ID", KeyValue[0]);
                data.ExecuteDataset(strSql, collect, medicareRateData, "T_MEDICARE_RATE");
                return medicareRateData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

        /// <summary>
        /// 根据特殊项目种类查找相关比例和患者所需自费自费比率
        /// </summary>
        /// <param name="RebateID">特殊种类</param>
        public DataSet GetByRebateID(string RebateID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection collect;
                MedicareRateData medicareRateData = new MedicareRateData();
                // This query selects all columns and marks its parameter with a colon prefix,
                // unlike the @ prefix used by the other methods.
                strSql = @"SELECT * from t_medicare_rate WHERE REBATEID=:REBATEID";
                collect = new QueryParameterCollection(1);
                collect.Add(":REBATEID",RebateID);
                data.ExecuteDataset(strSql, collect, medicareRateData, "T_MEDICARE_RATE");
                return medicareRateData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                MedicareRateData medicareRateData = new MedicareRateData();
                // This joins through the WHERE clause. Rate rows whose REBATEID has no
                // T_REBATETYPE row are left out, and each returned row gains a REBATE column
                // holding the rebate type's name, ordered by rate ID.
                strSql = @" SELECT T_MEDICARE_RATE.*,T_REBATETYPE.REBATENAME AS REBATE
                FROM T_MEDICARE_RATE,T_REBATETYPE
                WHERE T_MEDICARE_RATE.REBATEID = T_REBATETYPE.REBATEID order by t_medicare_rate.id";
                // The query has no parameters, so the ExecuteDataset overload without a parameter
                // collection is used.
                data.ExecuteDataset(strSql, medicareRateData, "T_MEDICARE_RATE");
                return medicareRateData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
