/*
 * Wraps FormsHeadDAO so that callers can read and write form-head data without managing
 * connections. Each public method gets a new IDataAccess from DataAccessFactory, opens it, calls
 * the DAO and closes it in finally; failures are rethrown as LogonException with the original as
 * inner exception. insertEntity, updateEntity and deleteEntity run the DAO call inside a
 * SingleTransaction that is committed on success and rolled back on failure, while the read
 * methods and both updateBonusMonth overloads use no transaction. Before inserting, insertEntity
 * gives each form-head row the next serial number for its form ID.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityData.His.Performance;
using EntityDAO.His.Performance;


namespace BusinessRules.His.Performance
{
    public class FormsHeadRules
    {
        #region 构造函数
        public FormsHeadRules()
        {
        }
        #endregion

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            // The transaction begins before the serial-number lookups, so those reads and the
            // insert belong to one unit that is rolled back together if anything fails.
            SingleTransaction trxn = new SingleTransaction(da);
            trxn.Begin();
            string formsId = "";
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                string serialMax = "";
                int serialMaxNum=1;
                // The input must contain a table named PER_FORMS_HEAD with FORMSID and SERAILNO
                // columns; SERAILNO is overwritten on every row before the DataSet reaches the
                // DAO.
                foreach (DataRow tmpRow in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {
                    formsId = tmpRow["FORMSID"].ToString();
                    serialMax = dao.FindSerialMax(formsId).ToString();
                    // An empty lookup result means no serial number exists yet for this form, so
                    // numbering starts at 1; otherwise the stored maximum plus one is used, so 4
                    // becomes 5. A value that is not an integer makes Convert.ToInt32 throw and
                    // rolls back the whole insert.
                    if (serialMax == string.Empty || serialMax == "" || serialMax == null)
                    {
                        serialMaxNum = 1;
                    }
                    else
                    {
                        serialMaxNum = Convert.ToInt32(serialMax) + 1;
                    }
                    tmpRow["SERAILNO"] = serialMaxNum;
                }
                // The insert runs once, after every row has its number, and the commit follows
                // only if the insert succeeds.
                dao.insertEntity(entityData);
                trxn.Commit();
            }
            catch (Exception e)
            {
                trxn.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trxn = new SingleTransaction(da);
            trxn.Begin();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                // Passes the DataSet unchanged to the DAO inside its own transaction; the rollback
                // in catch runs before the error is rethrown.
                dao.updateEntity(entityData);
                trxn.Commit();
            }
            catch (Exception e)
            {
                trxn.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trxn = new SingleTransaction(da);
            trxn.Begin();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                // Follows the same transactional pattern as updateEntity: commit after the DAO
                // delete, or roll back and rethrow on failure.
                dao.deleteEntity(entityData);
                trxn.Commit();
            }
            catch (Exception e)
            {
                trxn.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 查找特定主键的数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                // The DataSet is returned from inside try, and finally closes the connection after
                // the DAO returns, so callers receive the data with the connection already closed.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public void DeleteFormsHeadInfo(string formsId, string serialNo)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trxn = new SingleTransaction(da);
            trxn.Begin();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
              
                trxn.Commit();
            }
            catch (Exception e)
            {
                trxn.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 查询主表和子表所有的数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        public DataSet FindFormsAll(object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                return dao.FindFormsAll(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 查询主表和子表所有的数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <param name="type"></param>
        public DataSet FindFormsAccountAll(object strKeyValue,string type)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                return dao.FindFormsAccountAll(strKeyValue, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

         /// <summary>
        /// 保存数据
        /// </summary>
        public void updateBonusMonth(string formsName, string formsHead, string BonusMonth)
         {
             IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
             da.Open();
           
             try
             {
                 FormsHeadDAO dao = new FormsHeadDAO(da);
                 // Updates the bonus month without a SingleTransaction, unlike insertEntity,
                 // updateEntity and deleteEntity, so there is no rollback step here; errors are
                 // still wrapped as LogonException.
                 dao.updateBonusMonth(formsName, formsHead, BonusMonth);
             }
             catch (Exception e)
             {
                 throw new LogonException(e.Message, e);
             }
             finally
             {
                 da.Close();
             }
        }

        /// <summary>
        /// This overload passes only the form name and bonus month to the DAO, with the same
        /// connection handling and no transaction.
        /// </summary>
        public void updateBonusMonth(string formsName,  string BonusMonth)
         {
             IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
             da.Open();
            
             try
             {
                 FormsHeadDAO dao = new FormsHeadDAO(da);
                 dao.updateBonusMonth(formsName,  BonusMonth);
             }
             catch (Exception e)
             {
                 throw new LogonException(e.Message, e);
             }
             finally
             {
                 da.Close();
             }
        }
        /// <summary>
        /// The dates are passed on as the strings received, so their format must be the one the
        /// DAO's FindNuresingSum accepts; the result comes back as a string.
        /// </summary>
        public string FindNuresingSum(string startDaste, string endDate, string itemName, string office)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                return dao.FindNuresingSum(startDaste, endDate, itemName, office);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
         /// <summary>
        /// 查询主表和子表所有的数据
        /// </summary>
        /// <param name="formsID"></param>
        public DataSet FindFormsHeadAllByFormsID(int formsID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                FormsHeadDAO dao = new FormsHeadDAO(da);
                // Takes the form ID as an int, whereas FindFormsAll takes an object key.
                return dao.FindFormsHeadAllByFormsID(formsID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
    }
}
