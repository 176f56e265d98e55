/*
 * Business-layer access to drug-brand records through LeechdomBrandDAO. Each method creates and
 * opens its own connection from DataAccessFactory, builds the DAO on it and closes it in finally.
 * The insert, update and data-set delete methods run inside a SingleTransaction, roll back on any
 * exception and rethrow it as a LogonException. DeleteByPrimaryKey and the reads begin no
 * transaction. Insert gives each row a LEECHDOMBRANDID from MaxSerialNo on the same connection
 * before saving.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common 
{
	public class LeechdomBrandRules
	{
		public LeechdomBrandRules()
		{
		}
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entityData">待操作的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);

                // Every row in the first table gets a new key, whatever its RowState. No Added
                // check is made here, unlike the other insert methods, so any LEECHDOMBRANDID
                // already in the set is replaced.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // The serial number is zero-padded to 10 characters, e.g. "45" becomes
                    // "0000000045"; BeginEdit and EndEdit wrap the single assignment.
                    dr["LEECHDOMBRANDID"] //此处获取品牌的主键

                      = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_BRAND").PadLeft(10, '0');
                    dr.EndEdit();
                }

                // All rows are inserted in one DAO call. If that call throws, the transaction is
                // rolled back, but the keys already written into the rows remain in the caller's
                // data set.
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">待操作的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);
                // No keys are assigned on update; rows reach the DAO with the IDs they already
                // carry.
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">待操作的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {
                // The whole data set goes to the DAO in one call, so all of its deletions commit
                // or roll back together.
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);
                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找该主键对应的记录集
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>查询出的数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);
                // The ArrayList of key values goes to the DAO's ArrayList overload unchanged.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找所有数据
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);
                // Returns the DAO's full listing; no filter is applied in this layer.
                return dao.FindAll();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Unlike deleteEntity, this method begins no SingleTransaction, so this layer does not
            // wrap the DAO call in a commit or rollback. Failures are still rethrown as a
            // LogonException and the connection is closed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);
                dao.DeleteByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按药品编码查询品牌
        /// </summary>
        public DataSet FindByCodeNO(string codeNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LeechdomBrandDAO dao = new LeechdomBrandDAO(dataAccess);
                // Filters brands by the drug code given in codeNO, passed to the DAO unchanged.
                return dao.FindByCodeNO(codeNO);
            }
            catch (System.Exception ex)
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
