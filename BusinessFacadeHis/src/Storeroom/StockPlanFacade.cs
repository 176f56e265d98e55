/*
 * Forwards stock-plan work to StockPlanRules: saving, changing and deleting plans and office
 * requisition plans, reading storage, plan-number and stock information, reading issued amounts,
 * and running a stored procedure by name. Each method creates its own rules object inside a try
 * block and returns the rules result unchanged, so no state links one call to the next and no call
 * order is required. Overloads of FindStockNo and getOfficeStockPlanInfo are chosen by the number
 * and types of arguments, and two methods hand a Hashtable back through a ref parameter. Any
 * exception is rethrown as LogonException with the original message and the original exception
 * inside.
 */
using System;
using System.Data;
using BusinessRules.His.Storeroom;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// StockPlan (1) 类 (产品) 的中间过程类 (BusinessFacade)。
	/// </summary>
	public class StockPlanFacade:MarshalByRefObject
	{
		/// <summary>
		/// Empty, since the class holds no fields and each method builds its own rules object.
		/// </summary>
		public StockPlanFacade()
		{
			
		}

		/// <summary>
		/// 增加新新产品(1)
		/// </summary>
		/// <param name="entityData">产品(1)的实体类 (DataSet)</param>
		/// <returns></returns>

		public void insertStockPlan(DataSet entityData)
		{
			// The DataSet is passed as given, with no check for null, empty tables or missing
			// rows.
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				StockPlanRules.insertStockPlan(entityData);
			}
			catch(Exception e)
			{
				// Wrapping every exception hides its type from callers that catch by type; they
				// must inspect InnerException to tell failures apart.
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 修改新产品(1)信息
		/// </summary>
		/// <param name="entityData">产品(1)的实体类 (DataSet)</param>
		/// <returns></returns>

		public void updateStockPlan(DataSet entityData)
		{
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				StockPlanRules.updateStockPlan(entityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 删除产品(1)信息
		/// </summary>
		/// <param name="entityData">产品(1)的实体类 (DataSet)</param>
		/// <returns></returns>

		public void deleteStockPlan(DataSet entityData)
		{
			// Not the same method as DeleteStockPlan(string) further down: C# names are
			// case-sensitive, so the lowercase name with a DataSet and the capitalised name with a
			// plan number reach different rules methods.
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				StockPlanRules.deleteStockPlan(entityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 通过条件查询药品计划信息
		/// </summary>
		/// <param name="strValue">查询条件</param>
		/// <returns>产品(1)集DataSet</returns>

		public DataSet FindByPrimaryKey(object strValue)
		{
			// strValue is typed object, so any value binds here and goes to the rules layer
			// without conversion.
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				return  StockPlanRules.FindByPrimaryKey(strValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查出所有药库信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindMedicStorage()
		{
			// Takes no arguments; the set of rows returned is decided entirely by the rules layer.
			try
			{
				StockPlanRules rules = new StockPlanRules();
				return rules.FindMedicStorage();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查出体卡零出库机构
		/// </summary>
		/// <returns></returns>
		public DataSet FindMedicStorageZero()
		{
			// Like FindMedicStorage, takes no arguments and returns the rules result unchanged.
			try
			{
				StockPlanRules rules = new StockPlanRules();
				return rules.FindMedicStorageZero();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}

		/// <summary>
		///  通过科室号查对应的药库号
		/// </summary>
		/// <param name="str">科室号</param>
		/// <returns></returns>
		public DataSet FindUPMedicStorage(string str)
		{
			// The office number is forwarded unchecked, so null or empty strings reach the rules
			// layer as given.
			try
			{
				StockPlanRules rules = new StockPlanRules();
				return rules.FindUPMedicStorage(str);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}

		/// <summary>
		/// 查出所有药物计划号
		/// </summary>
		/// <returns>返回所有药物计划号</returns>
		public DataSet FindStockNo()
		{
			// Parameterless overload; passing a pharmacy ID, or a pharmacy ID with a start and end
			// time, selects the other FindStockNo overloads instead.
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				return  StockPlanRules.FindStockNo();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 根据药房编号与药品编号获取药品单位名称
        /// </summary>
        /// <param name="pharmacyid"></param>
        /// <param name="leechdomno"></param>
        /// <returns></returns>
        public DataSet FindForUpdateUnitNameByPharmacyIdAndLeechdomNoFacade(string pharmacyid, string leechdomno)
        {
            // The rules method called here carries a Rule suffix rather than the facade's own
            // name, so a search by the facade name alone will not find it.
            try
            {
                StockPlanRules rules = new StockPlanRules();
                return rules.FindForUpdateUnitNameByPharmacyIdAndLeechdomNoRule(pharmacyid,leechdomno);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		/// <summary>
		/// 查询药物计划号
		/// </summary>
		/// <param name="pharmacyId">药房号</param>
		/// <returns>返回药品计划信息</returns>
		public DataSet FindStockNo(string pharmacyId)
		{
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				return  StockPlanRules.FindStockNo(pharmacyId);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查出与药房有关的药品
		/// </summary>
		/// <param name="storeroomId">药房Id</param>
		/// <returns>返回药物品种信息</returns>
		public DataSet FindStoreroomLeechdom(string storeroomId)
		{
			// storeroomId goes to the rules layer without checks.
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				return  StockPlanRules.FindStoreroomLeechdom(storeroomId);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 通过计划号删除某个药品计划
		/// </summary>
		/// <param name="stockNo">药品计划号</param>
		public void DeleteStockPlan(string stockNo)
		{
			// Deletes by plan number string only; the DataSet-based deleteStockPlan above is the
			// other delete path.
			try
			{
				StockPlanRules  StockPlanRules =new StockPlanRules();
				StockPlanRules.DeleteStockPlan(stockNo);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// storedProc names the procedure to run, and keys and inParamList pass through untouched;
		/// outParamList is passed by ref, so whichever Hashtable the rules method leaves in that
		/// variable is the one the caller holds after return.
		/// </summary>
		public DataSet ExecStoredProcRef(string storedProc, ArrayList keys, Hashtable inParamList, ref Hashtable outParamList)
		{
            try
            {
                StockPlanRules stockPlanRules = new StockPlanRules();
                return stockPlanRules.ExecStoredProcRef(storedProc,keys,inParamList,ref outParamList);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
        /// <summary>
        /// 根据科室ID查询库房药品信息
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoByOfficeID(string OfficeID)
        {
            try
            {
                // OfficeID is forwarded unchecked; the returned DataSet is whatever the rules
                // layer builds for that office.
                StockPlanRules rule = new StockPlanRules();
                return rule.FindLeechdomInfoByOfficeID(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 整理表格
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindIntegredLeechdomInfoByOfficeid(string OfficeID)
        {
            try
            {
                // Same argument as FindLeechdomInfoByOfficeID, but calls a separate rules method,
                // so the two results are built independently in the rules layer.
                StockPlanRules rules = new StockPlanRules();
                return rules.FindIntegredLeechdomInfoByOfficeid(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 增加科室药品领用查询计划
        /// </summary>
        /// <param name="entityData"></param>
        public void insertOfficeStockPlanEntity(DataSet entityData)
        {
            try
            {
                // The DataSet goes through without checks; unlike insertStockPlanEntity below,
                // nothing is returned to the caller.
                StockPlanRules rules = new StockPlanRules();
                rules.insertOfficeStockPlanEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新科室药品领用查询计划
        /// </summary>
        /// <param name="entityData"></param>
        public void updateOfficeStockPlanEntity(DataSet entityData)
        {
            try
            {
                // Forwards the DataSet unchanged and returns nothing, so success is known only by
                // the absence of an exception.
                StockPlanRules rules = new StockPlanRules();
                rules.updateOfficeStockPlanEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据药品编号、科室编号及时间范围获取该领用数量
        /// </summary>
        /// <param name="leechdomno">药品编号</param>
        /// <param name="officeID">科室编号</param>
        /// <param name="startDate">时间起始点</param>
        /// <param name="endDate">结束时间点</param>
        /// <returns></returns>
        public int getSealAmout(string leechdomno,string officeID,DateTime startDate,DateTime endDate)
        {
            try
            {
                // The int comes straight from the rules layer with no clamping, and startDate is
                // not compared with endDate here, so a reversed range is not rejected.
                StockPlanRules rules = new StockPlanRules();
                return rules.getSealAmout(leechdomno, officeID, startDate, endDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取科室药品领用查询计划信息
        /// </summary>
        /// <returns></returns>
        public DataSet getOfficeStockPlanInfo(string condition)
        {
            try
            {
                // Single-string overload; the three-argument getOfficeStockPlanInfo further down
                // takes an operator ID and a time range instead.
                StockPlanRules rules = new StockPlanRules();
                return rules.getOfficeStockPlanInfo(condition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据申领单号获取科室药品领用查询信息
        /// </summary>
        /// <param name="AppNo"></param>
        /// <returns></returns>
        public DataSet getOfficeStockListPlanInfoByAppNo(string AppNo)
        {
            try
            {
                // AppNo is forwarded as given; an unknown number yields whatever the rules layer
                // returns.
                StockPlanRules rules = new StockPlanRules();
                return rules.getOfficeStockListPlanInfoByAppNo(AppNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据科室ID获取科室药品领用查询信息并进行整理
        /// </summary>
        /// <param name="submitofficeID"></param>
        /// <returns></returns>
        public DataSet getOffficeStockSum(string submitofficeID)
        {
            try
            {
                // submitofficeID goes through unchecked; the arranging of the result is done in
                // the rules layer.
                StockPlanRules rules = new StockPlanRules();
                return rules.getOffficeStockSum(submitofficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 药品领用，同意保存申领计划单
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public string insertStockPlanEntity(DataSet entityData)
        {
            try
            {
                // Returns the rules layer's string unchanged; if the save fails, no string comes
                // back and the caller gets LogonException instead.
                StockPlanRules rules = new StockPlanRules();
                return rules.insertStockPlanEntity( entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过条件查询科室药品申领计划信息
        /// </summary>
        /// <param name="strKeyValue">查询条件</param>
        /// <returns>科室药品申领计划信息</returns>

        public DataSet FindOfficeStockByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Counterpart of FindByPrimaryKey for office plans; the object parameter accepts
                // any key value without conversion.
                StockPlanRules  StockPlanRules = new StockPlanRules();
                return StockPlanRules.FindOfficeStockByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 驳回，修改原申领计划单
        /// </summary>
        /// <param name="entityData"></param>
        public void updateStockPlanEntity(DataSet entityData)
        {
            try
            {
                // Changes go through without checks; unlike insertStockPlanEntity above, this one
                // returns nothing.
                StockPlanRules rules = new StockPlanRules();
                rules.updateStockPlanEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品申请计划号
        /// </summary>
        /// <param name="pharmacyId">药房号</param>
        /// <returns>返回药品计划信息</returns>
        public DataSet FindStockNo(string pharmacyId, DateTime startTime, DateTime endTime)
        {
            try
            {
                // Three-argument FindStockNo overload; startTime and endTime are not compared
                // here, so a reversed range reaches the rules layer.
                StockPlanRules StockPlanRules = new StockPlanRules();
                return StockPlanRules.FindStockNo(pharmacyId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查出药库与药局之间产生的单子
        /// </summary>
        /// <returns>返回药库与药局之间产生的单子</returns>
        public DataSet FindTwoStorageStockPlan()
        {
            try
            {
                // Takes no arguments; which plans are included is decided in the rules layer.
                StockPlanRules StockPlanRules = new StockPlanRules();
                return StockPlanRules.FindTwoStorageStockPlan();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新删除科室药品领用查询计划
        /// </summary>
        /// <param name="entityData"></param>
        public void DelStock(DataSet entityData)
        {
            try
            {
                // Takes a whole DataSet, not an ID, and forwards it unchanged to the rules layer.
                StockPlanRules rules = new StockPlanRules();
                rules.DelStock(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取科室药品领用查询计划信息（验收查询用）
        /// </summary>
        /// <returns></returns>
        public DataSet getOfficeStockPlanInfo(string operatorID, System.DateTime startTime, System.DateTime endTime)
        {
            try
            {
                // Operator ID and time range are forwarded as given, with no check that startTime
                // precedes endTime.
                StockPlanRules rules = new StockPlanRules();
                return rules.getOfficeStockPlanInfo(operatorID, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 切换计划表计，母子库出库单
        /// </summary>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="referenceMonth">查询几个月前数据</param>
        /// <param name="planTypeMode">0为领用计划，1购物车使用</param>
        /// <param name="officeID">科室编号</param>
        /// <param name="outHashTable"></param>
        public void FindStockPlanAdjion(string leechdomNo, int referenceMonth, int planTypeMode, string officeID,ref Hashtable outHashTable)
        {
            try
            {
                // Returns nothing, so results come back only through outHashTable; it is passed by
                // ref, letting the rules method replace the caller's table as well as fill it.
                StockPlanRules rule = new StockPlanRules();
                rule.FindStockPlanAdjion(leechdomNo,referenceMonth, planTypeMode,officeID,ref outHashTable);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }

}
