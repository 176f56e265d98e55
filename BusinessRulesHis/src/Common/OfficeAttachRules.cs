// 版本: 1.0.0 
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common 
{
	/// <summary>
	/// 科室的业务类
	/// </summary>
	public class OfficeAttachRules 
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public OfficeAttachRules()
		{

		}
		/// <summary>
		/// 插入新建数据到数据库中
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
            // Unlike the nation and exclude-type rules, this insert generates no keys. The dataset
            // reaches the DAO exactly as the caller built it, so its key columns hold whatever the
            // caller put in them.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            // The transaction is begun on the connection just opened. Because Open and Begin
            // precede the try, their failures escape without rollback, wrapping or Close.
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				// The DAO is given the same dataAccess as tx, so its work runs on the connection
				// the transaction covers.
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                officeAttachDAO.insertEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex) 
            {
                // Any exception lands here, including one thrown by Commit. The transaction is
                // rolled back, and the error is rethrown as a LogonException carrying the original
                // message and inner exception.
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on every path that reached the try, whether it succeeded
                // or failed.
                dataAccess.Close();                
            }
		}

		/// <summary>
		/// 保存更新数据到数据库中
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void updateEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                // Same sequence as insert, using the DAO's updateEntity: open, begin, write,
                // commit, and on any error roll back and rewrap.
                officeAttachDAO.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex) 
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                // Delete follows the same pattern through the DAO's deleteEntity.
                officeAttachDAO.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex) 
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
		}

		#region override method

		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值,格式: value 或者  value,value2,value3</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            // Read-only: no transaction is begun, so there is nothing to roll back and failures
            // are only wrapped.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                // The key object is passed through untouched. Splitting a comma-separated value,
                // as the summary describes, is left to the DAO.
                return officeAttachDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
            
		}

		/// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="KeyValue">主键数据集合，主键顺序不能调整</param>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                // The ArrayList goes to the DAO as given, so the order of the keys is the order
                // the caller built.
                return officeAttachDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
            
		}

		#endregion

		/// <summary>
		/// 根据操作员工号查询科室附属信息
		/// </summary>
		/// <param name="operatorID">操作员工号</param>
		/// <returns>科室编码、科室名称、附属信息</returns>
		public DataSet FindByOperatorID(string operatorID)
		{
			// Each operator query opens its own connection, so consecutive calls share no session
			// or transaction.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
		
			try
			{
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
				// The operator ID is forwarded without null or empty checks. If the DAO throws on
				// such input, the caller sees it wrapped in a LogonException.
				return officeAttachDAO.FindByOperatorID(operatorID);
			}
				
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据操作员工号查询科室附属信息
		/// </summary>
		/// <param name="operatorID">操作员工号</param>
		/// <returns>科室编码、科室名称、附属信息</returns>
		public DataSet FindByOperatorIDZC(string operatorID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
		
			try
			{
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
				// This differs from FindByOperatorID only in which DAO method runs; the connection
				// handling is the same.
				return officeAttachDAO.FindByOperatorIDZC(operatorID);
			}
				
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 根据操作员工号查询科室附属信息
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="OfficeType">科室类型</param>
        /// <param name="NotEqual">等于true 不等于false</param>
        /// <returns></returns>
		public DataSet FindByOperatorID(string operatorID,string OfficeType,bool NotEqual)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
		
			try
			{
				OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
				// OfficeType and NotEqual reach the DAO unchanged. How the flag selects matching
				// or non-matching office types is decided there, not here.
				return officeAttachDAO.FindByOperatorID(operatorID,OfficeType,NotEqual);
			}
				
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 通过科室ID查询操作员信息
		/// </summary>
		/// <param name="officeID">科室ID</param>
		/// <returns></returns>
        public DataSet FindOperatorInfo(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                // The office ID goes straight to the DAO, and the returned DataSet is handed back
                // after the connection is closed.
                return officeAttachDAO.FindOperatorInfo(officeID);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		/// <summary>
		/// 根据操作员编号检索科室、操作员信息
		/// </summary>
		/// <param name="officeID">操作员编号</param>
		/// <returns></returns>
        public DataSet FindOperatorAndUserInfo(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                // The parameter is named officeID but documented as an operator number; either way
                // it is forwarded unchanged.
                return officeAttachDAO.FindOperatorAndUserInfo(officeID);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		
		/// <summary>
		/// 加载全科室
		/// </summary>
		/// <returns></returns>
        public DataSet GetAllOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeAttachDAO officeAttachDAO = new OfficeAttachDAO(dataAccess);
                // Takes no input and returns whatever the DAO's GetAllOffice yields, read on a
                // fresh connection that finally closes.
                return officeAttachDAO.GetAllOffice();
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
