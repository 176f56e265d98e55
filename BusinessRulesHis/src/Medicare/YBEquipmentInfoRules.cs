/*
 * Wraps calls to YBEquipmentInfoDAO using one connection per call. Each method creates and opens
 * an IDataAccess, builds a DAO over it, and closes the connection in finally. Writes run inside a
 * SingleTransaction that is committed after the DAO call and rolled back on any exception; reads
 * run without one. All failures surface as LogonException with the original exception as the inner
 * one, and no state is kept between calls.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare {

    public class YBEquipmentInfoRules {

        public YBEquipmentInfoRules() {
        }

        /// <summary>
        /// Inserts entityData in one transaction. The DAO works on the same IDataAccess the
        /// transaction was begun on, so its statements commit or roll back together.
        /// </summary>
        public void insertEntity(DataSet entityData){
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try{
                YBEquipmentInfoDAO ybEquipmentInfoDAO = new YBEquipmentInfoDAO(data);
                ybEquipmentInfoDAO.insertEntity(entityData);
                st.Commit();
			}
			catch (Exception e){
				st.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally{
				data.Close();
			}
		}


        /// <summary>
        /// Updates through the DAO using the same commit-or-rollback pattern as insertEntity.
        /// </summary>
        public void updateEntity(DataSet entityData){
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try{
                YBEquipmentInfoDAO ybEquipmentInfoDAO = new YBEquipmentInfoDAO(data);
                ybEquipmentInfoDAO.updateEntity(entityData);
                st.Commit();
			}
			catch (Exception e){
				st.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally{
				data.Close();
			}
        }


        /// <summary>
        /// Deletes the rows described by entityData. Compare the parameterless deleteEntity below,
        /// which passes nothing to the DAO.
        /// </summary>
        public void deleteEntity(DataSet entityData){
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try{
                YBEquipmentInfoDAO ybEquipmentInfoDAO = new YBEquipmentInfoDAO(data);
                ybEquipmentInfoDAO.deleteEntity(entityData);
                st.Commit();
			}
			catch (Exception e){
				st.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally{
				data.Close();
			}
        }

        /// <summary>
        /// Looks up one key of any type, without a transaction.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue){
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try{
                YBEquipmentInfoDAO ybEquipmentInfoDAO = new YBEquipmentInfoDAO(data);
                return ybEquipmentInfoDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception e){
				throw new LogonException(e.Message,e);
			}
			finally{
				data.Close();
			}
		}


        /// <summary>
        /// Looks up an ArrayList of key values, which is passed to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue){
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try{
                YBEquipmentInfoDAO ybEquipmentInfoDAO = new YBEquipmentInfoDAO(data);
                return ybEquipmentInfoDAO.FindByPrimaryKey(KeyValue);
			}
			catch (Exception e){
				throw new LogonException(e.Message,e);
			}
			finally{
				data.Close();
			}
		}

        /// <summary>
        /// Calls the DAO's parameterless deleteEntity inside a transaction. No data or filter is
        /// supplied from here, so the DAO alone decides what is removed.
        /// </summary>
        public void deleteEntity()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                YBEquipmentInfoDAO ybEquipmentInfoDAO = new YBEquipmentInfoDAO(data);
                ybEquipmentInfoDAO.deleteEntity();
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
