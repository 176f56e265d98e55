/*
 * Business rules for clinic EMR records. Each method opens a fresh IDataAccess connection, passes
 * it to ClinicEmrDAO or ClinicOperationNoDAO, and closes it in finally. Insert, update and delete
 * wrap the DAO call in a SingleTransaction that commits on success and rolls back before
 * rethrowing, while the finders and the ID generator read without one. New EMR IDs come from the
 * CLINICEMR serial, zero-padded to ten characters. They are allocated either inside insertEntity,
 * when the row carries a placeholder ID, or ahead of time through GetNewClinicEmrPadID. All
 * failures reach callers as LogonException wrapping the original error.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ClinicDoctor
{ 
	/// <summary>
	///  The ClinicEmrRules  class provides the business rules for the ClinicEmr.
	/// </summary>
	public class ClinicEmrRules
	{
		/// <summary>
		/// constructor
		/// </summary>
		public ClinicEmrRules()
		{
		}

		/// <summary>
		/// Inserts an EMR, first replacing a placeholder ID with a newly allocated serial so the
		/// row reaches the DAO with a real key.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();


			SingleTransaction objTran=new SingleTransaction(data);
			objTran.Begin();
			
			try 
			{
				//Create the Object of EntityDAO.ClinicOperationNoDAO

				EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO objNewIDMaster=new EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO(data);


				String strEmrID;
				// Only the first row of the first table is checked. An EmrID containing the
				// character 新 is treated as a placeholder, and any other value is kept as given.
				// An empty table throws here and ends in rollback and LogonException.
				if(entityData.Tables[0].Rows[0]["EmrID"].ToString().IndexOf("新") > -1)
				{
					// PadLeft fills zeros on the left up to ten characters: a serial of 123
					// becomes "0000000123", and a value already ten or more characters long is
					// returned unchanged.
					strEmrID = objNewIDMaster.GetMaxSerialNo("CLINICEMR").ToString().PadLeft(10,'0');
					//Replace EMR ID 
					entityData.Tables[0].Rows[0]["EmrID"] = strEmrID;
				}
 
				//Create the Object of EntityDAO.ClinicEmrDAO
				EntityDAO.His.ClinicDoctor.ClinicEmrDAO objMaster=new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
				// The generated ID was written into the caller's own DataSet row, so after a
				// successful call the caller can read the assigned EmrID there.
				objMaster.insertEntity(entityData);
				objTran.Commit();

			} 
			catch (Exception err) 
			{
					// Rollback runs before the rethrow, so a failed insert commits nothing through
					// this transaction.
					objTran.Rollback();
					throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
	    }


		/// <summary>
		/// Updates EMR rows from the DataSet in one transaction; unlike insertEntity it does no ID
		/// replacement.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{

			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();


			SingleTransaction objTran=new SingleTransaction(data);
			objTran.Begin();
			
			try 
			{
				//Create the Object of EntityDAO.ClinicEmrDAO
				EntityDAO.His.ClinicDoctor.ClinicEmrDAO objMaster=new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
				objMaster.updateEntity(entityData);
				objTran.Commit();

			} 
			catch (Exception err) 
			{
				objTran.Rollback();
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// Deletes the EMR rows described by the DataSet under its own transaction, with the same
		/// rollback-then-rethrow handling.
		/// </summary>
		public void deleteEntity(DataSet entityData){

			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction objTran=new SingleTransaction(data);
			objTran.Begin();
			
			try 
			{
				//Create the Object of EntityDAO.ClinicEmrDAO
				EntityDAO.His.ClinicDoctor.ClinicEmrDAO objMaster=new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
				objMaster.deleteEntity(entityData);
				objTran.Commit();

			} 
			catch (Exception err) 
			{
					objTran.Rollback();
					throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}


		/// <summary>
		/// query EntityDAO by primary key
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue){
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try 
			{
				//Create the Object of EntityDAO.ClinicEmrDAO
				EntityDAO.His.ClinicDoctor.ClinicEmrDAO objMaster=new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
				return objMaster.FindByPrimaryKey(strKeyValue);

			} 
			catch (Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// query EntityDAO by primary key
		/// </summary>
		public DataSet FindByPrimaryKey(string KeyValue){
			// For a string argument C# picks this overload over the object version; arguments of
			// any other type go to the object overload.
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try 
			{
				//Create the Object of EntityDAO.ClinicEmrDAO
				EntityDAO.His.ClinicDoctor.ClinicEmrDAO objMaster=new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
				return objMaster.FindByPrimaryKey(KeyValue);

			} 
			catch (Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// find clinic emr by register ID 
		/// </summary>
		public DataSet FindByRegisterID(string strCoordinatorId)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try 
			{
				//Create the Object of EntityDAO.ClinicEmrDAO
				EntityDAO.His.ClinicDoctor.ClinicEmrDAO objMaster=new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
				return objMaster.FindByRegisterID(strCoordinatorId);

			} 
			catch (Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// Passes strDay to the DAO unchanged; no date parsing or validation happens at this layer.
		/// </summary>
		public DataSet FindCompletedEmr(string strDay)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try 
			{
				//Create the Object of EntityDAO.ClinicEmrDAO
				EntityDAO.His.ClinicDoctor.ClinicEmrDAO objMaster=new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
				return objMaster.FindCompletedEmr(strDay);
			} 
			catch (Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}	
		}

        /// <summary>
        /// 获取 新门诊病历的id
        /// </summary>
        /// <returns></returns>
        public string GetNewClinicEmrPadID()
        {
            // Allocates an ID the same way insertEntity does, but on its own connection with no
            // transaction, and returns it before any record is saved.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO objMaster = new EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO(data);
                string strID = objMaster.GetMaxSerialNo("CLINICEMR").ToString().PadLeft(10, '0');
                return strID;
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
        /// Paged QC query: the filters and pageBegin/pageEnd are forwarded as given, and the DAO
        /// decides how the page bounds limit the rows.
        /// </summary>
        public DataSet FindClinicEmrQC(string dateStart, string dateEnd, string Officeid, string DoctorID, string PatientName, int pageBegin, int pageEnd)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.ClinicEmrDAO emrDao = new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);

                return emrDao.FindClinicEmrQC(dateStart, dateEnd, Officeid, DoctorID, PatientName, pageBegin, pageEnd);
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
        /// QC lookup filtered only by doctor ID; like the other overloads it opens and closes its
        /// own connection.
        /// </summary>
        public DataSet FindClinicEmrQC(string doctorid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.ClinicEmrDAO emrDao = new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);

                return emrDao.FindClinicEmrQC(doctorid);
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
        /// QC lookup keyed by diagnosis ID and register ID together, forwarded to the DAO in that
        /// order.
        /// </summary>
        public DataSet FindClinicEmrQC(string Diagnoseid, string Registerid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ClinicDoctor.ClinicEmrDAO emrDao = new EntityDAO.His.ClinicDoctor.ClinicEmrDAO(data);
                return emrDao.FindClinicEmrQC(Diagnoseid, Registerid);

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
	}
}
