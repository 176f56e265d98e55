/*
 * Reads and writes rows of the H_RELATION table through the IDataAccess held in data. Each write
 * method walks the H_RELATION table of the DataSet it is given and runs one parameterised
 * statement per row. ParamField pairs map each placeholder to the row column that supplies its
 * value. When a write affects zero rows it is treated as a failure, and every method rethrows any
 * exception as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;


namespace EntityDAO.His.Common
{
    /// <summary>
    /// 数据访问: SocietyRelationDAO 社会关系
    /// </summary>
    public class SocietyRelationDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Shared by every method and set only by the one-argument constructor.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any later call that reaches the database throws, and the method
        /// reports this as a LogonException.
        /// </summary>
        public SocietyRelationDAO()
        {
        }

        public SocietyRelationDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Writes only rows in Added state. Unchanged, modified and deleted rows are skipped, so a
        /// DataSet with no added rows runs no SQL.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"INSERT INTO H_RELATION (RELATIONID,CODENO,SPELLNO,CUSTOMNO,STROKENO,RELATION) values (:RELATIONID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:RELATION)";
                sqlStruct.ParamFields = new ParamField[]{ 
				new ParamField(":RELATIONID", "RELATIONID") ,
				new ParamField(":CODENO", "CODENO") ,
				new ParamField(":SPELLNO", "SPELLNO") ,
				new ParamField(":CUSTOMNO", "CUSTOMNO") ,
				new ParamField(":STROKENO", "STROKENO") ,
				new ParamField(":RELATION", "RELATION") };

                // If the DataSet has no table named H_RELATION, the name indexer returns null and
                // reading Rows throws, which the catch below wraps.
                foreach (DataRow row in entityData.Tables["H_RELATION"].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        int upNum = data.ExecuteNonQuery(row, sqlStruct);
                        // A zero count stops the loop with an exception, so later rows are not
                        // attempted.
                        if (upNum == 0)
                            throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Chooses SQL by each row's state: Added gives INSERT, Deleted gives DELETE by RELATIONID,
        /// and Modified gives UPDATE. Unchanged rows match no case and are skipped. One SqlStruct
        /// is reused, and each case resets both its text and its parameters before running.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                foreach (DataRow row in entityData.Tables["H_RELATION"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = @"INSERT INTO H_RELATION (RELATIONID,CODENO,SPELLNO,CUSTOMNO,STROKENO,RELATION) values (:RELATIONID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:RELATION)";
                            sqlStruct.ParamFields = new ParamField[]{ 
				new ParamField(":RELATIONID", "RELATIONID") ,
				new ParamField(":CODENO", "CODENO") ,
				new ParamField(":SPELLNO", "SPELLNO") ,
				new ParamField(":CUSTOMNO", "CUSTOMNO") ,
				new ParamField(":STROKENO", "STROKENO") ,
				new ParamField(":RELATION", "RELATION") };
                            int upNum1 = data.ExecuteNonQuery(row, sqlStruct);
                            if (upNum1 == 0)
                                throw new LogonException("记录没有新增成功！");
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = @"DELETE FROM H_RELATION WHERE RELATIONID=:RELATIONID";
                            sqlStruct.ParamFields = new ParamField[]{ 
				new ParamField(":RELATIONID", "RELATIONID") };
                            // Values of a row in Deleted state cannot be read through the normal
                            // accessors. RejectChanges restores the original values so RELATIONID
                            // can be bound. It also puts the row back to Unchanged in the caller's
                            // DataSet, so the row remains in the table after the delete runs.
                            row.RejectChanges();
                            int upNum2 = data.ExecuteNonQuery(row, sqlStruct);
                            if (upNum2 == 0)
                                throw new LogonException("记录没有删除成功！");
                            break;
                        case DataRowState.Modified:
                            sqlStruct.SqlString = @"UPDATE H_RELATION SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,RELATION=:RELATION WHERE RELATIONID=:RELATIONID";
                            // The parameters follow the order of the placeholders in the
                            // statement, so RELATIONID comes last to match the WHERE clause.
                            sqlStruct.ParamFields = new ParamField[]{ 
				new ParamField(":CODENO", "CODENO") ,
				new ParamField(":SPELLNO", "SPELLNO") ,
				new ParamField(":CUSTOMNO", "CUSTOMNO") ,
				new ParamField(":STROKENO", "STROKENO") ,
				new ParamField(":RELATION", "RELATION") ,
				new ParamField(":RELATIONID", "RELATIONID") };
                            int upNum3 = data.ExecuteNonQuery(row, sqlStruct);
                            if (upNum3 == 0)
                                throw new LogonException("记录没有更新成功！");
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
        /// Unlike updateEntity, this issues a DELETE for every row in the table whatever its
        /// RowState. Each row is keyed only by RELATIONID.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"DELETE FROM H_RELATION WHERE RELATIONID=:RELATIONID";
                sqlStruct.ParamFields = new ParamField[]{ 
				new ParamField(":RELATIONID", "RELATIONID") };

                foreach (DataRow row in entityData.Tables["H_RELATION"].Rows)
                {
                    int upNum = data.ExecuteNonQuery(row, sqlStruct);
                    // If a RELATIONID matches no stored record, zero rows are affected, and the
                    // exception stops deletion of the remaining rows.
                    if (upNum == 0)
                        throw new LogonException("记录没有删除成功！");
                } 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fills the typed SocietyRelationData's H_RELATION table with the rows whose RELATIONID
        /// equals strKeyValue, binding the key as a parameter rather than splicing it into the SQL
        /// text.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection collection;
                EntityData.His.Common.SocietyRelationData entityDataObj = new EntityData.His.Common.SocietyRelationData();
                sqlString = @"SELECT H_RELATION.RELATIONID,H_RELATION.CODENO,H_RELATION.SPELLNO,H_RELATION.CUSTOMNO,H_RELATION.STROKENO,H_RELATION.RELATION from H_RELATION WHERE RELATIONID=:RELATIONID";
                collection = new QueryParameterCollection(1);
                collection.Add(":RELATIONID", strKeyValue);
                data.ExecuteDataset(sqlString, collection, entityDataObj, "H_RELATION");
                return entityDataObj;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads every column of every stored row into the H_RELATION table of a new typed
        /// SocietyRelationData.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string sqlText = "SELECT * FROM H_RELATION";
                EntityData.His.Common.SocietyRelationData entityData = new EntityData.His.Common.SocietyRelationData();
                data.ExecuteDataset(sqlText, entityData, "H_RELATION");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 根据关系查询信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNameByDistinct()
        {
            try
            {
                string sqlText = string.Empty;
                DataSet ds = new DataSet();
                sqlText = "select Distinct RELATION from H_RELATION ";
                // The cast on null tells the compiler which ExecuteDataset overload to use for a
                // query with no parameters. The result goes into a plain, untyped DataSet rather
                // than SocietyRelationData.
                data.ExecuteDataset(sqlText, (QueryParameterCollection)null, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
