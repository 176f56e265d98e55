/*
 * Forwards operations on requisition and issue/return slips to a new DeliverDrawRecordRules
 * instance made inside each method: header inserts and updates, a combined header-plus-detail
 * insert, deletes, lookups, and the issuing and drawing steps. The class derives from
 * MarshalByRefObject and has no fields, so calls share no state. Each method catches any
 * exception, including one from constructing the rules object, and rethrows it as LogonException
 * with the original message. Header and detail DataSets always reach the rules layer together in a
 * single call, so any grouping of the two writes is done there.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	///DeliverDrawRecordFacade 的摘要说明。
	/// </summary>
	public class DeliverDrawRecordFacade: MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DeliverDrawRecordFacade()
		{
		}

		/// <summary>
		/// Single-DataSet insert; the overload below takes the slip and its item list together.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule =new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Both DataSets go to one rules call, so the slip and its items are written by a single
        /// operation at the rules layer rather than by two facade calls.
        /// </summary>
        public void insertEntity(DataSet deliverData, DataSet deliverListData)
        {
            try
            {
                BusinessRules.His.ProvideService.DeliverDrawRecordRules rule = new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
                // Argument order matters: the slip data comes first and the item list second.
                rule.insertEntity(deliverData, deliverListData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// General update; UpdateDeliverData below forwards to a separate rules method.
        /// </summary>
        public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}	
	
		/// <summary>
		/// Deletes by the rows in the dataset; DeleteDeliverInfo below deletes by slip number.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}	

		/// <summary>
		/// 由主键获取领用单/发退物品记录表实体数据
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// Returns the rules layer's DataSet as is.
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 由主键集合获取领用单/发退物品记录表实体数据
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// The key list is forwarded unchanged; empty or repeated keys are left to the
				// rules layer.
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#region 追加接口

		/// <summary>
		/// 查询发退单表主体信息 
		/// </summary>
		/// <param name="officeId">科室Id</param>
		/// <param name="state">发退类型（发/退）</param>
		/// <param name="type">向外发退单</param>
		public DataSet FindDeliverDrawInfo(string officeId,int state,string type)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// The int state and the string type are passed through with no range check; valid
				// values are those the rules layer accepts.
				return rule.FindDeliverDrawInfo(officeId,state,type);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据主键查询指定的发退单详细信息
		/// </summary>
		public DataSet FindDeliverInfo(string deliverNo)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// The slip number is forwarded unchecked; null or empty values reach the rules
				// layer.
				return rule.FindDeliverInfo(deliverNo);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除指定的发退单信息
		/// </summary>
		public void DeleteDeliverInfo(string deliverNo)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// Deletes by slip number only; no rows need to be loaded first.
				rule.DeleteDeliverInfo(deliverNo);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 专用个UpdateEntityData方法
		/// </summary>
		public void UpdateDeliverData(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// Forwards to the rules layer's UpdateDeliverData, a separate method from the
				// updateEntity path above.
				rule.UpdateDeliverData(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 领用单发放
		/// </summary>
		public void DeliverAuditing(DataSet deliverData,DataSet deliverListData)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// Issuing takes the slip and its item list together; the slip comes first.
				rule.DeliverAuditing(deliverData,deliverListData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 查询未审核并且未领发的领用单或退货单
        /// </summary>
        /// <param name="storeroomId">库房Id</param>
        /// <param name="officeId">科室Id</param>
        /// <param name="type">单据类型</param>
        /// <param name="auditingState">审核状态</param>
        /// <param name="drawState">领发状态</param>
        public DataSet FindDeliverThingInfo(string storeroomId, string officeId, string type, int auditingState,int drawState)
        {
            try
            {
                BusinessRules.His.ProvideService.DeliverDrawRecordRules rule = new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
                // Five-argument form that also filters by draw state; the four-argument overload
                // below has no draw-state filter.
                return rule.FindDeliverThingInfo(storeroomId, officeId, type, auditingState,drawState);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 发退单领发
		/// </summary>
		public DataSet DrawAuditing(DataSet drawData,DataSet drawListData)
		{
			try
			{
				BusinessRules.His.ProvideService.DeliverDrawRecordRules rule=new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
				// Unlike DeliverAuditing, drawing returns a DataSet built by the rules layer,
				// which is handed back unchanged.
				return rule.DrawAuditing(drawData,drawListData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 根据入库科室Id和领发类型查询指定的审核的领发单信息(允许单张单据审核)
        /// </summary>
        /// <param name="storeroomId">库房Id</param>
        /// <param name="officeId">科室Id</param>
        /// <param name="type">单据类型</param>
        /// <param name="auditingState">审核状态</param>
        public DataSet FindDeliverThingInfo(string storeroomId, string officeId, string type, int auditingState)
        {
            try
            {
                BusinessRules.His.ProvideService.DeliverDrawRecordRules rule = new BusinessRules.His.ProvideService.DeliverDrawRecordRules();
                // Filters by audit state only; all four arguments are forwarded unchanged.
                return rule.FindDeliverThingInfo(storeroomId, officeId, type, auditingState);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		#endregion
	}
}
