/*
 * Lets callers reach pay-report, unsettled-balance, SufferILL and TNovitiateInfo operations
 * through four facade classes, each backed by one rules class from the imported BusinessRules
 * namespaces. Each public method creates a new rules object, makes one call on it with its own
 * arguments unchanged, and returns that call's result. The facades declare no fields, so no state
 * is shared between calls or instances, and no call order is required. Any exception from the
 * rules call is caught and rethrown as a LogonException built from the original message and the
 * original exception, so callers deal with that one type. The first three classes derive from
 * MarshalByRefObject, so a caller in another application domain works on the instance through a
 * proxy rather than a copy.
 */
using System;
using System.Data;
using System.Collections;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;
using BusinessRules.His.Infection;
using EntityData.His.ErpPad;
using IBusinessRules.His.ErpPad;
using BusinessRules.His.His.ErpPad;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// InhosPersonPayReportBydayFacade 的摘要说明。
    /// </summary>
    public class InhosPersonPayReportBydayFacade : MarshalByRefObject
    {
        /// <summary>
        /// Nothing to set up: every method below builds its own InhosPersonPayReportBydayRules, so
        /// one instance can serve any number of calls in any order.
        /// </summary>
        public InhosPersonPayReportBydayFacade()
        {
        }

        #region 基础函数

        /// <summary>
        /// Hands the whole DataSet to the rules object and adds no check of its own, so a null or
        /// empty DataSet reaches the rules exactly as the caller passed it.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object per call means nothing is kept between calls; the facade
                // opens no connection or transaction itself, so that handling belongs to the rules
                // call.
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();

                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catches every exception type, including a LogonException already thrown below,
                // and wraps it again; the original message becomes the new message and the caught
                // exception is passed as the second argument so its details travel with it.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as insertEntity: the DataSet goes through untouched and only the exception
        /// type the caller sees changes.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();

                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletion is driven entirely by what the DataSet holds; the facade neither filters rows
        /// nor confirms anything before forwarding.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();

                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The two FindByPrimaryKey overloads are chosen by the argument's static type: an
        /// ArrayList variable binds to the overload below, while the same list held in an object
        /// variable binds here and reaches the rules' object overload.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();

                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list is forwarded as is, so the count and order of its items must be what the rules
        /// overload expects; the facade checks neither.
        /// </summary>
        public DataSet FindByPrimaryKey( ArrayList KeyValue)
        {
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();

                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion 基础函数

        /// <summary>
        /// 插入报表数据
        /// </summary>
        public DataSet InsertInhosPersonReport(string storedProc, ArrayList keys,
            Hashtable inParamList, Hashtable outParamList)
        {
            // The procedure name and both Hashtables pass through untouched; outParamList is the
            // caller's own Hashtable object, so any values the rules write into it are visible to
            // the caller after return.
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();

                return rules.InsertInhosPersonReport(storedProc, keys, inParamList, outParamList);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按天查
        /// </summary>
        public DataSet FindByDays(string operatorId, int days)
        {
            // operatorId and days are forwarded with no range check; how a zero or negative day
            // count is treated is left to the rules.
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();

                return rules.FindByDays(operatorId, days);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 按出纳员查询
        /// </summary>
        /// <param name="KeyValue">出纳员代码</param>
        /// <returns></returns>
        public DataSet GetReportData(ArrayList KeyValue)
        {
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();
                // KeyValue reaches the rules as the same ArrayList object the caller holds, with
                // no check on how many items it has.
                return rules.GetReportData(KeyValue);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        public decimal FindSumAdvance(string operatorID, DateTime startTime, DateTime endTime)
        {
            // A failure becomes a LogonException rather than a zero sum, so a returned 0 means the
            // rules call completed and found nothing to add up.
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();
                // Both times are DateTime values and cannot be null; the facade does not check
                // that startTime comes before endTime, so a reversed range reaches the rules
                // unchanged.
                return rules.FindSumAdvance(operatorID, startTime, endTime);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        /// <summary>
        /// 按出纳员查询
        /// </summary>
        /// <param name="inParamList">查询参数</param>
        /// <returns></returns>
        public DataSet GetReportDataSum(Hashtable inParamList)
        {
            // inParamList is forwarded by reference, so the keys it must hold are exactly those
            // the rules read from it.
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();
                return rules.GetReportDataSum(inParamList);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        public bool IsExist(DateTime sTime, DateTime eTime, string OperatorId)
        {
            // A failed lookup surfaces as a LogonException, never as false, so false is returned
            // only when the rules call itself completed and answered false.
            try
            {
                InhosPersonPayReportBydayRules rules = new InhosPersonPayReportBydayRules();
                return rules.IsExist(sTime, eTime, OperatorId);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }
    }

	/// <summary>
	/// BalanceReturnFacade 的摘要说明。
	/// </summary>
	public class BalanceReturnFacade : MarshalByRefObject 
	{
		/// <summary>
		/// Like the report facade, keeps no state; each method makes its own BalanceReturnRules, so
		/// instances can be reused freely.
		/// </summary>
		public BalanceReturnFacade()
		{
		}

		#region 基础函数
		/// <summary>
		/// The DataSet goes to BalanceReturnRules.insertEntity unchanged; what tables it must
		/// contain is the rules' concern.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// Wraps with the same message and the caught exception, so callers of either
				// facade handle errors the same way.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Forwards the DataSet untouched; any error, whatever its type, is rethrown as a
		/// LogonException.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// Binding follows the static argument type, as in the report facade: an ArrayList typed as
		/// object lands here, not in the ArrayList overload.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The list object is handed over as is; its contents are not validated here.
		/// </summary>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		/// <summary>
		/// 查询未结费用
		/// </summary>
		/// <param name="strKeyValue">患者住院流程ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByBalanceRecord(object strKeyValue)
		{
			// strKeyValue is typed object, so a call written as FindByBalanceRecord(null) binds
			// here rather than to the parameterless overload, and the null is forwarded to the
			// rules.
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				// Returns the rules' DataSet itself, not a copy, so changes the caller makes
				// affect that same object.
				return rules.FindByBalanceRecord(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询中途结算
		/// </summary>
		/// <param name="strKeyValue">患者住院流程ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByMidAccountRecord(object strKeyValue)
		{
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				// Takes the same kind of key as FindByBalanceRecord but calls the rules'
				// mid-account query instead; the key is not inspected here.
				return rules.FindByMidAccountRecord(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查询未结费用
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindByBalanceRecord()
        {
            // Passes nothing to the rules, so the scope of what comes back is fixed entirely by
            // BalanceReturnRules.FindByBalanceRecord().
            try
            {
                BalanceReturnRules rules = new BalanceReturnRules();

                return rules.FindByBalanceRecord();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 查询未结费用
		/// </summary>
		/// <param name="strEnterHosOffice">入院科室</param>
		/// <returns>DataSet</returns>
		public DataSet FindBalanceRecordByEnterHosOffice(string strEnterHosOffice)
		{
			// The office string goes through unchanged; a null or empty office reaches the rules
			// as is.
			try
			{
				BalanceReturnRules rules = new BalanceReturnRules();

				return rules.FindBalanceRecordByEnterHosOffice(strEnterHosOffice);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查询中途结算
        /// </summary>
        /// <param name="strEnterHosOffice">入院科室</param>
        /// <returns>DataSet</returns>
        public DataSet FindMidAccountRecordByEnterHosOffice(string strEnterHosOffice)
        {
            // Takes the same office argument as FindBalanceRecordByEnterHosOffice but forwards it
            // to the rules' mid-account query.
            try
            {
                BalanceReturnRules rules = new BalanceReturnRules();

                return rules.FindMidAccountRecordByEnterHosOffice(strEnterHosOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询未结费用
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindOfficeByBalanceRecord()
        {
            // No arguments, so the result depends only on the rules query and the data at the time
            // of the call.
            try
            {
                BalanceReturnRules rules = new BalanceReturnRules();

                return rules.FindOfficeByBalanceRecord();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询中途结算
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindOfficeByMidAccountRecord()
        {
            // Parameterless counterpart to FindOfficeByBalanceRecord, forwarded to the rules'
            // mid-account office query.
            try
            {
                BalanceReturnRules rules = new BalanceReturnRules();

                return rules.FindOfficeByMidAccountRecord();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号查找记录
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentInhosMark">当前住院状态</param>
        /// <param name="returnMode">返回模式,0：返回全部，1：返回未结清，2：返回中途结算</param>
        /// <returns>DataSet</returns>
        public DataSet FindRecordByInhosID(string inhosid, int currentInhosMark, int returnMode)
        {
            // currentInhosMark and returnMode are plain ints forwarded with no range check; a
            // returnMode outside the documented values reaches the rules unchanged, and what it
            // returns then is decided there.
            try
            {
                BalanceReturnRules rules = new BalanceReturnRules();

                return rules.FindRecordByInhosID(inhosid, currentInhosMark, returnMode);
            }
            catch (Exception ex)
            {
                // Any failure, including an unexpected returnMode rejected below, reaches the
                // caller only as a LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}

namespace BusinessFacade.His.Infection
{
    /// <summary>
    /// Puts the SufferILL rules operations behind the same forward-and-wrap pattern; it derives
    /// from MarshalByRefObject and declares no fields.
    /// </summary>
    public class SufferILLFacade:MarshalByRefObject
    {
        #region 基础函数
        /// <summary>
        /// The DataSet goes to SufferILLRules.insertEntity unchanged; the facade adds no
        /// validation.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            { 
                SufferILLRules rules = new SufferILLRules();
                rules.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                SufferILLRules rules = new SufferILLRules();

                // Update runs entirely in the rules; the facade only changes the exception type
                // seen by callers.
                rules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SufferILLRules rules = new SufferILLRules();

                // Deletes by DataSet contents; compare DeleteByPrimaryKey below, which needs only
                // a key value.
                rules.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }


        /// <summary>
        /// As with the other facades, the static type of the argument picks between this overload
        /// and the ArrayList one.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SufferILLRules rules = new SufferILLRules();

                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public DataSet FindByPrimaryKey( ArrayList KeyValue)
        {
            try
            {
                SufferILLRules rules = new SufferILLRules();

                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Takes no filter, so the size of the returned DataSet depends only on what the rules
        /// query reads.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                SufferILLRules rules = new SufferILLRules();
                return rules.FindAll();
            }
            catch(Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Deletes by key value instead of by DataSet, so the caller needs no loaded rows; it
        /// returns nothing, so a failure is signalled only by the LogonException.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
           try
           {
               SufferILLRules rules = new SufferILLRules();
               rules.DeleteByPrimaryKey(strKeyValue);
           }
           catch(Exception ex)
           {
                throw new LogonException(ex.Message,ex);
           }
        }

        #endregion 基础函数
        /// <summary>
        /// Declared after the methods but, like the other constructors here, does nothing.
        /// </summary>
        public SufferILLFacade()
        {
        }

    }
}


namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// TNovitiateInfoFacade 。
	/// </summary>	
	public class TNovitiateInfoFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region 重载方法

		/// <summary>
		/// 插入一条新纪录
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <returns>受影响的行数</returns>
		public int Insert(TNovitiateInfoData entity)
		{
			// The local is typed as ITNovitiateInfoRules, so this call binds to the interface
			// member TNovitiateInfoRules implements; the row count comes back unchanged, and a
			// failure arrives as a LogonException rather than a zero count.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Insert(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 插入一条新纪录
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
		/// <returns>受影响的行数</returns>
		public int Insert(TNovitiateInfoData entity,int? otherConnectionStringIndex)
		{
			// otherConnectionStringIndex is an int? and is forwarded as is, null included;
			// choosing a connection from it is up to the rules.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Insert(entity,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量插入新纪录
		/// </summary>
		/// <param name="list">实体数据列表</param>
		public void Insert(EntityList<TNovitiateInfoData> list)
		{
			// Returns nothing, so nothing here reports how many rows were written; any exception
			// from the rules ends the call as a LogonException.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 批量插入新纪录
		/// </summary>
		/// <param name="list">实体数据列表</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
		public void Insert(EntityList<TNovitiateInfoData> list,int? otherConnectionStringIndex)
		{
			// Batch form of the connection-index overload; the list and the index both pass
			// through unchanged.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Insert(list,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
		/// 修改一条现有纪录
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <returns>受影响的行数</returns>
		public int Update(TNovitiateInfoData entity)
		{
			// Returns the rules' affected-row count unchanged; a 0 is passed back as is, not
			// turned into an error.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 修改一条现有纪录
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
		/// <returns>受影响的行数</returns>
		public int Update(TNovitiateInfoData entity,int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Update(entity,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量修改现有纪录
		/// </summary>
		/// <param name="list">实体数据列表</param>
		public void Update(EntityList<TNovitiateInfoData> list)
		{
			// The whole list goes to the rules in one call; the facade does not loop or stop early
			// on its own.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 批量修改现有纪录
		/// </summary>
		/// <param name="list">实体数据列表</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
		public void Update(EntityList<TNovitiateInfoData> list,int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Update(list,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
		/// 按照主键删除一条纪录
		/// </summary>
        /// <param name="novid">novid</param>
        /// <param name="novteacherid">novteacherid</param>
		/// <returns>受影响的行数</returns>
        public int Delete(string novid, string novteacherid)
		{
			// Both key parts are strings, so the compiler cannot catch them passed in the wrong
			// order; swapped values would be sent to the rules as a different key.
			try
			{
                ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Delete(novid, novteacherid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 按照主键删除一条纪录
		/// </summary>
        /// <param name="novid">novid</param>
        /// <param name="novteacherid">novteacherid</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
		/// <returns>受影响的行数</returns>
        public int Delete(string novid, string novteacherid, int? otherConnectionStringIndex)
		{
			try
			{
                // Same key order rule as the two-argument Delete, with the connection index added
                // last.
                ITNovitiateInfoRules rules = new TNovitiateInfoRules();
                return rules.Delete(novid, novteacherid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按照实体数据删除一条纪录
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <returns>受影响的行数</returns>
        public int Delete(TNovitiateInfoData entity)
		{
			// Deletes using the entity; which of its fields form the key is decided by the rules.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 按照实体数据删除一条纪录
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
		/// <returns>受影响的行数</returns>
        public int Delete(TNovitiateInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按照实体数据批量删除记录
		/// </summary>
		/// <param name="list">实体数据列表</param>
        public void Delete(EntityList<TNovitiateInfoData> list)
		{
			try
			{
				// Batch delete in one rules call; with no return value, callers rely on the
				// absence of a LogonException.
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 按照实体数据批量删除记录
		/// </summary>
		/// <param name="list">实体数据列表</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        public void Delete(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Delete(list,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保存一条纪录（根据实体主键判定是执行新增还是更新）
		/// </summary>
		/// <param name="entity">实体数据</param>
        public void Save(TNovitiateInfoData entity)
		{
			// Whether this inserts or updates is decided inside the rules; the facade makes no
			// lookup of its own first.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 保存一条纪录（根据实体主键判定是执行新增还是更新）
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        public void Save(TNovitiateInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Save(entity,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量保存记录（根据实体主键判定是执行新增还是更新）
		/// </summary>
		/// <param name="list">实体数据列表</param>
        public void Save(EntityList<TNovitiateInfoData> list)
		{
			try
			{
				// The list goes to the rules in one call, so the insert-or-update choice is made
				// there for each entity.
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 批量保存记录（根据实体主键判定是执行新增还是更新）
		/// </summary>
		/// <param name="list">实体数据列表</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        public void Save(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				rules.Save(list,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// Unlike most methods above, the local is typed as the concrete TNovitiateInfoRules class,
        /// so this binds to that class's own SaveDataTable; the bool is returned as is, and an
        /// exception becomes a LogonException rather than false.
        /// </summary>
        public bool SaveDataTable(System.Data.DataTable TableInfo)
        {
            try
            {
                BusinessRules.His.His.ErpPad.TNovitiateInfoRules rules = new TNovitiateInfoRules();
                return rules.SaveDataTable(TableInfo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
		#region 列表查询
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> GetAll()
		{
			// Returns the same EntityList object the rules built; the facade neither copies nor
			// filters it.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="isOrderBy">true-按照主键（或BrowseOrderField指定的字段）排序返回记录集,false-按照context指定的条件二排序记录集</param>
		/// <param name="context">sql语句的order by后面跟的参数</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				// context is forwarded unchanged and unchecked, together with isOrderBy.
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetAll(isOrderBy,context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="isOrderBy">true-按照主键（或BrowseOrderField指定的字段）排序返回记录集,false-按照context指定的条件二排序记录集</param>
		/// <param name="context">sql语句的order by后面跟的参数</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="orderBy">希望返回的记录集根据那个字段排序，默认字段为表的主键，若orderBy为空则按照BrowseOrderField排序（或主键）</param>
		/// <param name="sqlText">查询的sql text</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> GetAll(string orderBy, string sqlText)
		{
			// GetAll(null, text) binds here rather than to the bool overload, since null cannot
			// convert to bool.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetAll(orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="orderBy">希望返回的记录集根据那个字段排序，默认字段为表的主键，若orderBy为空则按照BrowseOrderField排序（或主键）</param>
		/// <param name="sqlText">查询的sql text</param>
        /// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="whereClause">一个指定高效索引的where子句</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> Get(string whereClause)
		{
			try
			{
				// whereClause is forwarded as text, unchanged; the facade adds no parameters and
				// no checks.
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Get( whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="whereClause">一个指定高效索引的where子句</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			// A call such as Get(where, null) binds here, as this is the only two-argument Get.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Get(whereClause,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="whereClause">一个指定高效索引的where子句</param>
		/// <param name="isOrderBy">true-按照主键（或BrowseOrderField指定的字段）排序返回记录集,false-按照context指定的条件二排序记录集</param>
		/// <param name="context">sql语句的order by后面跟的参数</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Get(whereClause,isOrderBy,context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="whereClause">一个指定高效索引的where子句</param>
		/// <param name="isOrderBy">true-按照主键（或BrowseOrderField指定的字段）排序返回记录集,false-按照context指定的条件二排序记录集</param>
		/// <param name="context">sql语句的order by后面跟的参数</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="whereClause">一个指定高效索引的where子句</param>
		/// <param name="orderBy">希望返回的记录集根据那个字段排序，默认字段为表的主键，若orderBy为空则按照BrowseOrderField排序（或主键）</param>
		/// <param name="sqlText">查询的sql text</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> Get(string whereClause, string orderBy, string sqlText)
		{
			// A bare null as the second argument binds here, because null cannot convert to the
			// bool of the other three-argument Get.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Get(whereClause,orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体列表
		/// </summary>
		/// <param name="whereClause">一个指定高效索引的where子句</param>
		/// <param name="orderBy">希望返回的记录集根据那个字段排序，默认字段为表的主键，若orderBy为空则按照BrowseOrderField排序（或主键）</param>
		/// <param name="sqlText">查询的sql text</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体列表</returns>
        public EntityList<TNovitiateInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion 列表查询
		
		#region 获取对象从表
		/// <summary>
        /// 获取TNovitiateInfoData的实体
		/// </summary>
        /// <param name="novid">novid</param>
        /// <param name="novteacherid">novteacherid</param>
        /// <returns>TNovitiateInfoData的实体</returns>
        public TNovitiateInfoData GetByPrimaryKey(string novid, string novteacherid)
		{

			// Returns the entity the rules produce; what comes back when no row matches is decided
			// by the rules, not here.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetByPrimaryKey(novid, novteacherid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体
		/// </summary>
        /// <param name="novid">novid</param>
        /// <param name="novteacherid">novteacherid</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体</returns>
        public TNovitiateInfoData GetByPrimaryKey(string novid, string novteacherid, int? otherConnectionStringIndex)
		{

			// A bare null third argument fits both this int? overload and the sqlText string
			// overload below, so such a call does not compile; write (int?)null or (string)null to
			// choose.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetByPrimaryKey( novid, novteacherid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体
		/// </summary>
        /// <param name="novid">novid</param>
        /// <param name="novteacherid">novteacherid</param>
		/// <param name="sqlText">查询的sql text</param>
        /// <returns>TNovitiateInfoData的实体</returns>
        public TNovitiateInfoData GetByPrimaryKey(string novid, string novteacherid, string sqlText)
		{

			try
			{
				// The sqlText is forwarded with the key parts unchanged; see the note above on
				// passing null as the third argument.
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetByPrimaryKey( novid, novteacherid, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
        /// 获取TNovitiateInfoData的实体
		/// </summary>
        /// <param name="novid">novid</param>
        /// <param name="novteacherid">novteacherid</param>
		/// <param name="sqlText">查询的sql text</param>
		/// <param name="otherConnectionStringIndex">其他连接位置</param>
        /// <returns>TNovitiateInfoData的实体</returns>
        public TNovitiateInfoData GetByPrimaryKey(string novid, string novteacherid, string sqlText, int? otherConnectionStringIndex)
		{

			// Four-argument form that combines the custom sqlText with a connection index; all
			// four values pass through unchanged.
			try
			{
				ITNovitiateInfoRules rules = new TNovitiateInfoRules();
				return rules.GetByPrimaryKey( novid, novteacherid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion 获取对象从表
        /// <summary>
		/// 获取可以分到组中的所有护士
		/// </summary>
        /// <returns>护士信息</returns>
        public DataSet GetNovNotInGroup(string OfficeID)
        {
            try
            {
                // Typed to the concrete rules class like SaveDataTable; OfficeID goes through
                // unchanged, and the result is a DataSet rather than an EntityList like the list
                // queries above.
                BusinessRules.His.His.ErpPad.TNovitiateInfoRules rules = new TNovitiateInfoRules();

                return rules.GetNovNotInGroup(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取对应的护士信息
        /// </summary>
        /// <returns>护士信息</returns>
        public DataSet GetGroupNovInfo(string NovTeacherID)
        {
            try
            {
                // Also bound to the concrete rules class; NovTeacherID is not checked here, so a
                // null or empty value reaches the rules as is.
                BusinessRules.His.His.ErpPad.TNovitiateInfoRules rules = new TNovitiateInfoRules();

                return rules.GetGroupNovInfo(NovTeacherID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Empty; the BusinessFacadeBase constructor runs first, as base constructors always do in
		/// C#, and this class adds no setup of its own.
		/// </summary>
		public TNovitiateInfoFacade()
		{
		}
	}
}
