/*
 * Reads and writes the T_NATION table through an injected IDataAccess helper. Lookups fill a
 * NationData with the columns NATIONID, CODENO, SPEELNO, CUSTOMNO, STROKENO and NATION, either for
 * one key or for all rows in NATIONID order. The three write paths share the same placeholders:
 * insertEntity sends only Added rows, deleteEntity sends a DELETE for every row it is given, and
 * updateEntity dispatches on each row's RowState. Each write treats a zero affected-row count as
 * failure, and every exception leaves wrapped in a LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 功能：民族数据访问
    /// 开始日期：2007-4-24
    /// 最后修改日期：2007-4-24
    /// </summary>
    public class NationDAO : IEntityDAO
    {
        /// <summary>
        /// Helper that executes all SQL. Only the one-argument constructor sets it, so an instance
        /// made with the parameterless constructor can't reach the database.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NationDAO(){}
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">IDataAccess类型的数据操作辅助类</param>
        public NationDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IDAO 成员

        /// <summary>
        /// Builds one INSERT before the loop and reuses it for every row, since neither the
        /// statement nor the bindings change from row to row.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                ///设置新增民族信息SQL语句
                sqlstruct.SqlString =
                    "INSERT INTO T_NATION (NATIONID,CODENO,SPEELNO,CUSTOMNO,STROKENO,NATION) " +
                               " values(:NATIONID," +
                                      ":CODENO," +
                                      ":SPEELNO," +
                                      ":CUSTOMNO," +
                                      ":STROKENO," +
                                      ":NATION)";

                ///设置新增民族信息参数
                sqlstruct.ParamFields = new ParamField[] { new ParamField(":NATIONID", "NATIONID"),
                                   new ParamField(":CODENO", "CODENO"),
                                   new ParamField(":SPEELNO", "SPEELNO"),
                                   new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                   new ParamField(":STROKENO", "STROKENO"),
                                   new ParamField(":NATION", "NATION")
                    };

                int intRow;
                ///将新增的数据往基表中插入新记录
                foreach (DataRow row in entityData.Tables["T_NATION"].Rows)
                {
                    // Only Added rows are inserted. Unchanged, Modified and Deleted rows are
                    // passed over, and an empty table inserts nothing.
                    if (row.RowState == DataRowState.Added)
                    {
                        // Each ParamField pairs a placeholder with the T_NATION column of the same
                        // name, and the row's values are bound through those pairs.
                        intRow = data.ExecuteNonQuery(row, sqlstruct);
                        // A zero count means the insert had no effect. The LogonException raised
                        // for it is caught below and wrapped again, so callers find it as
                        // InnerException.
                        if (intRow == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles adds, deletes and edits in one pass, one statement per changed row, with the SQL
        /// built inside each case.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                ///判断是否有数据的改变
                if (entityData.GetChanges() == null) return;

                // Shared across rows. Each case resets both SqlString and ParamFields before
                // running, so mixed row states in any order are handled correctly.
                SqlStruct sqlstruct = new SqlStruct();
                int intRow;
                

                ///将修改的数据往基表中插入修改的记录只有新增记录、修改记录和删除记录
                foreach (DataRow row in entityData.Tables["T_NATION"].Rows)
                {
                    // Rows in Unchanged state match no case and send nothing.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            ///设置新增民族信息SQL语句
                            sqlstruct.SqlString =
                                "INSERT INTO T_NATION (NATIONID,CODENO,SPEELNO,CUSTOMNO,STROKENO,NATION) " +
                                           " values(:NATIONID," +
                                                  ":CODENO," +
                                                  ":SPEELNO," +
                                                  ":CUSTOMNO," +
                                                  ":STROKENO," +
                                                  ":NATION)";
                            ///设置新增民族信息参数
                            sqlstruct.ParamFields = new ParamField[] { new ParamField(":NATIONID", "NATIONID"),
                                               new ParamField(":CODENO", "CODENO"),
                                               new ParamField(":SPEELNO", "SPEELNO"),
                                               new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                               new ParamField(":STROKENO", "STROKENO"),
                                               new ParamField(":NATION", "NATION"),
                                      };

                            ///执行SQL语句
                            intRow = data.ExecuteNonQuery(row, sqlstruct);
                            // Zero rows affected means the insert was not applied. The error is
                            // thrown here and then wrapped by the outer catch.
                            if (intRow == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        // After this case the row is back in Unchanged state in the DataSet,
                        // because RejectChanges undoes the deletion locally while the database row
                        // is removed.
                        case DataRowState.Deleted:
                            ///设置从民族基表中删除民族信息的SQL语句
                            sqlstruct.SqlString =
                                "DELETE FROM T_NATION WHERE NATIONID=:NATIONID";

                            ///设置从民族基表中删除民族信息的参数
                            sqlstruct.ParamFields = new ParamField[] { new ParamField(":NATIONID", "NATIONID") };

                            ///已删除的行无法读取字段值，所以先要转为原来的状态
                            row.RejectChanges();
                            ///执行删除行为
                            intRow = data.ExecuteNonQuery(row, sqlstruct);
                            // Zero means no T_NATION row had that NATIONID.
                            if (intRow == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        // NATIONID appears only in the WHERE clause, so the key itself is never
                        // rewritten; the five other columns are all overwritten with the row's
                        // values.
                        case DataRowState.Modified:
                            ///设置更新民族信息SQL语句
                            sqlstruct.SqlString =
                                "UPDATE T_NATION " +
                                 "SET " +
                                     "CODENO=:CODENO,SPEELNO=:SPEELNO,CUSTOMNO=:CUSTOMNO," +
                                     "STROKENO=:STROKENO,NATION=:NATION " +
                                 "WHERE " +
                                     "NATIONID=:NATIONID";

                            ///设置更新民族信息参数
                            sqlstruct.ParamFields = new ParamField[] { new ParamField(":CODENO", "CODENO"),
                                               new ParamField(":SPEELNO", "SPEELNO"),
                                               new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                               new ParamField(":STROKENO", "STROKENO"),
                                               new ParamField(":NATION", "NATION"),
                                               new ParamField(":NATIONID", "NATIONID"),
                                      };

                            // NATIONID comes last in ParamFields, as in the statement. A zero
                            // count, meaning no row has that key, is reported as a failed update.
                            intRow = data.ExecuteNonQuery(row, sqlstruct);
                            if (intRow == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows handled before the failing one have already been sent, and nothing here
                // undoes them.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends a DELETE keyed on NATIONID for every row in T_NATION whatever its RowState, so the
        /// caller must pass only the rows to remove.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                int intRow;

                ///设置从民族基表中删除民族信息的SQL语句
                sqlstruct.SqlString =
                    "DELETE FROM T_NATION WHERE NATIONID=:NATIONID";

                ///设置从民族基表中删除民族信息的参数
                sqlstruct.ParamFields = new ParamField[] { new ParamField(":NATIONID", "NATIONID") };

                ///执行删除操作
                foreach (DataRow row in entityData.Tables["T_NATION"].Rows)
                {
                    // A key that matches nothing stops the loop with an error, and rows before it
                    // have already been deleted by then.
                    intRow = data.ExecuteNonQuery(row, sqlstruct);
                    if (intRow == 0)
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
        /// Single-key lookup: the key object is bound to :NATIONID, and the matching row, if any,
        /// fills the T_NATION table of a new NationData.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
             try
			{
                SqlStruct sqlstruct = new SqlStruct();

				string strSql = "";
                QueryParameterCollection param;
                NationData dataset = new NationData();
		
				// Only the six named columns are selected, the same set that the write paths bind.
				strSql="SELECT NATIONID,CODENO,SPEELNO,CUSTOMNO,STROKENO,NATION from T_NATION WHERE NATIONID=:NATIONID";
				
				param= new QueryParameterCollection(1);
				param.Add(":NATIONID",strKeyValue);
			
				data.ExecuteDataset(strSql,param,dataset,"T_NATION");
				return dataset;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// 根据一个字符串数组内的主键值进行查询
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>DataSet  包含数据定义的DataSet对象</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                string strSql = "";
                QueryParameterCollection param;
                NationData dataset = new NationData();

                strSql = "SELECT NATIONID,CODENO,SPEELNO,CUSTOMNO,STROKENO,NATION from T_NATION WHERE NATIONID=:NATIONID";

                param = new QueryParameterCollection(1);
                // Only the first element of the list is used and any further keys are ignored. An
                // empty list raises ArgumentOutOfRangeException, which reaches the caller wrapped
                // in LogonException.
                param.Add(":NATIONID", KeyValue[0]);

                data.ExecuteDataset(strSql, param, dataset, "T_NATION");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns every nation row ordered by NATIONID.
        /// </summary>
        public DataSet FindAllByID()
        {
             try
			{
				string strSql="";
                NationData dataset = new NationData();

				strSql="SELECT NATIONID,CODENO,SPEELNO,CUSTOMNO,STROKENO,NATION from T_NATION order by NATIONID";
				// Uses the ExecuteDataset overload without parameters, since the query has no
				// placeholders.
				data.ExecuteDataset(strSql,dataset,"T_NATION");
				return dataset;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

    }
}
