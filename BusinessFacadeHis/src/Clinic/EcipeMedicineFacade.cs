/*
 * Forwards prescription-medicine operations to EcipeMedicineRules: entity insert, update and
 * delete, lookups by key, account ID, storeroom or pharmacy, and sales-ranking and
 * recipe-statistics queries. Deriving from MarshalByRefObject lets a remote client call it through
 * a proxy while the work runs in this object's domain. Each method creates its own
 * EcipeMedicineRules, forwards its arguments unchanged and returns what it gets, so calls share no
 * state and need no order. Failures are rethrown as LogonException, except in
 * FindByDetailAccountIDLeechdomNo, which wraps them in a plain Exception.
 */
using System;
using System.Data;
using BusinessRules.His.Clinic;

namespace BusinessFacade.His.Clinic
{
    /// <summary>
    /// 说明:EcipeMedicine业务外观类
    /// </summary>
    public class EcipeMedicineFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public EcipeMedicineFacade()
        {
        }

        /// <summary>
        /// The caller builds the DataSet; this method adds no rows and makes no checks before
        /// passing it on.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The new exception is built from both ex.Message and ex itself, so the original
                // exception travels with the rethrown one.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// updateEntity and updateEcipeEntity both take a DataSet but reach different methods of
        /// EcipeMedicineRules, so the choice of method picks the rules path that handles the
        /// update.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the whole DataSet rather than a key, and EcipeMedicineRules decides which rows are
        /// deleted.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The key is typed object, so a string, a number or null reaches the rules layer
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// FindSendList has four overloads: no arguments, storeroomid alone, storeroomid with an
        /// int days, and storeroomid with a string dateTime. The compiler picks one by argument
        /// type, so FindSendList(id, 7) and FindSendList(id, "7") reach different rules methods.
        /// </summary>
        public DataSet FindSendList()
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindSendList();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindSendList(string storeroomid)
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindSendList(storeroomid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adding a storeroomid argument selects the two-parameter rules overload instead. The
        /// facade treats both strings alike and leaves their meaning to EcipeMedicineRules.
        /// </summary>
        public DataSet FindByDetailAccountID(string KeyValue)
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindByDetailAccountID(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByDetailAccountID(string KeyValue, string storeroomid)
        {
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindByDetailAccountID(KeyValue, storeroomid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ecipemedicine专用更新入口
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEcipeEntity(DataSet entityData)
        {
            // A fresh rules object is created for each call, as in every other method here, so
            // nothing from an earlier update carries over.
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                rules.updateEcipeEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// BusinessFacade_ReadDataFromEcipeMedicine分表数据入口
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedicareid(string DetailAccountID)
        {
            // DetailAccountID is the only input, and a null or empty string is forwarded as it is
            // without validation.
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindMedicareid(DetailAccountID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// BusinessFacade_ReadDataFromEcipeMedicine分表数据入口
        /// </summary>
        /// <returns></returns>
        public DataSet FindEcipeMedicareid(string LeechdomNO)
        {
            // Uses the same wrapping as FindMedicareid, but is keyed by LeechdomNO and routed to
            // FindEcipeMedicareid.
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindEcipeMedicareid(LeechdomNO);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品销售排行入口
        /// </summary>
        /// <returns></returns>
        public DataSet MedSellTaxis(string type, string system, DateTime StartDate, DateTime EndDate, int count)
        {
            // type, system and count go straight to the rules layer. count is an int that is not
            // range-checked here, so zero or a negative value reaches EcipeMedicineRules
            // unchanged.
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.MedSellTaxis(type, system, StartDate, EndDate, count);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品销售排行入口
        /// </summary>
        /// <returns></returns>
        public DataSet MedSellTaxis(string type, string system, DateTime StartDate, DateTime EndDate, int count, string strLeechClass,
            string strDosAgeType, string strToxicityType, string strUseType, string doctor)
        {
            // This overload adds five string filters to the five ranking arguments and passes all
            // ten in the same order. Swapping two strings at a call site still compiles because
            // they share a type, so argument order must match the rules method.
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.MedSellTaxis(type, system, StartDate, EndDate, count, strLeechClass, strDosAgeType, strToxicityType, strUseType, doctor);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按明细账单号查处方基本信息入口
        /// </summary>
        /// <param name="detailAccountId">明细账号</param>
        /// <returns></returns>
        public DataSet FindLeeInfoByDetailId(string detailAccountId)
        {
            // Returns whatever DataSet the rules layer builds for detailAccountId, including an
            // empty one.
            try
            {
                EcipeMedicineRules rules = new EcipeMedicineRules();
                return rules.FindLeeInfoByDetailId(detailAccountId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询三级库发药信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindEcipeInfo(string diagnoseId, string pharmacyId)
        {
            // The rules object is created inline and used for one call only, the same lifetime as
            // the rules locals elsewhere in this class.
            try
            {
                return new EcipeMedicineRules().FindEcipeInfo(diagnoseId, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级库发药信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string diagnoseId, string pharmacyId)
        {
            // FindLeechdomInfo has five overloads: (diagnoseId, pharmacyId), (detailAccountID,
            // cancelMark), (detailAccountID), (pharmacyId, leechdomNo, startTime, endTime) and
            // (diagnoseId, pharmacyId, days). The first two differ only in the type of their
            // second argument, so passing an int such as 0 selects the cancelMark form rather than
            // the pharmacyId one.
            try
            {
                return new EcipeMedicineRules().FindLeechdomInfo(diagnoseId, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindLeechdomInfo(string detailAccountID, int cancelMark)
        {
            // cancelMark is forwarded as an int; its accepted values are set by EcipeMedicineRules
            // and not checked here.
            try
            {
                return new EcipeMedicineRules().FindLeechdomInfo(detailAccountID, cancelMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询二级库门诊处方统计信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindClinicRecipeAmount(string pharmacyId, string startTime, string endTime)
        {
            // startTime and endTime arrive as strings and are not parsed here, so their format
            // must be one the rules layer accepts.
            try
            {
                return new EcipeMedicineRules().FindClinicRecipeAmount(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询三级库退药信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindPharmacyEcipeInfo(string diagnoseId, string pharmacyId)
        {
            // Takes the same two string arguments as FindEcipeInfo but calls FindPharmacyEcipeInfo
            // on the rules layer.
            try
            {
                return new EcipeMedicineRules().FindPharmacyEcipeInfo(diagnoseId, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindSendList(string storeroomid, int days)
        {
            // The int days separates this overload from FindSendList(string, string), and it is
            // passed on without a range check.
            try
            {
                return new EcipeMedicineRules().FindSendList(storeroomid, days);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按detailaccountid查询入口
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(string detailAccountID)
        {
            // This FindAll requires detailAccountID, unlike a parameterless query, and hands it to
            // the rules method of the same name.
            try
            {
                return new EcipeMedicineRules().FindAll(detailAccountID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级药房清单
        /// </summary>
        /// <param name="detailAccountID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string detailAccountID)
        {
            try
            {
                return new EcipeMedicineRules().FindLeechdomInfo(detailAccountID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级药房清单
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoByInvoiceID(string invoiceID)
        {
            try
            {
                // Looks up by invoiceID instead of detail account. It needs a separate name
                // because a second one-string FindLeechdomInfo overload would collide with the
                // existing one.
                return new EcipeMedicineRules().FindLeechdomInfoByInvoiceID(invoiceID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级药房发药信息
        /// </summary>
        /// <param name="pharmacyId">二级药房</param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            // The four strings must be given in the order pharmacyId, leechdomNo, startTime,
            // endTime; since all are strings, a mix-up still compiles.
            try
            {
                return new EcipeMedicineRules().FindLeechdomInfo(pharmacyId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级药房退药信息
        /// </summary>
        /// <param name="pharmacyId">二级药房</param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            // Takes the same four arguments as the four-string FindLeechdomInfo but calls
            // FindReturnLeechdomInfo, so switching between the two changes only the rules method
            // reached.
            try
            {
                return new EcipeMedicineRules().FindReturnLeechdomInfo(pharmacyId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询门诊统领发药总单
        /// </summary>
        /// <param name="storeroomid"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataSet FindSendList(string storeroomid, string dateTime)
        {
            try
            {
                // dateTime is a string here; passing an int instead binds to the days overload.
                return new EcipeMedicineRules().FindSendList(storeroomid, dateTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级药房发药信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string diagnoseId, string pharmacyId, int days)
        {
            try
            {
                // The int days gives a three-argument form distinct from both two-argument
                // overloads, and it is forwarded unchecked.
                return new EcipeMedicineRules().FindLeechdomInfo(diagnoseId, pharmacyId, days);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询三级药房发药信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindEcipeInfo(string diagnoseId, string pharmacyId, int days)
        {
            try
            {
                // Three-argument counterpart of FindEcipeInfo(diagnoseId, pharmacyId); it adds
                // days in the same way as the matching FindLeechdomInfo overload.
                return new EcipeMedicineRules().FindEcipeInfo(diagnoseId, pharmacyId, days);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询门诊处方统计信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindClinicRecipeData(string PharmacyID, string MaxDetailAccountID)
        {
            try
            {
                // MaxDetailAccountID is a string forwarded unchanged, with no comparison or
                // parsing in the facade.
                return new EcipeMedicineRules().FindClinicRecipeData(PharmacyID, MaxDetailAccountID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询门诊处方明细统计信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindClinicRecipeDetailData(string PharmacyID, string MaxDetailAccountID, bool isOne)
        {
            try
            {
                // isOne is passed straight through; the facade does not branch on it, so both
                // values follow the same path here.
                return new EcipeMedicineRules().FindClinicRecipeDetailData(PharmacyID, MaxDetailAccountID, isOne);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public DataSet FindByDetailAccountIDLeechdomNo(string DetailAccountID, string Leechdomno, int serialNo)
        {
            // serialNo joins DetailAccountID and Leechdomno as a third lookup argument, and all
            // three are forwarded unchanged.
            try
            {
                return new EcipeMedicineRules().FindByDetailAccountIDLeechdomNo(DetailAccountID, Leechdomno, serialNo);
            }
            catch (Exception e)
            {
                // Unlike the other methods in this class, this one rethrows failures as a plain
                // Exception, so a caller that catches only LogonException will not catch errors
                // from this lookup.
                throw new Exception(e.Message, e);
            }
        }

    }

}
