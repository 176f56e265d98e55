/*
 * Provides insert, update, delete and lookup for in-hospital purpose records, handing DataSets to
 * InHosPurposeDAO. Each call opens its own IDataAccess from DataAccessFactory.instance and closes
 * it in finally, so calls share no connection. Writes run inside a SingleTransaction on that
 * accessor, committed on success and rolled back on any exception. Every exception is rethrown as
 * LogonException with the original as InnerException. Reads run without a transaction.
 */
namespace BusinessRules.His.Common 
{
    using System;
    using EntityDAO.His.Common;
    using Sylatro.Data;
    using System.Data;
    using Sylatro.ExceptionManagement;

    #region [住院目的配置类]
    public class InHosPurposeRules
    {
        public InHosPurposeRules() { }

        /// <summary>
        /// Only rows of the first table whose RowState is Added get a new INHOSPURPOSEID; rows in
        /// any other state keep the ID they carry. The serial numbers are drawn through the same
        /// accessor the insert then uses.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {

            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();

            try
            {
                InHosPurposeDAO InHosPurposeDAO = new InHosPurposeDAO(accessor);
                string seq;
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    seq = "";
                    if (dr.RowState == DataRowState.Added)
                    {
                        seq = MaxSerialNo.GetMaxSerialNo(accessor, "H_InHos_Purpose");
                        // PadLeft only widens to four characters: a serial of "7" becomes "0007",
                        // while "12345" is left at five characters.
                        seq = seq.PadLeft(4, '0');
                        dr["INHOSPURPOSEID"] = seq;
                    }
                }
                // Called once, after the loop, so the DAO receives rows that already hold their
                // generated IDs.
                InHosPurposeDAO.insertEntity(entityData);
                sT.Commit();
            }
            catch (Exception exception)
            {
                // Rollback runs here, before the accessor is closed in finally.
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();
            try
            {
                InHosPurposeDAO InHosPurposeDAO = new InHosPurposeDAO(accessor);
                InHosPurposeDAO.updateEntity(entityData);
                sT.Commit();
            }
            catch (Exception exception)
            {
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();
            try
            {
                InHosPurposeDAO InHosPurposeDAO = new InHosPurposeDAO(accessor);
                InHosPurposeDAO.deleteEntity(entityData);
                sT.Commit();
            }
            catch (Exception exception)
            {
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }

        }

        /// <summary>
        /// Needs no transaction, so only the accessor is opened; it is still closed in finally even
        /// when the lookup throws.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                InHosPurposeDAO InHosPurposeDAO = new InHosPurposeDAO(accessor);
                return InHosPurposeDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                InHosPurposeDAO InHosPurposeDAO = new InHosPurposeDAO(accessor);
                return InHosPurposeDAO.FindAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

    }
    #endregion
}
