/*
 * Forwards operation application requests to BusinessRules.His.Doctor.OperationApplicationRule.
 * Each public method builds a new rule object, passes its arguments through in the same order, and
 * hands back the rule's DataSet, int or string result; the write methods return nothing. The class
 * derives from MarshalByRefObject, so a caller in another application domain can reach it through
 * a proxy while the work runs where the object lives. It keeps no fields and needs no particular
 * call order. Failures are never returned as values: every catch rethrows, as LogonException for
 * most methods and as plain System.Exception for a run of lookup and insert methods in the middle
 * of the class.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// 手术申请单实体
    /// </summary>
    public class OperationApplicationFacade:System.MarshalByRefObject
    {
        /// <summary>
        /// The constructor does nothing because the class has no fields. Every method creates its
        /// own rule object, so nothing needs to be set up here before the first call.
        /// </summary>
        public OperationApplicationFacade()
        {
        }
        #region 公共方法

        /// <summary>
        /// Inserts by passing the caller's DataSet straight to the rule's insertEntity. No check
        /// for null, empty tables or missing columns happens at this layer, so such input reaches
        /// the rule exactly as given.
        /// </summary>
        public   void insertEntity(DataSet entityData)
        {
            // The try covers both creating the rule and calling it, so a failure in the rule's
            // constructor is reported the same way as a failure during the insert.
            try
            {
                // A new rule object is created on every call and dropped when the method returns,
                // so nothing the rule keeps in its own fields carries over to the next call on the
                // facade.
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                operationApplicationRule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Any exception is rethrown as a LogonException that carries the original message
                // and keeps the original as InnerException, so its type and stack trace can still
                // be reached. An exception that is already a LogonException is wrapped a second
                // time, and callers then find the source one level further down.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        
        /// <summary>
        /// Update follows the same path as insertEntity. The DataSet goes unchanged to the rule's
        /// updateEntity and the method returns nothing, so the only sign of failure is the wrapped
        /// exception.
        /// </summary>
        public   void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                operationApplicationRule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 更新手术安排状态
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityRom(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Nothing here tells the three status updates apart except the rule method each
                // one calls. A DataSet sent to the wrong one is not redirected, so callers must
                // choose updateEntityRom, updateEntityDoctor or updateEntityNurse themselves.
                operationApplicationRule.updateEntityRom(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新手术审批状态
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityDoctor(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Hands the DataSet to the rule's updateEntityDoctor; the facade neither reads nor
                // changes any of its columns.
                operationApplicationRule.updateEntityDoctor(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新手术执行状态
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityNurse(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Hands the DataSet to the rule's updateEntityNurse. Like the two methods above it
                // returns nothing, so a caller that needs the stored result must read it back, for
                // example through FindByPrimaryKey.
                operationApplicationRule.updateEntityNurse(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletion here is driven by a whole DataSet. DeleteByPrimaryKey, further down, is the
        /// entry point that takes only a key value.
        /// </summary>
        public   void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();               
                operationApplicationRule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 查询主键信息
        /// </summary>
        /// <param name="strKeyValue">主键KeyValue; 根据主键查询相应记录（不考虑是否标记删除），填充数据集到DataSet[TableName]中</param>
        public   DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // The overload is chosen at compile time from the argument's static type. A
                // variable declared as ArrayList selects the ArrayList overload below, but with
                // object k = list; FindByPrimaryKey(k) the call comes here and goes to the rule's
                // object overload, even though k holds an ArrayList.
                return operationApplicationRule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // A lookup failure is thrown rather than turned into null or an empty DataSet
                // here. So a caller that receives a DataSet knows the rule call ran to completion.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 查询主键信息
        /// </summary>
        /// <param name="KeyValue">主键KeyValue; 根据主键查询相应记录（不考虑是否标记删除），填充数据集到DataSet[TableName]中</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // The list is forwarded as one argument, not spread out. For example, a list
                // holding two values reaches the rule's ArrayList overload as a single ArrayList
                // with Count 2, and the facade does not check how many values it holds or their
                // types.
                return operationApplicationRule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// 查询手术间
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllOperationRoom()
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Takes no parameters, so the rule alone decides which rooms come back.
                // FindOperationSpace, further down, is the variant that narrows the lookup by an
                // office value.
                return operationApplicationRule.FindAllOperationRoom();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Also takes no parameters. The DataSet reference the rule returns is handed back
                // as received, with no filtering or copying in the facade.
                return operationApplicationRule.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除操作，使用过程中没有访问数据库，仅完成内存中的内容修改
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Returns void, so the caller learns neither whether a row matched the key nor how
                // many were affected; only an exception signals failure.
                operationApplicationRule.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得手术申请单编号
        /// </summary>
        /// <returns></returns>
        public string GetOperationApplicationMaxno()
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // The string comes back exactly as the rule produced it. Nothing here supplies a
                // default, so a null from the rule reaches the caller as null.
                return operationApplicationRule.GetOperationApplicationMaxno();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 手术申请查询
        /// </summary>
        /// <param name="Officeid">科室id</param>
        /// <param name="mark">已申请，已安排，已审批，已执行</param>
        /// <returns></returns>
        public DataSet FindApplication(string Officeid, int mark)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Both arguments go through untouched. mark is a plain int with no range check, so
                // FindApplication("0101", 7) is forwarded just like FindApplication("0101", 1),
                // and the rule alone decides what an unlisted value does.
                return operationApplicationRule.FindApplication(Officeid, mark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询手术申请，手术间
        /// </summary>
        /// <param name="Officeid"></param>
        /// <param name="OPERATIONSPACE"></param>
        /// <param name="inhosid"></param>
        /// <param name="statetime"></param>
        /// <param name="endtime"></param>
        /// <param name="isexa"></param>
        /// <returns></returns>
        public DataSet FindApplication(string Officeid, string OPERATIONSPACE, string inhosid, DateTime statetime, DateTime endtime, int isexa)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // This overload takes OPERATIONSPACE as the second argument and inhosid as the
                // third. All three leading parameters are strings, so swapping them still compiles
                // and only changes what the rule filters on.
                return operationApplicationRule.FindApplication(Officeid, OPERATIONSPACE,inhosid, statetime, endtime, isexa);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询手术申请
        /// </summary>
        /// <param name="Officeid"></param>
        /// <param name="inhosid"></param>
        /// <param name="statetime"></param>
        /// <param name="endtime"></param>
        /// <param name="isexa"></param>
        /// <returns></returns>
        public DataSet FindApplication(string Officeid, string inhosid, DateTime statetime, DateTime endtime, int isexa)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // The five-argument overload is chosen when no room value is passed.
                // FindApplication(office, inhosid, from, to, 1) comes here, while
                // FindApplication(office, space, inhosid, from, to, 1) goes to the six-argument
                // overload above.
                return operationApplicationRule.FindApplication(Officeid, inhosid, statetime, endtime, isexa);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 修改手术申请单状态
        /// </summary>
        /// <param name="OPERATIONNO"></param>
        /// <param name="EXAMERID"></param>
        /// <param name="EXAMIDEA"></param>
        /// <param name="EXAMTIME"></param>
        /// <param name="EXAMSTATE"></param>
        /// <returns></returns>
        public int UpdateAppStatus(string OPERATIONNO, string EXAMERID, string EXAMIDEA, DateTime EXAMTIME, int EXAMSTATE)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // EXAMTIME is whatever the caller supplies, since this method never reads the
                // clock itself. The five values go to the rule in the order declared here.
                return operationApplicationRule.UpdateAppStatus(OPERATIONNO,EXAMERID,EXAMIDEA,EXAMTIME,EXAMSTATE);
            }
            catch (Exception ex)
            {
                // Update failures are thrown, so the int returned above is always the rule's own
                // value, never an error code produced by the facade.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改手术记录状态
        /// </summary>
        /// <param name="OPERATIONNO"></param>
        /// <param name="STATE"></param>
        /// <returns></returns>
        public int UpdateStatus(string OPERATIONNO, int STATE)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // STATE is forwarded as given together with OPERATIONNO, and the rule's int result
                // passes straight back to the caller.
                return operationApplicationRule.UpdateStatus(OPERATIONNO, STATE);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询插入skin_test_info表病人是否执行皮试记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="operationid"></param>
        /// <returns></returns>
        public DataSet FindIsExecMed(string inhosid, string operationid)
        {
            // From this method through FindIsExecMedPARENTNO, the catch blocks throw
            // System.Exception instead of LogonException. Handlers written only for LogonException
            // therefore do not catch failures from this group.
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                return operationApplicationRule.FindIsExecMed(inhosid, operationid);
            }
            catch (Exception ex)
            {
                // The new exception copies the message and keeps the original as InnerException,
                // the same layout as the LogonException wrap but with a more general type.
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取指定时间段的手术信息
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="opeartionOffice"></param>
        /// <returns></returns>
        public DataSet FindOperationApplicationByTime(DateTime StartTime, DateTime EndTime, string opeartionOffice)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Three-argument form: a start time, an end time and an office string go to the
                // rule's matching overload. The facade does not check that StartTime comes before
                // EndTime.
                return operationApplicationRule.FindOperationApplicationByTime(StartTime, EndTime, opeartionOffice);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室ID查询手术间
        /// </summary>
        /// <param name="office"></param>
        /// <returns></returns>
        public DataSet FindOperationSpace(string office)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Passes the office value to the rule unchanged. An empty or null string is
                // forwarded as is, so how it is treated is decided by the rule.
                return operationApplicationRule.FindOperationSpace(office);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 手术安排按时间段查询
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="space"></param>
        /// <param name="opeartionOffice"></param>
        /// <returns></returns>
        public DataSet FindOperationApplicationByTime(DateTime StartTime, DateTime EndTime, string space, string opeartionOffice)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // The four-argument form adds space before opeartionOffice. Both are strings, so
                // passing them in reverse order compiles but filters on the wrong values.
                return operationApplicationRule.FindOperationApplicationByTime(StartTime, EndTime, space, opeartionOffice);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// 排班,按时间与科室查询
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="opeartionOffice"></param>
        /// <returns></returns>
        public DataSet FindOperationDoctorArrangeByTime(DateTime StartTime, DateTime EndTime, string opeartionOffice)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Schedule lookup with an office filter. The overload below drops the office and
                // forwards only the time range.
                return operationApplicationRule.FindOperationDoctorArrangeByTime(StartTime, EndTime, opeartionOffice);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 排班按时间查询
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindOperationDoctorArrangeByTime(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Takes only two DateTime values. DateTime cannot be null, so callers always have
                // to supply both ends of the range.
                return operationApplicationRule.FindOperationDoctorArrangeByTime(StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按InhosID查询手术信息 
        /// </summary>
        /// <param name="Inhosid">入院编号</param>
        /// <returns></returns>
        public DataSet FindOperationInfobyInhosID(string Inhosid,DateTime startTime, DateTime endTime, string wen, int a,int i)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // All six arguments are forwarded in their declared order. wen, a and i are not
                // read at this layer, so what they do is decided entirely by the rule's
                // FindOperationInfobyInhosID.
                return operationApplicationRule.FindOperationInfobyInhosID(Inhosid,startTime,endTime,wen,a,i);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按OfficeID查询手术信息
        /// </summary>
        /// <param name="officeid">科室Id</param>
        /// <returns></returns>
        public DataSet FindOperationInfobyOfficeID(string officeid,DateTime starttime, DateTime endtime,string wen, int a, int j)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Same shape as the lookup by admission above, but with officeid first. The last
                // argument is named j here, yet it occupies the same position that i holds there.
                return operationApplicationRule.FindOperationInfobyOfficeID(officeid, starttime, endtime, wen,a,j);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间段查询所有手术信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindAllOperationInfo(DateTime startTime, DateTime endTime, string wen, int a, int j)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Without an admission or office value, the rule receives only the time range and
                // the trailing wen, a and j values.
                return operationApplicationRule.FindAllOperationInfo(startTime, endTime,wen,a,j);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询患者入院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindInhosPatientInfo(string inhosid)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Single-argument lookup by inhosid. The overload below adds FIRSTOPERATIONID and
                // calls the rule's two-argument version instead.
                return operationApplicationRule.FindInhosPatientInfo(inhosid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询患者入院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="FIRSTOPERATIONID"></param>      
        /// <returns></returns>
        public DataSet FindInhosPatientInfo(string inhosid,string FIRSTOPERATIONID)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Both strings are forwarded in order. Because they share a type, mixing up
                // inhosid and FIRSTOPERATIONID compiles without complaint.
                return operationApplicationRule.FindInhosPatientInfo(inhosid, FIRSTOPERATIONID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增临时表信息
        /// </summary>
        /// <param name="dsOper"></param>
        public void InsertInfoOperTempTable(DataSet dsOper)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // A write method with no return value: the DataSet goes to the rule's
                // InsertInfoOperTempTable, and a failure surfaces only as the System.Exception
                // thrown below.
                operationApplicationRule.InsertInfoOperTempTable(dsOper);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据operationNo查询信息
        /// </summary>
        /// <param name="OperationNO"></param>
        public DataSet GetOperInfoByOperNO(string OperationNO)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Looks up by OperationNO alone and returns the rule's DataSet reference as
                // received.
                return operationApplicationRule.GetOperInfoByOperNO(OperationNO);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询患者入院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="PARENTNO"></param>      
        /// <returns></returns>
        public DataSet FindInhosPatientInfoByPARENTNO(string inhosid, string PARENTNO)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // The inputs match FindInhosPatientInfo(inhosid, FIRSTOPERATIONID) in type and
                // position, but this call goes to a different rule method keyed by PARENTNO.
                return operationApplicationRule.FindInhosPatientInfoByPARENTNO(inhosid, PARENTNO);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询插入skin_test_info表病人是否执行皮试记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="PARENTNO"></param>
        /// <returns></returns>
        public DataSet FindIsExecMedPARENTNO(string inhosid, string PARENTNO)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();

                // Counterpart of FindIsExecMed that passes PARENTNO instead of operationid as the
                // second string. It is the last method in the group that wraps failures in
                // System.Exception.
                return operationApplicationRule.FindIsExecMedPARENTNO(inhosid, PARENTNO);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改手术申请
        /// </summary>
        /// <returns></returns>
        public int UpdateOperation(string level1, string level2, string level3, DateTime starttime, DateTime endtime, string operationno, int state)
        {
            // From here to the end of the class, the catch blocks go back to wrapping failures in
            // LogonException.
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Seven arguments go through in order: three level strings, a start and end time,
                // the operation number and an int state. The facade checks none of them and
                // returns the rule's int unchanged.
                return operationApplicationRule.UpdateOperation(level1, level2, level3, starttime, endtime, operationno, state);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改手术记录信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet SelectOperationState(string inhosid)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // This is the one-argument SelectOperationState. The overload at the end of the
                // class adds currentinhosmark and calls the rule's two-argument version.
                return operationApplicationRule.SelectOperationState(inhosid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询手术级别
        /// </summary>
        /// <param name="codeID"></param>
        /// <returns></returns>
        public DataSet SelectOperLevel(string codeID)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Forwards codeID unchanged and returns the rule's DataSet. Nothing is cached
                // here, so every call reaches the rule afresh.
                return operationApplicationRule.SelectOperLevel(codeID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询Operation表STATE状态
        /// </summary>
        /// <param name="operationNo"></param>
        /// <returns></returns>
        public int FindOperationState(string operationNo)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // The state arrives as a bare int and goes back unchanged. The facade gives no
                // meaning to any particular value.
                return operationApplicationRule.FindOperationState(operationNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }            
        }
        #region 手术工作量统计
        /// <summary>
        /// 按科室查统计手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>

        public DataSet FindWorkloadByTimeAndOffice(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // The workload methods in this region take start and end as strings, not DateTime,
                // and pass them on unparsed. The text format they need is set by the rule and is
                // not checked here.
                return operationApplicationRule.FindWorkloadByTimeAndOffice(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
        }

        /// <summary>
        /// 按时间查统计一助的手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstAss(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Each workload kind comes as a pair of overloads. The two-argument form sends
                // only the range, while the three-argument form below also passes name.
                return operationApplicationRule.FindWorkloadByTimeAndFirstAss(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间与医生统计一助手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstAss(string startTime, string endTime,string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // name becomes the third argument of the rule's overload. This is the only
                // three-argument FindWorkloadByTimeAndFirstAss, so even a bare null literal for
                // name resolves to it.
                return operationApplicationRule.FindWorkloadByTimeAndFirstAss(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间查询统计二助手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundAss(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Two-string form of FindWorkloadByTimeAndSecoundAss; it forwards only startTime
                // and endTime.
                return operationApplicationRule.FindWorkloadByTimeAndSecoundAss(startTime,endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间与医生统计二助手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundAss(string startTime, string endTime, string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                return operationApplicationRule.FindWorkloadByTimeAndSecoundAss(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按时间查询统计一巡手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstCir(string startTime,string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // startTime and endTime keep their order when forwarded. Reversing them compiles
                // because both are strings, so the facade cannot catch the mistake.
                return operationApplicationRule.FindWorkloadByTimeAndFirstCir(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间与医生统计一巡手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstCir(string startTime, string endTime,string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Three-string form of FindWorkloadByTimeAndFirstCir. Every workload pair follows
                // this pattern and differs only in which rule method it calls.
                return operationApplicationRule.FindWorkloadByTimeAndFirstCir(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间查询统计二巡手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>

        public DataSet FindWorkloadByTimeAndSecoundCir(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Forwards the range to the rule's FindWorkloadByTimeAndSecoundCir and returns its
                // DataSet unchanged.
                return operationApplicationRule.FindWorkloadByTimeAndSecoundCir(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按时间查询统计二巡手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundCir(string startTime, string endTime,string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                return operationApplicationRule.FindWorkloadByTimeAndSecoundCir(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        //按时间查询统计一麻手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstNar(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // The same two-string forwarding, here to the rule's
                // FindWorkloadByTimeAndFirstNar.
                return operationApplicationRule.FindWorkloadByTimeAndFirstNar(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按时间查询统计一麻手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstNar(string startTime, string endTime,string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                return operationApplicationRule.FindWorkloadByTimeAndFirstNar(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        //按时间查询统计二麻手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundNar(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                return operationApplicationRule.FindWorkloadByTimeAndSecoundNar(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        //按时间与医生查询统计二麻手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundNar(string startTime, string endTime,string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // name is passed through as the third argument, with no trimming or empty check at
                // this layer.
                return operationApplicationRule.FindWorkloadByTimeAndSecoundNar(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间查询统计一清手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>

        public DataSet FindWorkloadByTimeAndFirstWash(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                return operationApplicationRule.FindWorkloadByTimeAndFirstWash(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按时间查询统计一清手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstWash(string startTime, string endTime, string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                return operationApplicationRule.FindWorkloadByTimeAndFirstWash(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间查询统计二清手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>

        public DataSet FindWorkloadByTimeAndSecondWash(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Two-string range form for FindWorkloadByTimeAndSecondWash, forwarded without
                // changes.
                return operationApplicationRule.FindWorkloadByTimeAndSecondWash(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按时间查询统计二清手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecondWash(string startTime, string endTime, string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                return operationApplicationRule.FindWorkloadByTimeAndSecondWash(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按时间统计手术医生手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndOperationDoctor(string startTime,string endTime)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Range-only form for FindWorkloadByTimeAndOperationDoctor; together with the
                // overload below it closes the workload region.
                return operationApplicationRule.FindWorkloadByTimeAndOperationDoctor(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按时间与医生统计手术医生手术工作量
        /// </summary>
        /// <param name="startime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndOperationDoctor(string startTime, string endTime,string name)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Adds name as the third argument, and the rule's DataSet is returned as received.
                return operationApplicationRule.FindWorkloadByTimeAndOperationDoctor(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 根据体温单查询修改情况
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet SelectOperationState(string inhosid, int currentinhosmark)
        {
            try
            {
                BusinessRules.His.Doctor.OperationApplicationRule operationApplicationRule = new BusinessRules.His.Doctor.OperationApplicationRule();
                // Second SelectOperationState overload: currentinhosmark goes as an int after
                // inhosid, so callers pick between the two forms just by whether they pass it.
                return operationApplicationRule.SelectOperationState(inhosid, currentinhosmark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
