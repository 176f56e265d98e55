/*
 * Reads and saves medical-insurance special settings through MedicareSpecialSetDAO, opening a
 * fresh accessor for each call and closing it in finally. Failures are not rethrown: GetAll
 * returns null and UpdateTrans returns false, so callers must check the result.
 */
namespace BusinessRules.His.Common
{
    using System;
    using EntityDAO.His.Common;
    using Sylatro.Data;
    using System.Data;

    #region [医保特殊设置类]
    public class MedicareSpecialSetRules 
    {
        public MedicareSpecialSetRules() { }

        public DataSet GetAll() { 
           
             IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
             accessor.Open();
            try
            {               
                DataSet ds1;
                MedicareSpecialSetDAO medicareSpecialSetDAO = new MedicareSpecialSetDAO(accessor);
                ds1= medicareSpecialSetDAO.GetAll();

                return ds1;
            }
            catch
            {
                // Any exception ends here, so a null result is the only sign of failure and the
                // exception itself is discarded.
                return null;
            }
            finally
            {
                accessor.Close();
            }
        
        }

        public Boolean UpdateTrans(DataSet ds2)
        {

            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedicareSpecialSetDAO medicareSpecialSetDAO = new MedicareSpecialSetDAO(accessor);
                // No SingleTransaction is opened here. False covers both a DAO that reports
                // failure and an exception caught below.
                if (medicareSpecialSetDAO.UpdateTrans(ds2)) return true;
                else return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                accessor.Close();
            }
        }
    }
    #endregion
}
