/*
 * Forwards MedicareInOutAuditing requests to MedicareInOutAuditingRules, creating one new rules
 * object per call, and returns its DataSet or string result unchanged, or returns nothing for the
 * void methods. Several methods carry more than one DataSet at once, so that a single rules call
 * receives every table it is meant to change; the facade never splits them across calls. Every
 * method catches any exception and rethrows it as a LogonException holding the original message
 * and the inner exception. The class stores no fields, so calls are independent and can arrive in
 * any order, and deriving from MarshalByRefObject allows use by reference from another application
 * domain.
 */
namespace BusinessFacade.His.Medicare
{
    using System;
    using System.Data;
    using Sylatro.ExceptionManagement;
    using BusinessRules.His.Medicare;

    /// <summary>
    /// BusinessFacade for MedicareInOutAuditing
    /// </summary>
    public class MedicareInOutAuditingFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor is empty because there is nothing to initialise; all work happens in the
        /// rules objects that each method creates.
        /// </summary>
        public MedicareInOutAuditingFacade()
        {
        }
        /// <summary>
        /// Insert multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // The local variable shares its type's name, but the call that follows is still an
                // instance call on this new object.
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                MedicareInOutAuditingRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Construction and call both sit inside the try, so either failure comes out as a
                // LogonException with the original exception inside it.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Update multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                MedicareInOutAuditingRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                MedicareInOutAuditingRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Search multiple rows and return the dataset
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // This is one of four FindByPrimaryKey overloads. A single argument that is not
                // typed ArrayList, such as a plain string key, ends up here.
                return MedicareInOutAuditingRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Search multiple rows and return the dataset
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // A one-argument call with an ArrayList, or with a bare null literal, binds here
                // because ArrayList is more specific than object.
                return MedicareInOutAuditingRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  find primary key where  medicare mark
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <param name="mark"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue, int mark)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // When a second int is given, the choice between this overload and the (string,
                // int) one depends on the first argument's type. FindByPrimaryKey(null, 1) matches
                // both equally and does not compile, so a null key needs a cast.
                return MedicareInOutAuditingRules.FindByPrimaryKey(KeyValue, mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// find primary key where  medicare mark
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="mark"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string inHosID, int mark)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // A string ID plus the mark selects this overload, and it calls the (string, int)
                // rules method.
                return MedicareInOutAuditingRules.FindByPrimaryKey(inHosID, mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //通过医保方式表中医保状态为1 查询
        public DataSet FindInHosMode()
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The method takes no arguments, so every selection rule lives in the rules
                // method.
                return MedicareInOutAuditingRules.FindInHosMode();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Insert multiple rows
        /// </summary>
        /// <param name="inAuditingData"></param>
        /// <param name="inHosData"></param>
        /// <param name="patientData"></param>
        public void insertEntity(DataSet inAuditingData, DataSet patientData, DataSet inHosData)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The three parameters are all DataSets and are passed in the order auditing,
                // patient, in-hospital. Swapping two of them still compiles and is forwarded
                // swapped, so argument order must be checked by the caller.
                MedicareInOutAuditingRules.insertEntity(inAuditingData, patientData, inHosData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入医保登记信息表，并修改住院主表中医保标识，修改患者基本信息
        /// </summary>
        /// <param name="inAuditingData"></param>
        /// <param name="inHosData"></param>
        /// <param name="patientData"></param>
        public void updateEntity(DataSet inAuditingData, DataSet patientData, DataSet inHosData)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // This has the same three-DataSet order as the three-argument insertEntity, and
                // the whole set goes to one rules call.
                MedicareInOutAuditingRules.updateEntity(inAuditingData, patientData, inHosData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改医保基本信息表与住院主表 （只医保）
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="ds"></param>
        public void updateEntity(DataSet entityData, DataSet ds)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The number of DataSets picks the overload: one, two or three arguments each
                // route to a different updateEntity in the rules layer.
                MedicareInOutAuditingRules.updateEntity(entityData, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 农合报表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet CountrysideMedicalReport(DateTime startTime, DateTime endTime)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // startTime and endTime are forwarded without checking that the range is in order
                // or non-empty.
                return MedicareInOutAuditingRules.CountrysideMedicalReport(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医保结算信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="rebateID"></param>
        /// <param name="operatorID"></param>
        /// <param name="type">类别：1.全部，2.医保，3，自费</param>
        /// <returns></returns>
        public DataSet QueryInHosChargeByRebateType(System.DateTime startTime, System.DateTime endTime, string rebateID, string operatorID, string type)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The type argument is forwarded as a raw string. An unlisted value is not
                // rejected here, and what happens to it is decided by the rules layer.
                return MedicareInOutAuditingRules.QueryInHosChargeByRebateType(startTime, endTime, rebateID, operatorID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }

        public DataSet QueryClinicChargeByRebateType(System.DateTime startTime, System.DateTime endTime, string sickTypeID, string operatorID, string type)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // This has the same shape as QueryInHosChargeByRebateType, except that the third
                // argument is sickTypeID rather than rebateID, and it calls a separate rules
                // query.
                return MedicareInOutAuditingRules.QueryClinicChargeByRebateType(startTime, endTime, sickTypeID, operatorID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过门诊登记ID查询医保登记信息
        /// </summary>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string registerID)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The register ID string is forwarded unchanged, with no check for an empty value.
                return MedicareInOutAuditingRules.FindByRegisterID(registerID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医保入院
        /// </summary>
        /// <param name="patientInfoEntity"></param>
        /// <param name="inOutAuditingEntity"></param>
        /// <returns></returns>
        public string MedicareInhos(DataSet patientInfoEntity, DataSet inOutAuditingEntity)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The string returned by the rules method comes back exactly as produced. Its
                // content and any failure signalling inside it are defined by
                // MedicareInOutAuditingRules.
                return MedicareInOutAuditingRules.MedicareInhos(patientInfoEntity, inOutAuditingEntity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 住院登记表中医保审核通过 如果医保登记表中没有姓名用住院登记中的，若没有住院登记中医保识别改为1 异动基本信息表
        /// </summary>
        /// <param name="inOutAuditingEntity"></param>
        /// <returns></returns>
        public string MedicareAuditingIned(DataSet inOutAuditingEntity)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // Only one DataSet is taken, and the string result is passed back unchanged, in
                // the same way as MedicareInhos.
                return MedicareInOutAuditingRules.MedicareAuditingIned(inOutAuditingEntity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 并发修改住院登记表，患者信息，医保登记表
        /// </summary>
        /// <param name="patientInfoEntity"></param>
        /// <param name="inOutAuditingEntity"></param>
        public void MedicareModify(DataSet patientInfoEntity, DataSet inOutAuditingEntity)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // Both DataSets go together into a single rules call. The method returns nothing,
                // so completion is shown only by the absence of an exception.
                MedicareInOutAuditingRules.MedicareModify(patientInfoEntity, inOutAuditingEntity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院登记ID查询住院医保明细报表
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet getMedicareDetailReportData(string inhosID, int currentMark)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // This method and getMedicareDetailReportData_Leave accept the same ID and mark
                // but call different rules methods.
                return MedicareInOutAuditingRules.getMedicareDetailReportData(inhosID, currentMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院登记ID查询住院医保明细报表（出院）
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet getMedicareDetailReportData_Leave(string inhosID, int currentMark)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The suffixed variant has the same arguments as getMedicareDetailReportData, and
                // its result comes from a separate rules query.
                return MedicareInOutAuditingRules.getMedicareDetailReportData_Leave(inhosID, currentMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询新转农住院住人信息
        /// </summary>
        /// <returns></returns>
        public DataSet QueryMedicareInhosPatient(string starttime, string endtime, string patientname, string operatorname, string inhosdiagnose)
        {
            try
            {
                MedicareInOutAuditingRules localrules = new MedicareInOutAuditingRules();
                // The start and end times arrive as strings rather than DateTime, so any date
                // parsing and format rules are applied in the rules layer, not here.
                return localrules.QueryMedicareInhosPatient(starttime, endtime, patientname, operatorname, inhosdiagnose);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过单病种诊断号 删除医保登记记录
        /// </summary>
        /// <param name="diagnoseID"></param>
        public void DeleteByDiagnoseID(string diagnoseID)
        {
            try
            {
                MedicareInOutAuditingRules localRules = new MedicareInOutAuditingRules();
                // The method returns nothing, so the caller cannot tell from it how many records,
                // if any, were removed.
                localRules.DeleteByDiagnoseID(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改医保登记出院标识
        /// </summary>
        /// <param name="registerID"></param>
        public void UpdateByRegisterID(string registerID)
        {
            try
            {
                MedicareInOutAuditingRules rule = new MedicareInOutAuditingRules();
                // The one-argument form takes only the register ID. The two-argument
                // UpdateByRegisterID below also takes outHosDiagnose and reaches a different rules
                // overload.
                rule.UpdateByRegisterID(registerID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过单病种诊断号查询医保登记表信息
        /// </summary>
        /// <param name="diagnoseCardID"></param>
        /// <returns></returns>
        public DataSet FindRegisterIDByDiagnoseCardID(string diagnoseCardID)
        {
            try
            {
                MedicareInOutAuditingRules localRules = new MedicareInOutAuditingRules();
                // The single card ID string is forwarded, and the rules' DataSet is returned
                // unchanged.
                return localRules.FindRegisterIDByDiagnoseCardID(diagnoseCardID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医保登记信息表 和住院主表
        /// </summary>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public DataSet FindPatientByRegisterID(string registerID)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // The register ID is passed through, and whatever the rules query returns comes
                // back unexamined.
                return MedicareInOutAuditingRules.FindPatientByRegisterID(registerID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询单病种单病种信息
        /// </summary>
        /// <returns></returns>
        public DataSet QuerySingleDiseaseInfo(string officeId)
        {
            try
            {
                MedicareInOutAuditingRules localRules = new MedicareInOutAuditingRules();
                // officeId is passed on as given, and no empty-string or null handling happens at
                // this level.
                return localRules.QuerySingleDiseaseInfo(officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院登记ID修改出院诊断
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="outHosDiagnose"></param>
        public void UpdateByRegisterID(string registerID, string outHosDiagnose)
        {
            try
            {
                MedicareInOutAuditingRules localRules = new MedicareInOutAuditingRules();
                // Adding outHosDiagnose as a second string selects this overload. Passing null for
                // it still binds here, because only this overload takes two arguments.
                localRules.UpdateByRegisterID(registerID, outHosDiagnose);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院号、住院次数查询住院登记信息(当前不在院)
        /// </summary>
        /// <returns></returns>
        public DataSet FindLeaveHosInfo(string inHosID, int inHosTimes)
        {
            try
            {
                // Despite the local variable's name, the object is a MedicareInOutAuditingRules,
                // and FindLeaveHosInfo is called on it.
                MedicareInOutAuditingRules MedicareRebateFYDetailRules = new MedicareInOutAuditingRules();
                return MedicareRebateFYDetailRules.FindLeaveHosInfo(inHosID, inHosTimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院号，住院次数查询医保登记信息
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="INHOSNUMBER"></param>
        /// <returns></returns>
        public DataSet FindMedicareinfoByIhosID(string inhosID, int INHOSNUMBER)
        {
            try
            {
                MedicareInOutAuditingRules rules = new MedicareInOutAuditingRules();
                // The ID and the integer count are forwarded without a range check, so zero or a
                // negative count reaches the rules layer as given.
                return rules.FindMedicareinfoByIhosID(inhosID, INHOSNUMBER);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询住院登记（自费）
        /// </summary>
        /// <param name="inHosid">住院登记ID</param>
        /// <param name="inHosnumber">住院次数</param>
        /// <returns></returns>
        public DataSet GetSelfChargeDetail(string inHosid, int inHosnumber)
        {
            try
            {
                MedicareInOutAuditingRules MedicareInOutAuditingRules = new MedicareInOutAuditingRules();
                // This is one of three detail queries with the same (string, int) arguments.
                // GetSelfChargeDetail, GetYBJZFDetail and GetJLYPDetail each call their own rules
                // method.
                return MedicareInOutAuditingRules.GetSelfChargeDetail(inHosid, inHosnumber);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询住院登记（医保记账）
        /// </summary>
        /// <param name="inHosid">住院登记ID</param>
        /// <param name="inHosnumber">住院次数</param>
        /// <returns></returns>
        public DataSet GetYBJZFDetail(string inHosid, int inHosnumber)
        {
            try
            {
                MedicareInOutAuditingRules localrules = new MedicareInOutAuditingRules();
                // This takes the same two arguments as GetSelfChargeDetail but reaches a separate
                // rules query. The method name decides which detail set comes back.
                return localrules.GetYBJZFDetail(inHosid, inHosnumber);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询住院登记（用量药品）
        /// </summary>
        /// <param name="inHosid">住院登记ID</param>
        /// <param name="inHosnumber">住院次数</param>
        /// <returns></returns>
        public DataSet GetJLYPDetail(string inHosid, int inHosnumber)
        {
            try
            {
                MedicareInOutAuditingRules localrules = new MedicareInOutAuditingRules();
                // This is the last of the three same-shaped detail queries. The ID and count pass
                // through unchanged, and the rules DataSet is returned without any check.
                return localrules.GetJLYPDetail(inHosid, inHosnumber);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
