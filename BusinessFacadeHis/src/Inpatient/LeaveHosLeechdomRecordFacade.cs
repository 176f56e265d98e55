/*
 * Passes inpatient discharge medication and billing requests through to the
 * LeaveHosLeechdomRecordRules business layer and hands back its DataSets, or a decimal for the
 * drug-cost total. Every method follows one pattern: it creates a new rules object inside a try
 * block, forwards its arguments unchanged and returns the result as is. Any exception is rethrown
 * as the aliased Error type. The facade keeps no fields, so calls share no state and need no
 * particular order. Deriving from MarshalByRefObject lets .NET remoting or another application
 * domain use an instance by reference rather than by a serialized copy.
 */
using System;
using System.Data;
using System.Collections;
using SystemFramework.NewCommon;
using IBusinessRules.His.Inpatient;
using BusinessRules.His.Inpatient;
using Error = Sylatro.ExceptionManagement.LogonException;

namespace BusinessFacade.His.Inpatient
{

	/// <summary>
	/// Summary description for LeaveHosLeechdomRecordFacade.
	/// </summary>
	public class LeaveHosLeechdomRecordFacade:MarshalByRefObject
	{
		/// <summary>
		/// The constructor sets nothing up, so a new instance is ready at once; each method builds
		/// the rules object it needs, and nothing is carried over between calls.
		/// </summary>
		public LeaveHosLeechdomRecordFacade()
		{

		}

		#region 数据更新操作方法

		/// <summary>
		/// 添加一个新实体。
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			// The rules object is created inside the try, so a failure while constructing it is
			// wrapped the same way as a failure in the call itself.
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				leaveHosLeechdomRecordRules.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// Keeps e.Message as the new message and e as the inner exception, so callers
				// catch one exception type while the original type and stack trace stay reachable
				// through InnerException.
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 更新一个实体的信息。
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				// The DataSet is forwarded as received; which rows are written, and how, is
				// decided by the rules layer, not here.
				leaveHosLeechdomRecordRules.updateEntity(entityData);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 删除一个实体。
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				// Delete also takes a DataSet rather than a key, so the rows to remove are
				// whatever the rules layer reads from it.
				leaveHosLeechdomRecordRules.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}
        #endregion

		#region DataSet 类型的数据查询方法

		//带参数：主键值，类型：object 。
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				// The key is typed object and forwarded without a check, so any runtime type
				// reaches the rules layer, which alone decides what it accepts.
				return leaveHosLeechdomRecordRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		//带参数：成员项为 主键值，实体类类型的ArrayList 成员项赋值为：KeyEntity.KeyProperty。
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				// C# picks this overload only when the argument's static type is ArrayList; an
				// ArrayList held in an object variable binds to the object overload above.
				return leaveHosLeechdomRecordRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		//无参数
		public DataSet FindAll()
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				return leaveHosLeechdomRecordRules.FindAll();
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		public DataSet FindByInHosID(string strInHosID)
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				// Single-argument form; the two-argument overload below adds currentMark as an
				// extra value, and this facade supplies no default for it.
				return leaveHosLeechdomRecordRules.FindByInHosID(strInHosID);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


        public DataSet FindByInHosID(string strInHosID,int currentMark)
        {
            try
            {
                LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
                // currentMark goes through as a plain int; the facade does not check its range, so
                // values such as 0 or -1 reach the rules layer unchanged.
                return leaveHosLeechdomRecordRules.FindByInHosID(strInHosID, currentMark);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }


        public DataSet FindFeeNoRefundmentByInHosID(string strInHosID, int currentMark)
        {
            try
            {
                LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
                return leaveHosLeechdomRecordRules.FindFeeNoRefundmentByInHosID(strInHosID, currentMark);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }

        /// <summary>
        /// 按当前标记查询病人出院结算记录
        /// </summary>
        public DataSet FindRecordByInHosID(string strInHosID, int currentMark)
        {
            try
            {
                LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
                // Same argument pair as FindByInHosID(string, int), but it calls a separate rules
                // method, so the two may return different rows for identical input.
                return leaveHosLeechdomRecordRules.FindRecordByInHosID(strInHosID, currentMark);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }

		public DataSet GetPatientInfoByOfficeIdPharmacyId(string strOfficeId,string strPharmacyId, int intState)
		{
			try
			{
				// The rules object is built inline and dropped after this one call; it behaves the
				// same as the methods that first assign it to a local.
				return new LeaveHosLeechdomRecordRules().GetPatientInfoByOfficeIdPharmacyId(strOfficeId,strPharmacyId, intState);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

        public DataSet GetLeechdomDataByInHosIdDetailId(string inHosID,string DetailAccountId)
        {
            try
            {
                return new LeaveHosLeechdomRecordRules().GetLeechdomDataByInHosIdDetailId(inHosID,DetailAccountId);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }

        /// <summary>
        /// 按住院ID查询病人账单科室情况
        /// </summary>
        /// <param name="inHosId">住院ID</param>
        /// <returns></returns>
        public DataSet FindBillOfOfficeByInHosId(string inHosId)
        {
            try
            {
                return new LeaveHosLeechdomRecordRules().FindBillOfOfficeByInHosId(inHosId);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }

		public DataSet GetLeeInfoByOfficeIdPharmacyId(string strOfficeId,string strPharmacyId, int intState)
		{
			try
			{
				// Same three arguments, in the same order, as GetPatientInfoByOfficeIdPharmacyId,
				// but a different rules query; swapping the two string ids at a call site would
				// still compile.
				return new LeaveHosLeechdomRecordRules().GetLeeInfoByOfficeIdPharmacyId(strOfficeId,strPharmacyId, intState);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId(string strInHosID,string strOfficeId,string strPharmacyId, int intState)
		{
			try
			{
				// Four positional arguments, three of them strings: the in-hospital id comes
				// first, then office id, then pharmacy id, matching the rules call exactly.
				return new LeaveHosLeechdomRecordRules().GetDetailIdByInHosIdOfficeIdPharmacyId(strInHosID,strOfficeId,strPharmacyId, intState);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


        public DataSet GetLeechdomData(string inHosId, string officeId, string pharmacyId, int state)
        {
            try
            {
                return new LeaveHosLeechdomRecordRules().GetLeechdomData(inHosId, officeId, pharmacyId, state);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }

        /// <summary>
        /// 出入院情况询询-按住院ID查询所在科室
        /// </summary>
        /// <param name="inHosId">住院ID</param>
        /// <param name="state">发药状态</param>
        /// <returns></returns>
        public DataSet FindOfficeByInHosId(string inHosId, int state)
        {
            try
            {
                return new LeaveHosLeechdomRecordRules().FindOfficeByInHosId(inHosId, state);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }

        /// <summary>
        /// 按住院流水号获得所有的患者处方等费用明细
        /// </summary>
        /// <param name="InHosID">住院流水号</param>
        /// <returns></returns>
        public DataSet GetMidAccountLeechdomDataByInHosID(string InHosID)
        {
            try
            {
                return new LeaveHosLeechdomRecordRules().GetMidAccountLeechdomDataByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }

		public DataSet GetLeechdomDataByInHosID(string InHosID,int CurrentInHosMark)
		{
			try
			{
				return new LeaveHosLeechdomRecordRules().GetLeechdomDataByInHosID(InHosID,CurrentInHosMark);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		public DataSet GetLeaveHosLeechdomByInHosID(string InHosID,int CurrentInHosMark)
		{
			try
			{
				return new LeaveHosLeechdomRecordRules().GetLeaveHosLeechdomByInHosID(InHosID,CurrentInHosMark);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		public DataSet FindAll(string inHosID, string detailAccountID )
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				// String arguments bind this overload rather than the parameterless FindAll;
				// inHosID and detailAccountID are forwarded in that order.
				return leaveHosLeechdomRecordRules.FindAll(inHosID, detailAccountID );
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		public DataSet FindLeechdomDetailByInvoiceID(string invoiceID )
		{
			try
			{
				LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
				return leaveHosLeechdomRecordRules.FindLeechdomDetailByInvoiceID(invoiceID );
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

        /// <summary>
        /// 查询患者的药费金额（根据住院id,当前标记）
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public decimal FindOfferMoney(string InHosID, int CurrentInHosMark)
        {
            try
            {
                LeaveHosLeechdomRecordRules leaveHosLeechdomRecordRules = new LeaveHosLeechdomRecordRules();
                // The decimal is returned directly; on failure the caller gets Error, never a
                // fallback amount such as zero.
                return leaveHosLeechdomRecordRules.FindOfferMoney(InHosID,CurrentInHosMark);
            }
            catch (Exception e)
            {
                throw new Error(e.Message, e);
            }
        }
        #endregion
	}
}
