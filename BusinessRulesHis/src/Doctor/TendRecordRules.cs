/*
 * Exposes TendRecordDAO operations plus one InHosRecordDAO query, and each call opens a
 * DataAccessFactory connection and closes it in finally. Insert and update overwrite OPERATEDATE
 * on every row of the first table with the current local time, then hand the DataSet to the DAO.
 * Both run inside a SingleTransaction that commits or rolls back as a whole; delete uses the same
 * transaction but leaves the rows untouched. Reads run without a transaction, and every method
 * rewraps failures as LogonException with the original as the inner exception.
 */
using System;
using defCollection=System.Collections;
using defData=System.Data;
using EntityDAO.His.Doctor;
using EntityDAO.His;
using EntityDAO.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// The class holds no fields, so results do not depend on whether one instance is reused or a
    /// new one is made per call.
    /// </summary>
    public class TendRecordRules
    {
        #region

        public TendRecordRules()
        {
        }
        public void insertEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                // The DAO shares dataAccess with the transaction, and the timestamp loop runs
                // inside try. An empty Tables collection or a missing OPERATEDATE column therefore
                // rolls back and surfaces as LogonException.
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                foreach (defData.DataRow myRow in entityData.Tables[0].Rows)
                {
                    // DateTime.Now is read once per row, so rows in one call can differ by a few
                    // ticks, and any OPERATEDATE supplied by the caller is overwritten.
                    myRow["OPERATEDATE"] = DateTime.Now;
                }
                myTendRecordDAO.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public void updateEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                // Assigning OPERATEDATE turns every Unchanged row into Modified, while Added rows
                // stay Added, so every row of the first table reaches the DAO as changed. A row
                // already in Deleted state cannot be assigned; the resulting exception rolls the
                // update back.
                foreach (defData.DataRow myRow in entityData.Tables[0].Rows)
                {
                    myRow["OPERATEDATE"] = DateTime.Now;
                }
                myTendRecordDAO.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public void deleteEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                // Delete leaves OPERATEDATE untouched and passes the DataSet to the DAO as
                // received.
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                myTendRecordDAO.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// This is a single-key read without a transaction; the connection closes in finally once
        /// the return value has been computed.
        /// </summary>
        public defData.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindByPrimaryKey(strKeyValue);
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
        /// This overload forwards the ArrayList of key values unchanged to the DAO.
        /// </summary>
        public defData.DataSet FindByPrimaryKey(defCollection.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindByPrimaryKey(KeyValue);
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
        /// 获取本科病人
        /// </summary>
        public defData.DataSet FindOfficePatient(string InHosOffice)
        {
            // Unlike the rest of the class, this query goes through InHosRecordDAO, passing the
            // office code unchanged and returning its DataSet.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                InHosRecordDAO inHosRecordDAO = new InHosRecordDAO(dataAccess);
                return inHosRecordDAO.FindOfficePatient(InHosOffice);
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
        /// 按住院号和日期查询体征录入信息
        /// </summary>
        /// <param name="isInHos">是否是住院药历</param>
        public defData.DataSet FindTendInfoByInHosIdTendDate(string inHosId, DateTime TendDate, bool isInHos)
        {
            // No branching on isInHos happens here; all three arguments are passed through
            // unchanged to the DAO query.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindTendInfoByInHosIdTendDate(inHosId, TendDate, isInHos);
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
        /// 按住院号和是否在大科状态查询体征录入信息（In:本科，Out:转出科）
        /// </summary>
        public defData.DataSet FindTendInfoByInHosId(string inHosId, int currentInHosMark)
        {
            // The int form passes one mark value, while the overload below passes a string array
            // to the DAO's array overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindTendInfoByInHosId(inHosId, currentInHosMark);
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
        /// The array is neither checked nor copied here before being handed to the DAO.
        /// </summary>
        public defData.DataSet FindTendInfoByInHosId(string inHosId, string[] currentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindTendInfoByInHosId(inHosId, currentInHosMark);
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
        /// 按住院号查询本科和转出科的体征录入信息
        /// </summary>
        public defData.DataSet FindTendInfoByInHosId_InOut(string inHosId)
        {
            // Only the patient id is given, and it goes to the DAO's _InOut variant with no other
            // parameters added here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindTendInfoByInHosId_InOut(inHosId);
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
        /// 按科室查询本科和转出科的体征录入信息
        /// </summary>
        public defData.DataSet FindTendInfoByOffice_InOut(string OfficeID)
        {
            // Works like FindTendInfoByInHosId_InOut but is keyed by OfficeID, which is passed
            // unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindTendInfoByOffice_InOut(OfficeID);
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
        /// 按住院号查询上次体重
        /// </summary>
        public string FindWeightByInhosid(string avoirdupois)
        {
            // The single string argument, named avoirdupois, is handed unchanged to the DAO's
            // FindWeightByInhosid, and the DAO's string result is returned directly.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                TendRecordDAO myTendRecordDAO = new TendRecordDAO(dataAccess);
                return myTendRecordDAO.FindWeightByInhosid(avoirdupois);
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
