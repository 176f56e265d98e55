/*
 * Business-layer operations on consultation records. Each method creates its own connection and a
 * new ConsultationDAO, makes one DAO call and closes the connection in finally. Insert, update and
 * delete of whole DataSets run inside a SingleTransaction that commits on success and rolls back
 * on failure. The targeted writes, stopping a consultation, removing one doctor and closing a
 * consultation, open a connection but begin no SingleTransaction, so this class neither commits
 * nor rolls back for them. The remaining methods are reads keyed by primary key, doctor ID or
 * inpatient number. Each exception raised inside a try comes back as LogonException with the
 * original as its inner exception.
 */
using System;
using System.Data;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessRules.His.Common
{
    //BR层    会诊规则

    public class ConsultationRules
    {
        /// <summary>
        /// The class has no fields; every method works only with the connection it opens itself.
        /// </summary>
        public ConsultationRules() { }

        ///  <summary>
        ///  添加会诊
        ///  </summary>
        ///' <param name="entityData">object (Consultation实体) data to added.</param>
        public void insertEntity(DataSet entityData)
        {
            // The connection is opened before the try, so a connection failure is not wrapped in
            // LogonException.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            // The transaction starts before the DAO is created, so everything the DAO writes in
            // this call belongs to one unit.
            mySingleTransaction.Begin();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // Unlike the rule classes that assign keys, this passes the DataSet to the DAO's
                // insertEntity with no changes at this layer.
                consultationDAO.insertEntity(entityData);
                mySingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so the caller never sees a partial insert from
                // this call.
                mySingleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        ///  <summary>
        ///  更新会诊
        ///  </summary>
        ///' <param name="entityData">object (会诊实体)  data to added.</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // The DataSet is passed to the DAO as-is; which changed rows are written is
                // decided in ConsultationDAO.
                consultationDAO.updateEntity(entityData);
                mySingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                mySingleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 删除会诊
        /// </summary>
        /// <param name="entityData">会诊实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // Deletion shares the transaction pattern above, so a failure partway through is
                // rolled back.
                consultationDAO.deleteEntity(entityData);
                mySingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                mySingleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按主键查找
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>数据集</returns> 
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO mappingTablevalDAO = new ConsultationDAO(dataAccess);
                // A single key object goes to the DAO's object overload; an ArrayList typed as
                // object also lands here.
                return mappingTablevalDAO.FindByPrimaryKey(strKeyValue);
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
        /// 按主键查找
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>数据集</returns> 
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO mappingTablevalDAO = new ConsultationDAO(dataAccess);
                // This is the ArrayList overload, chosen only when the argument's compile-time
                // type is ArrayList.
                return mappingTablevalDAO.FindByPrimaryKey(KeyValue);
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
        /// 按医师编号查询需要会诊的病人
        /// </summary> 
        /// <returns>会诊数据集</returns> 
        public DataSet FindByDoctorID(string doctorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // The doctor ID is passed through without checks, so a null or unknown ID is
                // handled by the DAO.
                return consultationDAO.FindByDoctorID(doctorID);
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
        /// 按医师编号查询该医师参与会诊的病人信息
        /// </summary> 
        /// <returns>会诊数据集</returns> 
        public DataSet FindConsultationPatientInfo(string doctorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // This overload takes only the doctor ID; the two-argument overload below also
                // passes a bool flag to the DAO.
                return consultationDAO.FindConsultationPatientInfo(doctorID);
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
        /// 会诊终止
        /// </summary>
        /// <param name="doctorid">医师编号</param>
        /// <param name="inhosid">住院号</param>
        public void StopConsultation(string doctorid, string inhosid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // No SingleTransaction is begun here, so this DAO call is neither committed nor
                // rolled back by this method.
                consultationDAO.StopConsultation(doctorid, inhosid);

            }
            catch (Exception ex)
            {
                // Even without a transaction, failures are still wrapped as LogonException, and
                // the finally block still closes the connection.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 按医师编号查询该医师参与会诊的病人信息
        /// </summary> 
        /// <returns>会诊数据集</returns> 
        public DataSet FindConsultationPatientInfo(string doctorID,bool IsChargeDoctor)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // The IsChargeDoctor flag is forwarded unchanged; its effect on the query lies in
                // ConsultationDAO.
                return consultationDAO.FindConsultationPatientInfo(doctorID, IsChargeDoctor);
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
        /// 按inhosid查询该病人会诊医师
        /// </summary> 
        /// <returns>会诊数据集</returns> 
        public DataSet FindConsultDoctors(string inhosid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // The inpatient number is the only filter handed to the DAO, and a connection is
                // opened and closed for this single read.
                return consultationDAO.FindConsultDoctors(inhosid);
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
        /// 删除指定病人的指定医师
        /// </summary> 
        public void DeleteDoctor(string doctorid,string inhosid,string padrecordno)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // All three identifiers go to the DAO together. As with StopConsultation, this
                // write is not wrapped in a SingleTransaction here.
                consultationDAO.DeleteDoctor(doctorid, inhosid,padrecordno);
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
        /// Closes the consultation for one inpatient number through the DAO, with a connection per
        /// call and no transaction begun in this method.
        /// </summary>
        public void CloseConsult(string inhosid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ConsultationDAO consultationDAO = new ConsultationDAO(dataAccess);
                // If the DAO throws, the exception is wrapped as LogonException; no rollback is
                // issued because no transaction was begun.
                consultationDAO.CloseConsult(inhosid);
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
