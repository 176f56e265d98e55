/*
 * Exposes the N04chargekindDAO operations for charge-kind records. Each method opens its own data
 * access from DataAccessFactory.instance and closes it in finally. insertEntity first stamps every
 * row of the DataSet's first table with a new CHARGEKINDID drawn from MaxSerialNo on the same
 * connection, then inserts inside a SingleTransaction. updateEntity and deleteEntity use the same
 * transaction wrapper. The remaining lookups, the counters and DeleteByPrimaryKey run without a
 * transaction. All exceptions are rethrown as LogonException with the original as inner exception.
 */
namespace BusinessRules.His.PatientCase.Report_BaseData
{
    using EntityDAO.His.Common;
    using EntityDAO.His.PatientCase.Report_BaseData;
    using SystemFramework.NewCommon;
    using Sylatro.Data;
    using System;
    using System.Collections;
    using System.Data;

    
    
    
    /// <summary>
    /// N04chargekindRules 的摘要说明。
    /// </summary>
    /// 
    
    public class N04chargekindRules
{
        #region		//对类DataSet和DataTable的增删改

        /// <summary>
        /// 用DataSet增加数据
        /// </summary>
        /// <param name="entityData">数据DataSet</param>
        public void insertEntity(DataSet entityData)
        {
Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
// The transaction begins before any serial number is fetched. Numbering and insert therefore both
// run on this connection after Begin, and a failure in either one reaches the rollback.
Sylatro.Data.SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// Only rows of Tables[0] get new IDs, and any other tables in the DataSet are left
				// alone. An empty table assigns nothing but still reaches the DAO insert.
				foreach(System.Data.DataRow rowcurrent in entityData.Tables[0].Rows)
				{
					// BeginEdit and EndEdit wrap the assignment as a single row edit.
					rowcurrent.BeginEdit();
					// Any existing CHARGEKINDID is overwritten. GetMaxSerialNo is called once per
					// row for the N04chargekind sequence, and its string is left-padded with '0'
					// to 10 characters. For example, "57" becomes "0000000057", while a value
					// already 10 or more characters long is kept as is.
					rowcurrent["CHARGEKINDID"]=MaxSerialNo.GetMaxSerialNo(m_DataAccess,"N04chargekind").PadLeft(10,'0');;
					rowcurrent.EndEdit();
				}

				// The IDs have to be in place before this call, since the DAO receives the rows as
				// they now stand.
				myN04chargekindDao.insertEntity(entityData);
				m_SingleTransaction.Commit();
			}
            catch (Exception ex)
            {
m_SingleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
}
            finally
            {
//	// 关闭数据库链接.
m_DataAccess.Close();
}             
		}
		/// <summary>
		/// DataSet修改数据
		/// </summary>
		/// <param name="entityData">数据DataSet</param>
		public void updateEntity(DataSet entityData)
		{          
Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
Sylatro.Data.SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// Update takes the DataSet as given, with no ID assignment.
				myN04chargekindDao.updateEntity(entityData);
				m_SingleTransaction.Commit();
			}
            catch (Exception ex)
            {
m_SingleTransaction.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
}
            finally
            {
//	// 关闭数据库链接.
m_DataAccess.Close();
}
		}
		/// <summary>
		/// DataSet删除数据
		/// </summary>
		/// <param name="entityData">数据DataSet</param>
		public void deleteEntity(DataSet entityData)
          {
Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
Sylatro.Data.SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// Delete takes the DataSet as given and runs in the same commit-or-rollback
				// wrapper.
				myN04chargekindDao.deleteEntity(entityData);
				m_SingleTransaction.Commit();
			}
            catch (Exception ex)
            {
m_SingleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
}
            finally
            {
//	// 关闭数据库链接.
m_DataAccess.Close();
}
		}
		#endregion		

		#region		//按主键进行查找
		/// <summary>
		/// 按主键来查询数据库并返回DataSet
		/// </summary>
		/// <param name="strKeyValue">主键的值</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{

Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// A single key value is passed as object; the overload below takes an ArrayList of
				// key parts.
				return myN04chargekindDao.FindByPrimaryKey(strKeyValue);
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}
		/// <summary>
        /// 通过复合主键ArrayList查询
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{

Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				return myN04chargekindDao.FindByPrimaryKey(KeyValue);
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}
		#endregion		

		#region		//执行其它查询语句-有数据集返回
		/// <summary>
		/// 执行其它查询语句
		/// </summary>
		/// <param name="Conditon">条件语句</param>
		/// <returns>返回的数据集</returns>
		public DataSet FindAll(string Conditon)
		{

Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// The condition string is forwarded to the DAO unchanged.
				return myN04chargekindDao.FindAll(Conditon);
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}
		#endregion		

		#region		//其它方法-不含有DataSet形式返回值的其它方法，如有其它方法请放置在这里
		/// <summary>
		/// 检查n04chanage_kind表中是否有数据，如果有则返回false,如果没有，则到schanage_kind中取数据，若取到,则返回true
		/// 否则返回false
		/// </summary>
		public bool LoadDataFromSchargeKind()
		{
Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// The DAO's boolean is returned directly. No transaction wraps this call, so this
				// class performs no rollback if it fails.
				return myN04chargekindDao.LoadDataFromSchargeKind();
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}

		/// <summary>
		/// 增加时获取能插入的最大的chargekindid!
		/// </summary>
		public int FindMaxChargeKindID()
		{
Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// The int comes straight from the DAO; insertEntity does not use it and numbers
				// its rows through MaxSerialNo instead.
				return myN04chargekindDao.FindMaxChargeKindID();
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}
		/// <summary>
		/// 按主键进行删除
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// Unlike deleteEntity, this delete runs without a SingleTransaction, so there is
				// no rollback step here; the key is passed through as object.
				myN04chargekindDao.DeleteByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
                m_DataAccess.Close();
            }
		}
		/// <summary>
		/// 查询所有费用种类
		/// </summary>
        public DataSet FindN04ChanageKindAll()
        {
            Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
                // The DataSet is returned as the DAO builds it, read without a transaction.
                return myN04chargekindDao.FindN04ChanageKindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
		
		/// <summary>
		/// 查询所有费用
		/// </summary>
		public DataSet FindAllMedicareChargeKind()
		{
			Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// Same read pattern: a fresh connection with no transaction, closed in finally
				// after the DataSet is returned.
				return myN04chargekindDao.FindAllMedicareChargeKind();
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}
		
		/// <summary>
		/// 按服务对象查询费用种类
		/// </summary>
		public DataSet FindAllByServiceObject(string ServiceObject)
		{
			Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// The service object string is forwarded to the DAO as the only argument.
				return myN04chargekindDao.FindAllByServiceObject(ServiceObject);
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}

		public decimal FindAllowarrearageByChargeKindID(string ChargeKindID)
		{
			Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				N04chargekindDAO myN04chargekindDao = new N04chargekindDAO(m_DataAccess);
				// The decimal for the given charge kind ID comes straight from the DAO.
				return myN04chargekindDao.FindAllowarrearageByChargeKindID(ChargeKindID);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		#endregion
	}
}
