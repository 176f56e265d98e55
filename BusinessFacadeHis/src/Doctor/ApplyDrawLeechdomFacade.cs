/*
 * Passes drug-draw application requests from callers to ApplyDrawLeechdomRules, with header and
 * detail rows travelling together in one DataSet. Every method except GetServerDate creates its
 * own rules object, forwards its arguments unchanged and returns the rules result. The class has
 * no fields, so nothing carries over between calls and this layer imposes no call order. Writes go
 * through insertEntity, updateEntity, deleteEntity and UpdateSendMark, while the Find methods
 * return a DataSet or a string. Rules-layer failures are rethrown as LogonException wrapping the
 * original; GetServerDate sits outside any try block and is not wrapped.
 */
namespace BusinessFacade.His.Doctor
{
    using BusinessRules.His.Doctor;
    using EntityData.His.Doctor;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// As a MarshalByRefObject, a remoted instance runs its methods in the hosting process. This is
    /// why GetServerDate reads the host's clock rather than the caller's.
    /// </summary>
    public class ApplyDrawLeechdomFacade : MarshalByRefObject
    {
        /// <summary>
        /// 插入申领主表和细表方法
        /// </summary>
        /// <param name="entityData">主表和细表数据集</param>
        public void insertEntity(DataSet entityData, ref string applyID)
        {
            try
            {
                //调用方法
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // applyID is passed by ref, so any value the rules layer assigns reaches the
                // caller's variable. If the rules call throws after assigning, the caller's
                // variable may already hold the new value even though a LogonException follows.
                objApplyDrawLeechdom.insertEntity(entityData, ref applyID);
            }
            catch (Exception ex)
            {
                // Every exception type is folded into LogonException here; the original is passed
                // along as the inner argument, so the real cause must be read from there.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same flow as the two-argument insert, including the ref behaviour of applyID, but
        /// floorNum is also forwarded. The four-argument FindLastTimeByOfficeIdPharmacyId overload
        /// takes a floorNum too.
        /// </summary>
        public void insertEntity(DataSet entityData, ref string applyID, string floorNum)
        {
            try
            {
                //调用方法
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                objApplyDrawLeechdom.insertEntity(entityData, ref applyID, floorNum);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新主表和细表方法
        /// </summary>
        /// <param name="entityData">主表和细表数据</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules(); //调用方法
                // The whole DataSet, with header and detail rows together, goes over in one call;
                // which rows are written is decided by the rules layer.
                objApplyDrawLeechdom.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //调用删除逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // Deletion takes the same DataSet shape as insert and update rather than a key, so
                // the caller must supply the rows to remove.
                objApplyDrawLeechdom.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键查找信息
        /// </summary>
        /// <param name="strKeyValue">查询列主键键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // strKeyValue is typed object and passed on without any check or conversion, so
                // null or a value of an unexpected type reaches the rules layer as is.
                return objApplyDrawLeechdom.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键查找信息
        /// </summary>
        /// <param name="KeyValue">查询列主键</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // Overload choice is made at compile time from the argument's static type, so an
                // ArrayList held in an object variable goes to the object overload above, not
                // here.
                return objApplyDrawLeechdom.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询该科室领药最后一次操作时间
        /// </summary>
        /// <param name="OperatorOfficeID">行政科室ID</param>
        /// <returns></returns>
        public DataSet FindLastStartTimeByOfficeID(string OperatorOfficeID)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                return objApplyDrawLeechdom.FindLastStartTimeByOfficeID(OperatorOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询领药单请求信息
        /// </summary>
        /// <param name="sendMark">操作标志</param>
        /// <returns></returns>
        public DataSet FindRequestInfo(int sendMark)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // sendMark alone selects the rows; the string and string-plus-int overloads below
                // narrow the query to one application by applyId.
                return objApplyDrawLeechdom.FindRequestInfo(sendMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询中药西药房请求信息
        /// </summary>
        /// <param name="sendMark">操作标志</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns></returns>
        public DataSet FindOfficeInfo(int sendMark, string pharmacyId)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // sendMark comes first and pharmacyId second, matching FindOfficeRequestInfo but
                // not FindApplyInfo, where sendMark is last.
                return objApplyDrawLeechdom.FindOfficeInfo(sendMark, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室领药单请求信息
        /// </summary>
        /// <param name="sendMark">操作标志</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns></returns>
        public DataSet FindOfficeRequestInfo(int sendMark, string officeId, string pharmacyId)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                return objApplyDrawLeechdom.FindOfficeRequestInfo(sendMark, officeId, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询领药单
        /// </summary>
        /// <param name="operatorOfficeId">登陆科室ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="sendMark">操作标志</param>
        /// <returns></returns>
        public DataSet FindApplyInfo( string operatorOfficeId, string pharmacyId, int sendMark)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // The order is operatorOfficeId, pharmacyId, sendMark and is kept unchanged for
                // the rules call. Because the first two are both strings, swapping them compiles
                // without error.
                return objApplyDrawLeechdom.FindApplyInfo(operatorOfficeId, pharmacyId, sendMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取服务器端时间
        /// </summary>
        /// <returns></returns>
        public string GetServerDate()
        {
            // Uses the hosting process's local clock and adds no time-zone offset. HH is a
            // two-digit 24-hour value, so 9:05:07 in the evening renders as 21:05:07. In a custom
            // format, ':' is replaced by the current culture's time separator rather than written
            // literally. No try block surrounds this, unlike every other method.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 查询当前登录科室所对应的药房最后一次发送领药单的有效时间
        /// </summary>
        /// <param name="OperatorOfficeId">登录科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <returns></returns>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string OperatorOfficeId, string pharmacyId)
        {
            try
            {
                ApplyDrawLeechdomRules objLdxx = new ApplyDrawLeechdomRules();
                // There are three overloads of this query, with two, three and four arguments;
                // each adds leechdomtype and then floorNum and calls the rules overload of the
                // same arity.
                return objLdxx.FindLastTimeByOfficeIdPharmacyId(OperatorOfficeId, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询领药单
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindApplyInfo(string officeId)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                return objApplyDrawLeechdom.FindApplyInfo(officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询领药单请求信息
        /// </summary>
        /// <param name="applyId">单据ID</param>
        /// <param name="sendMark">操作标志</param>
        /// <returns></returns>
        public DataSet FindRequestInfo(string applyId, int sendMark)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // A call with a string and an int binds here, a lone int binds to the
                // sendMark-only overload, and a lone string binds to the applyId-only overload
                // below.
                return objApplyDrawLeechdom.FindRequestInfo(applyId, sendMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询领药单请求信息
        /// </summary>
        /// <param name="applyId">单据ID</param>
        /// <returns></returns>
        public DataSet FindRequestInfo( string applyId)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                return objApplyDrawLeechdom.FindRequestInfo(applyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询当前登录科室所对应的药房按药品类型最后一次发送领药单的有效时间
        /// </summary>
        /// <returns></returns>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string OperatorOfficeId, string pharmacyId, string leechdomtype)
        {
            try
            {
                ApplyDrawLeechdomRules objLdxx = new ApplyDrawLeechdomRules();
                return objLdxx.FindLastTimeByOfficeIdPharmacyId(OperatorOfficeId, pharmacyId, leechdomtype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新申领单状态
        /// </summary>
        /// <param name="applyId">更新业务主键键值</param>
        /// <param name="sendMark">操作标识</param>
        public void UpdateSendMark(string  applyId, int sendMark)
        {
            try
            {
                //调用方法
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // Returns nothing, so success is signalled only by the absence of an exception.
                objApplyDrawLeechdom.UpdateSendMark(applyId, sendMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询当前登录科室所对应的药房按药品类型和楼层最后一次发送领药单的有效时间
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="pharmacyId">药剂科ID</param>
        /// <param name="leechdomtype">药品类型</param>
        /// <param name="floorNum">楼层</param>
        /// <returns></returns>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string officeId, string pharmacyId, string leechdomtype, string floorNum)
        {
            try
            {
                ApplyDrawLeechdomRules objLdxx = new ApplyDrawLeechdomRules();
                return objLdxx.FindLastTimeByOfficeIdPharmacyId(officeId, pharmacyId, leechdomtype, floorNum);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新申领单状态
        /// </summary>
        /// <param name="applyId">更新业务主键键值</param>
        /// <param name="sendLeeOfficeId">科室ID</param>
        /// <param name="sendMark">操作标识</param>
        public void UpdateSendMark(string applyId, string sendLeeOfficeId, int sendMark)
        {
            try
            {
                //调用方法
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // sendLeeOfficeId sits between applyId and sendMark; the two-argument overload
                // sends no office id at all.
                objApplyDrawLeechdom.UpdateSendMark(applyId, sendLeeOfficeId, sendMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询中药西药房请求信息
        /// </summary>
        /// <param name="sendMark">操作标志</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="officeType">药药方类型</param>
        /// <returns></returns>
        public DataSet FindOfficeInfoByOfficeType(int sendMark, string pharmacyId, string officeType)
        {
            try
            {
                //调用查询逻辑
                ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                // Like FindOfficeInfo, with officeType also passed to the rules layer as a third
                // argument.
                return objApplyDrawLeechdom.FindOfficeInfoByOfficeType(sendMark, pharmacyId, officeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

     
        /// <summary>
        /// 根据科室id和出执行科室查询医嘱执行时间
        /// </summary>
        /// <param name="BILLOFOFFICEID">开方科室</param>
        /// <param name="EXECOFFICEID">执行科室</param>
        /// <returns></returns>
         public string FindMEDORDEXECTimeByBILLOFOFFICEID(string BILLOFOFFICEID, string EXECOFFICEID)
         {
             try
             {
                 ApplyDrawLeechdomRules objApplyDrawLeechdom = new ApplyDrawLeechdomRules();
                 // Returns a string rather than a DataSet; whatever the rules layer gives back,
                 // including null, is returned unchanged.
                 return objApplyDrawLeechdom.FindMEDORDEXECTimeByBILLOFOFFICEID(BILLOFOFFICEID, EXECOFFICEID);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
    }
}
