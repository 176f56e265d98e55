/*
 * Wraps CaseDAO so that each public call opens its own IDataAccess, hands it to a new CaseDAO and
 * closes it in a finally block, with no connection or DAO kept in fields or shared between calls.
 * The three DataSet write methods run inside a SingleTransaction that commits after the DAO
 * returns and rolls back on any exception; the lookups and DeleteByPrimaryKey use the open
 * connection alone. insertEntity first stamps new CASEID values onto added rows, then passes the
 * whole DataSet to the DAO. Failures reach the caller as a LogonException carrying the original
 * message, with the original exception as its inner exception.
 */
using EntityDAO.His.Common;
using EntityDAO.His.Infection;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Infection
{
	public class CaseRules
	{
		/// <summary>
		/// Only rows in Tables[0] whose RowState is Added get a fresh CASEID; modified, deleted or
		/// unchanged rows keep theirs, and other tables are not touched. For example, a table with
		/// two added rows and one modified row draws two serial numbers.
		/// </summary>
		public  void insertEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try
			{
                // The DAO is built on the same data the transaction began on, so its writes commit
                // or roll back with it.
                EntityDAO.His.Infection.CaseDAO dao = new EntityDAO.His.Infection.CaseDAO(data);
                string id=string.Empty;
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        // Drawn inside the transaction on the same data, so numbers taken for a
                        // failed batch are rolled back with it.
                        id = MaxSerialNo.GetMaxSerialNo(data, "IF_CASE");
                        dr["CASEID"] = id;
                    }

                }
				
                // The DAO gets the whole DataSet after numbering, so the added rows already carry
                // their new CASEID values; an empty table draws no numbers but still reaches this
                // call.
                dao.insertEntity(entityData);
				transaction.Commit();
			}
			catch (Exception err)
			{
				// Rollback comes before the rethrow, so the DAO writes and the drawn numbers are
				// undone before the caller sees the error.
				transaction.Rollback();
				throw new LogonException(err.Message, err);
			}
			finally
			{
				// Runs after Commit or after the rethrow, so the connection opened for this call
				// is closed on both paths.
				data.Close();
			}
		}
		/// <summary>
		/// Passes the DataSet through unchanged; which rows are written is decided by CaseDAO.
		/// </summary>
		public  void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try
			{
				CaseDAO dao = new CaseDAO(data);
				dao.updateEntity(entityData);
				transaction.Commit();
			}
			catch (Exception err)
			{
				transaction.Rollback();
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
		}
		public  void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try
			{
				CaseDAO dao = new CaseDAO(data);
				dao.deleteEntity(entityData);
				transaction.Commit();
			}
			catch (Exception err)
			{
				transaction.Rollback();
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// Read-only lookup with no transaction. myData is assigned only inside try, and a failure
		/// throws instead of returning, so the return is reached only with the DAO result.
		/// </summary>
		public  DataSet FindByPrimaryKey(object strKeyValue)
		{
			DataSet myData;
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				CaseDAO dao = new CaseDAO(data);
				myData = dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
			return myData;
		}

		/// <summary>
		/// Same as the single-key overload, but forwards an ArrayList of key values to the matching
		/// DAO overload.
		/// </summary>
		public  DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			DataSet myData;
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				CaseDAO dao = new CaseDAO(data);
				myData = dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
			return myData;
		}

		public  DataSet FindAll()
		{
			DataSet myData;
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				CaseDAO dao = new CaseDAO(data);
				myData = dao.FindAll();
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
			return myData;
		}

		/// <summary>
		/// Unlike deleteEntity, this delete runs without a SingleTransaction, so the DAO call is
		/// not wrapped in Begin, Commit or Rollback.
		/// </summary>
		public  void DeleteByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				CaseDAO dao = new CaseDAO(data);
				dao.DeleteByPrimaryKey(strKeyValue);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
		}


        /// <summary>
        /// 通过报告卡类型(门诊，住院，死亡)查找病例信息
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>数据集</returns>
        public DataSet FindByCaseType(int type)
        {
            DataSet myData;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                CaseDAO dao = new CaseDAO(data);
                // The type code is passed to the DAO as given, with no range check here.
                myData = dao.FindByCaseType(type);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
            return myData;
            
            
        }

        /// <summary>
        /// 通过报告卡类型(门诊，住院，死亡)查找报告卡所对应的病例
        /// </summary>
        /// <param name="rid">报告卡ID</param>
        /// <param name="type">类型</param>
        /// <returns>病例记录集</returns>
        public DataSet FindByReportID(int rid,int type)
        {
            DataSet myData;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                CaseDAO dao = new CaseDAO(data);
                // The report ID and type both go to the DAO unchanged, and the connection closes
                // before the result is returned.
                myData = dao.FindByReportID(rid, type);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
            return myData;
        }
	}
}
