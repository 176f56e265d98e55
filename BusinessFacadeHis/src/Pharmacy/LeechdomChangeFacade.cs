using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// 药材批号更换界面层类
	/// </summary>
	public class LeechdomChangeFacade : MarshalByRefObject
	{
		/// <summary>
		/// Nothing is set up here. Each method builds its own rules object, so the instance holds
		/// no state.
		/// </summary>
		public LeechdomChangeFacade()
		{
		}

		/// <summary>
		/// Inserts a new Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be inserted.</param>
		public void insertEntity(DataSet entityData)
		{
			// Each call builds a new rules object and rethrows any failure as LogonException,
			// keeping the original exception as inner.
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules
					= new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Updates an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be updated.</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules
					= new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Deletes an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules
					= new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a particular record.
		/// </summary>
		/// <param name="strKeyValue">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules =
					new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a set of record.
		/// </summary>
		/// <param name="KeyValue">The keys identifying the records.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules =
					new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 查询药材批号替换记录
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllInfo()
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules =
					new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				// Returns change records through FindAllInfo rather than the usual FindAll. This
				// facade defines no FindAll.
				return rules.FindAllInfo();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据批次查询出库的药品信息
		/// </summary>
		/// <param name="oldLeechdomNo">批次</param>
		/// <param name="newLeechdomNo">新批次</param>
		/// <returns></returns>
		public DataSet FindChangeInfo(string oldLeechdomNo,string newLeechdomNo)
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules =
					new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				// The two-argument overload narrows the lookup by both the old and the new batch
				// number. The one-argument and no-argument overloads below go to different rules
				// methods.
				return rules.FindChangeInfo(oldLeechdomNo,newLeechdomNo);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="oldno"></param>
		/// <param name="newno"></param>
		/// <param name="newWetNo"></param>
		public void updateInfo(string oldno,string newno,string newWetNo)
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules =
					new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				// All three numbers are handed to the rules layer in one call. This layer does not
				// check them for null, empty or equal values.
				rules.updateInfo(oldno,newno,newWetNo);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询条码对应的药材信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindChangeInfo(string oldLeechdomNo)
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules =
					new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				// A single old batch number selects the batch; nothing is compared against a new
				// one.
				return rules.FindChangeInfo(oldLeechdomNo);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 显示当天的数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindChangeInfo()
		{
			try
			{
				BusinessRules.His.Pharmacy.LeechdomChangeRules rules =
					new BusinessRules.His.Pharmacy.LeechdomChangeRules();
				// The no-argument overload goes to its own rules method. This layer applies no
				// date filter of its own.
				return rules.FindChangeInfo();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
