using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ClinicDoctor
{
	/// <summary>
	/// Business rules for outpatient doctor diagnoses. Writes that take a DataSet run in their own
	/// transaction with rollback. Reads and DeleteByPrimaryKey open a connection without a
	/// transaction.
	/// </summary>
	public class F_DIAGNOSERules
	{	

		/// <summary>
		///  Initializes   a     new     instance   of     the  class.
		/// </summary>
		public F_DIAGNOSERules()
		{}


		/// <summary>
		/// insertEntity----Add  a new Entity information to the database 
		/// </summary>
		/// <param name="entityData">the  DataSet  of   the     inserted     entity</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess); 
            singleTrans.Begin();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // No ID or time is stamped here, so the rows must already carry their key values.
                entityDAO.insertEntity(entityData);
                singleTrans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back before rethrowing so a partial write of several rows is not kept.
                singleTrans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


		/// <summary>
		/// updateEntity---Updates  a  Entity  information  in database   
		/// </summary>
		/// <param name="entityData">the    DataSet  of  the  updated  Entity</param>
        public void updateEntity(DataSet entityData)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess); 
            singleTrans.Begin();

            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // The whole DataSet is updated in one transaction, so either every row change is
                // kept or none.
                entityDAO.updateEntity(entityData);
                singleTrans.Commit();
            }
            catch (Exception ex)
            {
                singleTrans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		/// <summary>
		///  deleteEntity---Deletes     the    specified    entityData    information     in     database
		/// </summary>
		/// <param name="entityData">the    DataSet     which     containts     the     deleted     entity     information</param>
        public void deleteEntity(DataSet entityData)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess); 
            singleTrans.Begin();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new	EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // The rows to delete are taken from the DataSet passed in, within one transaction.
                entityDAO.deleteEntity(entityData);
                singleTrans.Commit();
            }
            catch (Exception ex)
            {
                singleTrans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


		/// <summary>
		///  findByPrimaryKey---using   the  primary  key  to  find   the  specified   entity   information
		/// </summary>
		/// <param name="Coordinatorid">the    specified  primary    key</param>
		/// <returns>the    DataSet     which    containts the    specified    entity    information</returns>
        public DataSet FindByPrimaryKey(string Coordinatorid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new	EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // The string is passed to the DAO as given. An empty or null value is not checked
                // here.
                return entityDAO.FindByPrimaryKey(Coordinatorid);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
		
		/// <summary>
		///  findByPrimaryKey---Using a  ArrayList  as  the   Composite   primary   key  to find
		/// </summary>
		/// <param name="KeyValue">the   Composite     primary     key     arraylist</param>
		/// <returns>the     DataSet  that   containts    the     specified entity</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new	EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // Composite-key lookup. The order of the list's values is whatever the DAO
                // expects.
                return entityDAO.FindByPrimaryKey(KeyValue);                
                                
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

		/// <summary>
		///  findAll---Find   all   the   entity     information    in   the     database
		/// </summary>
		/// <returns>the    DataSet     which     containts all entities    information</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // Loads every diagnosis row in one DataSet, with no paging.
                return entityDAO.FindAll();                
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		/// <summary>
		///  DeleteByPrimaryKey---Deletes    the   specified   entity    by    the  primary   key
		/// </summary>
		/// <param name="strKeyValue">the    specified  primary    key</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // Any exception is still wrapped as LogonException, and the connection is closed
                // in finally.
                entityDAO.DeleteByPrimaryKey(strKeyValue);
              
                
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
               dataAccess.Close();
            }
        }



		/// <summary>
		/// FindByCustomID ---using   the   specified   value   to   find   the   specified   entity   information
		/// </summary>
		/// <param name="value">the    specified  value</param>
		/// <param name="fieldName">the    field  to  search</param>
		/// <returns>the    DataSet     which    containts the    specified    entity    information</returns>
        public DataSet FindByCustomID(string value, string fieldName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                // The value is passed as a string whatever the column type.
                return entityDAO.FindByCustomID(value, fieldName);
              
                
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据预约挂号ID获取患者信息
        /// </summary>
        /// <param name="coordinatorid">预约挂号表_ID</param>
        /// <returns></returns>
        public DataSet FindF_SchedulAndPatientInfoByCoordinatorid(string coordinatorid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO entityDAO = new EntityDAO.His.ClinicDoctor.F_DIAGNOSEDAO(dataAccess);
                return entityDAO.FindF_SchedulAndPatientInfoByCoordinatorid(coordinatorid);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this throws a plain Exception with only the message.
                // The inner exception and stack trace are dropped, so callers catching
                // LogonException will not catch it.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closed in finally on both the normal and the failing path.
                dataAccess.Close();
            }
        }

	}
}
