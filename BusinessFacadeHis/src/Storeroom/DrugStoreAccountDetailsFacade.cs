/*
 * Gives callers one entry point for drug-storeroom account work: inserting, updating and deleting
 * entity DataSets, key lookups, and a long set of queries that return DataSet, string or int
 * results. Every public method follows the same path. It builds a fresh
 * DrugStoreAccountDetailsRules, forwards its arguments unchanged and in the same order, and hands
 * back whatever that call returns. The class keeps no fields, so calls share no state here and
 * need no particular order. Any exception thrown while building the rules object or making the
 * call is caught and rethrown as a LogonException carrying the original message and the caught
 * exception.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Storeroom
{
    /// <summary>
    /// Derives from MarshalByRefObject. When an instance is handed across an application-domain or
    /// remoting boundary, the caller holds a proxy, and each call runs in the domain where the
    /// object was created. With no fields and an empty constructor, one instance can be reused for
    /// any number of calls.
    /// </summary>
    public class DrugStoreAccountDetailsFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DrugStoreAccountDetailsFacade()
        {
        }
        #region 曾方法

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <returns>返回是否插入成功信息</returns>
        public string[] insertEntity(DataSet entityData, DataSet LeechdomAccountData, out string voucherNO)
        {
            // The try block covers both the construction of the rules object and the call on it. A
            // failure in either step reaches the same handler, so callers cannot tell from the
            // exception type which step failed.
            try
            {
                // A new rules object is created per call and dropped when the method returns.
                // Nothing from an earlier insert carries over to a later one through this facade.
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                // Both DataSets are forwarded as they arrived, and voucherNO is passed on as out,
                // so its value is whatever the rules call assigns; this method gives it no
                // default. The string array comes back without inspection, so its length and
                // meaning are set entirely by the rules call.
                return DrugStoreAccountRules.insertEntity(entityData, LeechdomAccountData, out voucherNO);
            }
            catch (Exception e)
            {
                // Catches every exception type and throws a new LogonException built from the
                // caught message, with the caught exception as second argument. Callers therefore
                // never see the original type directly and must look at the wrapped exception to
                // tell one cause from another. The new exception's stack trace begins here, while
                // the wrapped one keeps its own.
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Returns nothing, so success is signalled only by the absence of an exception. Any
            // outcome that does not throw looks the same to the caller.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                // entityData is forwarded without a null or empty-table check, so how a null or
                // row-less DataSet is handled depends wholly on the rules call.
                DrugStoreAccountRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Like updateEntity, this method is void and adds no check of its own. What gets
            // deleted is decided by the DataSet passed in and the rules call, not by anything in
            // this layer.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                DrugStoreAccountRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 通过主键获得实体
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Overload choice between this method and the ArrayList one happens at compile time
            // from the argument's static type. A list held in a variable declared as object lands
            // here, even though at run time it is an ArrayList.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                // The key is typed object and forwarded unchanged, so any value, null included,
                // reaches the rules call. The DataSet it returns is passed straight back.
                return DrugStoreAccountRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 通过键值动态查询一条实体
        /// </summary>
        /// <param name="KeyValue">匹配键列表</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // A call written as FindByPrimaryKey(null) resolves to this overload, because
            // ArrayList converts to object and is therefore the more specific match. To reach the
            // object overload with null, the caller must cast, as in (object)null.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                // The list's count and contents are not checked here. An empty list is forwarded
                // just like a full one.
                return DrugStoreAccountRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }
        #endregion

        /// <summary>
        /// 取所有的供应商，并将结果返回
        /// </summary>
        /// <returns></returns>
        public DataSet GetUnitname()
        {
            // Takes no arguments and caches nothing, so every call builds a new rules object and
            // asks it again rather than reusing an earlier result.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetUnitname();
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 获取当前药剂科信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetOfficeInfo()
        {
            // Parameterless like GetUnitname. Repeated calls each reach the rules method afresh,
            // and nothing is kept between them.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetOfficeInfo();
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 获得衔接时间
        /// </summary>
        /// <param name="suppliersID">供应商ID</param>
        /// <param name="drugeType">药品标志</param>
        /// <returns></returns>
        public string GetLastTime(string suppliersID, string drugeType, string VoucherType)
        {
            // The result is typed string rather than DateTime, so the caller receives the time in
            // whatever text form the rules call produces and must parse it to compare or compute
            // with it.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                // All three parameters are strings, so swapping suppliersID and drugeType at a
                // call site still compiles and simply sends a different query. The order here is
                // suppliersID, drugeType, VoucherType.
                return DrugStoreAccountRules.GetLastTime(suppliersID, drugeType, VoucherType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="pharmacyId">药剂科标识</param>
        /// <param name="VoucherType"></param>
        /// <param name="DrugeType"></param>
        /// <returns></returns>
        public DataSet FindAllInfoByPharmacyId(string pharmacyId, string VoucherType, string DrugeType)
        {
            // Forwards pharmacyId, VoucherType and DrugeType in that order. GetVoucher takes the
            // same last two names but without the leading pharmacy id, so calls to the two methods
            // are not interchangeable by position.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindAllInfoByPharmacyId(pharmacyId, VoucherType, DrugeType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取得累计调价
        /// </summary>
        /// <param name="LastTime">时间</param>
        /// <param name="NowTime">时间</param>
        /// <returns></returns>
        public DataSet GetSumResult(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // LastTime and NowTime are strings, and nothing here parses them or checks that the
            // start precedes the end. A reversed range or a malformed time goes to the rules call
            // as given.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetSumResult(LastTime, NowTime, SuppliersID, DrugeType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 静疗部累计调价
        /// </summary>
        /// <param name="STOREROOMID"></param>
        /// <param name="STOCKUNITID"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet GetSumResultX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            // Unlike GetSumResult, this X form carries no start time. It takes a storeroom id, a
            // STOCKUNITID and a single endTime string, all forwarded in that order.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetSumResultX(STOREROOMID, STOCKUNITID, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 药库累计调价统计 
        /// </summary>
        /// <param name="LastTime">开始时间</param>
        /// <param name="NowTime">结束时间</param>
        /// <param name="SuppliersID">供应商ID</param>
        /// <param name="DrugeType">药品种类</param>
        /// <returns></returns>
        public DataSet GetSumResults(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // Has exactly the same parameter list and types as GetSumResult but calls a different
            // rules method. The trailing s in the name is the only thing that picks which one
            // runs, so mixing them up compiles and silently changes the result.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetSumResults(LastTime, NowTime, SuppliersID, DrugeType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 静疗部库累计调价统计 
        /// </summary>
        /// <param name="STOREROOMID">药库ID</param>
        /// <param name="STOCKUNITID">供应商ID</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet GetSumResultsX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            // Mirrors GetSumResultX in shape: three strings ending with endTime, and no start
            // time. It only differs in which rules method it calls.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetSumResultsX(STOREROOMID, STOCKUNITID, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 统计调价和调价统计中的药剂科累计调价
        /// </summary>
        /// <param name="LastTime">开始时间</param>
        /// <param name="NowTime">结束时间</param>
        /// <param name="SuppliersID">供应商</param>
        /// <param name="DrugeType">药材类别</param>
        /// <returns></returns>
        public DataSet GetDSumResult(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // Third method with the same four-string signature as GetSumResult and GetSumResults.
            // Only the method name decides which rules query answers the call.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetDSumResult(LastTime, NowTime, SuppliersID, DrugeType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 统计调价和调价统计中的药剂科累计调价
        /// </summary>
        /// <returns></returns>
        public DataSet GetDSumResultX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            // The X counterpart of GetDSumResult, taking the storeroom, STOCKUNITID and endTime
            // strings in place of the time range, supplier and drug type.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetDSumResultX(STOREROOMID, STOCKUNITID, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 统计调价和调价统计中上期末统计
        /// </summary>
        /// <param name="SumType">统计方式</param>
        /// <param name="DrugeType">药材类别</param>
        /// <returns></returns>
        public DataSet GetFirstInSum(string SumType, string DrugeType)
        {
            // SumType is a plain string that the facade neither validates nor restricts to a fixed
            // set of values. Whatever text the caller passes reaches the rules call.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetFirstInSum(SumType, DrugeType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 统计调价和调价统计中上期末统计
        /// </summary>
        /// <param name="SumType">统计方式</param>
        /// <returns></returns>
        public DataSet GetFirstInSumX(string SumType, string STOREROOMID, string STOCKUNITID)
        {
            // Adds STOREROOMID and STOCKUNITID after SumType and drops DrugeType. All three are
            // forwarded as received.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetFirstInSumX(SumType, STOREROOMID, STOCKUNITID);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材出入转指定库房
        /// </summary>
        /// <param name="stroeRoomId">药库标识</param>
        /// <param name="pharmacyId">药剂科标识</param>
        /// <param name="leechdomClass">药材分类</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string pharmacyId, string leechdomClass, DateTime startDate, DateTime endDate)
        {
            // Five-argument overload in which the strings come first: stroeRoomId, pharmacyId,
            // leechdomClass, then two DateTime values. A call like FindOutStoreRoomInfo("a", "b",
            // "c", d1, d2) lands here. The overload further down taking (string, string, DateTime,
            // DateTime, string) needs the dates in third and fourth place.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                // DateTime is a value type and can never be null. A caller that passes
                // default(DateTime) sends DateTime.MinValue, midnight of 1 January of year 1, and
                // the facade forwards it unchanged.
                return DrugStoreAccountRules.FindOutStoreRoomInfo(stroeRoomId, pharmacyId, leechdomClass, startDate, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材出入转指定库房
        /// </summary>
        /// <param name="pharmacyID">药剂科标识</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreRoomInfoX(string outOfficeID, string pharmacyID, string endDate)
        {
            // The X form replaces both DateTime bounds with a single endDate string and puts
            // outOfficeID first. As with the other X methods, no parsing of the date text happens
            // here.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomInfoX(outOfficeID, pharmacyID, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材出入转指定库房
        /// </summary>
        /// <param name="stroeRoomId">药库标识</param>
        /// <param name="leechdomClass">药材分类</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>药材出库（入库）详细信息</returns>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string leechdomClass, DateTime startDate, DateTime endDate)
        {
            // Four-argument overload: stroeRoomId, leechdomClass, startDate, endDate. It differs
            // from the five-argument forms by the missing pharmacy id or unit name, so the
            // argument count alone selects it.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomInfo(stroeRoomId, leechdomClass, startDate, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材出入转指定库房
        /// </summary>
        /// <param name="stroeRoomId">药库标识</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreRoomInfoKSX(string stroeRoomId, string endDate)
        {
            // Takes only a storeroom id and an endDate string, forwarded in that order to the
            // matching rules method.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomInfoKSX(stroeRoomId, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材出入转指定库房
        /// </summary>
        /// <param name="stroeRoomId">药库标识</param>
        /// <param name="leechdomClass">药材分类</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string leechdomClass, DateTime startDate, DateTime endDate, string UNITNAME)
        {
            // Same first four parameters as the overload above, plus a trailing UNITNAME string.
            // FindOutStoreRoomInfo("r", "c", d1, d2, null) binds here, because the DateTime
            // arguments in third and fourth place rule out the pharmacy-id overload.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomInfo(stroeRoomId, leechdomClass, startDate, endDate, UNITNAME);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Forwards stroeRoomId, UNITNAME and endDate in that order. The date stays a string, as in
        /// the other X-suffixed forms.
        /// </summary>
        public DataSet FindOutStoreRoomInfoWSX(string stroeRoomId, string UNITNAME, string endDate)
        {
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomInfoWSX(stroeRoomId, UNITNAME, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取出出库表的最大编码
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Returns the rules call's int directly. This layer never turns a failure into a
            // sentinel number; a failure always arrives as LogonException.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetMaxId();
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 获取凭证
        /// </summary>
        /// <param name="VoucherType"></param>
        /// <param name="DrugeType"></param>
        /// <returns></returns>
        public int GetVoucher(string VoucherType, string DrugeType)
        {
            // VoucherType comes before DrugeType here, while GetLastTime and
            // FindAllInfoByPharmacyId put other ids first. Both are strings, so reversing them
            // compiles and quietly changes the request.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.GetVoucher(VoucherType, DrugeType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 出库统计
        /// </summary>
        /// <param name="stroeroomId">药库标识</param>
        /// <param name="pharmacyId">药局标识</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="mark">统计方式</param>
        /// <returns>出库统计信息DataSet</returns>
        public DataSet FindOutStoreRoomSumInfo(string stroeroomId, string pharmacyId, string leechdomClass, DateTime startTime, DateTime endTime, string mark)
        {
            // Six arguments: three id strings, a DateTime start and end, then mark. Both times are
            // value types, so only the four string parameters can be null when they reach the
            // rules call.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                // mark is forwarded as free text. The facade does not map it to a fixed set of
                // statistics modes.
                return DrugStoreAccountRules.FindOutStoreRoomSumInfo(stroeroomId, pharmacyId, leechdomClass, startTime, endTime, mark);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 出库统计
        /// </summary>
        /// <param name="stroeroomId">药库标识</param>
        /// <param name="pharmacyId">药局标识</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="mark">统计方式</param>
        /// <returns>出库统计信息DataSet</returns>
        public DataSet FindOutStoreRoomSumInfoX(string stroeroomId, string pharmacyId, string endTime, string mark)
        {
            // Keeps stroeroomId, pharmacyId and mark but collapses the time range to one endTime
            // string. The argument order is stroeroomId, pharmacyId, endTime, mark.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomSumInfoX(stroeroomId, pharmacyId, endTime, mark);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材退药信息
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="leechdomClass">药材类型</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>退药信息</returns>
        public DataSet FindReturnLeechdomInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // Takes an office id, a class string and a DateTime range. The range is forwarded
            // without checking that startTime is not later than endTime.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindReturnLeechdomInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材退药信息
        /// </summary>
        /// <returns>退药信息</returns>
        public DataSet FindReturnLeechdomInfoX(string DEPARTMENTID, string WITHDRAWUNITID, string ENDDATE)
        {
            // The X form uses DEPARTMENTID, WITHDRAWUNITID and ENDDATE strings in place of the
            // office, class and time range.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindReturnLeechdomInfoX(DEPARTMENTID, WITHDRAWUNITID, ENDDATE);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 退药统计
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="leechdomClass">药材类型</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="state">统计方式</param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomSumInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime, int state)
        {
            // The mode argument here is an int named state, whereas most other summary methods
            // take a string mark. Callers must pass a number, and the facade forwards it without
            // range checks.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindReturnLeechdomSumInfo(officeId, leechdomClass, startTime, endTime, state);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 退药统计
        /// </summary>
        /// <param name="endTime">结束时间</param>
        /// <param name="state">统计方式</param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomSumInfoX(string DEPARTMENTID, string WITHDRAWUNITID, string endTime, int state)
        {
            // Keeps the int state of FindReturnLeechdomSumInfo but swaps the office, class and
            // time range for DEPARTMENTID, WITHDRAWUNITID and an endTime string.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindReturnLeechdomSumInfoX(DEPARTMENTID, WITHDRAWUNITID, endTime, state);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材消耗统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="mark">统计方式</param>
        /// <returns>消耗统计信息</returns>
        public DataSet FindDiscardSumInfo(DateTime startTime, DateTime endTime, string mark)
        {
            // Carries no office or storeroom id, only the DateTime range and mark. Any narrowing
            // by department is left to the X form below, which adds DISCARDDEPTID.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindDiscardSumInfo(startTime, endTime, mark);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材消耗统计
        /// </summary>
        /// <param name="endTime">结束时间</param>
        /// <param name="mark">统计方式</param>
        /// <returns>消耗统计信息</returns>
        public DataSet FindDiscardSumInfoX(string DISCARDDEPTID, string endTime, string mark)
        {
            // Adds DISCARDDEPTID in front and takes endTime as a string, with mark last. All three
            // are strings, so their positions must match the rules method's order exactly.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindDiscardSumInfoX(DISCARDDEPTID, endTime, mark);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材消耗明细
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="mark">统计方式</param>
        /// <returns>消耗统计信息</returns>
        public DataSet FindDiscardInfo(DateTime startTime, DateTime endTime, string mark)
        {
            // Same signature as FindDiscardSumInfo, (DateTime, DateTime, string). The two differ
            // only in which rules method they reach, so choosing the name chooses the query.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindDiscardInfo(startTime, endTime, mark);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材消耗明细
        /// </summary>
        /// <param name="endTime">结束时间</param>
        /// <param name="mark">统计方式</param>
        /// <returns>消耗统计信息</returns>
        public DataSet FindDiscardInfoX(string DISCARDDEPTID, string endTime, string mark)
        {
            // Same three-string signature as FindDiscardSumInfoX. Again only the name selects the
            // rules method.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindDiscardInfoX(DISCARDDEPTID, endTime, mark);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材消耗明细
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>消耗明细</returns>
        public DataSet FindDiscardDetailInfo(DateTime startTime, DateTime endTime)
        {
            // Two-argument overload with just the DateTime range. Calling
            // FindDiscardDetailInfo(d1, d2) binds here; adding two strings binds the overload
            // below.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindDiscardDetailInfo(startTime, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材消耗明细
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>消耗统计信息</returns>
        public DataSet FindDiscardDetailInfo(DateTime startTime, DateTime endTime, string leechdomclass, string DISCARDDEPTID)
        {
            // Adds leechdomclass and DISCARDDEPTID after the range, forwarded in that order to the
            // four-argument rules overload.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindDiscardDetailInfo(startTime, endTime, leechdomclass, DISCARDDEPTID);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材消耗明细
        /// </summary>
        /// <param name="endTime">结束时间</param>
        /// <returns>消耗统计信息</returns>
        public DataSet FindDiscardDetailInfoX(string DISCARDDEPTID, string endTime, string DISCARDMARK)
        {
            // Ends with a DISCARDMARK string rather than a mark parameter. The three strings go
            // through as DISCARDDEPTID, endTime, DISCARDMARK.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindDiscardDetailInfoX(DISCARDDEPTID, endTime, DISCARDMARK);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材盘点单信息
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="leechdomClass">分类</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药材盘点信息</returns>
        public DataSet FindInventoryInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // Forwards officeId, leechdomClass and the DateTime range. No check is made that
            // officeId is present or that the range is ordered.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindInventoryInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材盘点单信息
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药材盘点信息</returns>
        public DataSet FindInventoryInfoX(string officeId, string endTime)
        {
            // The X form keeps only officeId and an endTime string and drops the class filter
            // entirely.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindInventoryInfoX(officeId, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材盘点单信息
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="leechdomClass">分类</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药材盘点信息</returns>
        public DataSet FindInventoryDInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // Shares FindInventoryInfo's exact signature. The D in the name is what routes the
            // call to a different rules method.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindInventoryDInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材盘点单信息
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药材盘点信息</returns>
        public DataSet FindInventoryDInfoX(string officeId, string endTime)
        {
            // Same two-string shape as FindInventoryInfoX; only the rules method differs.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindInventoryDInfoX(officeId, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材分类统计信息
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="leechdomClass">药材分类</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药材分类统计</returns>
        public DataSet FindInventorySumInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // Third method with the (string, string, DateTime, DateTime) inventory signature. It
            // forwards to the rules method of the same name.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindInventorySumInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材分类统计信息
        /// </summary>
        /// <param name="officeId">药剂科标识</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药材分类统计</returns>
        public DataSet FindInventorySumInfoX(string officeId, string endTime)
        {
            // Takes officeId and an endTime string, matching the other inventory X forms.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindInventorySumInfoX(officeId, endTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Forwards a voucherID and a voucherType, both strings, to the rules method of the same
        /// name, and returns its DataSet unchanged.
        /// </summary>
        public DataSet RePrint(string voucherID, string voucherType)
        {
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.RePrint(voucherID, voucherType);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Same two-string shape as RePrint, but the second argument is an office id, not a voucher
        /// type. It is forwarded to RePrintYKX.
        /// </summary>
        public DataSet RePrintYKX(string voucherID, string OfficeID)
        {
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.RePrintYKX(voucherID, OfficeID);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Identical in signature to RePrintYKX. Only the name routes the call to RePrintYFX, so a
        /// mistyped name would still compile.
        /// </summary>
        public DataSet RePrintYFX(string voucherID, string OfficeID)
        {
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.RePrintYFX(voucherID, OfficeID);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Forwards a single id string. Nothing here checks it for null or empty text before the
        /// rules call.
        /// </summary>
        public DataSet AdjustPriceSum(string id)
        {
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.AdjustPriceSum(id);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Takes an office id and a DateTime range, sTime then eTime. The range is passed on
        /// unordered-checked, exactly as received.
        /// </summary>
        public DataSet RePrintAdjust(string officeID, DateTime sTime, DateTime eTime)
        {
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.RePrintAdjust(officeID, sTime, eTime);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 获取指定年的药材统计情况
        /// </summary>
        /// <param name="year">年份</param>
        /// <param name="leechdomClass">药材分类</param>
        /// <returns> 药材月结信息</returns>
        public DataSet FindAccountInfo(string year, string storeroomId, string leechdomClass)
        {
            // Parameter order is year, storeroomId, leechdomClass. year is a string, so a value
            // such as "2020x" reaches the rules call without any numeric check here.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindAccountInfo(year, storeroomId, leechdomClass);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }


        /// <summary>
        /// 获取指定年的药材统计情况
        /// </summary>
        /// <returns> 药材月结信息</returns>
        public DataSet FindAccountInfoX(string storeroomId,string endDate)
        {
            // Drops year and leechdomClass and takes storeroomId then an endDate string.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindAccountInfoX(storeroomId, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// The argument order is storeroomId then year, the reverse of FindAccountInfo, which puts
        /// year first. Both are strings, so copying arguments from one call to the other compiles
        /// but swaps their meaning.
        /// </summary>
        public DataSet FindAccountInfoYearX(string storeroomId, string year)
        {
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindAccountInfoYearX(storeroomId, year);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材出入转指定库房
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>药材出库（入库）详细信息</returns>
        public DataSet FindOutStoreRoomInfo(DateTime startDate, DateTime endDate)
        {
            // Two-argument overload with only a DateTime range and no storeroom id.
            // FindOutStoreRoomInfo(d1, d2) binds here.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomInfo(startDate, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 取药材出入转指定库房
        /// </summary>
        /// <param name="stroeRoomId">药库标识</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, DateTime startDate, DateTime endDate)
        {
            // Three-argument overload: a storeroom id followed by the DateTime range. The argument
            // count and the leading string separate it from every other FindOutStoreRoomInfo
            // overload in the class.
            try
            {
                BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules DrugStoreAccountRules = new BusinessRules.His.Storeroom.DrugStoreAccountDetailsRules();
                return DrugStoreAccountRules.FindOutStoreRoomInfo(stroeRoomId, startDate, endDate);
            }
            catch (Exception e)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(e.Message, e));
            }
        }

    }
}
