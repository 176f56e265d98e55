/*
 * Maintains charge-kind records used as report base data and answers lookups on them. Each request
 * goes to a new N04chargekindRules instance, and that instance's result is returned unchanged.
 * Besides the usual DataSet-based insert, update, delete and key lookup, it offers filtered
 * listing, a reload from another source table, deletion by key, and single-value queries. No state
 * is kept between calls. Any failure, including one in the rules constructor, is rethrown as a
 * LogonException holding the original message and the original exception. The class derives from
 * MarshalByRefObject, so it can be used through a proxy from another application domain.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.Report_BaseData;

namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	/// <summary>
	///   N04chargekindRules 的摘要说明。
	/// </summary>
	public class N04chargekindFacade : MarshalByRefObject
	{
		/// <summary>
		/// Holds no state; every method creates its own rules object.
		/// </summary>
		public N04chargekindFacade()
		{
		}
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// Constructing the rules object inside the try means constructor failures are
				// wrapped too.
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				n04chargekind.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// Every exception type is caught, so a LogonException raised below is wrapped a
				// second time.
				throw (new LogonException(e.Message,e));
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				n04chargekind.updateEntity(entityData);
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				n04chargekind.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}
		
		/// <summary>
		/// The overload is picked by static type. An ArrayList-typed argument or a literal null
		/// selects the ArrayList version below, and an object-typed argument selects this one.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				return(n04chargekind.FindByPrimaryKey(strKeyValue));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				return(n04chargekind.FindByPrimaryKey(KeyValue));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		#region 费别维护
		/// <summary>
		/// 按照ChargeKindID的升序检索N04_chargekind表中的记录
		/// </summary>
		/// <param name="Conditon">查询条件</param>
		/// <returns>满足条件的费别记录集合</returns>
		public DataSet FindAll(string Conditon)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// Conditon is handed through as raw text with no checking or escaping at this
				// layer, so its form is whatever the rules layer expects.
				return(n04chargekind.FindAll(Conditon));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 从费别数据表中加载数据到N04_chargekind表中
		/// </summary>
		/// <returns>更新是否成功</returns>
		public bool LoadDataFromSchargeKind()
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// The bool result passes straight through. A false result is not turned into an
				// exception, so callers must test it, while a thrown failure still arrives as a
				// LogonException.
				return(n04chargekind.LoadDataFromSchargeKind());																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 获取在N04_chargekind中最大的ChargeKindID
		/// </summary>
		/// <returns>ChargeKindID的最大值</returns>
		public int FindMaxChargeKindID()
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// Nothing in this facade locks or reserves the value between reading it and using
				// it, so two callers can receive the same maximum.
				return(n04chargekind.FindMaxChargeKindID());																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 以记录的ID为参数，删除表N04_chargekind中相应的记录
		/// </summary>
		/// <param name="strKeyValue">指定删除记录的ID</param>
		/// <returns>无</returns>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// Unlike deleteEntity, this takes a key value instead of a DataSet. It returns
				// nothing, so success shows only as no exception.
				n04chargekind.DeleteByPrimaryKey(strKeyValue);																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 从费别统计表N04_ChanageKind列出所有的记录
		/// </summary>
		/// <returns>有记录：费别统计表的所有记录</returns>
		///          无记录：null
		public DataSet FindN04ChanageKindAll()
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// The described result is either all rows or null, so callers should check for
				// null before reading tables.
				return(n04chargekind.FindN04ChanageKindAll());																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 查询所有属于公费的费别记录
		/// </summary>
		/// <returns>满足条件的记录集合</returns>
		public DataSet FindAllMedicareChargeKind()
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// Takes no filter, so which records count is decided entirely by the rules layer.
				return n04chargekind.FindAllMedicareChargeKind();																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 按照PayWay的升序检索N04_chargekind表中的记录
		/// </summary>
		/// <param name="ServiceObject">受术对象码</param>
		/// <returns>有记录：满足条件的费别表中的所有记录数据集合
		///          无记录：null</returns>
		public DataSet FindAllByServiceObject(string ServiceObject)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// ServiceObject is forwarded unchanged; a null or empty string is not rejected
				// here.
				return(n04chargekind.FindAllByServiceObject(ServiceObject));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		public decimal FindAllowarrearageByChargeKindID(string ChargeKindID)
		{
			try
			{
				N04chargekindRules n04chargekind = new N04chargekindRules();				
				// Here the ID is a string, while FindMaxChargeKindID returns an int. A caller
				// holding the number 5 passes "5". The decimal result is returned as the rules
				// layer gives it.
				return(n04chargekind.FindAllowarrearageByChargeKindID(ChargeKindID));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}
		#endregion
	}
}
