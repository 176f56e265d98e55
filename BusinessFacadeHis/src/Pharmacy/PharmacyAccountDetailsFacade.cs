/*
 * Passes pharmacy account detail inserts, updates, deletes and queries through to
 * PharmacyAccountDetailsRules. Each method creates a new rules object and returns the rules'
 * result unchanged. Three insertEntity overloads differ by their parameters, and two of them hand
 * back a voucher number through an out parameter filled by the rules call. Queries take pharmacy,
 * year, date, subsystem or voucher filters as strings and pass them on without checks. Exceptions
 * of any type reach callers as Sylatro.ExceptionManagement.LogonException wrapping the original.
 */
using BusinessRules.His.Pharmacy;
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Pharmacy
{
    /// <summary>
    /// Inheriting MarshalByRefObject lets the facade serve callers in another domain through a
    /// proxy.
    /// </summary>
    public class PharmacyAccountDetailsFacade : MarshalByRefObject
    {
        /// <summary>
        /// No fields are set up here; each method builds the rules object it needs.
        /// </summary>
        public PharmacyAccountDetailsFacade()
        { }

        #region 常用方法
        public void insertEntity(DataSet entityData)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                Rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        //药品入库凭证，获取入库凭证号
        public void insertEntity(DataSet entityData, out string voucherNo)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Passing voucherNo on as out is what satisfies C# definite assignment for this
                // method's own out parameter. If the rules throw, the method leaves through the
                // catch and the caller gets no voucher number.
                Rules.insertEntity(entityData, out voucherNo);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Forwards the whole DataSet in a single call; the facade itself does not look at
                // its rows.
                Rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // A null or mismatched key is not caught here, so whatever the rules do with it
                // decides the result.
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Reached only when the argument is statically an ArrayList; otherwise the Object
                // overload above is chosen.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        #endregion
        #region 特有方法

        public DataSet FindAllInfo(string pharmacyId, string subSystem)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // This is the two-string version. The three-string overload further down adds
                // voucherType, and the compiler picks between them by argument count.
                return Rules.FindAllInfo(pharmacyId, subSystem);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        public decimal GetLastMoney(string pharmacyId)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // The decimal is returned as the rules give it, and an error there becomes a
                // LogonException rather than a zero amount.
                return Rules.GetLastMoney(pharmacyId);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 凭证查询所有药房账
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="voucherType"></param>
        /// <returns></returns>
        public DataSet FindInfo(string pharmacyId, string voucherType)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // pharmacyId and voucherType are forwarded in that order. Swapping the two strings
                // would compile but query with the wrong values.
                return Rules.FindInfo(pharmacyId, voucherType);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 查询科目明细账
        /// </summary>
        /// <param name="year"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindAccountInfo(string year, string pharmacyId)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // The argument order here is year first, then pharmacyId, unlike FindInfo. Both
                // are strings, so a swap compiles silently.
                return Rules.FindAccountInfo(year, pharmacyId);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 查询明细账
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet FindAccountInfoX(string pharmacyId, string endDate)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // endDate is a string, so its date format is whatever the caller and the rules
                // agree on; nothing is parsed here.
                return Rules.FindAccountInfoX(pharmacyId, endDate);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 查询期初余额、累计发生
        /// </summary>
        /// <param name="year"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindFirstInfo(string year, string pharmacyId)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Same year-then-pharmacyId order as FindAccountInfo.
                return Rules.FindFirstInfo(year, pharmacyId);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindAllInfo(string pharmacyId, string subSystem, string voucherType)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Chosen over the two-argument FindAllInfo when voucherType is supplied, and all
                // three strings pass through unchanged.
                return Rules.FindAllInfo(pharmacyId, subSystem, voucherType);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindAllInfoX(string officeID, string voucherno)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Takes an office ID and a voucher number, not a pharmacy ID, and forwards both as
                // given.
                return Rules.FindAllInfoX(officeID, voucherno);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 批次化入库使用
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="LeechdomAccountData"></param>
        /// <param name="voucherNo"></param>
        public void insertEntity(DataSet entityData, DataSet LeechdomAccountData, out string voucherNo)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Both DataSets and the out voucher number move in one rules call. This overload
                // is picked over insertEntity(DataSet, out string) by the extra DataSet argument.
                Rules.insertEntity(entityData, LeechdomAccountData, out voucherNo);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 判断该凭证号是否已经被做过凭证
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="vouchertype"></param>
        /// <returns></returns>
        public DataSet GetLastTime(string pharmacyId, string vouchertype)
        {
            try
            {
                PharmacyAccountDetailsRules Rules = new PharmacyAccountDetailsRules();
                // Returns the rules' DataSet as is, leaving the caller to decide from it whether a
                // voucher was already made.
                return Rules.GetLastTime(pharmacyId, vouchertype);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion
    }
}
