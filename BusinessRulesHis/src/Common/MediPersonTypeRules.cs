/*
 * Business-layer access to MediPersonTypeDAO records. Each method creates and opens its own
 * connection from DataAccessFactory, builds the DAO on it and closes it in finally; the three
 * data-set writes run inside a SingleTransaction and rethrow failures as a LogonException.
 * insertEntity gives PERSONTYPEID values to Added rows and then saves through the DAO's
 * updateEntity, so insert and update end in the same DAO call. UpdateTrans reports failure by
 * returning false instead of throwing, and GetMediPersonTypeByName rethrows as a System.Exception
 * instead of a LogonException.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common 
{
	public class MediPersonTypeRules
	{
		public MediPersonTypeRules()
		{
		}
        /// <summary>
        /// 保存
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
                MediPersonTypeDAO dao = new MediPersonTypeDAO(dataAccess);
                string strSerialNO;
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only Added rows get a PERSONTYPEID. The serial number is stored unpadded,
                    // e.g. "12" stays "12".
                    if (dr.RowState == DataRowState.Added)
                    {
                        strSerialNO = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_MEDIPERSON_TYPE");
                        dr["PERSONTYPEID"] = strSerialNO;
                    }
                }
                // The data set goes to the DAO's updateEntity, not to an insert method, with the
                // newly keyed rows still in the Added state alongside any others.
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
        /// 更新
        /// </summary>
        /// <param name="entityData">待操作的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess= DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans=new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {	
                MediPersonTypeDAO dao= new MediPersonTypeDAO(dataAccess);
                // No keys are assigned here, so an Added row reaches the DAO with whatever
                // PERSONTYPEID it already holds.
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch(System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message,ex);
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
			IDataAccess dataAccess= DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction trans=new SingleTransaction(dataAccess);

			trans.Begin();

			try
			{	
				MediPersonTypeDAO dao= new MediPersonTypeDAO(dataAccess);
				dao.deleteEntity(entityData);

				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
        }

        /// <summary>
        /// 查询激励方式
        /// </summary>
        public DataSet GetAll()
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                MediPersonTypeDAO dao = new MediPersonTypeDAO(dataAccess);
                // Reads begin no transaction; the connection is still closed in finally.
                return dao.GetAll();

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
        /// Looks up by rebateID, which goes to the DAO unchanged, and wraps any failure in a
        /// LogonException.
        /// </summary>
        public DataSet getPersonType(string rebateID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                MediPersonTypeDAO dao = new MediPersonTypeDAO(dataAccess);
                return dao.getPersonType(rebateID);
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

        #region 收费系统-药品-激励方案 修改药品信息 更新交易表
        /// <summary>
        /// A false result covers both the DAO returning false and any exception thrown inside the
        /// try. This layer begins no transaction.
        /// </summary>
        public bool UpdateTrans(DataSet ds2)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open runs before the try, so a failure to open the connection reaches the caller as
            // an exception instead of as false.
            dataAccess.Open();
            try
            {
                MediPersonTypeDAO dao = new MediPersonTypeDAO(dataAccess);
                if (dao.UpdateTrans(ds2))
                    return true;
                else return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
        #region 根据激励名称查询药品
        /// <summary>
        /// 根据激励名称查询药品
        /// </summary> 
        public DataSet GetMediPersonTypeByName(string persontype)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();
            try
            {
                MediPersonTypeDAO dao = new MediPersonTypeDAO(dataAccess);
                return dao.GetMediPersonTypeByName(persontype);
            }
            catch (System.Exception ex)

            {

                // Errors here are rethrown as a System.Exception with the original as inner
                // exception, not as a LogonException, so handlers that catch only LogonException
                // do not see them.
                throw new System.Exception(ex.Message, ex);

            }

            finally
            {
                dataAccess.Close();
            }
        }


        #endregion
    }

}
