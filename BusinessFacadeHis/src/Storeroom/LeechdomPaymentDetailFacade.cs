/*
 * Exposes the pharmacy department's drug receiving operations to remote callers by forwarding each
 * call to LeechdomPaymentDetailRules. Besides plain insert, update, delete and primary-key
 * lookups, it offers receipt entry, summarising by storeroom, stock unit and operator, stock
 * initialisation, statistics queries and receipt listings. Every method creates its own rules
 * object, passes its arguments through unchanged and returns whatever the rules return. The class
 * is a MarshalByRefObject without fields, so it holds no state between calls. Any exception raised
 * inside a try block reaches callers as a LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using System.Collections ;
using BusinessRules.His.Storeroom ;
using EntityData.His.Storeroom;

/// <summary>
/// 药剂科药品入库处理
/// </summary>
namespace BusinessFacade.His.Storeroom
{
	///<summary>
	///LeechdomPaymentDetailFacade
	///</summary>
	public class LeechdomPaymentDetailFacade :  MarshalByRefObject   
	{
		/// <summary>
		/// No initialisation is needed because the facade holds no fields.
		/// </summary>
		public LeechdomPaymentDetailFacade()
		{}
		#region 药剂科药品入库
		#region 增删改
	
		#region 插入
		/// <summary>
		/// 插入一条记录
		/// </summary>	 
		public void insertEntity( DataSet entityData )
		{
			// The whole DataSet goes to the rules in one call; which tables and how many rows it
			// must hold are decided there.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				leechdomPaymentDetailRules.insertEntity(entityData);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion

		#region 更新
		/// <summary>
		/// 更新一条记录
		/// </summary>	 
		public void updateEntity( DataSet entityData )
		{
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				leechdomPaymentDetailRules.updateEntity(entityData);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion

		#region 删除
		/// <summary>
		/// 删除一条记录
		/// </summary>	 
		public void deleteEntity( DataSet entityData )
		{
			try 
			{
                // Unlike the deleteEntity(int) overload further down, this version hands the rules
                // the DataSet itself rather than a single id.
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				leechdomPaymentDetailRules.deleteEntity(entityData);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion
        #endregion
        #region 查询
		/// <summary>
		/// 根据指定的主键获得有关记录
		/// </summary>
		/// <param name="strKeyValue">关键值</param>	 
		/// <returns>DataSet</returns>	 
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Takes one key value of any type; a list of key values goes through the ArrayList
			// overload below.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}

		/// <summary>
		/// 根据指定的主键获得有关记录
		/// </summary>
		/// <param name="KeyValue">关键值</param>	 
		/// <returns>DataSet</returns>	 
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
#endregion
		#endregion
		#region 药剂科入库操作

        /// <summary>
        /// 插入一条记录
        /// </summary>	 
		/// <param name="entityData"></param>	 
		public void insertLeechdomPaymentDetailEntity( DataSet entityData)
		{
			try 
			{
                // Both this method and insertEntity take a DataSet, but each forwards to a
                // different rules method, so callers must pick the one whose rules behaviour they
                // need.
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				leechdomPaymentDetailRules.insertLeechdomPaymentDetailEntity(entityData);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}


		/// <summary>
		/// 药剂科入库单汇总
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="stockUnitID"></param>
		/// <param name="operatorId"></param>
		public void insertLeechdomSumInfo(string storeroomId,string stockUnitID, string operatorId)
		{
			// Only identifiers are passed, and nothing is returned, so any summary produced must
			// be read back with a later query.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				leechdomPaymentDetailRules.insertLeechdomSumInfo(storeroomId,stockUnitID,operatorId);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		/// <summary>
		/// 药剂科药品库存量初始化
		/// </summary>
		/// <param name="entityData"></param>
		public void insertInitialize(DataSet entityData)
		{
			// The initialisation DataSet is forwarded as is; this facade does no validation of its
			// contents.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				leechdomPaymentDetailRules.insertInitialize(entityData);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}


		#region 统计表
		
		/// <summary>
		/// 根据药剂科室的id和药剂类型查找药剂科入库账
        /// </summary>
		/// <param name="stockUnitID">药剂科室的id</param>
		/// <param name="leechdomType">药剂类型(西药，中成药，中草药)</param>
		/// <returns></returns>
		public DataSet FindByStockUnit(string stockUnitID, string leechdomType)
		{
			// This two-argument form has no date range; the overload taking startDate and endDate
			// further down adds one.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindByStockUnit(stockUnitID, leechdomType);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}

		/// <summary>
		/// 根据唯一的单据号查找入库明细(带汇总信息)
		/// </summary>
		/// <param name="strVoucherno">入库单据号</param>
		/// <returns></returns>
		public DataSet GetPaymentdetailByVoucherno(string strVoucherno)
		{
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.GetPaymentdetailByVoucherno(strVoucherno);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}

		/// <summary>
		/// 根据药剂科室ID，药剂类型 查找资金
		/// </summary>
		/// <param name="stockUnitId">药剂科室ID</param>
		/// <param name="leechdomType">药剂类型</param>
		/// <returns></returns>
		public DataSet FindMoney(string stockUnitId,string leechdomType)
		{
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindMoney(stockUnitId, leechdomType);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}


		/// <summary>
		/// 查询指定单据号 
		/// </summary>
		/// <param name="billNo">入库单号 ='' </param>
		/// <param name="voucherNo">发票号 ='' </param>
		/// <param name="suppliersID">供药商ID ='' </param>
		/// <returns></returns>
		public DataSet FindByVoucherNo(string billNo, string voucherNo,string suppliersID)
		{
			// All three filters are forwarded as given; what an empty value selects is decided by
			// the rules.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindByVoucherNo(billNo, voucherNo, suppliersID);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}

		/// <summary>
		/// 根据药剂科室的id和药剂类型和药剂的数量查找药剂科入库账("药剂科日统计表")
        /// </summary>
		/// <param name="stockUnitID">药剂科室的id</param>
		/// <param name="leechdomType">药剂类型(西药，中成药，中草药)</param>
		/// <param name="startDate">账目起日</param>
		/// <param name="endDate">账目止日</param>
		/// <returns></returns>
		public DataSet FindByStockUnit(string stockUnitID, string leechdomType,DateTime startDate, DateTime endDate)
		{
			// The DateTime values are passed with their time-of-day part intact; any trimming to
			// whole days is left to the rules.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindByStockUnit(stockUnitID, leechdomType,startDate, endDate);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion		

		#region 入库单显示

		/// <summary>
		/// 查询药剂入库单药品 
		/// </summary>
		/// <param name="strStoreroomId">药剂科室ID</param>
		/// <param name="stockUnitID"></param>
		/// <returns></returns>
        public DataSet FindLeechdomPaymentDetail(string strStoreroomId, string stockUnitID)
		{
			try 
			{
                // Both ids are forwarded without checks; null or empty values reach the rules
                // unchanged.
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindLeechdomPaymentDetail(strStoreroomId,stockUnitID);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion

        #region 药品入库“收货”方式
        /// <summary>
        /// 封装“收货”方式下的入库事务
        /// </summary>
        /// <param name="entityData"></param>
        public void insertPaymentInfo(ref DataSet entityData)
        {
            // Because the parameter is ref, the rules may assign a different DataSet to it, and
            // the caller's variable then refers to whatever the rules left there; under remoting
            // that final reference is marshalled back to the client.
            try
            {
                LeechdomPaymentDetailRules leechdomPaymentDetail = new LeechdomPaymentDetailRules();
                leechdomPaymentDetail.insertPaymentInfo(ref entityData);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #endregion

		/// <summary>
		/// 为初始化单据获得入库单头窗口的药品
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="stockUnitID"></param>
		/// <returns></returns>
		public DataSet FindInitializeLeechdomPaymentDetail(string storeroomId,string stockUnitID)
		{
			// Same two identifiers as FindLeechdomPaymentDetail, but forwarded to a separate rules
			// query used for initialisation receipts.
			try 
			{
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
				return leechdomPaymentDetailRules.FindInitializeLeechdomPaymentDetail(storeroomId,stockUnitID);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion

        #region 作废
        public void deleteEntity(int id)
        {
            // For an int argument C# picks this overload; a null literal can only convert to
            // DataSet, so deleteEntity(null) resolves to the DataSet version instead.
            try
            {
                LeechdomPaymentDetailRules drugStoragePaymentRules = new LeechdomPaymentDetailRules();
                drugStoragePaymentRules.deleteEntity(id);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }


        #endregion

        /// <summary>
       /// 查询药剂科入库账目
       /// </summary>
       /// <param name="storeroomId"></param>
       /// <param name="suppliersId"></param>
       /// <param name="startTime"></param>
       /// <param name="endTime"></param>
       /// <returns></returns>
        public DataSet FindLeechdomPaymentInfo(string storeroomId, string suppliersId, string startTime, string endTime)
        {
            // The times arrive as strings and are forwarded without parsing, so their format must
            // match what the rules expect.
            try
            {
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
                return leechdomPaymentDetailRules.FindLeechdomPaymentInfo(storeroomId, suppliersId, startTime, endTime);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet FindLeechdomPaymentInfo(string voucherNo)
        {
            // Shares its name with the four-argument search above and differs only in taking a
            // single voucher number.
            try
            {
                LeechdomPaymentDetailRules leechdomPaymentDetailRules = new LeechdomPaymentDetailRules();
                return leechdomPaymentDetailRules.FindLeechdomPaymentInfo(voucherNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
    }
}
