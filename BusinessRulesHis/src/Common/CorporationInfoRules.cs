/*
 * Business layer for corporation information. Each method opens its own connection and builds a
 * CorporationInfoDAO on it. InsertEntity stamps a new CORPID on every row and inserts them inside
 * a SingleTransaction, committing on success and rolling back on failure. UpdateEntity and the two
 * reads open no transaction. Every method closes its connection in a finally block and rethrows
 * failures as a LogonException.
 */
using Sylatro.Data;
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    public class CorporationInfoRules
    {
       
        public CorporationInfoRules()
        {}
        /// <summary>
        /// 通过传过来的值查询信息
        /// </summary>
        /// <param name="strValue">查询出的信息中的值</param>
        public DataSet FindByCustom(object strValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
            data.Open(); //打开数据库连接
		    CorporationInfoDAO corporationInfoDAO = new CorporationInfoDAO(data);//得到数据库访问类
            try
            {
                // The value is passed to the DAO as an object with no type or null check here.
                return corporationInfoDAO.FindByCustom(strValue);//通过方法FindByCustom()查找到数据库中符合条件的数据集
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);//错误捕获
            }
            finally
            {
                data.Close();//关闭数据库的连接
            }
        }

        /// <summary>
        /// 查询表中所有的数据
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
            data.Open();//打开数据库
            CorporationInfoDAO corporationInfoDAO = new CorporationInfoDAO(data);
            try
            {
                return corporationInfoDAO.FindAll();//查找所有数据
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 向数据库插入数据
        /// </summary>
        public void InsertEntity(DataSet EntityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            CorporationInfoDAO corporationInfoDAO = new CorporationInfoDAO(data);
            tran.Begin();
            try
            {
                // Every row in the first table gets a new CORPID, whatever its RowState, so the
                // caller's values in that column are overwritten.
                foreach (DataRow row in EntityData.Tables[0].Rows)
                {
                             // A separate lookup against T_CORPORATION_INFO is made for each row,
                             // on the connection that holds the transaction. The value is used
                             // without padding.
                             string value = MaxSerialNo.GetMaxSerialNo(data, "T_CORPORATION_INFO");
                             row["CORPID"] = value;
                }       
		         // The insert runs inside the same transaction as the CORPID lookups, so a failure
		         // rolls all of them back.
		         corporationInfoDAO.insertEntity(EntityData);//向数据库插入数据
                //提交事物
                 tran.Commit();
            }
            catch (Exception ex)
            {
				tran.Rollback();//事物回滚
                throw new LogonException(ex.Message,ex);//错误捕获
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 修改数据库中的数据
        /// </summary>
        public void UpdateEntity(DataSet EntityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();    
            data.Open();//打开数据库
            CorporationInfoDAO corporationInfoDAO = new CorporationInfoDAO(data);
            try
            {
                // No transaction is opened here; a failure is only wrapped and rethrown, and
                // nothing is rolled back at this level.
                corporationInfoDAO.updateEntity(EntityData);//修改数据库中的数据
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                data.Close();
            }
            
        }

    }
}
