/*
 * Maintains role records through RoleDAO and keeps each role's data privileges in step. Inserting
 * a role also creates one RoleDataPriv row with value 0 for every DataPriv entry. Deleting a role
 * through updateEntity first removes its RoleDataPriv rows. Every method opens its own data access
 * from the factory and closes it in finally. The write methods run their DAO calls inside one
 * SingleTransaction on that connection, so role rows and privilege rows commit or roll back
 * together, and failures are rethrown as LogonException with the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityData.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 角色权限规则类
    /// </summary>
    public class RoleRules
    {
        /// <summary>
        /// 模型默认构造函数
        /// </summary>
        public RoleRules()
        {
        }
        /// <summary>
        /// 新增单条记录
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // This is loaded on the first added row and then shared by every added row, so the
            // privilege rows of all new roles go into one DataSet and one save.
            RoleDataPrivData privdata = null;

            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            RoleDataPrivDAO m_RoleDataPrivDAO = new RoleDataPrivDAO(m_DataAccess);

            DataPrivDAO dtPrivDao = new DataPrivDAO(m_DataAccess);
            // The privilege catalogue is read before the transaction begins, on the same
            // connection; its rows decide which privilege rows each new role gets.
            DataPrivData dtPrivData = (DataPrivData)dtPrivDao.FindAll();

            SingleTransaction m_SingleTran = new SingleTransaction(m_DataAccess);
            m_SingleTran.Begin();
            try
            {
                RoleDAO m_RoleDAO = new RoleDAO(m_DataAccess);


                //考虑到添加多行的问题
                string strMaxSerialNo;

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        // Each added row takes its own serial number for T_ROLE, padded to at
                        // least four characters: "7" becomes "0007", while "12345" stays as it is.
                        strMaxSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(m_DataAccess, "T_ROLE");
                        strMaxSerialNo = strMaxSerialNo.PadLeft(4, '0');

                        dr["ROLEID"] = strMaxSerialNo;
                        //查找该角色现有权限
                        if (privdata == null)
                            privdata = (RoleDataPrivData)m_RoleDataPrivDAO.FindARoleDataPriv((object)strMaxSerialNo);
                        //填充权限数据
                        foreach (DataRow drDataPriv in dtPrivData.Tables[0].Rows)
                        {
                            // privdata was loaded once, with the first new ROLEID, which gives a
                            // DataSet of the right shape, and later new roles append to it. With 5
                            // catalogue entries and 2 new roles, 10 rows are added, each with
                            // PRIVID copied from PRIVILEGEID and PRIVVALUE 0.
                            DataRow drPriv = privdata.Tables[0].NewRow();
                            drPriv["ROLEID"] = strMaxSerialNo;
                            drPriv["PRIVID"] = drDataPriv["PRIVILEGEID"];
                            drPriv["PRIVVALUE"] = 0;
                            privdata.Tables[0].Rows.Add(drPriv);
                        }
                    }
                }

                // The whole DataSet, including rows in states other than Added, goes to
                // RoleDAO.updateEntity. The role rows are written before the privilege rows, both
                // inside the same transaction.
                m_RoleDAO.updateEntity(entityData);

                m_RoleDataPrivDAO.updateEntity(privdata);

                m_SingleTran.Commit();
            }
            catch (Exception ex)
            {
                m_SingleTran.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 修改单条记录
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // This is loaded afresh for each deleted role, not shared as in insertEntity.
            RoleDataPrivData privdata;
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            RoleDataPrivDAO m_RoleDataPrivDAO = new RoleDataPrivDAO(m_DataAccess);

            SingleTransaction m_SingleTran = new SingleTransaction(m_DataAccess);
            m_SingleTran.Begin();
            try
            {
                RoleDAO m_RoleDAO = new RoleDAO(m_DataAccess);


                string strOldKeyValue;

                // Only Deleted rows are handled in this loop. Added and Modified rows go straight
                // to RoleDAO.updateEntity below; they get no ROLEID and no privilege rows, which
                // only insertEntity creates.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // A deleted row has no Current version, so the key is read from the
                        // Original version.
                        strOldKeyValue = dr["ROLEID", DataRowVersion.Original].ToString();
                        //查找该角色现有权限
                        privdata = (RoleDataPrivData)m_RoleDataPrivDAO.FindARoleDataPriv((object)strOldKeyValue);
                        //删除该角色所有权限
                        foreach (DataRow drDataPriv in privdata.Tables[0].Rows)
                        {
                            // The freshly loaded rows are unchanged, so Delete only marks them
                            // Deleted and leaves them in the collection being iterated; the save
                            // on the next line carries those deletions.
                            drDataPriv.Delete();
                        }
                        m_RoleDataPrivDAO.updateEntity(privdata);

                    }
                }

                // The privileges of deleted roles are saved before the role rows themselves, all
                // within the same transaction.
                m_RoleDAO.updateEntity(entityData);

                m_SingleTran.Commit();
            }
            catch (Exception ex)
            {
                m_SingleTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 删除单条记录
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            SingleTransaction m_SingleTran = new SingleTransaction(m_DataAccess);
            m_SingleTran.Begin();
            try
            {
                RoleDAO m_RoleDAO = new RoleDAO(m_DataAccess);
                // Unlike deletion through updateEntity, this path does no RoleDataPriv cleanup for
                // the deleted roles.
                m_RoleDAO.deleteEntity(entityData);

                m_SingleTran.Commit();
            }
            catch (Exception ex)
            {
                m_SingleTran.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 由关键字获取单条记录
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                RoleDAO m_RoleDAO = new RoleDAO(m_DataAccess);
                // Reads open no transaction, and the connection is closed in finally.
                return m_RoleDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 由关键字获取单条记录
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                RoleDAO m_RoleDAO = new RoleDAO(m_DataAccess);
                // Same as the object overload, but with the whole ArrayList of key values.
                return m_RoleDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }



        /// <summary>
        /// 返回所有记录
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                RoleDAO m_RoleDAO = new RoleDAO(m_DataAccess);
                // The DataSet is taken from the DAO and returned; the connection is still closed
                // in finally.
                DataSet ds = m_RoleDAO.FindAll();
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
    }
}
