/*
 * Business rules for discharge auditing. Writes go through OuthosAuditingDAO and, where the
 * admission audit must change too, InhosAuditingDAO. Both DAOs are bound to one connection and one
 * SingleTransaction, so the two tables commit or roll back together. Reads (the audit record, its
 * detail, total and detail money, date-range figures and type-filtered data) each open a
 * connection, call one DAO method and close it in finally without a transaction. Any exception is
 * rethrown as LogonException with the original message and inner exception, after a rollback
 * wherever a transaction is open. No state is held between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using BusinessRules.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// OuthosAuditingRules 的业务规则提供类
    /// 非http服务用于处理界面需求
    /// 注意:只能被服务类Ws_OuthosAuditingRules所调用.
    /// </summary>
    /// <ClassVersion>1.0.0.0</ClassVersion>  
    public class OuthosAuditingRules
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OuthosAuditingRules()
        { }


        #region 数据修改操作方法

        /// <summary>
        /// 插入新实体数据
        /// </summary>
        /// <param name="entityData">实体结果集</param>
        public void insertEntity(System.Data.DataSet entityData, System.Data.DataSet inhosAuditingData)
        {
            // Discharge rows are inserted first and the admission audit DataSet is updated second,
            // both inside transaction t. inhosAuditingData carries the admission audit rows to
            // rewrite.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction t = new SingleTransaction(dataAccess);
            t.Begin();
            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);
                //插入出院数据
                OuthosAuditingDAOObj.insertEntity(entityData);
                //重写入院数据
                InhosAuditingDAO inhosAuditingDAOObj = new InhosAuditingDAO(dataAccess);
                // If this admission update fails, the discharge insert above is rolled back along
                // with it.
                inhosAuditingDAOObj.updateEntity(inhosAuditingData);
                t.Commit();
            }
            catch (Exception e)
            {
                t.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed whether the commit succeeded or the exception was
                // rethrown.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新实体数据
        /// </summary>
        /// <param name="entityData">实体结果</param>
        public void updateEntity(System.Data.DataSet entityData, System.Data.DataSet inhosAuditingData,bool status)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction t = new SingleTransaction(dataAccess);
            t.Begin();
            try
            {
                // status decides whether the admission audit is rewritten. When true,
                // inhosAuditingData is updated before the discharge rows; when false, it is
                // ignored.
                if(status==true)
                { 
                    InhosAuditingDAO inhosAuditingDAOObj = new InhosAuditingDAO(dataAccess);
                    inhosAuditingDAOObj.updateEntity(inhosAuditingData);                    
                }
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);
                // The discharge rows are updated on every call, in the same transaction as the
                // optional admission update, so a failure here also undoes that admission update.
                OuthosAuditingDAOObj.updateEntity(entityData);
                t.Commit(); 
            }
            catch (Exception e)
            {
                t.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///  删除实体数据.
        /// </summary>
        /// <param name="entityData">实体结果</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction t = new SingleTransaction(dataAccess);
            t.Begin();
            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Only discharge rows are deleted; the admission audit is not changed by this
                // method.
                OuthosAuditingDAOObj.deleteEntity(entityData);
                t.Commit();
            }
            catch (Exception e)
            {
                // The rollback runs before wrapping, so nothing from a failed delete is committed.
                t.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion

        #region 数据访问方法

        /// <summary>
        /// 通过主键获取实体数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // A single-key lookup with no transaction; the connection is closed in finally
                // after the DataSet is returned.
                return OuthosAuditingDAOObj.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 通过主键获取实体数据集
        /// </summary>
        /// <param name="InhosID"></param>
        /// <param name="InhosTimes"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string InhosID, string InhosTimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Composite lookup in which InhosID and InhosTimes are both passed as strings,
                // whereas the lookups below take InhosTimes as an int.
                return OuthosAuditingDAOObj.FindByPrimaryKey(InhosID, InhosTimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 查询出院审核基本信息
        /// </summary>
        /// <param name="InhosID"></param>
        /// <param name="InhosTimes"></param>
        /// <returns></returns>
        public DataSet FindOutAuditingDetail(string InhosID, int InhosTimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Returns the DAO's discharge audit data for one InhosID and InhosTimes pair;
                // nothing is written.
                return OuthosAuditingDAOObj.FindOutAuditingDetail(InhosID, InhosTimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取病人出院审核汇总记录
        /// </summary>
        /// <param name="InhosID"></param>
        /// <param name="InhosTimes"></param>
        /// <returns></returns>
        public DataSet FindTotalMoney(string InhosID, int InhosTimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Totals for the same InhosID and InhosTimes pair, computed in the DAO.
                // FindDetailMoney below takes the same key but calls the DAO's detail query.
                return OuthosAuditingDAOObj.FindTotalMoney(InhosID, InhosTimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取病人出院审核明细记录
        /// </summary>
        /// <param name="InhosID"></param>
        /// <param name="InhosTimes"></param>
        /// <returns></returns>
        public DataSet FindDetailMoney(string InhosID, int InhosTimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Same key and same read-only pattern as FindTotalMoney, but it returns whatever
                // FindDetailMoney yields in the DAO.
                return OuthosAuditingDAOObj.FindDetailMoney(InhosID, InhosTimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 获取总费用统计
        /// </summary>
        /// <param name="Startdate"></param>
        /// <param name="Enddate"></param>
        /// <returns></returns>
        public DataSet GetTotalYP(DateTime Startdate, DateTime Enddate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // The date range is passed as given; whether its bounds are inclusive, and how it
                // is filtered, is decided in the DAO.
                return OuthosAuditingDAOObj.GetTotalYP(Startdate, Enddate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 按类型获取数据
        /// </summary>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public DataSet GetData(string TypeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Filters by TypeID; the parameterless overload below calls the DAO's GetData()
                // instead.
                return OuthosAuditingDAOObj.GetData(TypeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetData()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Same open, call, close pattern as the TypeID overload, but with no filter
                // argument passed to the DAO.
                return OuthosAuditingDAOObj.GetData();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 离院费用查询
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindLeavehosCost(DateTime starttime, DateTime endtime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OuthosAuditingDAO OuthosAuditingDAOObj = new OuthosAuditingDAO(dataAccess);

                // Cost query for a starttime to endtime range, passed to the DAO unchanged and run
                // without a transaction.
                return OuthosAuditingDAOObj.FindLeavehosCost(starttime, endtime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }	
        #endregion
    }

}
