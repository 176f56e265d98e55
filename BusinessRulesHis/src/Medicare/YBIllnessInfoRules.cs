namespace BusinessRules.His.Medicare
{
    using EntityDAO.His.Medicare;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Business rules for insurance illness records: each call opens its own connection, runs one
    /// DAO call and always closes the connection before returning.
    /// </summary>
    public class YBIllnessInfoRules
    {
        public void insertEntity(DataSet entityData)
        {
            // The connection opens before the try, so an Open failure propagates unwrapped and no
            // transaction has begun.
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            SingleTransaction trans = new SingleTransaction(dataObj);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(dataObj).insertEntity(entityData);
                // Commit sits inside the try, so a failed commit is also rolled back and rethrown
                // as LogonException.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // Every failure surfaces as LogonException carrying the original exception as its
                // inner exception, so callers only need to catch that type.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after Commit or Rollback, so the transaction is always finished
                // before the connection goes.
                dataObj.Close();
            }
        }


        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            SingleTransaction trans = new SingleTransaction(dataObj);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(dataObj).updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataObj.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            SingleTransaction trans = new SingleTransaction(dataObj);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(dataObj).deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataObj.Close();
            }
        }

        /// <summary>
        /// Read-only lookups use no transaction; the connection is still closed in finally, even
        /// when the DAO throws.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            try
            {
                return new YBIllnessInfoDAO(dataObj).FindByPrimaryKey(strKeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                dataObj.Close();
            }

         }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            try
            {
                return new YBIllnessInfoDAO(dataObj).FindByPrimaryKey(KeyValue );
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                dataObj.Close();
            }
          }


        /// <summary>
        /// This parameterless overload passes no row data to the DAO, so what it removes rests
        /// entirely on the DAO and runs in one transaction.
        /// </summary>
        public void deleteEntity()
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            SingleTransaction trans = new SingleTransaction(dataObj);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(dataObj).deleteEntity();
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataObj.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            try
            {
                // The DataSet is built before finally closes the connection, so callers get filled
                // data that needs no open connection.
                return new YBIllnessInfoDAO(dataObj).FindAll();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                dataObj.Close();
            }
        }
        /// <summary>
        /// 获取单病种的待选项表的全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindDBZInfo()
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            try
            {
                return new YBIllnessInfoDAO(dataObj).FindDBZInfo();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                dataObj.Close();
            }
        } /// <summary>
        /// 获取疾病筛选项表的全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindSYBXInfo()
        {
            IDataAccess dataObj = DataAccessFactory.instance.CreateDataAccess();
            dataObj.Open();
            try
            {
                return new YBIllnessInfoDAO(dataObj).FindSYBXInfo();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                dataObj.Close();
            }
        }
    }
}
