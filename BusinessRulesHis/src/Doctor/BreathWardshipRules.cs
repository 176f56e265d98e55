/*
 * Wraps BreathWardshipDAO so callers can insert, update, delete and look up breath-wardship
 * records held in DataSets, and fetch them by an InhosID value. Every method opens a fresh data
 * access from DataAccessFactory and closes it in finally. The write methods run inside a
 * SingleTransaction that is rolled back and rethrown as LogonException on any failure. Inserts
 * take each row's REACORDID from EMaxValueDAO.GetMaxNo before any connection is opened, so that
 * lookup happens outside the transaction used for the insert.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Doctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Doctor
{
	public class BreathWardshipRules
	{
		public BreathWardshipRules()
		{
			
		}

        public void insertEntity(DataSet entityData)
        {
            // Every row of the first table gets a new key, whatever its RowState. The keys are
            // written into the caller's DataSet, so they stay there even if the later insert
            // throws.
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                // BeginEdit and EndEdit bracket the assignment so the change is applied to the row
                // as one edit.
                dr.BeginEdit();
                // The number is left-padded with zeros to ten characters, so "42" becomes
                // "0000000042". A value that is already ten or more characters long is kept whole.
                dr["REACORDID"] = EMaxValueDAO.GetMaxNo("R_BREATHWARDSHIP").PadLeft(10, '0');
                dr.EndEdit();
            }

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                BreathWardshipDAO dao = new BreathWardshipDAO(data);
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ee)
            {
                trans.Rollback();
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }
        }
		
		/// <summary>
		/// Passes the DataSet to the DAO inside one transaction. Unlike insert, no keys are
		/// assigned here.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try
			{
                BreathWardshipDAO dao = new BreathWardshipDAO(data);
				dao.updateEntity( entityData );
				trans.Commit();
			}
			catch(Exception ee)
			{
				trans.Rollback();
				throw new LogonException(ee.Message,ee);
			}
			finally
			{
				data.Close();
			}	
		}

		public void deleteEntity( DataSet entityData )
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try
			{
                BreathWardshipDAO dao = new BreathWardshipDAO(data);
				dao.deleteEntity( entityData );
				trans.Commit();
			}
			catch(Exception ee)
			{
				trans.Rollback();
				throw new LogonException(ee.Message,ee);
			}
			finally
			{
				data.Close();
			}

			
		}

		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                BreathWardshipDAO dao = new BreathWardshipDAO(data);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
			finally
			{
				data.Close();
			}
		
		}

		public DataSet FindByPrimaryKey( ArrayList KeyValue )
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                BreathWardshipDAO dao = new BreathWardshipDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
			finally
			{
				data.Close();
			}
		}
        /// <summary>
        /// Passes the InhosID straight to the DAO and returns its DataSet. No transaction is used
        /// for this read.
        /// </summary>
        public DataSet FindBreathInfo(string InhosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                BreathWardshipDAO dao = new BreathWardshipDAO(data);
                return dao.FindBreathInfo(InhosID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }
        }

	}
}
