/*
 * Reads and writes rows of H_CHARGE_TYPE, keyed by CHARGETYPEID, using the RowState of rows in a
 * DataSet's H_CHARGE_TYPE table to decide what to do. Each write builds a SqlStruct holding one
 * statement and a list pairing each placeholder with a column name. It then hands that SqlStruct,
 * with each row, to the IDataAccess given to the constructor, and stops with an exception when a
 * statement reports zero affected rows. Reads fill a new ChargeTypeData under the H_CHARGE_TYPE
 * table name. All five data methods catch any exception and rethrow it as a LogonException with
 * the same message and the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 名称：PaymentModeDAO
    /// 创建时间：2009-06-11
    /// 描述：项目支付方式 数据库访问实体对象
    /// </summary>
    public class PaymentModeDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Every data method calls through this field, so it must be set by the IDataAccess
        /// constructor; the parameterless constructor leaves it null.
        /// </summary>
        private Sylatro.Data.IDataAccess data = null;
        public PaymentModeDAO()
        {
            
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public PaymentModeDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }


        #region 成员方法

        /// <summary>
        /// 新增方法
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                sqlDo.SqlString = "INSERT INTO H_CHARGE_TYPE (CHARGETYPEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,CHARGETYPE,MARK) values (:CHARGETYPEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:CHARGETYPE,:MARK)";
                // Each ParamField pairs a placeholder in the statement with a column name of the
                // same spelling, so adding a column means extending both the statement and this
                // list.
                sqlDo.ParamFields = new ParamField[]{ 
					new ParamField(":CHARGETYPEID", "CHARGETYPEID"),
					new ParamField(":CODENO", "CODENO"),
					new ParamField(":SPELLNO", "SPELLNO"),
					new ParamField(":CUSTOMNO", "CUSTOMNO"),
					new ParamField(":STROKENO", "STROKENO"),
					new ParamField(":CHARGETYPE", "CHARGETYPE"),
					new ParamField(":MARK", "MARK") };
                int result;
                // Only Added rows are inserted. For example, a table holding one Added, one
                // Modified and one Unchanged row yields exactly one INSERT. No transaction is
                // begun here, so rows inserted before a failing row are not undone by this method.
                foreach (DataRow entityRow in entityData.Tables["H_CHARGE_TYPE"].Rows)
                {


                    if (entityRow.RowState == DataRowState.Added)
                    {
                        result = data.ExecuteNonQuery(entityRow, sqlDo);
                        if (result == 0)
                        {
                            // This exception is caught by the handler below and wrapped again, so
                            // the caller sees a LogonException whose inner exception is this one.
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
        /// 编辑方法
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                int result;

                // Loops over the caller's own table rather than a GetChanges copy, so the
                // RejectChanges call below changes row states in the caller's DataSet.
                foreach (DataRow entityRow in entityData.Tables["H_CHARGE_TYPE"].Rows)
                {

                    // sqlDo is shared across rows, and each case sets both SqlString and
                    // ParamFields before executing, so no statement carries over from one row to
                    // the next. Unchanged rows fall to default and are skipped. Added, Deleted and
                    // Modified rows, in that order, give an INSERT, a DELETE and an UPDATE in that
                    // order.
                    switch (entityRow.RowState)
                    {

                        case DataRowState.Added:

                            sqlDo.SqlString = "INSERT INTO H_CHARGE_TYPE (CHARGETYPEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,CHARGETYPE,MARK) values (:CHARGETYPEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:CHARGETYPE,:MARK)";
                            sqlDo.ParamFields = new ParamField[]{ 
					new ParamField(":CHARGETYPEID", "CHARGETYPEID"),
					new ParamField(":CODENO", "CODENO"),
					new ParamField(":SPELLNO", "SPELLNO"),
					new ParamField(":CUSTOMNO", "CUSTOMNO"),
					new ParamField(":STROKENO", "STROKENO"),
					new ParamField(":CHARGETYPE", "CHARGETYPE"),
					new ParamField(":MARK", "MARK") };
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlDo.SqlString = "DELETE FROM H_CHARGE_TYPE WHERE CHARGETYPEID=:CHARGETYPEID";
                            sqlDo.ParamFields = new ParamField[] { 
					new ParamField(":CHARGETYPEID", "CHARGETYPEID") };
                            // A Deleted row exposes no current values, so RejectChanges restores
                            // its original values to supply CHARGETYPEID; the row is left
                            // Unchanged in the caller's table after the DELETE runs.
                            entityRow.RejectChanges();
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }

                            break;
                        case DataRowState.Modified:
                            // CHARGETYPEID appears only in the WHERE clause, so this statement
                            // never changes the key; the parameter list follows the statement's
                            // placeholder order, with the key last.
                            sqlDo.SqlString = "UPDATE H_CHARGE_TYPE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,CHARGETYPE=:CHARGETYPE,MARK=:MARK WHERE CHARGETYPEID=:CHARGETYPEID";
                            sqlDo.ParamFields = new ParamField[] { 
				
					new ParamField(":CODENO", "CODENO"),
					new ParamField(":SPELLNO", "SPELLNO"),
					new ParamField(":CUSTOMNO", "CUSTOMNO"),
					new ParamField(":STROKENO", "STROKENO"),
					new ParamField(":CHARGETYPE", "CHARGETYPE"),
					new ParamField(":MARK", "MARK"),
					new ParamField(":CHARGETYPEID", "CHARGETYPEID") };
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                        default:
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
        /// 删除方法
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                sqlDo.SqlString = "DELETE FROM H_CHARGE_TYPE WHERE CHARGETYPEID=:CHARGETYPEID";
                sqlDo.ParamFields = new ParamField[] { 
					new ParamField(":CHARGETYPEID", "CHARGETYPEID") };
                int result;
                // Every row is deleted regardless of its RowState; a Deleted row can't give its
                // key without RejectChanges first, so it is restored before its delete.
                foreach (DataRow entityRow in entityData.Tables["H_CHARGE_TYPE"].Rows)
                {
                    if (entityRow.RowState == DataRowState.Deleted)
                    {
                        entityRow.RejectChanges();
                    }
                    // A row whose CHARGETYPEID matches nothing in the table, such as one only
                    // added locally, returns 0 and stops the loop at that row.
                    result = data.ExecuteNonQuery(entityRow, sqlDo);
                    if (result == 0)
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
        /// 通过主键返回一行数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();

                string strSql = "";

                strSql = "SELECT H_CHARGE_TYPE.CHARGETYPEID,H_CHARGE_TYPE.CODENO,H_CHARGE_TYPE.SPELLNO,H_CHARGE_TYPE.CUSTOMNO,H_CHARGE_TYPE.STROKENO,H_CHARGE_TYPE.CHARGETYPE,H_CHARGE_TYPE.MARK from H_CHARGE_TYPE WHERE CHARGETYPEID=:CHARGETYPEID";

                QueryParameterCollection colParams = new QueryParameterCollection(1);

                colParams.Add(":CHARGETYPEID", strKeyValue);

                ChargeTypeData dsEntity = new ChargeTypeData();

                // Fills the typed dataset's H_CHARGE_TYPE table; a key with no match still returns
                // the dataset, just without rows.
                data.ExecuteDataset(strSql, colParams, dsEntity, "H_CHARGE_TYPE");
                return dsEntity;


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// 查找对象所有数据（返回所有对象集）
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // Every column and every row, in no set order.
                string strSql = @"SELECT * FROM H_CHARGE_TYPE";
                ChargeTypeData dsEntity = new ChargeTypeData();
                data.ExecuteDataset(strSql, dsEntity, "H_CHARGE_TYPE");
                return dsEntity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
