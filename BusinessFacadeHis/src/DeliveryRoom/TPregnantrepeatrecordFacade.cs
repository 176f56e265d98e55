/*
 * Passes create, update, delete, save and query requests for delivery-room pregnancy records to
 * the rules layer. Each call creates a new TPregnantrepeatrecordRules object and returns its
 * result untouched. Nearly every operation comes as a pair: one overload without a connection
 * argument, and one that also forwards a nullable otherConnectionStringIndex to the matching rules
 * method. This class declares no fields, so its calls share no state here and need no set order.
 * Any exception from the rules layer reaches the caller as a LogonException built from the
 * original message and exception.
 */
using System;

using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using BusinessFacade.His;
using IBusinessRules.His.DeliveryRoom;
using BusinessRules.His.DeliveryRoom;
using EntityData.His.DeliveryRoom;



namespace BusinessFacade.His.DeliveryRoom
{
	/// <summary>
	/// Apart from UpdatePrintType, each method reaches the rules object through the
	/// ITPregnantrepeatrecordRules interface, so those calls depend only on that interface's
	/// members.
	/// </summary>
	public class TPregnantrepeatrecordFacade :SystemFramework.NewCommon.BusinessFacadeBase
	{
	
		/// <summary>
		/// The int returned by the rules layer's Insert is passed back as is, and this facade gives
		/// it no meaning of its own. A failure yields no return value, only a LogonException.
		/// </summary>
		public int Insert(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData entity) 
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Insert(entity);
			}
			catch(Exception ex)
			{
				// Wrapping happens in every method of this class, so a LogonException thrown by
				// the rules layer arrives wrapped inside another LogonException.
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// otherConnectionStringIndex is forwarded exactly as received, null included, and what a
		/// null or a given index selects is left to the rules layer.
		/// </summary>
		public int Insert(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex) 
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// The whole EntityList goes to the rules layer in one call, so the rules layer decides how
		/// many items are written and what an empty list does. This overload returns nothing, so a
		/// caller learns of failure only through the exception.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Insert(list);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// This is the same single-call list insert with the connection index appended.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Insert(list, otherConnectionStringIndex);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	

		/// <summary>
		/// Like Insert, Update forwards the entity unchanged and returns the rules layer's int
		/// result directly.
		/// </summary>
		public int Update(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData entity)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Update(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Because the list is handed over in a single call, an exception part way through surfaces
		/// as one LogonException. The facade itself does not retry or undo items already processed.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Update(list);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Update(list, otherConnectionStringIndex);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		
		
		//修改打印状态
		public int UpdatePrintType(string Diagnoseid,int Repeaterid)
		{
			try
			{
				// Here the variable is typed as the concrete TPregnantrepeatrecordRules rather
				// than the interface, so UpdatePrintType binds to the class itself. Changing the
				// variable to the interface type would only compile if the interface declares this
				// method.
				TPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.UpdatePrintType(Diagnoseid,Repeaterid);
				 
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		//修改打印状态
		public int UpdatePrintType(string Diagnoseid,int Repeaterid, int? otherConnectionStringIndex)
		{
			try
			{
				// This is the same concrete-class call as the two-argument overload, with
				// otherConnectionStringIndex added as the last argument.
				TPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.UpdatePrintType(Diagnoseid,Repeaterid,otherConnectionStringIndex);
				 
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除一个实体(按主键删除).  
		///   <General>
		/// 	<Name>Delete</Name>
		/// 	<Access>Public</Access>
		/// 	<Param name="diagnoseid">string</Param>
		/// 	<Param name="repeaterid">int</Param>
		/// 	<Return>int</Return>
		///    <Function>按主键删除</Function>
		///   </General>
		/// 
		/// </summary>
		public int Delete(string  diagnoseid,int  repeaterid)
		{
			try
			{
				// The key is given in two parts, diagnoseid then repeaterid, in the same order
				// GetByPrimaryKey takes them; the int result comes straight from the rules layer.
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Delete(diagnoseid,repeaterid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除一个实体(按主键删除).  
		///   <General>
		/// 	<Name>Delete</Name>
		/// 	<Access>Public</Access>
		/// 	<Param name="diagnoseid">string</Param>
		/// 	<Param name="repeaterid">int</Param>
		/// 	<Param name="otherConnectionStringIndex">int?</Param>
		/// 	<Return>int</Return>
		///    <Function>按主键删除</Function>
		///   </General>
		/// 
		/// </summary>
		public int Delete(string  diagnoseid, int  repeaterid, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Delete(diagnoseid, repeaterid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public int Delete(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData  entity)
		{
			try
			{
				// This overload hands over a whole entity rather than key values, and the rules
				// layer decides which fields identify the row.
				ITPregnantrepeatrecordRules rule= new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Delete(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData  entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule= new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		
		/// <summary>
		/// Removes a list of entities in a single rules call. Nothing is returned, so unlike the
		/// single-entity Delete there is no int result to check.
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Delete(list);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Delete(list, otherConnectionStringIndex);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}




		/// <summary>
		/// 生成指定的孕次记录单.  
		///   <General>
		/// 	<Name>Const</Name>
		/// 	<Access>Public</Access>
		/// 	<Param name="diagnoseID" type="String">诊断ID</Param>
		/// 	<Return>int</Return>
		///   </General>
		/// 
		/// </summary>
		public int Const(string diagnoseID)
		{
			try
			{
				// Only the diagnosis identifier is passed, and the int result of Const is returned
				// without interpretation.
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Const(diagnoseID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// This is the connection-index form of Const and is otherwise identical.
		/// </summary>
		public int Const(string diagnoseID, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Const(diagnoseID, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	

		/// <summary>
		/// Save hands the entity to the rules layer's Save and returns nothing; whether that
		/// becomes an insert or an update is not decided here.
		/// </summary>
		public void Save(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData entity)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Save(EntityData.His.DeliveryRoom.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// This list form of Save is forwarded in one call, like the list forms of Insert, Update
		/// and Delete.
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				rule.Save(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	

		/// <summary>
		/// Returns the EntityList produced by the rules layer's GetAll as the same object
		/// reference, with no copying or filtering here.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> GetAll()
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// isOrderBy and context are forwarded as a pair; the facade neither checks context nor
		/// uses isOrderBy itself.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Here ordering is given as an orderBy string together with sqlText, and both are passed
		/// through untouched. The overloads differ only in which arguments they forward, not in any
		/// work done here.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		
		/// <summary>
		/// whereClause is forwarded as raw text without inspection or alteration, so whatever the
		/// caller builds reaches the rules layer exactly as written.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> Get(string whereClause)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Combines the filter with the isOrderBy and context pair used by GetAll, forwarded in the
		/// same order to the matching rules overload.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// The filter, orderBy and sqlText are forwarded together in that order. Since all three
		/// are strings, swapping arguments still compiles but hands each value to a different
		/// parameter.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public SystemFramework.NewCommon.EntityList<EntityData.His.DeliveryRoom.TPregnantrepeatrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		
		/// <summary>
		/// Looks up one entity by the two-part key; when no row matches, the caller gets whatever
		/// the rules layer returns, null or otherwise.
		/// </summary>
		public EntityData.His.DeliveryRoom.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, int repeaterid)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetByPrimaryKey(diagnoseid,repeaterid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityData.His.DeliveryRoom.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, int repeaterid, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetByPrimaryKey(diagnoseid, repeaterid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// A literal null as the third argument, as in GetByPrimaryKey(id, 1, null), matches both
		/// this overload and the int? one, so the compiler rejects it as ambiguous. Cast it, as
		/// (string)null or (int?)null, to choose an overload.
		/// </summary>
		public EntityData.His.DeliveryRoom.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, int repeaterid, string sqlText)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetByPrimaryKey(diagnoseid, repeaterid, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The key, sqlText and connection index are all forwarded, in the same order they arrive,
		/// to the matching rules overload.
		/// </summary>
		public EntityData.His.DeliveryRoom.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, int repeaterid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITPregnantrepeatrecordRules rule = new BusinessRules.His.DeliveryRoom.TPregnantrepeatrecordRules();
				return rule.GetByPrimaryKey(diagnoseid, repeaterid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
	}
}
