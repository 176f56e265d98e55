/*
 * Business-rule wrapper around EffectCheckDAO. Each method opens its own data access, runs writes
 * in a SingleTransaction that commits on success or rolls back and rethrows as LogonException, and
 * closes the connection in finally. Insertion is the only step with logic of its own: new rows are
 * given an EFFECTCHECKID from the shared serial-number generator before the DAO insert, inside the
 * same transaction. Reads skip the transaction but wrap errors the same way.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityData.His.Inpatient;
using BusinessRules.His.Inpatient;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Operation
{
    /// <summary>
    ///EffectCheckRule 的摘要说明
    /// </summary>
    public class EffectCheckRules
    {
        /// <summary>
        /// Holds no fields; every method creates and closes its own connection.
        /// </summary>
        public EffectCheckRules()
        {
        }

        /// <summary>
        /// 插入
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.EffectCheckDAO dao = new EntityDAO.His.Operation.EffectCheckDAO(m_objIDataAccess);
                string id = "";
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a new id; other rows keep whatever id they
                    // carry.
                    if (dr.RowState == System.Data.DataRowState.Added)
                    {
                        // A serial number is drawn for each new row on the open connection, under
                        // the O_EFFECTCHECK key.
                        id = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(m_objIDataAccess, "O_EFFECTCHECK");
                        // PadLeft widens the id to five characters with leading zeros, so 42
                        // becomes 00042. Values that are already five or more characters long stay
                        // as they are.
                        id = id.PadLeft(5, '0');
                        dr["EFFECTCHECKID"] = id;
                    }
                }
                // The insert runs only after all ids are assigned, in the same transaction.
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 修改
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans=new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.EffectCheckDAO dao = new EntityDAO.His.Operation.EffectCheckDAO(m_objIDataAccess);
                
                // Saves the rows unchanged; no ids are assigned here.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans=new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.EffectCheckDAO dao = new EntityDAO.His.Operation.EffectCheckDAO(m_objIDataAccess);
                
                // Deletes the given rows; any failure rolls back the whole batch.
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 按主键查找
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.EffectCheckDAO dao = new EntityDAO.His.Operation.EffectCheckDAO(m_objIDataAccess);
          
                // Read-only lookup with no transaction; errors are rethrown as LogonException.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }

        /// <summary>
        /// 按主键查找
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.EffectCheckDAO dao = new EntityDAO.His.Operation.EffectCheckDAO(m_objIDataAccess);

                // Overload taking several key values, passed unchanged to the DAO.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 查找所有
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.EffectCheckDAO dao = new EntityDAO.His.Operation.EffectCheckDAO(m_objIDataAccess);

                // Returns every record the DAO loads, with no filter.
                return dao.FindAll();
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }

            finally
            {
                m_objIDataAccess.Close();
            }

        }

    }
}
