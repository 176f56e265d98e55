/*
 * Gives callers access to delivery-record operations: combined inserts and updates with related
 * records, single and list create/update/delete/save, audit-state updates, lookups, print tables
 * and birth-record queries. Each call goes to a new DRDeliveryrecordRules object, and the result
 * comes back unchanged. The class has no fields, so no state carries over between calls and they
 * can be made in any order. Every forwarding method catches any exception from the rules layer and
 * rethrows it as a LogonException built from the original message and the caught exception, so
 * callers only ever see that one exception type.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.DeliveryRoom;
using BusinessRules.His.DeliveryRoom;
using EntityData.His.DeliveryRoom;

namespace BusinessFacade.His.DeliveryRoom
{
	/// <summary>
	/// Business Facade component for DRDeliveryrecordFacade.
	/// </summary>
	public class DRDeliveryrecordFacade: SystemFramework.NewCommon.BusinessFacadeBase
	{
		
		/// <summary>
		/// Passes the delivery record, the baby checklist list, the baby info, the first visit
		/// record and the antepartum check-in record to the rules layer in one call. Any ordering
		/// or grouping of the writes is decided there. This facade adds no checks of its own, so
		/// null arguments reach the rules layer as they are.
		/// </summary>
		public void InserAll(DRDeliveryrecordData entity, SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> dataList, EntityData.His.DeliveryRoom.DRBabyinfoData baby,DRFirstvisitrecordData firstData, DRAntepartumcheckinData antepart)
		{
			try
			{
				// The variable is typed as the interface, so the call binds to the member declared
				// on IDRDeliveryrecordRules, and the new object is dropped once the method
				// returns.
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
                objRule.InserAll(entity, dataList, baby, firstData, antepart);
			}
			catch(Exception exp)
			{
				// Any failure is wrapped in a new LogonException with the same message, and the
				// caught exception is passed as the second argument, including a LogonException
				// already raised below. Callers after the real cause must look past the outer
				// wrapper.
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// This method serve as polymorphism for method Insert(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData>)
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(DRDeliveryrecordData entity)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				// The integer from the rules layer is returned without inspection, so a zero comes
				// back as an ordinary result rather than an error.
				return objRule.Insert(entity);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// This method serve as polymorphism for method Insert(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData>)
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public int Insert(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
		{
			// Same as the single-entity insert, plus a nullable connection index.
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				// The index is forwarded exactly as received, null included; the facade never
				// chooses a connection itself.
				return objRule.Insert(entity,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// The list form returns nothing, so the thrown LogonException is the caller's only sign
		/// that something went wrong.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Insert( list);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// List insert with the nullable connection index passed through untouched.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Insert( list,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Update counterpart of InserAll, forwarding the same five objects in the same positions,
		/// with nulls passed through.
		/// </summary>
		public void UpdateAll(DRDeliveryrecordData entity, SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> dataList, EntityData.His.DeliveryRoom.DRBabyinfoData baby, DRFirstvisitrecordData firstData, DRAntepartumcheckinData antepart)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
                // Whatever coordination the five updates need happens inside the rules layer; this
                // line only hands them over.
                objRule.UpdateAll(entity, dataList, baby, firstData, antepart);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Forwards only the entity; which of its values the audit-state update uses is decided by
		/// the rules layer.
		/// </summary>
		public int UpdateAuditState(DRDeliveryrecordData entity)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				// The integer result comes back unchanged and unchecked.
				return objRule.UpdateAuditState(entity);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// Single-entity update returning the rules layer's integer as is.
		/// </summary>
		public int Update(DRDeliveryrecordData entity)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Update(entity);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Most operations here come in pairs, one without and one with the nullable connection
		/// index. The second passes the index straight through, so adding an overload means keeping
		/// both forms in step.
		/// </summary>
		public int Update(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Update(entity,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// List update; it has no return value, so failure surfaces only as an exception.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Update( list);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// List update with the connection index forwarded unchanged.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Update( list,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// The key string is forwarded as given, with no trimming, null test or empty test here, so
		/// an empty or null id reaches the rules layer unchanged.
		/// </summary>
		public int Delete(string childbirthid)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Delete(childbirthid);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// Key-based delete with the nullable connection index passed along.
		/// </summary>
		public int Delete(string childbirthid, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Delete(childbirthid,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}        
		
		/// <summary>
		/// Delete by entity instead of by key; the rules layer decides which of the entity's values
		/// identify the row.
		/// </summary>
		public int Delete(DRDeliveryrecordData entity)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Delete(entity);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Entity delete with the connection index forwarded as received.
		/// </summary>
		public int Delete(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Delete(entity,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// List delete with no return value; an empty list is passed on like any other.
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Delete( list);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// List delete with the nullable connection index.
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Delete( list,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Unlike the single-entity Insert, Update and Delete, Save returns nothing, so the caller
		/// cannot read a result from it.
		/// </summary>
		public void Save(DRDeliveryrecordData entity)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Save(entity);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Save with the connection index passed through, null included.
		/// </summary>
		public void Save(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// List save; each element is handled by the rules layer, not here.
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Save( list);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// List save carrying the nullable connection index.
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				objRule.Save( list,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
        /// <summary>
        /// 生产记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetDeliveryAndBabyList(string where)
        {
            // Same wrapping as the other methods: any failure below becomes a LogonException.
            try
            {
                IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
                // The at-sign makes where a verbatim identifier naming the same parameter, so the
                // filter text goes through unchanged.
                return objRule.GetDeliveryAndBabyList(@where);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
		
		
		/// <summary>
		/// The where text is passed through as is and the integer from the rules layer is returned
		/// unchanged.
		/// </summary>
		public int GetMaxDeliveryOrder(string where)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetMaxDeliveryOrder(where);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// Returns the DataTable built by the rules layer without touching its rows or columns.
		/// </summary>
		public DataTable GetDeliveryList(string where)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetDeliveryList(where);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// The string array produced by the rules layer is handed back as the same object.
		/// </summary>
		public string[] GetDeliveryId(string where)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetDeliveryId(where);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// Forwards the filter text and returns the rules layer's DataTable unchanged.
		/// </summary>
		public DataTable GetDeliveryQuoted(string where)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetDeliveryQuoted(where);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// First of six GetAll overloads, formed from three shapes (none, isOrderBy with context,
		/// orderBy with sqlText), each with and without the connection index.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> GetAll()
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetAll();
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// No-argument GetAll with the nullable connection index.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetAll(otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		
		/// <summary>
		/// The flag and context text are forwarded together; how they shape the ordering is up to
		/// the rules layer.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetAll(isOrderBy,context);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// Flag, context and connection index forwarded in the same order as received.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetAll(isOrderBy,context, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// orderBy and sqlText are passed through as strings without any check or change here.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetAll(orderBy,sqlText);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// orderBy, sqlText and the connection index forwarded unchanged.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> GetAll(string orderBy, string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetAll(orderBy,sqlText, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		
		/// <summary>
		/// 转换拼写，可以一次性打印出所有的内容
		/// </summary>
		/// <param name="where"></param>
		/// <param name="operation"></param>
		/// <returns></returns>
		public DataTable PrintToDataTable(string where,int operation)
		{
			// The operation number is not range-checked here, so any integer reaches the rules
			// layer, which decides what each value produces.
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.PrintToDataTable(where,operation);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// Single filter string forwarded; the DataTable from the rules layer is returned as is.
		/// </summary>
		public DataTable RuleWasBornPrintToDataTable(string where)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.RuleWasBornPrintToDataTable(where);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// whereClause is forwarded verbatim; six Get overloads follow the same shapes as GetAll,
		/// with the clause added first.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> Get(string whereClause)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Get(whereClause);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// Clause and nullable connection index forwarded together.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// Clause, ordering flag and context passed along in the received order.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Get(whereClause,isOrderBy,context);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// Adds the connection index to the flag-and-context form.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> Get(string whereClause, bool isOrderBy, string context,int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Get(whereClause,isOrderBy,context, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		
		/// <summary>
		/// Clause, orderBy and sqlText all forwarded without change.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Get(whereClause,orderBy,sqlText);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Same as the previous overload, plus the connection index.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<DRDeliveryrecordData> Get(string whereClause, string orderBy, string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.Get(whereClause,orderBy,sqlText, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		
		/// <summary>
		/// Key lookup; the key is forwarded as given, and whatever the rules layer returns for a
		/// missing key reaches the caller unchanged.
		/// </summary>
		public DRDeliveryrecordData GetByPrimaryKey(string childbirthid)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetByPrimaryKey(childbirthid);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Key lookup with the nullable connection index.
		/// </summary>
		public DRDeliveryrecordData GetByPrimaryKey(string childbirthid, int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetByPrimaryKey(childbirthid,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// The extra sqlText is forwarded alongside the key; how it is used is decided by the rules
		/// layer.
		/// </summary>
		public DRDeliveryrecordData GetByPrimaryKey(string childbirthid,string sqlText)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetByPrimaryKey(childbirthid,sqlText);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Key, sqlText and connection index all passed through in order.
		/// </summary>
		public DRDeliveryrecordData GetByPrimaryKey(string childbirthid,string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IDRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetByPrimaryKey(childbirthid,sqlText,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// 查询所有的出生记录
		/// </summary>
		/// <param name="inHosId"></param>
		/// <returns></returns>
		public DataSet FindInHosBrithRecord(string inHosId)
		{
			try
			{
				// This variable is typed as the concrete DRDeliveryrecordRules class, not the
				// interface, so the call binds to the class member. Retyping it as
				// IDRDeliveryrecordRules compiles only if the interface declares the same method.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.FindInHosBrithRecord(inHosId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		
		}

		/// <summary>
		/// 按照传进来的姓名进行模糊查询
		/// </summary>
		/// <param name="inHosId"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataSet FindInHosBrithRecord(string inHosId,string name)
		{
			try
			{
				// Both the id and the name go through unmodified; an empty name is not filtered
				// out here.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.FindInHosBrithRecord(inHosId,name);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		
		}

		/// <summary>
		/// 查询所有的出院病人的新生儿
		/// </summary>
		/// <param name="inHosId"></param>
		/// <returns></returns>
		public DataSet FindLeaveHosBrithRecord(string inHosId)
		{
			try
			{
				// Bound through the concrete class, like the other birth-record queries; the
				// DataSet is returned unchanged.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.FindLeaveHosBrithRecord(inHosId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		
		}


		/// <summary>
		/// 按照传进来的姓名进行模糊查询
		/// </summary>
		/// <param name="inHosId"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataSet FindLeaveHosBrithRecord(string inHosId,string name)
		{
			try
			{
				// Id and name forwarded as received; matching is done entirely in the rules layer.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.FindLeaveHosBrithRecord(inHosId,name);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		
		}

		/// <summary>
		/// 按照传进来的姓名进行模糊查询
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataSet FindInHosBrithRecordByName(string name)
		{
			try
			{
				// Only the name is supplied, so no stay id narrows the query at this level.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.FindInHosBrithRecordByName(name);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		
		}

		/// <summary>
		/// 按照传进来的姓名进行模糊查询
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataSet FindLeaveHosBrithRecordByName(string name)
		{
			try
			{
				// Name-only query on the leave-hospital side, forwarded without change.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.FindLeaveHosBrithRecordByName(name);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		#region 获取生产记录审核状态
		
		public string GetAuditStateByWhere(string where)
		{
			try
			{
				// The audit-state string from the rules layer is returned as is; this facade does
				// not interpret its value.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetAuditStateByWhere(where);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		#endregion

		#region 是否填写生产记录
		/// <summary>
		/// 是否填写了生产记录
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="currentinhosmark"></param>
		/// <returns></returns>
		public DataSet GetIsDeliveryrecord(string inhosid,string currentinhosmark)
		{
			try
			{
				// Both identifiers are forwarded together, and the DataSet is returned for the
				// caller to inspect.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetIsDeliveryrecord(inhosid,currentinhosmark);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 检查是否只只有一个生产记录
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="currentinhosmark"></param>
		/// <returns></returns>
		public DataSet GetDeliveryrecordCount(string inhosid,string currentinhosmark)
		{
			try
			{
				// Returns the rules layer's DataSet without reading it; any count test on its
				// contents is left to the caller.
				DRDeliveryrecordRules objRule = new DRDeliveryrecordRules();
				return objRule.GetDeliveryrecordCount(inhosid,currentinhosmark);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		#endregion

		/// <summary>
		/// Empty constructor: there are no fields to set up, so any instance behaves like any
		/// other.
		/// </summary>
		public DRDeliveryrecordFacade()
		{
		}
	}
}
