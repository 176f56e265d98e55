/*
 * Reads diagnosis columns of E_PATHOLOGICALFIRSTPAGE for one inpatient ID, with each method
 * filling a new DataSet through the shared data object. Both bind the ID as a parameter and
 * rethrow any failure wrapped with its message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;



namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {
        /// <summary>
        /// 依据住院号获得临床诊断
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <returns></returns>
        public DataSet GetClinicdiagnoseByInHosID(string inHosID)
        {
            try
            {
                DataSet ds = new DataSet();
                // Every row matching the ID comes back, and no match yields no rows.
                string sql = "SELECT CLINICDIAGNOSE FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID = @INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", inHosID);
                // The result table is named E_PATHOLOGICALFIRSTPAGE, so callers can find it by
                // that name in ds.Tables.
                data.ExecuteDataset(sql, parameters, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 依据住院号获得入院诊断相关信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns></returns>
        public DataSet FindDiseaseByInHosID(string InHosID)
        {
            try
            {
                // This placeholder uses a colon prefix, and the key given to parameters.Add must
                // match it exactly.
                string sql = "SELECT INHOSDIAGNOSE,INHOSSCENE,MEDEXCITABLE FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID = :INHOSID";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":INHOSID", InHosID);
                // No table name is passed here, so naming the result table is left to
                // ExecuteDataset.
                data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
