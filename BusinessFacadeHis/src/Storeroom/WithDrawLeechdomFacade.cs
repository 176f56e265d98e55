/*
 * Exposes the pharmacy department's stock-out operations to remote callers: creating, editing and
 * deleting withdrawal records, searching stock to draw from, auditing withdrawals, summarising
 * them and producing issue statistics. Most public methods build a WithDrawLeechdomRules object,
 * call the like-named rules method and rethrow failures as LogonException. CheckMedicStor is a
 * plain quantity comparison that calls no rules. The two FindNotAuditing overloads pass their
 * results through the private ChangeAmount, which fills package-quantity display columns on the
 * data set's second table before returning it. The facade has no fields, so it imposes no call
 * order of its own.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using BusinessRules.His.Storeroom ;
using EntityData.His.Storeroom;
namespace BusinessFacade.His.Storeroom
{
	///<summary>
	///WithDrawLeechdomFacade
	///</summary>
	public class WithDrawLeechdomFacade :  MarshalByRefObject   
	{
		/// <summary>
		/// Empty constructor; the facade carries no state to set up.
		/// </summary>
		public WithDrawLeechdomFacade()
		{}
		#region 增删改
		#region 插入
		/// <summary>
		/// 插入一条记录
		/// </summary>	 
		public void InsertWithDrawLeechdom( DataSet withDrawLeechdom )
		{
            // The rules object is built before the try, so an exception from its constructor
            // reaches the caller unwrapped rather than as LogonException; the same holds for every
            // method in this class that creates it outside the try.
            WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
			try 
			{
				drawLeechdomRules.InsertWithDrawLeechdom(withDrawLeechdom);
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
		public void UpdateWithDrawLeechdom( DataSet withDrawLeechdom )
		{
            WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
			try 
			{
				drawLeechdomRules.UpdateWithDrawLeechdom(withDrawLeechdom);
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
		public void DeleteWithDrawLeechdom( DataSet withDrawLeechdom )
		{
            WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
			try 
			{
				drawLeechdomRules.DeleteWithDrawLeechdom(withDrawLeechdom);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion
		#endregion
		
		#region 查询
         /** <summary>
         /// 根据药品名称、拼音、平台编码、助记码从先进先出方式中查找药品
         /// </summary>
         /// <param name="strValue">药品名称、拼音、平台编码、助记码的前几位字符</param>
         /// <param name="ykID">药剂科室代码</param>
         /// <returns>符合给定条件的药品</returns>  */
        public DataSet FindbyCustom_MedicStorage(string strValue, string ykID)
        {
            WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
            
                try
                {
                    // An empty or null strValue is forwarded too; what it matches is up to the
                    // rules.
                    return drawLeechdomRules.FindbyCustom_MedicStorage(strValue, ykID);
                }
                catch (Exception error)
                {
                    throw new LogonException(error.Message, error);
                }
           
           
        }

		// 从移动均价出库表中查出药品
		public DataSet FindAdjustPricebyCustom_MedicStorage(string strValue,string ykID)
		{
			WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules() ;
		    MedicStorageData st = new MedicStorageData();
            
            try
            {
                // The cast expects a MedicStorageData; if the rules return another DataSet type,
                // the InvalidCastException is raised inside the try and surfaces as
                // LogonException.
                st = (MedicStorageData)drawLeechdomRules.FindAdjustPricebyCustom_MedicStorage(strValue, ykID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
	        // Returned after the try, so on success the caller gets the object the rules produced.
	        return st;
		}

        public DataSet FindByCuston_OfficeStorage(string strValue, string ksID)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // Takes ksID where the neighbouring searches take ykID; apart from that the
                // forwarding is the same.
                return drawLeechdomRules.FindByCuston_OfficeStorage(strValue, ksID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

		/** <summary>
         /// 根据中药饮片的信息从移动平均法中查找
         /// </summary>
         /// <param name="strValue">中药饮片的字头</param>
         /// <param name="ykID">药剂科室代码</param>
         /// <returns>符合给定条件的中药饮片</returns>  */
        public DataSet FindbyCustom_ListDrugStorage(string strValue, string ykID)
        {
            try
            {
                // Shares its description with FindbyCustom_TwoStorage below, but the two forward
                // to different rules queries and can return different rows.
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                return drawLeechdomRules.FindbyCustom_ListDrugStorage(strValue, ykID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }



        }

        /** <summary>
         /// 根据中药饮片的信息从移动平均法中查找
         /// </summary>
         /// <param name="strValue">中药饮片的字头</param>
         /// <param name="ykID">药剂科室代码</param>
         /// <returns>符合给定条件的中药饮片</returns>  */
        public DataSet FindbyCustom_TwoStorage(string strValue, string ykID)
        {
            WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();

            try
            {
                // Same parameters as FindbyCustom_ListDrugStorage, but routed to the rules'
                // TwoStorage query.
                return drawLeechdomRules.FindbyCustom_TwoStorage(strValue, ykID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }

        }

		/// <summary>
		/// 检查出库药品数量是否大于现存量
		/// </summary>
		/// <param name="withDrawAmount"></param>
		/// <param name="Amount"></param>
		/// <returns></returns>
		public bool CheckMedicStor(int withDrawAmount,int Amount)
		{
			// 如果出库量大于现存量，出库量不允许填写
			if (withDrawAmount > Amount)
			{
				// Rejects only a strictly larger withdrawal: withDrawAmount 6 against Amount 5
				// returns false, while 5 against 5 falls through to true.
				return false;
			}
			else 
			{
				// Any withDrawAmount not above Amount passes, including zero and negative values,
				// since no lower bound is checked.
				return true ;
			}
		}
		#endregion

		#region 出库审核
		/// <summary>
		/// 查找未审核的出库单
		/// </summary>		 
		public DataSet FindNotAuditing()
		{
			WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
            WithDrawLeechdomData st = new WithDrawLeechdomData();
			try 
			{
				// The cast expects a WithDrawLeechdomData; a mismatch throws inside the try and is
				// wrapped like any other failure.
				st  = (WithDrawLeechdomData)drawLeechdomRules.FindNotAuditing() ;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
            // ChangeAmount runs after the try, so a failure while converting amounts, such as a
            // DBNull in a numeric column, reaches the caller unwrapped; it edits the set in place
            // before it is returned.
            ChangeAmount(st);
			return st;
		}

        /// <summary>
        /// 查找未审核的出库单
        /// </summary>		 
        public DataSet FindNotAuditing(string WithdrawNo)
        {
            WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
            WithDrawLeechdomData st = new WithDrawLeechdomData();
            try
            {
                // Same flow as the parameterless overload, with the withdrawal number passed to
                // the rules as the filter.
                st = (WithDrawLeechdomData)drawLeechdomRules.FindNotAuditing(WithdrawNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            ChangeAmount(st);
            return st;
        }

        /// <summary>
        /// Needs a set with at least two tables, the second holding CHANGERATIO, AMOUNT,
        /// WITHDRAWAMOUNT, PACKAMOUNT and WITHDRAWAMOUNTSHOW; a missing table or column throws, and
        /// the first table is left untouched.
        /// </summary>
        private void ChangeAmount(DataSet oldSet)
        {
            // One converter instance serves every row.
            UnitToPack packCommon=new UnitToPack();
            int changeRatio, amount,withdrawamount;
            // An empty second table leaves the set unchanged.
            for (int i = 0; i < oldSet.Tables[1].Rows.Count; i++)
            {
                // Convert.ToInt32 throws on DBNull and rounds fractional numbers to the nearest
                // even integer, so a stored 2.5 becomes 2 before conversion.
                changeRatio = Convert.ToInt32(oldSet.Tables[1].Rows[i]["CHANGERATIO"]);
                amount = Convert.ToInt32(oldSet.Tables[1].Rows[i]["AMOUNT"]);
                withdrawamount = Convert.ToInt32(oldSet.Tables[1].Rows[i]["WITHDRAWAMOUNT"]);
                // Both display columns use the same row's ratio: a row with CHANGERATIO 10, AMOUNT
                // 25 and WITHDRAWAMOUNT 5 gets GetPackAmount(10, 25) in PACKAMOUNT and
                // GetPackAmount(10, 5) in WITHDRAWAMOUNTSHOW; writing these values can mark
                // previously unchanged rows as Modified.
                oldSet.Tables[1].Rows[i]["PACKAMOUNT"] = packCommon.GetPackAmount(changeRatio, amount);
                oldSet.Tables[1].Rows[i]["WITHDRAWAMOUNTSHOW"] = packCommon.GetPackAmount(changeRatio, withdrawamount);
            }
        }

		/// <summary>
		/// 出库审核
		/// </summary>
		/// <param name="WithDrawData"></param>
		public int WithDrawLeechdomAuditing(DataSet WithDrawData)
		{
			WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
            
			try 
			{
				// Unlike the other write methods here, auditing hands the rules' int result
				// straight back to the caller.
				return drawLeechdomRules.WithDrawLeechdomAuditing(WithDrawData) ;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion

		#region "汇总"
		/// <summary>
		/// 出库账明细汇总
		/// </summary>
		/// <param name="strKeyValue"></param>
		public DataSet FindByPrimaryKey(string strKeyValue)
		{
			try 
			{
                // Takes a string key, unlike the object and ArrayList lookups of the two other
                // storeroom facades.
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
				return drawLeechdomRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		/// <summary>
		/// 查询出库单主键
		/// </summary>
		/// <param name="officeID"></param>
		/// <returns></returns>
		public DataSet FindWithDrawLeechdomNo(string officeID)
		{
			try 
			{
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
				// The office id is forwarded unchecked; a null or empty value reaches the rules as
				// is.
				return drawLeechdomRules.FindWithDrawLeechdomNo(officeID);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		
		/// <summary>
		/// 出库单据汇总
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="stockUnitID"></param>
		/// <param name="withdrawMode"></param>
		public void UpdateWithdrawSumMark(string storeroomId,string stockUnitID, string withdrawMode)
		{
			try 
			{
                // Returns nothing, and like insertLeechdomSumInfo on the receiving side it takes
                // only identifiers, here with withdrawMode instead of an operator id.
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
				drawLeechdomRules.UpdateWithdrawSumMark(storeroomId,stockUnitID, withdrawMode);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}

        #endregion

		#region 统计表
		/// <summary>
		/// 出库账查询
		/// </summary>
		/// <returns></returns>
        public DataSet FindWithDrawInfo()
        {
            try
            {
                // Parameterless overload; the string and string-plus-int overloads below narrow
                // the same query.
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                return drawLeechdomRules.FindWithDrawInfo();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 审核出库账查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindAuditWithDrawInfo()
        {
            try
            {
                // Parameterless form; the overload taking operatorID further down limits results
                // to one operator.
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                return drawLeechdomRules.FindAuditWithDrawInfo();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 出库账查询
        /// </summary>
		/// <param name="officeId"></param>
		/// <returns></returns>
        public DataSet FindWithDrawInfo(string officeId)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                return drawLeechdomRules.FindWithDrawInfo(officeId);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 处方发药统计
        /// </summary>
        /// <param name="storeroomId">药剂科室ID</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindWithdrawInfo(string storeroomId, string leechdomNo, string startTime, string endTime) 
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // FindWithdrawInfo differs from FindWithDrawInfo only in letter case; C# treats
                // them as separate methods, so callers must match the case exactly.
                return drawLeechdomRules.FindWithdrawInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// 药房处方发药统计汇总
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyReturnLeeMoneySum(string storeroomId, string startTime, string endTime)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // Both time bounds are forwarded as strings without parsing, so their format must
                // match what the rules expect.
                return drawLeechdomRules.FindPharmacyReturnLeeMoneySum(storeroomId, startTime, endTime);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 药房处方发药统计
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyWithdrawInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                // Takes a pharmacy id where FindWithdrawInfo takes a storeroom id; the other three
                // parameters are forwarded the same way.
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                return drawLeechdomRules.FindPharmacyWithdrawInfo(pharmacyId, leechdomNo, startTime, endTime);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
		#endregion

		#region 门诊药房领药
		/// <summary>
		/// 查询药品二级库出库单
		/// </summary>
        public DataSet FindWithDrawInfoByWithdrawUnitID(string officeId, string officeType)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // Both officeId and officeType are forwarded as given; the rules decide how
                // officeType filters.
                return drawLeechdomRules.FindWithDrawInfoByWithdrawUnitID(officeId, officeType);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /** <summary>
         /// 根据药品名称、拼音、平台编码、助记码从先进先出方式中查找药品
         /// </summary>
         /// <param name="strValue">药品名称、拼音、平台编码、助记码的前几位字符</param>
         /// <param name="ykID">药剂科室代码</param>
         /// <returns>符合给定条件的药品</returns>  */
        public DataSet FindAllLeechdomStorage(string strValue, string ykID, string storeroomType)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // Same search as FindbyCustom_MedicStorage with an extra storeroomType, which is
                // forwarded untouched.
                return drawLeechdomRules.FindAllLeechdomStorage(strValue, ykID, storeroomType);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }



        }
        #region 按照药品出库类型统计
        /// <summary>
        /// 按照药品出库类型统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="leechdomUse"></param>
        /// <returns></returns>
        public DataSet FindWithdrawDataByLeechdomUse(string startTime, string endTime, string leechdomUse)
        {
            try
            {
                WithDrawLeechdomRules withdraw = new WithDrawLeechdomRules();
                // Time bounds and leechdomUse are all passed to the rules as unparsed strings.
                return withdraw.FindWithdrawDataByLeechdomUse(startTime, endTime, leechdomUse);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    ///<summary>
        /// 按科室查找出库单num
        /// </summary>
        public DataSet FindWithDrawInfoByOfficeid(string officeID)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // Filters only by office id; FindWithDrawInfo(officeId, state) below adds a state
                // value.
                return drawLeechdomRules.FindWithDrawInfoByOfficeid(officeID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 查找出库单号和入库方式
        /// </summary>
        public DataSet FindWithDrawInfo(string officeId, int state)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // The int state is forwarded unchecked, so any value, including zero or negative,
                // reaches the rules.
                return drawLeechdomRules.FindWithDrawInfo(officeId, state);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

        #region 按操作员查询
        ///<summary>
        /// 查看操作员可操作的出库记录
        /// </summary>
        public DataSet FindWithDrawInfoByOperatorAttachOffice(string operatorID)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // The operator id is the only filter; which offices count as the operator's is
                // decided by the rules.
                return drawLeechdomRules.FindWithDrawInfoByOperatorAttachOffice(operatorID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        ///<summary>
        /// 按操作员查找出库单
        /// </summary>
        /// <param name="operatorID">操作员代码</param>
        public DataSet FindAuditWithDrawInfo(string operatorID)
        {
            try
            {
                // Overload of the parameterless FindAuditWithDrawInfo, narrowed to one operator.
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                return drawLeechdomRules.FindAuditWithDrawInfo(operatorID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

        #region 按条形码查询发票信息
        /// <summary>
       /// 按条形码查询发票信息
       /// </summary>
       /// <param name="barcode">电子处方号条形码</param>
        public DataSet GetWITHDRAWByBarCode(string barcode)
        {
            try
            {
                WithDrawLeechdomRules drawLeechdomRules = new WithDrawLeechdomRules();
                // The barcode string is forwarded as given; an unknown code yields whatever the
                // rules return for no match.
                return drawLeechdomRules.GetWITHDRAWByBarCode(barcode);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #endregion
    }
}
