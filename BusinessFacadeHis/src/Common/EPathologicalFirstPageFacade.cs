/*
 * Exposes first-page record operations to remote callers by passing each request to a new
 * EPathologicalFirstPageRules object and returning its result unchanged. Because the class derives
 * from MarshalByRefObject, a client in another AppDomain or remoting context reaches it through a
 * proxy, and each call runs where the facade lives. The facade keeps no fields. Each method except
 * the constructor builds its own rules instance inside a try block, so calls share no state here
 * and may come in any order. Any exception raised while building the rules object or running the
 * call is caught and rethrown as a LogonException, which carries the original message and receives
 * the original exception as its second argument. One method, ComprehensiveQueryWithCompress, also
 * compresses its result into a byte array before returning it.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using Sylatro.Framework.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Holds no fields, so one instance can serve any number of calls. The base class
	/// MarshalByRefObject lets remoting give callers a proxy to this object rather than a
	/// serialized copy.
	/// </summary>
	public class EPathologicalFirstPageFacade : MarshalByRefObject
	{
		#region 构造函数
		/// <summary>
		/// Sets up nothing, because each method creates the rules object it needs at the moment it
		/// is called.
		/// </summary>
		public EPathologicalFirstPageFacade()
		{
		}
		#endregion
		#region 新增方法
        /// <summary>
        /// Hands the whole DataSet to the rules layer's insertEntity. Which tables and rows are
        /// written is decided there. The set is neither checked nor altered here, so a null
        /// argument reaches the rules call as it is.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // The rules object is constructed inside the try. A failure in its constructor is
            // therefore wrapped into a LogonException just like a failure in the insert itself.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching Exception means any failure type reaches the caller as LogonException.
                // Code that catches a specific exception type from the rules layer will not match
                // at this level. A LogonException raised by the rules layer is wrapped again in a
                // new one, with the original passed as the second argument.
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion

		#region 修改方法
        /// <summary>
        /// Follows the same pattern as insertEntity: a fresh rules object per call, the DataSet
        /// passed unchanged, and no return value. Success is signalled only by the absence of an
        /// exception.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion

		#region 删除方法
        /// <summary>
        /// Deletes through the rules layer using only the DataSet. The overload below adds an
        /// EZkzbinfoData argument, and C# picks between the two by argument count, so
        /// deleteEntity(ds, null) still selects the two-argument version.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Forwards both the DataSet and the EZkzbinfoData object to the rules layer's two-argument
        /// deleteEntity in a single call. Any ordering or grouping of the work on the two arguments
        /// is set there, not here.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData, EntityData.His.Common.EZkzbinfoData zkzbInfo)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.deleteEntity(entityData, zkzbInfo);
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Mirrors deleteEntity but routes to the rules layer's deleteHealthyEntity, pairing with
        /// insertHealthyEntity further down. The DataSet is passed untouched.
        /// </summary>
        public void deleteHealthyEntity(System.Data.DataSet entityData)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.deleteHealthyEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
		#region  按主键查询方法
		/// <summary>
		/// 按主键查询方法
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>如果成功返回查询的数据集，失败返回出错信息</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Overload choice happens at compile time. A value typed as ArrayList goes to the
			// ArrayList overload below, while anything else lands here, including an ArrayList
			// held in an object variable. For example, FindByPrimaryKey(list) with list declared
			// as ArrayList calls the other overload, while FindByPrimaryKey((object)list) calls
			// this one.
			try
			{
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // The DataSet from the rules layer is returned as it is. No null check or
                // row-count check happens here, so an empty result looks exactly as the rules
                // layer produced it.
                return rule.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 按主键查询方法
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>如果成功返回查询的数据集，失败返回出错信息</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Takes several key values in one ArrayList and passes the list reference through. Its
            // contents and their order are interpreted by the rules layer.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
        #region 首页
        /// <summary>
        /// Passes the first-page DataSet, the zkzb DataSet, the diagnosis id string and the integer
        /// tag, in that order, to the rules method of the same spelling. How itag changes the
        /// behaviour is decided there.
        /// </summary>
        public void publicInsertEntrtity(System.Data.DataSet entityDataFirstPage, System.Data.DataSet zkzbEntity, string staticDiagnoseid, int itag)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.publicInsertEntrtity(entityDataFirstPage, zkzbEntity, staticDiagnoseid, itag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 判断是否是健康调查
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="InhosMark"></param>
        /// <returns></returns>
        public bool CheckHealthysFirstPage(string inhosid, int InhosMark)
        {
            // Returns the rules layer's boolean directly. On failure the caller gets a
            // LogonException, never a default false.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.CheckHealthysFirstPage(inhosid, InhosMark);  //判断是否是健康调查新增
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 健康调查新增
        /// </summary>
        /// <param name="entityDataFirstPage"></param>
        /// <param name="staticDiagnoseid"></param>
        /// <param name="itag"></param>
        public void publicInsertEntrtity_Heathy(System.Data.DataSet entityDataFirstPage, string staticDiagnoseid, int itag)
        {
            // Unlike publicInsertEntrtity, this takes no zkzb DataSet. The remaining three
            // arguments go to the rules layer's publicInsertEntrtity_Heathy in the same order.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.publicInsertEntrtity_Heathy(entityDataFirstPage, staticDiagnoseid, itag);  //健康调查修改


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 对于首页信息进行添加、修改，不是Oracle数据库有问题，现修改为以下内容
        /// </summary>
        /// <param name="entityDataFirstPage">首页信息dataSet</param>
        /// <param name="staicDiagnoseid">主要诊断ID</param>
        /// <param name="staticInhosID">大病历的住院ID</param>
        /// <param name="staticCurrentInhosMark">大病历的住院次数</param>
        /// <param name="officeid">科室ID</param>
        /// <param name="OFFICEBEDID">病床ID</param>
        /// <param name="itag">新增的标志，1为新增加，2为修改</param>
        public void publicInsertEntrtityForSqlServer(System.Data.DataSet entityDataFirstPage, string staicDiagnoseid, string staticInhosID, int staticCurrentInhosMark, string officeid, string OFFICEBEDID, int itag)
        {
            // Passes all seven arguments, in declaration order, to the rules method of the same
            // name. Values map to the rules parameters by position, and staicDiagnoseid,
            // staticInhosID, officeid and OFFICEBEDID are all strings. Reordering parameters here
            // would therefore compile and silently swap values.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.publicInsertEntrtityForSqlServer(entityDataFirstPage, staicDiagnoseid, staticInhosID, staticCurrentInhosMark, officeid, OFFICEBEDID, itag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Adds the operator work kind and the bStartUsingERP flag to the arguments of
        /// publicInsertEntrtity and forwards all six by position. diagnoseid and OperatorWorkkind
        /// are both strings, so their order must match the rules signature exactly.
        /// </summary>
        public void publicUpdateEntrtity(System.Data.DataSet entityDataFirstPage, System.Data.DataSet zkzbEntity, string diagnoseid, int tag, string OperatorWorkkind, bool bStartUsingERP )
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.publicUpdateEntrtity(entityDataFirstPage, zkzbEntity, diagnoseid, tag, OperatorWorkkind, bStartUsingERP);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The healthy variant drops the zkzb DataSet and forwards the other five arguments to
        /// publicUpdateEntrtity_Healthy in the same order.
        /// </summary>
        public void publicUpdateEntrtity_Healthy(System.Data.DataSet entityDataFirstPage,string diagnoseid, int tag, string OperatorWorkkind, bool bStartUsingERP)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.publicUpdateEntrtity_Healthy(entityDataFirstPage, diagnoseid, tag, OperatorWorkkind, bStartUsingERP);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  需要传用来传入院的主键，大病历的住院ID，大病历的住院次数
        ///  返回： 需要入院的对象。入院诊断信息
        /// </summary>
        /// <param name="inHosID">住院ID</param>
        /// <param name="currentInHosMark">第几次住院</param>
        /// <returns></returns>
        public DataSet FindInHosDiagnoseByInHosIDAndCurrentInHosMark(string inHosID, int currentInHosMark)
        {
            // The id and the integer admission mark go to the rules method of the same name. The
            // returned DataSet is passed back without inspection.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindInHosDiagnoseByInHosIDAndCurrentInHosMark(inHosID, currentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
       
        #region 中医病案首页检索统计jj_zyblsytjj

        /// <summary>
        ///  入院信息
        /// </summary>
        /// <param name="patientType">病人类型（out\in\balacne）</param>
        /// <param name="officeid">科室ID</param>
        /// <param name="inhosid">住院ID</param>
        /// <param name="begindate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        /// <returns></returns>
        public DataSet GetPatientInfo(string patientType, string officeid, string inhosid, DateTime? begindate, DateTime? enddate)
        {
            // Both dates are nullable. A null begindate or enddate is forwarded as null rather
            // than replaced with a default, so open-ended ranges are handled, or rejected, by the
            // rules layer.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.GetPatientInfo(patientType, officeid, inhosid, begindate, enddate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 健康调查

        /// <summary>
        /// Counterpart of insertEntity for the healthy path: one rules object, one call, no return
        /// value.
        /// </summary>
        public void insertHealthyEntity(System.Data.DataSet entityData)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
               
                rule.insertHealthyEntity(entityData);
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过inhosid cinhosmark查找数据
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="cinhosmark"></param>
        /// <returns></returns>
        public DataSet FindOneOutHosFirstPagePatientEntity_Healthy(string inhosid, int cinhosmark)
        {
            // Forwards the id and the integer mark unchanged and returns the rules DataSet
            // directly.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneOutHosFirstPagePatientEntity_Healthy(inhosid, cinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 判断是否存在INHOSOFFICEID此科室，且其等于此参数的数据
        /// </summary>
        /// <param name="inhosid">住院ID</param>
        /// <param name="inHosOfficeID">科室ID</param>
        /// <returns>有数据则返回true，无数据则返回false</returns>
        public bool FindByInhosidInHosOffice(string inhosid, string inHosOfficeID)
        {
            // The boolean is computed entirely in the rules layer. This wrapper adds only the
            // exception conversion, so an error surfaces as LogonException rather than as false.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindByInhosidInHosOffice(inhosid, inHosOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据InhosID--cinhosMark 查询出首页需要的诊断信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet FindE_PathologicalFirstpageInfoByCaseid(string inhosid, string currentMark)
        {
            // Takes an inhosid and a mark. Here the mark is a string, unlike the int marks most
            // other lookups in this class take, and it is forwarded without conversion.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindE_PathologicalFirstpageInfoByCaseid(inhosid, currentMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 判断首页中此INHOSOFFICEID，是否属于离院或结算状态，如：inhosoffice = inhosoffice1 + inhosoffice 2；inhosoffice1为结算或离院科室
        /// </summary>
        /// <param name="inhosid">住院ID</param>
        /// <returns>是返回true，否则返回false</returns>
        public bool FindLeaveOrBalanceByInhosidInHosOffice(string inhosid)
        {
            // The facade name and the rules name differ: this calls the rules layer's
            // FindLeaveOrBalanceInfo with the single inhosid. Search for that name when tracing
            // what this method does.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindLeaveOrBalanceInfo(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region 健康调查浏览查询sql

        /// <summary>
        /// 通过传入的InhosID找到此这条记录
        /// 调用于健康查询，为住院病人交病案首页信息提供维护界面！
        /// jj_zyblsy
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByInhosid(string inhosid)
        {
            // Single-key lookup by inhosid. FindFirstPagePatientInfoByCaseid below makes the same
            // kind of call keyed by case id, and both return the rules DataSet untouched.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByInhosid(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as the inhosid lookup above but keyed by caseid, calling the rules method of
        /// the matching name.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByCaseid(string caseid)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByCaseid(caseid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Office, date range and iflag are forwarded in that order.
        /// FindFirstPagePatientInfoByAllOffice below takes the same range and flag without the
        /// office, so the two differ only in whether an office argument is supplied.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByOfficeid(string officeid, DateTime startDate, DateTime endDate, int iflag)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByOfficeid(officeid,startDate,endDate,iflag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// No office argument: the rules method receives only the two dates and iflag.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByAllOffice(DateTime startDate, DateTime endDate, int iflag)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByAllOffice(startDate, endDate, iflag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Date-range lookup with no flag. The _Ops and _Leave variants differ only in which rules
        /// method they call.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByDateTime_Ops(DateTime startDate, DateTime endDate)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByDateTime_Ops(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindFirstPagePatientInfoByDateTime_Leave(DateTime startDate, DateTime endDate)
        {
            try
            {
                // Calls FindFirstPagePatientInfoByDateTime_Leave with the same two dates. No check
                // that startDate precedes endDate is made here, so a reversed range reaches the
                // rules layer as given.
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByDateTime_Leave(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The _NoBrowse lookups parallel the lookups above with the same key arguments, each
        /// calling the rules method with the _NoBrowse suffix. The facade itself treats both
        /// families identically.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByInhosid_NoBrowse(string inhosid)
        {
           
           try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByInhosid_NoBrowse(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Forwards Caseid to the rules layer's _NoBrowse variant of the case-id lookup.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByCaseid_NoBrowse(string Caseid)
        {

            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByCaseid_NoBrowse(Caseid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// Unlike FindFirstPagePatientInfoByOfficeid, this variant takes no iflag argument. Only
        /// the office and the two dates go to the rules layer.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByOfficeid_NoBrowse(string Officeid, DateTime startDate, DateTime endDate)
        {

            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByOfficeid_NoBrowse(Officeid, startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Takes only a date range; no inhosid or office filter is passed in this call.
        /// </summary>
        public DataSet FindFirstPagePatientInfoByDateTime_Balance_NoBrowse(DateTime startDate, DateTime endDate)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPagePatientInfoByDateTime_Balance_NoBrowse(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion


        #region 健康调查首页输出
        
        
        /// <summary>
        /// 通过起始时间加载病人首页信息
        /// 健康调查报告，首页所需要的信息（输出）
        /// jj_jkdcf
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllOutHosFirstPagePatientEntity_NoBrowser(DateTime startDate, DateTime endDate)
        {
            // Forwards the date range to the rules method of the same name. That name ends in
            // NoBrowser rather than the NoBrowse suffix used above, so searches for related
            // callers need both spellings.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllOutHosFirstPagePatientEntity_NoBrowser(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 首页归档系统的查询

        /// <summary>
        /// The Manege lookups repeat the FindFirstPagePatientInfo key patterns with an extra
        /// iPigeonhole integer. In each of them iPigeonhole is forwarded as the last argument, and
        /// its meaning is set by the rules layer.
        /// </summary>
        public DataSet FindFirstPageManegeByInhosid(string inhosid, int iPigeonhole)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPageManegeByInhosid( inhosid,  iPigeonhole);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// iPigeonhole comes second here, after caseid, matching its position in the rules
        /// signature.
        /// </summary>
        public DataSet FindFirstPageManegeByCaseid(string caseid, int iPigeonhole)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPageManegeByCaseid(caseid, iPigeonhole);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Five arguments are passed in order: office, start date, end date, iflag and iPigeonhole.
        /// iflag and iPigeonhole are both int, so swapping them in a call compiles and silently
        /// changes the query.
        /// </summary>
        public DataSet FindFirstPageManegeByOfficeid(string officeid, DateTime startDate, DateTime endDate, int iflag, int iPigeonhole)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPageManegeByOfficeid(officeid, startDate, endDate, iflag, iPigeonhole);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same as the office variant without officeid. Again iflag precedes iPigeonhole, and both
        /// are int.
        /// </summary>
        public DataSet FindFirstPageManegeByAllOffice(DateTime startDate, DateTime endDate, int iflag, int iPigeonhole)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPageManegeByAllOffice(startDate, endDate, iflag, iPigeonhole);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Takes a date range plus iPigeonhole, with no iflag.
        /// </summary>
        public DataSet FindFirstPageManegeByDateTime_Ops(DateTime startDate, DateTime endDate, int iPigeonhole)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPageManegeByDateTime_Ops(startDate, endDate, iPigeonhole);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Like the _Ops variant, but calls the _Leave rules method with the same three arguments.
        /// </summary>
        public DataSet FindFirstPageManegeByDateTime_Leave(DateTime startDate, DateTime endDate, int iPigeonhole)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindFirstPageManegeByDateTime_Leave(startDate, endDate,iPigeonhole);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        #endregion
        /// <summary>
        /// Hands a caller-built sql string and a mode number to the rules layer and returns its
        /// EPathologicalFirstPageData. The string is not examined or changed here.
        /// </summary>
        public EntityData.His.Common.EPathologicalFirstPageData ComprehensiveQuery(string sql, int iMode)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.ComprehensiveQuery(sql, iMode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The out parameter is assigned by the rules call. If that call throws, control goes to
        /// the catch, and the caller gets a LogonException and no list.
        /// </summary>
        public EntityData.His.Common.EPathologicalFirstPageData ComprehensiveQuery(string sql, int iMode, out System.Collections.ArrayList repeatlist)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.ComprehensiveQuery(sql, iMode, out repeatlist);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the same sql and iMode as ComprehensiveQuery and returns the integer the rules
        /// layer computes. The facade keeps nothing between calls, so repeated calls each go to the
        /// rules layer again.
        /// </summary>
        public int ComprehensiveQueryResultRecordCount(string sql, int iMode)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.ComprehensiveQueryResultRecordCount(sql, iMode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// startRecordNO and endRecordNO are forwarded unchecked. Whether the range is inclusive,
        /// where numbering starts and what a reversed pair does are all defined by the rules
        /// method. Both are int, so passing them in the wrong order compiles.
        /// </summary>
        public EntityData.His.Common.EPathologicalFirstPageData ComprehensiveQuery(string sql, int iMode, int startRecordNO, int endRecordNO, out System.Collections.ArrayList repeatlist)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.ComprehensiveQuery(sql, iMode, startRecordNO, endRecordNO, out repeatlist);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the same two-argument query as ComprehensiveQuery(sql, iMode), then passes the
        /// result to DataCompress.CompressDS and returns the byte array it gives back. The
        /// compression step is inside the try, so a failure there is wrapped as LogonException too.
        /// </summary>
        public byte[] ComprehensiveQueryWithCompress(string sql, int iMode)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // The typed rules result is held in a DataSet variable, which is the type
                // CompressDS is called with.
                System.Data.DataSet ds = rule.ComprehensiveQuery(sql, iMode);
                return DataCompress.CompressDS(ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 中医病案首页：OperatorIndex--- ops or in or out
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="OpIndex"></param>
        /// <returns></returns>
        public DataSet ComprehensiveQuery(string sql, string OpIndex,bool iLeaveInfoOrOpsInfo)
        {
            // This overload is chosen when the second argument is a string.
            // ComprehensiveQuery(sql, 1) binds to the iMode version, while ComprehensiveQuery(sql,
            // "x", true) binds here. This overload returns a plain DataSet, not
            // EPathologicalFirstPageData.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.ComprehensiveQuery(sql, OpIndex,iLeaveInfoOrOpsInfo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards sql and tlbType unchanged to the rules method of the same name and returns its
        /// DataSet.
        /// </summary>
        public DataSet SelectPatientInfo(string sql, string tlbType)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.SelectPatientInfo(sql, tlbType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes only a sql string and returns the rules DataSet; the facade adds no columns or
        /// filtering.
        /// </summary>
        public DataSet SelectAnyoneField(string sql)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.SelectAnyoneField(sql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region 病案首页：N04

        /// <summary>
        /// Passes the two dates to the rules layer's CreateTableN04 and returns the DataSet it
        /// builds.
        /// </summary>
        public DataSet CreateTableN04(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.CreateTableN04(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region  通过表名返回所有字段数据
        /// <summary>
        /// 通过表名返回所有字段数据
        /// </summary>
        /// <param name="strTabeName"></param>
        /// <returns></returns>
        public DataSet FindCommonTableFieldData(string strTabeName)
        {
            // The table name goes through as given, with no validation in the facade.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindCommonTableFieldData(strTabeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Takes no arguments. Each call creates a new rules object and returns its DataSet.
        /// </summary>
        public DataSet GetLeechdomTradename()
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.GetLeechdomTradename();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// inhostimes is an int here and is forwarded with inhosid to the rules method of the same
        /// name.
        /// </summary>
        public DataSet FindChangeBedInfo(string inhosid, int inhostimes)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindChangeBedInfo(inhosid, inhostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the same two arguments as FindChangeBedInfo and routes them to GetBaseInfo in the
        /// rules layer.
        /// </summary>
        public DataSet GetBaseInfo(string inhosid, int inhostimes)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.GetBaseInfo(inhosid, inhostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// In this overload the operator kind and the ERP flag come before the key pair, while the
        /// one-argument overload below takes only inhosid. Argument count picks the overload, and
        /// each one calls the rules overload with the same parameter list.
        /// </summary>
        public bool IsFindOneInHosFirstPagePatientEntity(string OperatorWorkkind, bool bStartUsingERP, string inhosid, int inhosmark)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.IsFindOneInHosFirstPagePatientEntity(OperatorWorkkind, bStartUsingERP, inhosid, inhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-argument form: only inhosid reaches the rules layer's matching overload, and its
        /// boolean is returned directly.
        /// </summary>
        public bool IsFindOneInHosFirstPagePatientEntity(string inhosid)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.IsFindOneInHosFirstPagePatientEntity(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Calls FindLeaveHossCeneDateFromFirstPageRules, whose name ends in Rules where this one
        /// ends in Facade. The single date is forwarded unchanged.
        /// </summary>
        public DataSet FindLeaveHossCeneDateFromFirstPageFacade(DateTime Date)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindLeaveHossCeneDateFromFirstPageRules(Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        #region 住院--入院、出院、此病人所有的首页信息
        #region 根据InhosID---住院ID 查询出所有的的病人入院信息

        /// <summary>
        /// 根据InhosID---住院ID 查询出所有的的病人入院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindAllInHosByInhosidEntity(string inhosid)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Forwards to FindAllInHosByInhosidRule rather than to a rules method of the
                // facade's own name. The parameterless overload below calls the parameterless
                // rules overload.
                return rule.FindAllInHosByInhosidRule(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Calls FindAllInHosByInhosidRule_Erp; in the rules name the _Erp suffix comes after Rule.
        /// </summary>
        public DataSet FindAllInHosByInhosid_Erp(string inhosid)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllInHosByInhosidRule_Erp(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出所有的的病人入院信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllInHosByInhosidEntity()
        {
            // Calls the parameterless FindAllInHosByInhosidRule; no filter argument limits the
            // result at this level.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllInHosByInhosidRule();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// cinhosmark is forwarded as the second argument of
        /// FindOneInHosByInhosidAndCurrentInHosMarkRule, whose name differs from the facade's.
        /// </summary>
        public DataSet FindOneInHosByInhosidEntity(string inhosid, int cinhosmark)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneInHosByInhosidAndCurrentInHosMarkRule(inhosid, cinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某一病人的一次入院时填写的首页信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="cinhosmark"></param>
        /// <returns></returns>
        public DataSet FindOneFirstPageByInhosidAndCurrenInHosMark(string inhosid, int cinhosmark)
        {
            // The rules method called is FindOneFirstPageByInhosidAndCurrentInHosMarkRule, with
            // Current spelled in full, which matters when searching for it.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneFirstPageByInhosidAndCurrentInHosMarkRule(inhosid, cinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 通过InhosID--InhosState == 1，查询此病人的所有入院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindAllInFirstPageByInhosid(string inhosid)
        {
            // Routes to FindAllInHosFirstPageByInhosidRule with the single inhosid.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllInHosFirstPageByInhosidRule(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有病人的入院信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllInFirstPageByInhosid()
        {
            // Parameterless form that calls the parameterless FindAllInHosFirstPageByInhosidRule.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllInHosFirstPageByInhosidRule();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过InhosID--InhosState == 3，查询此病人的所有出院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindAllOutFirstPageByInhosid(string inhosid)
        {
            // Routes to FindAllOutHosFirstPageByInhosidRule with the single inhosid.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllOutHosFirstPageByInhosidRule(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Calls the rules method of the same name, Balnance spelling included, with inhosid.
        /// </summary>
        public DataSet FindAllOutHosOrBalnanceFirstPagePatientEntity(string inhosid)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllOutHosOrBalnanceFirstPagePatientEntity(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }


        }
        /// <summary>
        /// 查询所有病人的出院信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllOutFirstPageByInhosid()
        {
            // Parameterless form that calls the parameterless FindAllOutHosFirstPageByInhosidRule.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllOutHosFirstPageByInhosidRule();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过Inhosid-cinhosmark查找出院记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="cinhosmark"></param>
        /// <returns></returns>
        public DataSet FindOneOutHosPatientEntry(string inhosid, int cinhosmark)
        {

            // Forwards inhosid and the integer mark to the rules method of the same name.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneOutHosPatientEntry(inhosid, cinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }



        }
        /// <summary>
        /// 查询出出院病人的信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindOneOutFirstPageByInhosidAndCurrenInHosMark(string inhosid, int cinhosmark)
        {
            // Calls FindOneOutHosFirstPageByInhosidAndCurrentInHosMarkRule with inhosid and
            // cinhosmark in that order.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneOutHosFirstPageByInhosidAndCurrentInHosMarkRule(inhosid,cinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 通过传入的leavehosid暂时去住院离院和结算的人
        /// </summary>
        /// <param name="leavehosid"></param>
        /// <returns></returns>
        public DataSet FindBalanceOrLeavePatientEntity(string OperatorWorkkind, bool bStartUsingERP, string leavehosid)
        {
            // Calls FindAllBalanceOrLeavePatientEntityRule. OperatorWorkkind and leavehosid are
            // both strings, first and third, so swapping them in a call compiles.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllBalanceOrLeavePatientEntityRule(OperatorWorkkind, bStartUsingERP, leavehosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Two-argument form of the overload above. It has no leavehosid and calls the matching
        /// two-argument rules overload.
        /// </summary>
        public DataSet FindBalanceOrLeavePatientEntity(string OperatorWorkkind, bool bStartUsingERP)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllBalanceOrLeavePatientEntityRule(OperatorWorkkind, bStartUsingERP);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给出資料夾M9_ZRMR_ZYLB 根据IsPatientArchive == "1" 得到非资料病案首页的病人
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindOneAddBalanceOrLeavePatientEntity(string OperatorWorkkind, bool bStartUsingERP, string inhosid, int cinhosmark)
        {
            // Calls FindOneBalanceOrLeavePatientEntityRule, which lacks the Add in the facade's
            // name, passing all four arguments in order.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneBalanceOrLeavePatientEntityRule(OperatorWorkkind, bStartUsingERP, inhosid, cinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Forwards inhosid and InhosMark to the rules method of the same name.
        /// </summary>
        public DataSet FindOneLeaveOrBalancePatientEntry_Healthy(string inhosid, int InhosMark)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneLeaveOrBalancePatientEntry_Healthy(inhosid, InhosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }




        /// <summary>
        /// Calls FindOneNotIsPigeonholeRule with the operator kind, ERP flag, inhosid and
        /// cinhosmark in that order.
        /// </summary>
        public DataSet FindOneNotIsPigeonholePatientEntity(string OperatorWorkkind, bool bStartUsingERP, string inhosid, int cinhosmark)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOneNotIsPigeonholeRule(OperatorWorkkind, bStartUsingERP, inhosid, cinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 给出資料夾M9_ZRMR_ZYLB 根据IsPatientArchive == "0" 得到非资料病案首页的病人
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNotIsPigeonholePatientEntity(string OperatorWorkkind, bool bStartUsingERP)
        {
            // Calls FindAllNotIsPigeonholeRule with only the operator kind and the ERP flag.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllNotIsPigeonholeRule(OperatorWorkkind, bStartUsingERP);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新病历首页中的IsPatientArchive 的属性为1，有归档
        /// </summary>
        /// <param name="inhosid"></param>
        public void UpdateIsPigeonholeEntity(string inhosid,int currentmark)
        {
            // Calls UpdateIsPigeonholeRule. The method returns nothing, so the caller learns
            // nothing about how many rows changed, only whether an exception occurred.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.UpdateIsPigeonholeRule(inhosid,currentmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Calls UpdateInStoragePigeonholeRule, with casenumber passed third after the id and the
        /// integer mark.
        /// </summary>
        public void UpdateInStoragePigeonholeEntity(string inhosid, int currentmark,string casenumber)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.UpdateInStoragePigeonholeRule(inhosid, currentmark,casenumber);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }




        /// <summary>
        /// 利用Caseid查指定的病人
        /// </summary>
        /// <param name="inhosid">住院ID</param>
        /// <param name="caseid">病案号</param>      
        /// <returns></returns>
        public DataSet FindCaseidLeavePatientEntity(string inhosid, string caseid)
        {
            // inhosid and caseid are both strings. They are forwarded in that order to the rules
            // method of the same name.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindCaseidLeavePatientEntity(inhosid, caseid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 通过传入的InhosID--InhosState==2找到此这条记录
        /// 调用于健康查询，首页维护和打印使用
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindPatientEntity(string inhosid)
        {
            // Forwards the single inhosid to the rules method FindPatientEntity and returns its
            // DataSet.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindPatientEntity(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
        /// <summary>
        /// 通过病情分类树返回不同科室的不同入院类型人数
        /// </summary>
        /// <param name="doctorID"></param>
        /// <param name="InhosState"></param>
        /// <returns></returns>
        public DataSet FindAllByDoctorTechnical(string doctorID, string InhosState)
        {
            // InhosState is a string here and reaches the rules layer unconverted, together with
            // doctorID.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllByDoctorTechnical(doctorID, InhosState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过当前科室农村深沪在院病人
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindAllInHosByOfficeId(string officeId)
        {
            // Forwards officeId to the rules method of the same name.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllInHosByOfficeId(officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过科室ID返回病人信息，住院登记进入，病历办公系统病历首页信息的录入
        /// </summary>
        /// <param name="officeID">医生科室ID</param>
        /// <returns>返回查询的数据集</returns>
        public DataSet FindPatientInfoByOfficeID(string officeID)
        {
            // Forwards officeID to the rules method of the same name and returns its DataSet.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindPatientInfoByOfficeID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        #region 按科室查询非资料病案首页的病人
        /// <summary>
        /// 通过输入的科室ID查询到所有科室病人但不是资料病案首页的病人。
        /// </summary>
        /// <param name="inHosOfficeID">医生科室ID</param>
        /// <returns>返回petient的dataSet</returns>
        public DataSet FindAllNotInFirstPageByOffice(string inHosOfficeID)
        {
            // Forwards inHosOfficeID to the rules method of the same name.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindAllNotInFirstPageByOffice(inHosOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
        #region 统计：科室月份总表

        /// <summary>
        /// Two DateTime arguments select this overload, while a leading string selects the
        /// office-name overload below. The integer count comes straight from the rules layer.
        /// </summary>
        public int LEAVEHOSSCENEDiedCount(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.LEAVEHOSSCENEDiedCount(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filters by officeName, a name string, whereas ENTERHOSPATIENTTotal takes an officeid.
        /// Both strings are passed through unchanged.
        /// </summary>
        public int LEAVEHOSSCENEDiedCount(string officeName, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.LEAVEHOSSCENEDiedCount(officeName, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Office id plus date range selects this overload; the count returned is the rules layer's
        /// integer.
        /// </summary>
        public int ENTERHOSPATIENTTotal(string officeid, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.ENTERHOSPATIENTTotal(officeid, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Whole-range form without an office, calling the two-date rules overload.
        /// </summary>
        public int ENTERHOSPATIENTTotal(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.ENTERHOSPATIENTTotal(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 统计一个科室首页的相关数据
        /// </summary>
        /// <returns></returns>
        public DataSet TotalData_Office(string officeID, DateTime StartDate, DateTime EndDate)
        {
            // Forwards the office id and the two dates to TotalData_Office and returns its
            // DataSet.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.TotalData_Office(officeID, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 统计全院首页的相关数据
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet TotalData(DateTime StartDate, DateTime EndDate)
        {
            // Forwards only the two dates to TotalData; no office filter is passed.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.TotalData(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 通过从首页查询的数据加载统计全院的BATJ_YYMJZG_ZBSB
        /// </summary>
        /// <param name="iLowOrHigh"></param>
        /// <param name="iOfficeID"></param>
        public int LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(int iLowOrHigh, DateTime StartDate, DateTime EndDate, string iOfficeID)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // The integer from the rules layer is stored and returned unchanged; the facade
                // attaches no meaning to its value. iOfficeID is a string despite its prefix.
                int flag = rule.LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(iLowOrHigh, StartDate, EndDate, iOfficeID);
                return flag;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// state is an int forwarded as the third argument. inHosTimes is a string here, whereas
        /// IsExistFirstPage takes the visit count as an int, so callers must convert before
        /// calling.
        /// </summary>
        public int SubmitEPadFirstPage(string inHosID, string inHosTimes, int state)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.SubmitEPadFirstPage(inHosID, inHosTimes, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 塞timer0更新首页的state为1.上报状态
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int SubmitEPadFirstPage(string inHosID, string inHosTimes)
        {
            // Two-argument overload. It calls the rules layer's two-argument SubmitEPadFirstPage
            // and passes no state.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.SubmitEPadFirstPage(inHosID, inHosTimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 塞timer0更新首页的state为1.正在编写
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int MoveBackEPadFirstPage(string inHosID, string inHosTimes)
        {
            // Forwards the two strings to the rules layer's MoveBackEPadFirstPage and returns its
            // integer.
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.MoveBackEPadFirstPage(inHosID, inHosTimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新首页的归档日期
        /// </summary>
        /// <param name="IINHOSID"></param>
        /// <param name="PIGEONHOLEDATE"></param>
        /// <param name="CURRENTINHOSMARK"></param>
        public void UpdateFirstPage(string IINHOSID, DateTime PIGEONHOLEDATE, int CURRENTINHOSMARK)
        {
            try
            {
                // Forwards IINHOSID, PIGEONHOLEDATE and CURRENTINHOSMARK in that order. The date
                // comes before the mark, unlike the (id, mark) order used by methods such as
                // UpdateIsPigeonholeEntity.
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.UpdateFirstPage(IINHOSID, PIGEONHOLEDATE, CURRENTINHOSMARK);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于塞首页的提交
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int SubmitToCase(string inHosID, string inHosTimes)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Forwards both strings to SubmitToCase and returns its integer.
                return rule.SubmitToCase(inHosID, inHosTimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于塞首页的归档
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int PigeonHoleEPadFirstPage(string inHosID, string inHosTimes)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Forwards both strings to PigeonHoleEPadFirstPage and returns its integer.
                return rule.PigeonHoleEPadFirstPage(inHosID, inHosTimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 判断首页是否存在
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHostimes"></param>
        /// <returns></returns>
        public bool IsExistFirstPage(string inHosID, int inHostimes)
        {
            try
            {
                // Here the visit count is an int. The boolean from the rules layer is returned,
                // and errors surface as LogonException rather than false.
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.IsExistFirstPage(inHosID, inHostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 塞首页的时候，用来得到这个首页是处于什么状态下的编辑---上报，归档，提交
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHostimes"></param>
        /// <returns></returns>
        public string QueryAthosState(string inHosID, int inHostimes)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Returns the rules layer's state string as it is; a null or empty result passes
                // through unchanged.
                return rule.QueryAthosState(inHosID, inHostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 超级查询--执行。。。   type---查询类型的枚举用的是int  _inputid---查询的输入条件,问号替换的内容
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(string type, string inputid)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Three overloads share this name. Two strings land here, a third string selects
                // the three-string overload, and two DateTimes plus a string array select the
                // dated one.
                return rule.SupperFindAllInfo(type, inputid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 超级查询-按姓名查询
        /// </summary>
        /// <param name="patientname"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByPatientName(string patientname)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Forwards the name string to the rules method of the same name.
                return rule.FindPatientInfoByPatientName(patientname);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 超级查询--执行 。。。按时间查询。。。   type---查询类型的枚举用的是int  _inputid---查询的输入条件,问号替换的内容  start--开始时间  end--结束时间--- state---首页吧状态 0表示通过审核的 1表示提交审核的 2表示归档的 3表示未审核的 4表示出院病人 5in_patient 6balance_accounts
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(string type, string inputid, DateTime start, DateTime end, string[] state)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // The state array reference is forwarded; a null or empty array reaches the rules
                // layer unchanged.
                return rule.SupperFindAllInfo(type, inputid, start, end, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 超级查询--执行。。。   type---查询类型的枚举用的是int  _inputid---查询的输入条件,问号替换的内容  state---首页吧状态 0表示通过审核的 1表示提交审核的 2表示归档的 3表示未审核的 4表示出院病人 5in_patient 6balance_accounts
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(string type, string inputid, string state)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // A single state string is passed, not an array, to the three-string rules
                // overload.
                return rule.SupperFindAllInfo(type, inputid, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards the DataSet to the rules layer's updateitem with no return value.
        /// </summary>
        public void updateitem(System.Data.DataSet entityData)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                rule.updateitem(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Third FindByPrimaryKey overload, with no key at all. A call with no arguments binds here
        /// and calls the parameterless rules overload.
        /// </summary>
        public DataSet FindByPrimaryKey()
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindByPrimaryKey();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 此语句调用BusinessRule的一个方法，直接调用dataOperator的ExcuteDataSql方法
        /// </summary>
        /// <returns></returns>
        public bool IsComeTrueTable(string iTableName)
        {
            try
            {
                // Forwards the table name unchanged and returns the rules layer's boolean.
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.IsComeTrueTable(iTableName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        #region 新版首页之首页档案--查询老版首页的明细收费项目
        
        /// <summary>
        /// 查询老版首页的明细收费项目，然后像明细收费项目表里面中插入数据，便与新首页取费，此首页档案查询独有的
        /// 返回值：住院病人老版首页上的明细费用
        /// </summary>
        /// <param name="iINHOSID"></param>
        /// <returns></returns>
        public DataSet FindOldDataFeeToFP(string iINHOSID)
        {
            try
            {
                // Forwards iINHOSID to the rules method of the same name and returns its DataSet.
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.FindOldDataFeeToFP(iINHOSID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// 重新加载卫生制度的基础信息
        /// </summary>
        /// <returns></returns>
        public int SetTmp()
        {
            try
            {
                // Returns the integer from the rules layer's SetTmp; nothing is passed in.
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.SetTmp();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过输入框中输入内容查询病人（包括ID和姓名）
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet GetPatientInfoByInosIdOrName(int type, string inhosid, string name)
        {
            try
            {
                // type is an int selector forwarded first along with both inhosid and name.
                // Callers must supply both strings, and the rules layer decides which of them
                // matter for a given type.
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                return rule.GetPatientInfoByInosIdOrName(type, inhosid, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public DataSet GetClinicdiagnoseByInHosID(string inHosID)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Forwards inHosID to the rules method of the same name and returns its DataSet.
                return rule.GetClinicdiagnoseByInHosID(inHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 通过inhosid查询各种病况信息
        /// 住院审查平台通过InhosID查询诊断信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindDiseaseByInHosID(string InHosID)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Forwards InHosID to FindDiseaseByInHosID in the rules layer.
                return rule.FindDiseaseByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 通过inhosID,inhosMark查询某一病人已经入院的首页填写信息
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="inhosMark"></param>
        /// <returns></returns>
        public DataSet FindByFirstPageInfo(string inhosID, int inhosMark)
        {
            try
            {
                EPathologicalFirstPageRules rule = new EPathologicalFirstPageRules();
                // Forwards inhosID and the integer inhosMark to FindByFirstPageInfo and returns
                // its DataSet.
                return rule.FindByFirstPageInfo(inhosID, inhosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
    }
}
