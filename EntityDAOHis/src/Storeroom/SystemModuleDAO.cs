/*
 * Maintains T_SYSTEM_MODULE rows, with ModuleNO as the lookup key, through an injected
 * IDataAccess. It gets statements from the shared SqlGenerator instead of hand-written SQL. Each
 * write runs once per row of the DataSet's first table. A write that affects zero rows throws, and
 * the catch rewraps the error. updateEntity chooses insert, delete or update by row state and
 * accepts all changes only after every row succeeds.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Storeroom;
namespace EntityDAO.His.Storeroom
{
    public class SystemModuleDAO : IEntityDAO
    {
        private IDataAccess data;
        public SystemModuleDAO(IDataAccess data)
        {
            this.data = data;
        }
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator s = SqlGenerator.Instance();
                SqlStruct sqlStruct = s.GenerateSql(entityData, SqlOperationType.Insert);


                // Tables[0] is used regardless of its name, so the generated statement and the
                // rows must both come from the first table.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    int result = data.ExecuteNonQuery(row, sqlStruct);
                    if (result == 0)
                    {
                        // This exception is caught by the catch below and wrapped again in a
                        // LogonException with the same message.
                        throw new LogonException("插入没有成功");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator s = SqlGenerator.Instance();
                SqlStruct sqlStruct = s.GenerateSql(entityData, SqlOperationType.Delete);

                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    int result = data.ExecuteNonQuery(row, sqlStruct);
                    if (result == 0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = null;
               
                SqlGenerator s = SqlGenerator.Instance();
                int result = 0;
                // Iterates entityData itself rather than a change copy, so Unchanged rows are
                // skipped by the switch.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    switch (row.RowState)
                    {

                        case DataRowState.Added:
                            // A statement is generated again for every row that needs one, rather
                            // than once per operation type.
                            sqlStruct = s.GenerateSql(entityData, SqlOperationType.Insert);
                            result = data.ExecuteNonQuery(row, sqlStruct);
                            if (result == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }

                            break;
                        case DataRowState.Deleted:
                            sqlStruct = s.GenerateSql(entityData, SqlOperationType.Delete);
                            // Restores the original values so the generated DELETE can read the
                            // key; this changes the row state in entityData itself.
                            row.RejectChanges();
                            int resultdelete = data.ExecuteNonQuery(row, sqlStruct);
                            if (resultdelete == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        case DataRowState.Modified:
                            sqlStruct = s.GenerateSql(entityData, SqlOperationType.Update);
                            int resultUpdate = data.ExecuteNonQuery(row, sqlStruct);
                            if (resultUpdate == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                    }
                }
                // Runs only when no row threw, so after a failure the remaining rows keep their
                // states.
                entityData.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// There is no try/catch here, so database errors reach the caller unwrapped rather than as
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            SystemModuleData dataSet = new SystemModuleData();
            QueryParameterCollection paras = new QueryParameterCollection(1);
            paras.Add("@ModuleNO", strKeyValue);
            data.ExecuteDataset("select * from T_SYSTEM_MODULE where ModuleNO=@ModuleNO", paras, dataSet, "T_SYSTEM_MODULE");
            return dataSet;
        }
    }
}
