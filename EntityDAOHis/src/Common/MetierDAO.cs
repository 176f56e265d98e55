/*
 * Reads and writes the S_METIER table through an injected IDataAccess helper and hands results
 * back as DataSets. Lookups fill a MetierData, either by key or for all rows in METIERID order. A
 * separate lookup fills a plain DataSet with the distinct METIERNAME values. updateEntity walks a
 * DataSet's S_METIER rows and sends one INSERT, DELETE or UPDATE per row, chosen by its RowState.
 * Every method goes through the field set by the one-argument constructor, and any failure leaves
 * as a LogonException carrying the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// 功能： 专业类别 数据访问
    /// 开始日期：2006-03-07
    /// 最后修改日期：2006-04-04
	/// </summary>
	public class MetierDAO:IEntityDAO
    {
        /// <summary>
        /// Helper that runs every query and statement below. Only the one-argument constructor sets
        /// it, so it must be supplied before any method is called; otherwise the resulting null
        /// reference surfaces wrapped in a LogonException.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MetierDAO() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">IDataAccess类型的数据操作辅助类</param>
        public MetierDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IDAO 成员

        /// <summary>
        /// 检索指定的主键的数据记录
        /// </summary>
        /// <param name="strKeyValue">指定的主键的数据记录</param>
        /// <returns>DataSet  包含数据定义的DataSet对象</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // The key is bound to the named placeholder :METIERID rather than joined into the
                // SQL text, and the caller's object is passed through as is.
                string private_strSql = "SELECT * FROM S_METIER WHERE METIERID=:METIERID";
                QueryParameterCollection private_param;
                MetierData mtr = new MetierData();

                private_param = new QueryParameterCollection(1);
                private_param.Add(":METIERID", strKeyValue);

                // Fills the S_METIER table of a new MetierData and returns it whole; updateEntity
                // reads the same table name back.
                data.ExecuteDataset(private_strSql, private_param, mtr, "S_METIER");
                return mtr;
            }
            catch (Exception e)
            {
                // Every failure is rewrapped, so callers catch LogonException whatever went wrong
                // underneath.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入S_METIER数据实体（未实现）
        /// </summary>
        /// <param name="entityData">包含数据定义的DataSet对象</param>
        public void insertEntity(DataSet entityData)
        {
        }

        /// <summary>
        ///	更新S_METIER数据实体
        /// </summary>
        /// <param name="entityData">包含数据定义的DataSet对象</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row in any table of the DataSet is added,
                // deleted or modified, so an untouched DataSet costs no round trip. The check
                // covers the whole DataSet, not just S_METIER.
                if (entityData.GetChanges() == null) return;

                // One SqlStruct is shared by all rows. Each case below sets both SqlString and
                // ParamFields before executing, so one row's statement never carries into the
                // next.
                SqlStruct sqlstruct = new SqlStruct();

                int intRow;

                // Walks the live S_METIER rows rather than a GetChanges copy. Unchanged rows match
                // no case and send nothing.
                foreach (DataRow row in entityData.Tables["S_METIER"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            //设置插入S_METIER数据实体SQL语句
                            sqlstruct.SqlString =
								"INSERT INTO S_METIER(METIERID,CODENO,SPELLNO,CUSTOMNO,STROKENO,METIERNAME,MEDRECNAME) " +
								"VALUES (:METIERID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:METIERNAME,:MEDRECNAME)";
                            //设置插入S_METIER数据实体参数
                            sqlstruct.ParamFields = new ParamField[] { new ParamField(":METIERID", "METIERID"),
                                      new ParamField(":CODENO", "CODENO"),
                                      new ParamField(":SPELLNO", "SPELLNO"),
                                      new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                      new ParamField(":STROKENO", "STROKENO"),
                                      new ParamField(":METIERNAME", "METIERNAME"),
                                      new ParamField(":MEDRECNAME", "MEDRECNAME")
                                   };
                            // ExecuteNonQuery returns the affected-row count, and zero means the
                            // insert took no effect. The LogonException thrown for that is caught
                            // below and wrapped again, so the caller finds it as the inner
                            // exception.
                            intRow = data.ExecuteNonQuery(row, sqlstruct);
                            if (intRow == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlstruct.SqlString = "DELETE FROM S_METIER WHERE METIERID=:METIERID";
                            sqlstruct.ParamFields = new ParamField[] { new ParamField(":METIERID", "METIERID") };
                            // A Deleted row's current values can't be read, so RejectChanges
                            // restores its original values and Unchanged state, letting METIERID
                            // be bound. The row therefore stays in the DataSet as Unchanged after
                            // the DELETE.
                            row.RejectChanges();
                            // Zero rows affected means no S_METIER record had that METIERID, which
                            // is reported as a failed delete.
                            intRow = data.ExecuteNonQuery(row, sqlstruct);
                            if (intRow == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // METIERID appears only in the WHERE clause, so this path never
                            // rewrites the key itself; all six other columns are overwritten with
                            // the row's values.
                            sqlstruct.SqlString = "UPDATE S_METIER SET CODENO=:CODENO, SPELLNO=:SPELLNO, CUSTOMNO=:CUSTOMNO, STROKENO=:STROKENO, METIERNAME=:METIERNAME, MEDRECNAME=:MEDRECNAME WHERE METIERID=:METIERID";
                            // Each ParamField pairs a placeholder in SqlString with the S_METIER
                            // column of the same name. The key comes last here, as it does in the
                            // statement.
                            sqlstruct.ParamFields = new ParamField[] {
                                      new ParamField(":CODENO", "CODENO"),
                                      new ParamField(":SPELLNO", "SPELLNO"),
                                      new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                      new ParamField(":STROKENO", "STROKENO"),
                                      new ParamField(":METIERNAME", "METIERNAME"),
                                      new ParamField(":MEDRECNAME", "MEDRECNAME"),
                                      new ParamField(":METIERID", "METIERID")
                                   };
                            // Zero means no record matched the METIERID, which is reported as a
                            // failed update.
                            intRow = data.ExecuteNonQuery(row, sqlstruct);
                            if (intRow == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Statements sent for earlier rows in the loop have already run, and nothing in
                // this method undoes them.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除S_METIER数据实体（未实现）
        /// </summary>
        /// <param name="entityData">包含数据定义的DataSet对象</param>
        public void deleteEntity(DataSet entityData)
        {
        }

        #endregion

        /// <summary>
        /// 检索所有的专业类别数据记录
        /// </summary>
        /// <returns>DataSet  包含专业类别数据的DataSet对象</returns>
        public DataSet FindAll()
        {
            try
            {
                string private_strSql;
                // Selects every column and orders by METIERID, so rows come back in key order.
                private_strSql = "SELECT * " +
                                 "FROM S_METIER " +
                                 "ORDER BY METIERID ";

                MetierData private_dataset = new MetierData();

                // Uses the ExecuteDataset overload without a parameter collection, since this
                // query has no placeholders.
                data.ExecuteDataset(private_strSql, private_dataset, "S_METIER");
                return private_dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 检索所有的不重复的专业类别名
        /// </summary>
        /// <returns>DataSet  专业类别数据的DataSet对象</returns>
        public DataSet FindAllNameByDistinct()
        {
            try
            {
                string strSql;

                // DISTINCT collapses repeated METIERNAME values. Only that one column comes back,
                // with no ORDER BY.
                strSql = "SELECT Distinct METIERNAME FROM S_METIER";

                // The query has no placeholders, so a null parameter collection is passed to
                // ExecuteDataset.
                QueryParameterCollection private_param = null;
                DataSet private_dset = new DataSet();
                // The result goes into an untyped DataSet rather than a MetierData, under a table
                // named S_METIER that holds just the METIERNAME column.
                data.ExecuteDataset(strSql, private_param, private_dset, "S_METIER");
                return private_dset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
	}
}
