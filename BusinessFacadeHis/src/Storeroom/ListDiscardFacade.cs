/*
 * Forwards ListDiscardData documents and related queries to ListDiscardRules. It handles insert,
 * update, delete and audit of whole documents, removal of one DataRow, and lookups returning a
 * DataSet, a ListDiscardData or a MedicStorageData. Each method makes its own ListDiscardRules, so
 * no state is shared between calls and none has to come first. InsertData, UpdateData and
 * DeleteData return true once the rules call finishes and otherwise throw, while AuditDiscard can
 * also return false. Exceptions are rethrown as LogonException with the original as inner
 * exception, several with a fixed status text ahead of the original message.
 */
namespace BusinessFacade.His.Storeroom
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using BusinessRules.His.Storeroom;
    using EntityData.His.Storeroom;

    /// <summary>
    /// As a MarshalByRefObject, an instance can be used from another application domain through a
    /// proxy.
    /// </summary>
    public class ListDiscardFacade:MarshalByRefObject
	{
		public ListDiscardFacade()
		{}

		/// <summary>
		/// 插入惊扰单主表、明细表
		/// </summary>
		/// <param name="discard"></param>
		/// <returns></returns>
        public bool InsertData(ListDiscardData discard)
		{
			try
			{
				ListDiscardRules rules = new ListDiscardRules();
                rules.InsertListDiscard(discard);

				// Reaching this line means InsertListDiscard returned without throwing. No path
				// returns false, so a failure shows up only as the exception.
				return true;
			}

			catch(Exception exc)
			{
                // The fixed failure text is joined directly to the original message with no
                // separator, and the original exception is kept as the inner exception.
                throw(new LogonException("插入数据失败!" + exc.Message, exc));
			}
		}

		/// <summary>
		/// 修改惊扰单主表、明细表
		/// </summary>
		/// <param name="discard"></param>
		/// <returns></returns>
        public bool UpdateData(ListDiscardData discard)
		{
			try
			{
				ListDiscardRules rules = new ListDiscardRules();
                rules.UpdateListDiscard(discard);
				return true;
			}

			catch(Exception exc)
			{
                throw(new LogonException("修改数据失败!" + exc.Message, exc));
			}
		}

		/// <summary>
		/// 删除惊扰单主表、明细表
		/// </summary>
		/// <param name="discard"></param>
		/// <returns></returns>
        public bool DeleteData(ListDiscardData discard)
		{
			try
			{
				ListDiscardRules rules = new ListDiscardRules();
                rules.DeleteListDiscard(discard);

				return true;
			}

			catch(Exception exc)
			{
				// Unlike the insert and update paths, the new message here is only the fixed text;
				// the rules message survives only on the inner exception.
				throw(new LogonException("删除数据失败!",exc));
			}
		}

		/// <summary>
		/// 删除惊扰单明细
		/// </summary>
		/// <param name="row"></param>
		public void DeleteRow(DataRow row)
		{
			try
			{
				ListDiscardRules rules = new ListDiscardRules();
				// Acts on a single DataRow handed to the rules layer's DeleteRow, not on a whole
				// ListDiscardData.
				rules.DeleteRow(row);
			}

			catch(Exception exc)
			{
				throw(new LogonException(exc.Message, exc));
			}
		}

        
		/// <summary>
		/// 按照主键查询，返回该Data
		/// </summary>
		/// <param name="strPK"></param>
		/// <returns></returns>
        public ListDiscardData QueryByPK(string strPK)
		{
			try
			{
				ListDiscardRules rules = new ListDiscardRules();
				// The facade's QueryByPK maps to the rules method named QueryDataByPK.
				return rules.QueryDataByPK(strPK);
			}

			catch(Exception exc)
			{
                throw(new LogonException("查询数据失败!" + exc.Message, exc));
			}
		}
        /// <summary>
        /// 查询该药剂科科室相对应药库药房已经审核的惊扰单数据
        /// </summary>
        /// <param name="DiscardNo">单据号</param>
        /// <param name="StoreID">药剂科科室编码</param>
        /// <param name="DiscardState">单据状态</param>
        /// <returns></returns>
		public System.Data.DataSet FindStoreDiscard(string DiscardNo,string StoreID,string DiscardState)
		{
			try
			{
				ListDiscardRules ruDisardList=new ListDiscardRules();
				// FindStoreDiscard, FindTwoStorageDiscard and FindDrugstoreDiscard take the same
				// three strings and differ only in the rules query they call. Each passes
				// DiscardState through unchanged.
				return ruDisardList.FindStoreDiscard(DiscardNo,StoreID,DiscardState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询该药剂科科室相对应药库已经审核的惊扰单数据
		/// </summary>
		/// <param name="DiscardNo">单据号</param>
		/// <param name="DrugstoreID">药剂科科室编码</param>
		/// <param name="DiscardState">单据状态</param>
		/// <returns></returns>
		public System.Data.DataSet FindTwoStorageDiscard(string DiscardNo,string DrugstoreID,string DiscardState)
		{
			try
			{
				ListDiscardRules ruDisardList=new ListDiscardRules();
				return ruDisardList.FindTwoStorageDiscard(DiscardNo,DrugstoreID,DiscardState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询该药剂科科室相对应药房已经审核的惊扰单数据
		/// </summary>
		/// <param name="DiscardNo">单据号</param>
		/// <param name="DrugstoreID">药剂科科室编码</param>
		/// <param name="DiscardState">单据状态</param>
		/// <returns></returns>
		public System.Data.DataSet FindDrugstoreDiscard(string DiscardNo,string DrugstoreID,string DiscardState) 
		{
			try
			{
				ListDiscardRules ruDisardList=new ListDiscardRules();
				return ruDisardList.FindDrugstoreDiscard(DiscardNo,DrugstoreID,DiscardState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// 药剂科科室相对应库房或药房审核
		/// </summary>
		/// <param name="data">数据集</param>
		/// <param name="strStoreType">库房或药房标志</param>
		/// <returns>审核</returns>
        public bool AuditDiscard(ListDiscardData data, string strStoreType)
		{
			try
			{
				ListDiscardRules ruDiscardList=new ListDiscardRules();
                // The rules result decides the return value. True returns at once, and false
                // leaves the try block and reaches the return false below. An exception is
                // rethrown with the fixed audit failure text ahead of the original message.
                if (ruDiscardList.AuditDiscard(data, strStoreType))
				return true ;
			}
			catch(Exception ex)
			{
                throw new LogonException("审核数据失败!" + ex.Message, ex);
			}
            return false;
		}
        /// <summary>
        /// 查询尚未审核的惊扰单
        /// </summary>
        /// <returns></returns>
        public ListDiscardData QueryNotAudit()
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                // This overload with no argument returns a ListDiscardData. The
                // QueryNotAudit(officeId) overload further down returns a DataSet instead, and
                // each calls its own rules overload.
                return rules.QueryNotAudit();
            }
            catch (Exception exc)
            {
                throw (new LogonException("查询失败!" + exc.Message, exc));
            }
        }
        /// <summary>
        /// 按查询值和药库编码查询库存数据
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="strYKID"></param>
        /// <returns></returns>
        public MedicStorageData QueryByCustomInMedicStorage(string strValue, string strYKID)
        {
            // The rules object is created before the try, so an exception thrown by its
            // constructor reaches the caller as is rather than as a LogonException; only the query
            // call is wrapped.
            ListDiscardRules rules = new ListDiscardRules();
            try
            {
                return rules.QueryByCustomInMedicStorage(strValue, strYKID);
            }
            catch (Exception exc)
            {
                throw (new LogonException("查询失败！" + exc.Message, exc));
            }
        }
        /// <summary>
        /// 按科室查询惊扰单
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindDiscardNo(string officeID)
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                return rules.FindDiscardNo(officeID);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 按惊扰单主健查询惊扰单明细
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                // The only FindByPrimaryKey in this class takes a string and goes to the rules
                // method of the same name.
                return rules.FindByPrimaryKey(strKeyValue); 
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 查询库房的待审核单据
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet QueryNotAudit(string officeId)
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                return rules.QueryNotAudit(officeId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindDiscardInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                // startTime and endTime go on as strings in that order; the facade neither parses
                // nor compares them.
                return rules.FindDiscardInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindCodexInfo(string strValue, string storeroomId)
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                // Takes the same arguments as FindbyCustom below but calls a different rules
                // query, FindCodexInfo.
                return rules.FindCodexInfo(strValue,storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 根据药品名称和库房ID得到药品信息
        /// </summary>
        /// <param name="strValue">药品名称</param>
        /// <param name="storeroomId">库房ID</param>
        /// <returns>药品信息</returns>
        public DataSet FindbyCustom(string strValue, string storeroomId)
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                return rules.FindbyCustom(strValue, storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 根据条码查库房单据警戒单表和专项药品警戒单表数据。
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public DataSet GetDiscardByBarCode(string barcode)
        {
            try
            {
                ListDiscardRules rules = new ListDiscardRules();
                // The barcode string is forwarded with no trimming or empty check.
                return rules.GetDiscardByBarCode(barcode);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
    }
}
