/*
 * Inserts, updates, deletes and reads YB_MEDICINE_INFO rows held in DataSets, with YPBM as the key
 * column. Writes build a SqlStruct whose ParamField pairs each placeholder with a column name,
 * then run it once per DataRow through IDataAccess.ExecuteNonQuery(dr, commandstruct).
 * insertEntity and deleteEntity act on every row of the DataSet's YB_MEDICINE_INFO table whatever
 * its state. updateEntity acts only on changed rows and chooses the statement from each row's
 * RowState. Failures are rethrown as LogonException with the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    ///  YB_MEDICINE_INFO的相关操作
    /// </summary>
    public class YBMedicineInfoKFDAO : IEntityDAO
    {
        /// <summary>
        /// Set by the IDataAccess constructor; the parameterless constructor leaves it null.
        /// </summary>
        private IDataAccess data;

        #region 构造函数
        /// <summary>
        /// 数据库操作
        /// </summary>
        /// <param name="data">数据库操作对象</param>
        public YBMedicineInfoKFDAO(IDataAccess data)
        {
            this.data = data;
        }

        public YBMedicineInfoKFDAO() { }
        #endregion

        #region 添加一个新实体
        /// <summary>
        /// 添加一个新实体
        /// </summary>
        /// <param name="entityData">数据体</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct commandstruct = new SqlStruct();
                commandstruct.SqlString = "INSERT INTO YB_MEDICINE_INFO (YPMC,SFLB,JX,SPELLNO,YPBM) values (@YPMC,@SFLB,@JX,@SPELLNO,@YPBM)";
                commandstruct.ParamFields = new ParamField[] { 
                    new ParamField("@YPMC", "YPMC"),
                    new ParamField("@SFLB", "SFLB"),
                    new ParamField("@JX", "JX"),
                    new ParamField("@SPELLNO", "SPELLNO"),
                    new ParamField("@YPBM", "YPBM")
                };
                // Every row of the table is inserted regardless of RowState. A DataSet without a
                // YB_MEDICINE_INFO table fails here, and rows inserted before a failing row are
                // not undone by this method.
                foreach (DataRow dr in entityData.Tables["YB_MEDICINE_INFO"].Rows)
                {
                    data.ExecuteNonQuery(dr, commandstruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entityData">实体数据</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct commandstruct = new SqlStruct();
                // GetChanges returns null when nothing has changed, hence the early return. It
                // returns a copy, so the state of the rows in entityData is not altered by this
                // method.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                foreach (DataRow dr in changes.Tables["YB_MEDICINE_INFO"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // Same INSERT as insertEntity, used only for rows added since the last
                            // AcceptChanges.
                            commandstruct.SqlString = "INSERT INTO YB_MEDICINE_INFO (YPMC,SFLB,JX,SPELLNO,YPBM) values (@YPMC,@SFLB,@JX,@SPELLNO,@YPBM)"; commandstruct.ParamFields = new ParamField[] { 
                            new ParamField("@YPMC", "YPMC"),
                            new ParamField("@SFLB", "SFLB"),
                            new ParamField("@JX", "JX"),
                            new ParamField("@SPELLNO", "SPELLNO"),
                            new ParamField("@YPBM", "YPBM")
                            };
                            data.ExecuteNonQuery(dr, commandstruct);
                            break;
                        case DataRowState.Deleted:
                            commandstruct.SqlString = "DELETE FROM YB_MEDICINE_INFO WHERE YPBM=@YPBM";
                            commandstruct.ParamFields = new ParamField[] { 
                            new ParamField("@YPBM", "YPBM")
                            };
                            // A deleted row's values cannot be read, so RejectChanges restores its
                            // original values in the changes copy, letting YPBM be bound for the
                            // DELETE.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, commandstruct);
                            break;
                        case DataRowState.Modified:
                            // YPBM serves only as the WHERE key and is not in the SET list.
                            commandstruct.SqlString = "UPDATE YB_MEDICINE_INFO SET YPMC=@YPMC,SFLB=@SFLB,JX=@JX,SPELLNO=@SPELLNO WHERE YPBM=@YPBM";
                            commandstruct.ParamFields = new ParamField[] { 
                             new ParamField("@YPMC", "YPMC"),
                            new ParamField("@SFLB", "SFLB"),
                            new ParamField("@JX", "JX"),
                            new ParamField("@SPELLNO", "SPELLNO"),
                            new ParamField("@YPBM", "YPBM")
                            };
                            data.ExecuteNonQuery(dr, commandstruct);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除实体
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entityData">实体数据</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct commandstruct = new SqlStruct();
                commandstruct.SqlString = "DELETE FROM YB_MEDICINE_INFO WHERE YPBM=@YPBM";
                commandstruct.ParamFields = new ParamField[] { 
                    new ParamField("@YPBM", "YPBM")
                };
                // Deletes by YPBM for every row in the table, whatever its RowState, so the caller
                // supplies exactly the rows to remove.
                foreach (DataRow dr in entityData.Tables["YB_MEDICINE_INFO"].Rows)
                {
                    data.ExecuteNonQuery(dr, commandstruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 通过键查找本表数据
        /// <summary>
        /// 通过键查找本表数据
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct commandstruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection ps;
                YBMedicineInfoKFData entityData = new YBMedicineInfoKFData();
                // The result fills a YBMedicineInfoKFData under the table name YB_MEDICINE_INFO,
                // the same name the write methods look up.
                sqlString = "SELECT YB_MEDICINE_INFO.* from YB_MEDICINE_INFO WHERE YPBM=@YPBM";
                ps = new QueryParameterCollection(1);
                ps.Add("@YPBM", strKeyValue);
                data.ExecuteDataset(sqlString, ps, entityData, "YB_MEDICINE_INFO");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 通过键查找本表数据
        /// <summary>
        /// 通过键查找本表数据
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct commandstruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection ps;
                YBMedicineInfoKFData entityData = new YBMedicineInfoKFData();
                sqlString = "SELECT YB_MEDICINE_INFO.* from YB_MEDICINE_INFO WHERE YPBM=@YPBM";
                ps = new QueryParameterCollection(1);
                // Only the first list element is used as the key. An empty list throws, and the
                // exception is rethrown as LogonException.
                ps.Add("@YPBM", KeyValue[0]);
                data.ExecuteDataset(sqlString, ps, entityData, "YB_MEDICINE_INFO");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查找本表所有数据
        /// <summary>
        /// 查找本表所有数据
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // Returns a plain DataSet rather than a YBMedicineInfoKFData, and passes no table
                // name to ExecuteDataset.
                string sqlString = "SELECT YB_MEDICINE_INFO.* FROM YB_MEDICINE_INFO ";
                DataSet entityData = new DataSet();
                data.ExecuteDataset(sqlString, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        /// <summary>
        /// 直接删除整张表
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                // Removes every row of YB_MEDICINE_INFO with no condition; this method has no way
                // to undo it.
                string sqlString = "DELETE FROM YB_MEDICINE_INFO ";
                data.ExecuteNonQuery(sqlString);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
