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
            IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();

            transManager.Open();
            SingleTransaction trans = new SingleTransaction(transManager);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);

                dali.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                transManager.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();

            transManager.Open();
            SingleTransaction trans = new SingleTransaction(transManager);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);

                dali.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                transManager.Close();
            }
        }
        

        /// <summary>
        /// Deletes the rows in entityData. For a single row by its key pair, deleteRow can be used
        /// instead.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();

            transManager.Open();
            SingleTransaction trans = new SingleTransaction(transManager);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);

                dali.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                transManager.Close();
            }
        }
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <param name="LEECHDOMNO"></param>
        /// <param name="REBATEID"></param>
        public void deleteRow(string LEECHDOMNO, string REBATEID)
        {
            IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();

            transManager.Open();
            SingleTransaction trans = new SingleTransaction(transManager);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);

                dali.deleteRow(LEECHDOMNO, REBATEID);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                transManager.Close();
            }
        }
        

		/// <summary>
		/// Opens a connection without a transaction. The connection is closed in finally even
		/// though the return is inside try.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
			IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();

			transManager.Open();
			try
			{
				EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);

				return dali.FindByPrimaryKey(strKeyValue);

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				transManager.Close();
			}

        }
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();

			transManager.Open();
			try
			{
				EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);

				return dali.FindByPrimaryKey(KeyValue);

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				transManager.Close();
			}
		}

        /// <summary>
        /// 查找所有费用项目成本表中费用
        /// </summary>
        /// <returns></returns>
		public DataSet FindChargeItemCost()
		{
			IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();

			transManager.Open();
			try
			{
				EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);

				return dali.FindChargeItemCost();

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				transManager.Close();
			}
		}

        /// <summary>
        /// 查找所有费用项目
        /// </summary>
        /// <returns></returns>
        public DataSet FindChargeItem()
        {
            IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();
            transManager.Open();
            try
            {
                EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);
                return dali.FindChargeItem();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                transManager.Close();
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
            IDataAccess transManager = DataAccessFactory.instance.CreateDataAccess();
            transManager.Open();
            try
            {
                EntityDAO.His.Common.Codex_CostDAO dali = new EntityDAO.His.Common.Codex_CostDAO(transManager);
                return dali.FindCheckTypeOfItem_Inhos(inhosID, itemID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                transManager.Close();
            }
        }
		#endregion
	}
}
