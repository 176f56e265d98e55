/*
 * Persists and reads contract unit records in table S_CONTRACTUNIT through an injected IDataAccess
 * object. The write methods walk the rows of a DataSet's S_CONTRACTUNIT table and run one
 * parameterised statement per row. In each statement's ParamField list, every placeholder is
 * paired with the row column of the same name, and a row that reports zero affected rows stops the
 * loop with an exception. The read methods fill a new ContractUnitData set under the table name
 * S_CONTRACTUNIT. Every method rethrows any failure as LogonException, carrying the original
 * message and inner exception, so callers see one exception type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 合同单位实体数据访问层
    /// </summary>
    public class ContractUnitDAO : IEntityDAO
    {
        #region 初始设置

        /// <summary>
        /// Every data method uses this field, and only the one-argument constructor sets it. With
        /// the parameterless constructor it stays null, so each call fails with a
        /// NullReferenceException that the catch blocks rethrow as LogonException.
        /// </summary>
        private IDataAccess data;        

        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ContractUnitDAO()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据访问对象</param>
        public ContractUnitDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// 新增实体数据
        /// </summary>
        /// <param name="entityData">DataSet数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One statement and parameter list serve every row, because each row only supplies
                // new values for the same six placeholders.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO S_CONTRACTUNIT (CONTRACTUNITID,CONTRACTUNIT,CODENO,SPELLNO,CUSTOMNO,STROKENO) " +
                    "VALUES (:CONTRACTUNITID,:CONTRACTUNIT,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO)";
                ParamField[] fields = new ParamField[6];
                fields[0] = new ParamField(":CONTRACTUNITID", "CONTRACTUNITID");
                fields[1] = new ParamField(":CONTRACTUNIT", "CONTRACTUNIT");
                fields[2] = new ParamField(":CODENO", "CODENO");
                fields[3] = new ParamField(":SPELLNO", "SPELLNO");
                fields[4] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                fields[5] = new ParamField(":STROKENO", "STROKENO");
                sqlStruct.ParamFields = fields;

                int result;
                // Rows in any state other than Added are skipped, so unchanged, modified or
                // deleted rows in the same table send no statement here. A set without an
                // S_CONTRACTUNIT table makes the indexer return null and the loop throw.
                foreach (DataRow dr in entityData.Tables["S_CONTRACTUNIT"].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        result = data.ExecuteNonQuery(dr, sqlStruct);
                        // A zero count means the INSERT did not store the row. Rows handled before
                        // it have already been sent, and nothing in this method undoes them.
                        if (result == 0)
                            throw new LogonException("合同单位没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // The LogonException thrown inside the try is caught here as well and wrapped once
                // more with the same message.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新实体数据
        /// </summary>
        /// <param name="entityData">DataSet数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when nothing was added, deleted or modified, so an
                // untouched set sends no statement. Otherwise its copy holds the changed rows, and
                // that copy is what the loop below walks.
                if (entityData.GetChanges() == null) return;

                // This object is reused across rows, so each case below sets both SqlString and
                // ParamFields before executing and never relies on what the previous row left.
                SqlStruct sqlStruct = new SqlStruct();

                ParamField[] fields;

                int result;
                foreach (DataRow dr in entityData.GetChanges().Tables["S_CONTRACTUNIT"].Rows)
                {
                    // Rows in any other state, such as unchanged rows the changes copy may carry,
                    // match no case and are passed over.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            //新增数据
                            sqlStruct.SqlString = "INSERT INTO S_CONTRACTUNIT (CONTRACTUNITID,CONTRACTUNIT,CODENO,SPELLNO,CUSTOMNO,STROKENO) " +
                                 "VALUES (:CONTRACTUNITID,:CONTRACTUNIT,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO)";
                            fields = new ParamField[6];
                            fields[0] = new ParamField(":CONTRACTUNITID", "CONTRACTUNITID");
                            fields[1] = new ParamField(":CONTRACTUNIT", "CONTRACTUNIT");
                            fields[2] = new ParamField(":CODENO", "CODENO");
                            fields[3] = new ParamField(":SPELLNO", "SPELLNO");
                            fields[4] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            fields[5] = new ParamField(":STROKENO", "STROKENO");
                            sqlStruct.ParamFields = fields;

                            result = data.ExecuteNonQuery(dr, sqlStruct);

                            if (result == 0)
                                throw new LogonException("合同单位没有新增成功！");

                            break;
                        case DataRowState.Deleted:
                            //删除数据
                            sqlStruct.SqlString = "DELETE FROM S_CONTRACTUNIT WHERE CONTRACTUNITID=:CONTRACTUNITID";
                            fields = new ParamField[1];
                            fields[0] = new ParamField(":CONTRACTUNITID", "CONTRACTUNITID");
                            sqlStruct.ParamFields = fields;

                            // A Deleted row's current values cannot be read, so RejectChanges
                            // restores its original values and makes CONTRACTUNITID available for
                            // the WHERE clause. The row belongs to the GetChanges copy, so
                            // entityData itself still holds its deleted row.
                            dr.RejectChanges();
                            result = data.ExecuteNonQuery(dr, sqlStruct);

                            if (result == 0)
                                throw new LogonException("合同单位没有删除成功！");
                            break;
                        case DataRowState.Modified:
                            //修改数据
                            sqlStruct.SqlString = "UPDATE S_CONTRACTUNIT SET CONTRACTUNIT=:CONTRACTUNIT,CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO " +
                                            "WHERE CONTRACTUNITID=:CONTRACTUNITID";
                            // The array follows the placeholder order of the statement: the five
                            // SET columns first, then the key used in WHERE.
                            fields = new ParamField[6];
                            fields[0] = new ParamField(":CONTRACTUNIT", "CONTRACTUNIT");
                            fields[1] = new ParamField(":CODENO", "CODENO");
                            fields[2] = new ParamField(":SPELLNO", "SPELLNO");
                            fields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            fields[4] = new ParamField(":STROKENO", "STROKENO");
                            fields[5] = new ParamField(":CONTRACTUNITID", "CONTRACTUNITID");
                            sqlStruct.ParamFields = fields;

                            result = data.ExecuteNonQuery(dr, sqlStruct);
                            if (result == 0)
                                throw new LogonException("合同单位没有更新成功！");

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
        /// 删除实体数据
        /// </summary>
        /// <param name="entityData">DataSet数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM S_CONTRACTUNIT WHERE CONTRACTUNITID=:CONTRACTUNITID";

                ParamField[] fields = new ParamField[1];
                fields[0] = new ParamField(":CONTRACTUNITID", "CONTRACTUNITID");
                sqlStruct.ParamFields = fields;

                int result;
                // Every row of the table is deleted by its CONTRACTUNITID, whatever its RowState.
                // A key that matches no record gives a zero count and stops the loop.
                foreach (DataRow dr in entityData.Tables["S_CONTRACTUNIT"].Rows)
                {
                    result = data.ExecuteNonQuery(dr, sqlStruct);
                    if (result == 0)
                        throw new LogonException("合同单位没有删除成功！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键查询实体数据
        /// </summary>
        /// <param name="strKeyValue">查询值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection parameters;

                EntityData.His.Common.ContractUnitData ds = new ContractUnitData();

                sql = "SELECT S_CONTRACTUNIT.CONTRACTUNITID,S_CONTRACTUNIT.CONTRACTUNIT,S_CONTRACTUNIT.CODENO,S_CONTRACTUNIT.SPELLNO"
                        + ",S_CONTRACTUNIT.CUSTOMNO,S_CONTRACTUNIT.STROKENO FROM S_CONTRACTUNIT WHERE CONTRACTUNITID=:CONTRACTUNITID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":CONTRACTUNITID", strKeyValue);
                // The result is loaded into the typed ContractUnitData under the table name
                // S_CONTRACTUNIT, the same name the write methods look up, so a returned set can
                // be edited and passed back to updateEntity.
                data.ExecuteDataset(sql, parameters, ds, "S_CONTRACTUNIT");

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键查询实体数据
        /// </summary>
        /// <param name="KeyValue">查询值数组</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection parameters;

                EntityData.His.Common.ContractUnitData ds = new ContractUnitData();

                sql = "SELECT S_CONTRACTUNIT.CONTRACTUNITID,S_CONTRACTUNIT.CONTRACTUNIT,S_CONTRACTUNIT.CODENO,S_CONTRACTUNIT.SPELLNO"
                        + ",S_CONTRACTUNIT.CUSTOMNO,S_CONTRACTUNIT.STROKENO FROM S_CONTRACTUNIT WHERE CONTRACTUNITID=:CONTRACTUNITID";
                parameters = new QueryParameterCollection(1);
                // Only the first element is used as the key. An empty list throws
                // ArgumentOutOfRangeException and a null list throws NullReferenceException, and
                // both are rethrown as LogonException.
                parameters.Add(":CONTRACTUNITID", KeyValue[0]);
                data.ExecuteDataset(sql, parameters, ds, "S_CONTRACTUNIT");

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion      

        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // There is no WHERE clause, so every contract unit is read, with the same six
                // columns as the key lookups.
                string strsql = "SELECT CONTRACTUNITID,CONTRACTUNIT,CODENO,SPELLNO,CUSTOMNO,STROKENO FROM S_CONTRACTUNIT ";
                ContractUnitData ds = new ContractUnitData();
                data.ExecuteDataset(strsql, ds, "S_CONTRACTUNIT");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
