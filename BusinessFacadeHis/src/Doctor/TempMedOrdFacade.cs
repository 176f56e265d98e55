/*
 * Exposes TempMedOrdRules operations through methods that each create their own rules object,
 * forward their arguments in the same order, and return whatever the rules call returns. The
 * operations are insert, update and delete on DataSets, primary-key lookups, pricing, a range of
 * order and patient queries, and status updates. Nothing is cached between calls, so methods can
 * be called in any order, and each call runs against a new rules instance. Any exception, whether
 * from construction or from the call, is rethrown as a LogonException with the original message
 * and the original exception as its inner exception. The class derives from MarshalByRefObject, so
 * remote callers hold a proxy instead of a copy.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// TempMedOrd 的摘要说明。
    /// 执行数据库相关操作，包括添加，保存，更新，
    /// </summary>
    public class TempMedOrdFacade : System.MarshalByRefObject
    {
        public TempMedOrdFacade()
        {
        }

        /// <summary>
        /// inHosOfficeID and OperatorID travel with the DataSet to the rules layer, and this facade
        /// reads none of them. Success is signalled only by the absence of an exception, since
        /// nothing is returned.
        /// </summary>
        public void insertEntity(DataSet entityData, string inHosOfficeID, string OperatorID)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                rules.insertEntity(entityData, inHosOfficeID, OperatorID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// officestatus is an int passed through unchanged alongside the office ID. No value is
        /// checked or mapped here, so any integer reaches the rules layer.
        /// </summary>
        public void updateEntity(DataSet entityData, string inHosOfficeID, int officestatus)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                rules.updateEntity(entityData, inHosOfficeID, officestatus);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes only the DataSet, with no operator or office argument. Which rows are removed is
        /// determined entirely from its contents by the rules layer.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Overload resolution uses the static argument type. Only a variable typed ArrayList
        /// reaches the ArrayList overload below, and anything else, including an ArrayList cast to
        /// object, lands here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The result comes back only through the return value, and this method does not touch
        /// entityData itself. Callers should therefore use the returned DataSet.
        /// </summary>
        public DataSet SetTempMedOrdPrice(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.SetTempMedOrdPrice(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }       

        #region 药品医嘱查询
        /// <summary>
        /// IsApplication is an int flag passed straight through. This method and
        /// GetTempMedOrdIsAffirm differ only by the extra isAffirm argument placed between InHosID
        /// and IsApplication.
        /// </summary>
        public DataSet GetTempMedOrd(string InHosID, int IsApplication)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetTempMedOrd(InHosID, IsApplication);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public DataSet GetTempMedOrdIsAffirm(string InHosID, int isAffirm, int IsApplication)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetTempMedOrdIsAffirm(InHosID, isAffirm, IsApplication);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
        #region 药品医嘱执行查询
        /// <summary>
        /// GetNonExecTempMedOrd is overloaded by arity. Two arguments reach this version, while
        /// three, with isAffirm in the middle, reach the version further down, and each forwards to
        /// the rules overload of the same arity.
        /// </summary>
        public DataSet GetNonExecTempMedOrd(string InHosID, int IsApplication)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetNonExecTempMedOrd(InHosID, IsApplication);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// The argument order (InHosID, isAffirm, IsApplication) is the same as the three-argument
        /// GetNonExecTempMedOrd overload. However, it calls a separately named rules method rather
        /// than that overload.
        /// </summary>
        public DataSet GetNonExecTempMedOrdNotIsAffirm(string InHosID, int isAffirm, int IsApplication)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetNonExecTempMedOrdNotIsAffirm(InHosID, isAffirm, IsApplication);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// isAffirm and IsApplication are both ints, so swapping them still compiles. Their
        /// positions must match the rules signature.
        /// </summary>
        public DataSet GetNonExecTempMedOrd(string InHosID, int isAffirm, int IsApplication)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetNonExecTempMedOrd(InHosID, isAffirm, IsApplication);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
        /// <summary>
        /// The int produced by UpdateNotIsAffirmEntity is returned without interpretation.
        /// OperatorID is forwarded together with the DataSet.
        /// </summary>
        public int UpdateNotIsAffirmEntity(DataSet entityData, string OperatorID)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.UpdateNotIsAffirmEntity(entityData, OperatorID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据是否校对查询可执行的病历
        /// </summary>
        /// <returns></returns>
        public DataSet GetNonExecTPatient(string officeid, int isAffirm)
        {
            // officeid and isAffirm go straight to GetNonExecTPatient, and the DataSet it produces
            // is returned as given.
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetNonExecTPatient(officeid, isAffirm);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public DataSet FindAllByInHosID(string InHosID)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.FindAllByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// The start and end times are strings, so this facade does no date parsing or range
        /// checking, and the rules layer receives them exactly as supplied. strType is likewise
        /// passed through.
        /// </summary>
        public DataSet FindAllVeinDroppingBillWithOffice(string strOfficeID, string strType, string strStartTime, string strEndTime)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.FindAllVeinDroppingBillWithOffice(strOfficeID, strType, strStartTime, strEndTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Same parameter shape as the office variant, with an in-hospital ID in place of the
        /// office ID. All four parameters are strings, so a swapped argument still compiles, and
        /// the order must be kept.
        /// </summary>
        public DataSet FindAllVeinDroppingBillWithInHosID(string strInhosID, string strType, string strStartTime, string strEndTime)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.FindAllVeinDroppingBillWithInHosID(strInhosID, strType, strStartTime, strEndTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public DataSet FindByIDMarkParentNo(string inhosID, int currentinhosMark, int parentNo)
        {
            try
            {
                // currentinhosMark and parentNo are both ints following the string ID. Exchanging
                // them compiles silently, so they must stay in this order to address the intended
                // order.
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.FindByIDMarkParentNo(inhosID, currentinhosMark, parentNo);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找手术申请单
        /// </summary>
        /// <returns></returns>
        public DataSet FindOperationApplication(string OfficeId, string OperatorID)
        {
            try
            {
                // OfficeId and OperatorID are both strings forwarded in this order. The facade
                // applies no filtering of its own.
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.FindOperationApplication(OfficeId, OperatorID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public int UpdateAppStatus(string INHOSID, int CURRENTINHOSMARK, int PARENTNO, int CHILDNO)
        {
            try
            {
                // The upper-case parameters are still positional: the four key parts go to
                // UpdateAppStatus in this order, and its int result is returned unchanged. Three
                // of them are ints, so a swap would not be caught by the compiler.
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.UpdateAppStatus(INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 作废医嘱
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="OperatorID"></param>
        public void InvalidMedOrd(DataSet ds, string OperatorID)
        {
            try
            {
                // The DataSet and OperatorID are forwarded together. Nothing is returned, so a
                // caller learns of failure only through the wrapped exception.
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                rules.InvalidMedOrd(ds, OperatorID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询欠费医嘱
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <param name="type"></param>
        public System.Data.DataSet GetUnChargeMedord(string inHosID, int currentInHosMark, string type)
        {
            try
            {
                // type is a string passed as is. The DataSet from GetUnChargeMedord is the result,
                // and no filtering is added here.
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetUnChargeMedord(inHosID, currentInHosMark, type);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetSkinTestByInHos(string INHOSID)
        {
            try
            {
                // This is a single-argument lookup. A null or empty INHOSID is not rejected here
                // and reaches the rules layer as given.
                BusinessRules.His.Doctor.TempMedOrdRules rules = new BusinessRules.His.Doctor.TempMedOrdRules();
                return rules.GetSkinTestByInHos(INHOSID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }


}
