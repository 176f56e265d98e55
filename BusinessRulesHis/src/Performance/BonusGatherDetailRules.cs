/*
 * Business-layer operations for bonus gather detail data, built on BonusGatherDetailDAO. Most
 * methods get a fresh IDataAccess from the factory, pass it to a new DAO, and close it in a
 * finally block. Insert, update, delete, and the monthly delete by forms name and bonus month run
 * in a SingleTransaction that commits only after the DAO returns and rolls back on error. The
 * DAO-backed reads use no transaction and cast the DAO result to BonusGatherDetailData. An
 * exception from a try block is rethrown as LogonException with the original message and inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Performance;
using EntityDAO.His.Performance;

namespace BusinessRules.His.Performance
{
    public class BonusGatherDetailRules
    {
        public BonusGatherDetailRules()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // The DAO gets the connection this transaction covers, so the insert is committed or
            // rolled back as one unit.
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();

            try
            {
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                m_DAO.insertEntity(entityData);
                m_Tran.Commit();

            }
            catch (Exception e)
            {
                // Rolls back before rewrapping the error; the connection is still closed by
                // finally.
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();

            try
            {
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                m_DAO.updateEntity(entityData);
                // Commit is reached only on a clean return from the DAO; an exception skips it and
                // goes to the rollback.
                m_Tran.Commit();
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            // Opening and beginning happen before the try block, so the catch below covers the DAO
            // call and the commit.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();

            try
            {
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                // The whole DataSet goes to the DAO; as with insert and update, a throw here rolls
                // back the transaction.
                m_DAO.deleteEntity(entityData);

                m_Tran.Commit();
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                BonusGatherDetailData m_Data = new BonusGatherDetailData();
                // Casts the DAO result to BonusGatherDetailData; a result of another type raises
                // InvalidCastException, which is rewrapped as LogonException below.
                m_Data = (BonusGatherDetailData)m_DAO.FindByPrimaryKey(strKeyValue);
                return m_Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }        
        }

        public DataSet FindAll()
        {
            // FindAll opens its own connection, as every method here does; no two calls share a
            // connection.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                BonusGatherDetailData m_Data = new BonusGatherDetailData();
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                // FindAll and Find both return the DAO result after the same cast.
                m_Data = (BonusGatherDetailData)m_DAO.FindAll();
                return m_Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet Find()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                BonusGatherDetailData m_Data = new BonusGatherDetailData();
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                // Takes no arguments, so this layer applies no filter of its own.
                m_Data = (BonusGatherDetailData)m_DAO.Find();
                return m_Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindBonusGather(string AutType, string AccountType)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherDetailData m_Data = new BonusGatherDetailData();
                return m_Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet BonusGatherDetailGroup(string formsName, string bonusMonth)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherDetailData m_Data = new BonusGatherDetailData();
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                // Passes forms name and bonus month to BonusGatherDetailGroup unchanged; no
                // transaction is opened.
                m_Data = (BonusGatherDetailData)m_DAO.BonusGatherDetailGroup(formsName, bonusMonth);
                return m_Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed whether the query returns or throws, so each call holds
                // it only for its own duration.
                m_DataAccess.Close();
            }
        }

        public DataSet FindBonusGatherDetail(string formsName, string bonusMonth)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherDetailData m_Data = new BonusGatherDetailData();
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                // Same inputs as BonusGatherDetailGroup, but returns the DAO's
                // FindBonusGatherDetail result.
                m_Data = (BonusGatherDetailData)m_DAO.FindBonusGatherDetail(formsName, bonusMonth);
                return m_Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据方案名称和奖金月份删除该方案该月汇总情况
        /// </summary>
        /// <param name="formsName"></param>
        /// <param name="bonusMonth"></param>
        public void deleteGatherMonthDetail(string formsName, string bonusMonth)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // Uses the same forms name and bonus month pair as the two queries above, inside a
            // transaction so the delete commits as a whole or not at all.
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();

            try
            {
                BonusGatherDetailDAO m_DAO = new BonusGatherDetailDAO(m_DataAccess);
                m_DAO.deleteGatherMonthDetail(formsName, bonusMonth);
                m_Tran.Commit();

            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }        
        }
    }
}
