/*
 * Reads the database server's current timestamp through the injected IDataAccess and returns it as
 * a DateTime, rewrapping any failure as a LogonException.
 */
using System;
using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class EPadmonitorstartTimeDAO
    {
        private IDataAccess data;

        public EPadmonitorstartTimeDAO(IDataAccess data)
        {
            this.data = data;
        }

        public DateTime GetPadMonitorStartTime(string padnameid, params object[] arguments)
        {
            try
            {
                string sqlText = null;
                // SYSIBM.SYSDUMMY1 is the DB2 one-row table, so the query yields exactly one
                // value, which ExecuteScalar returns for conversion.
                sqlText = "SELECT CURRENT TIMESTAMP FROM SYSIBM.SYSDUMMY1";
                return Convert.ToDateTime(this.data.ExecuteScalar(sqlText));
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
