/*
 * Passes bed roll item lookups straight to a new BedRollItemRules instance on every call and
 * returns its DataSet unchanged. Deriving from MarshalByRefObject lets callers in another
 * application domain reach an instance by reference. Any failure below is rethrown as
 * LogonException built from the original message and exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using IBusinessRules.His.Common;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 床卷项目表(外部接口类）
    /// </summary>
	public class BedRollItemFacade : System.MarshalByRefObject
    {
        #region BedRollItemFacade
        /// <summary>
        /// 功能:显示排手术日程
        /// </summary>
        /// <param name="OfficeID">手术室ID</param>
        /// <param name="BedID">手术间Id</param>
        /// <returns>DataSet</returns>
        public DataSet FindRollItemByOfficeBed(string OfficeID, string BedID)
        {
            try
            {
                // A fresh rules object per call means no state carries over between requests, and
                // this class holds no fields for concurrent callers to share.
                BedRollItemRules rules = new BedRollItemRules();
                return rules.FindRollItemByOfficeBed(OfficeID, BedID);
            }
            catch (Exception ex)
            {
                // Every exception type, including argument or data errors, is converted to
                // LogonException, so callers must catch that type rather than the original one.
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                BedRollItemRules rules = new BedRollItemRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAllBedInfo()
        {
            try
            {
                BedRollItemRules rules = new BedRollItemRules();
                return rules.FindAllBedInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetBedIDbyData(string BedID)
        {
            try
            {
                BedRollItemRules rules = new BedRollItemRules();
                return rules.GetBedIDbyData(BedID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
