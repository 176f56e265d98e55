/*
 * Each public method makes a new connection from DataAccessFactory, builds a Codex_CostDAO on it,
 * makes one DAO call and closes the connection. Writes run inside a SingleTransaction on that same
 * connection, while reads run with no transaction. The class has no fields, so calls share no
 * state or transaction and can be made in any order. Read failures are also rethrown as
 * LogonException.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Business rules for charge item costs. Every write is one DAO call in its own transaction,
	/// rolled back and wrapped as a LogonException on failure.
	/// </summary>
	public class Codex_CostRules
	{
        public Codex_CostRules()
        {

		}

		#region Codex_CostSetpublicMethod

        /// <summary>
        /// entityData is handed to the DAO as is. No keys or defaults are filled in here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A fresh IDataAccess is made on every call and never stored, so two calls on one
            // instance never share a connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            // The transaction wraps the same data object that the DAO receives below, which is
            // what puts the DAO's statements inside this transaction.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);

                // The rows go to the DAO unchanged, so which rows are inserted depends on the
                // DataSet's contents and row states as the caller left them.
                dao.insertEntity(entityData);

                // Commit is the last step in try, so if the DAO throws, Commit is skipped and the
                // catch block undoes its work.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback happens before the rethrow. The new exception carries the original
                // message and keeps the original as its inner exception, so callers catch only
                // LogonException.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close is in finally, so the connection is released after both a commit and a
                // rollback.
                data.Close();
            }
        }

        /// <summary>
        /// This follows the same open, begin, DAO call and commit sequence as insertEntity. Only
        /// the DAO method called differs.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);

                // Whatever changes entityData holds are passed as one unit. A failure on any row
                // rolls back the rows already written in this call.
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        

        /// <summary>
        /// Deletes the rows in entityData. For a single row by its key pair, deleteRow can be used
        /// instead.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);

                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <param name="LEECHDOMNO"></param>
        /// <param name="REBATEID"></param>
        public void deleteRow(string LEECHDOMNO, string REBATEID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);

                // Both keys go to the DAO untrimmed and without null checks. What happens with an
                // empty or unknown key pair is decided there.
                dao.deleteRow(LEECHDOMNO, REBATEID);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        

		/// <summary>
		/// Opens a connection without a transaction. The connection is closed in finally even
		/// though the return is inside try.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);

				return dao.FindByPrimaryKey(strKeyValue);

			}
			catch (Exception ex)
			{
				// With no transaction on a read, the only failure handling here is the wrapping.
				// Close still runs in finally.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}

        }
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);

				// The list goes to the DAO unchanged, so the number and order of key values are
				// whatever the caller put in it.
				return dao.FindByPrimaryKey(KeyValue);

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

        /// <summary>
        /// 查找所有费用项目成本表中费用
        /// </summary>
        /// <returns></returns>
		public DataSet FindChargeItemCost()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);

				// There are no arguments and nothing is cached, so each call reads again on a new
				// connection and returns a new DataSet.
				return dao.FindChargeItemCost();

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

        /// <summary>
        /// 查找所有费用项目
        /// </summary>
        /// <returns></returns>
        public DataSet FindChargeItem()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);
                // The returned DataSet is built before finally closes the connection, so the
                // caller gets the data after the connection is already closed.
                return dao.FindChargeItem();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获得病人某个项目是否有检查项目的集合
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public DataSet FindCheckTypeOfItem_Inhos(string inhosID, string itemID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.Codex_CostDAO dao = new EntityDAO.His.Common.Codex_CostDAO(data);
                // inhosID and itemID are passed as given, without trimming. Any matching rules,
                // and the result for no match, belong to the DAO.
                return dao.FindCheckTypeOfItem_Inhos(inhosID, itemID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection closes here on both the return and the throw path of this last
                // lookup.
                data.Close();
            }
        }
		#endregion
	}
}
