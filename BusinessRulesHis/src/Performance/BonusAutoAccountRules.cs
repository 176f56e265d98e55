/*
 * Runs automatic bonus accounting for one month and form by passing the arguments to
 * BonusAutoAccountDAO on a newly opened connection, which is closed afterwards.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Performance;
using EntityDAO.His.Performance;

namespace BusinessRules.His.Performance
{
    public class BonusAutoAccountRules
    {
        public BonusAutoAccountRules()
        {
        }
        public void BonusAutoAccount(string bonusMonth, string formsName,string formsHead,string expCode)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
         
            try
            {
                BonusAutoAccountDAO dao = new BonusAutoAccountDAO(da);
                // Runs without a SingleTransaction, unlike the write methods in FormsHeadRules;
                // any failure reaches the caller as a LogonException wrapping the original.
                dao.BonusAutoAccount(bonusMonth, formsName, formsHead, expCode);
               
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
