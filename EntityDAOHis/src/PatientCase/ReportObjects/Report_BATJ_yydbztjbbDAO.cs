/*
 * Holds an IDataAccess handed in through its constructor and exposes the IEntityDAO entity methods
 * plus a date-range report lookup. As written, none of its methods read that field: both lookups
 * return null and the insert, update and delete methods take no action on the DataSet they
 * receive.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.Framework ;
using Sylatro.ExceptionManagement ;
using Sylatro.Data ;

namespace EntityDAO.His.PatientCase.ReportObjects
{
    /// <summary>
    /// 类 名 称:Report_BATJ_yydbztjbbDAO.cs, Report_BATJ_yydbztjbbDAO
    /// </summary>
    public class Report_BATJ_yydbztjbbDAO: IEntityDAO
    {
        private IDataAccess data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Report_BATJ_yydbztjbbDAO()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>	
        public Report_BATJ_yydbztjbbDAO(IDataAccess data)
        {
            // This is the only place the field is assigned, so an instance built with the
            // parameterless constructor keeps it null.
            this.data = data;
        }
        #endregion

        #region IEntityDAO 成员

        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public void insertEntity(System.Data.DataSet entityData)
        {


        }

        public void updateEntity(System.Data.DataSet entityData)
        {
        }


        public void deleteEntity(System.Data.DataSet entityData)
        {


        }

        #endregion

        /// <summary>
        /// Returns null for any StartTime and EndTime, so callers must handle a null DataSet.
        /// </summary>
        public  System.Data.DataSet ReturnReport_DataInfo(System.DateTime StartTime,System.DateTime EndTime)
        {
            return null;
        }
    
        

    }//end Report_BATJ_yydbztjbbDAO
}
