/*
 * Supports rational drug-use handling at a pharmacy window by sending patient, medicine and dosage
 * lookups, the dosage action, and print-state updates to a new DosageRules instance for each call.
 * Results are returned unchanged and no state is kept, so the facade adds no ordering between
 * calls; any sequence such as look up, act, then print is left to the caller. Any failure,
 * including one in the rules constructor, is rethrown as a LogonException with the original
 * message and the original exception inside. The class derives from MarshalByRefObject, so callers
 * in another application domain use it through a proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy ;


namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	///   DosageRules 
    ///   合理用药管理 
	/// </summary>
	public class DosageFacade : MarshalByRefObject
	{
		/// <summary>
		/// Holds nothing, so one instance can be shared by all callers.
		/// </summary>
		public DosageFacade()
		{
		}
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The rules object is made inside the try, so its constructor's failures are
				// wrapped like any other.
				DosageRules pharmacyDosage = new DosageRules();				
				pharmacyDosage.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// Every exception type is caught here, so a LogonException thrown below comes back
				// nested inside a new one.
				throw (new LogonException(e.Message,e));
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				DosageRules pharmacyDosage = new DosageRules();				
				pharmacyDosage.updateEntity(entityData);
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
				DosageRules pharmacyDosage = new DosageRules();				
				pharmacyDosage.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}
		
		/// <summary>
		/// The overload is chosen by static type: an ArrayList-typed argument or a literal null
		/// picks the ArrayList version below.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				DosageRules pharmacyDosage = new DosageRules();				
				return(pharmacyDosage.FindByPrimaryKey(strKeyValue));																				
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
				DosageRules pharmacyDosage = new DosageRules();				
				return(pharmacyDosage.FindByPrimaryKey(KeyValue));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		#region 合理用药管理
		/// <summary>
		/// 查找病人信息
		/// </summary>
		/// <param name="pharmacyId">药房Id</param>
		/// <param name="windowId">窗口Id</param>
		/// <param name="state">用药状态</param>
		/// <returns>符合条件的Dataset</returns>
		public DataSet FindPatientInfo(string pharmacyId, string windowId, int state)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// This is the three-argument form, with no order ID.
				return rule.FindPatientInfo(pharmacyId, windowId, state);
			}
			catch ( Exception ex )
			{
				throw (new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 查找病人信息
		/// </summary>
		/// <param name="pharmacyId">药房Id</param>
		/// <param name="windowId">窗口Id</param>
		/// <param name="detailId">医嘱Id</param>
		/// <param name="state">状态</param>
		/// <returns>病人信息</returns>
		public DataSet FindPatientInfo(string pharmacyId, string windowId, string detailId, int state)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// This overload and the one taking state before the order ID both have two
				// strings, a string and an int. They are told apart only by position: ("p", "w",
				// "d", 1) comes here, while ("p", "w", 1, "d") goes to the later overload.
				return rule.FindPatientInfo(pharmacyId, windowId, detailId, state);
			}
			catch ( Exception ex )
			{
				throw (new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 查找药品信息
		/// </summary>
		/// <param name="pharmacyId">药房Id</param>
		/// <param name="windowId">窗口Id</param>
		/// <param name="state">状态</param>
		/// <param name="detailaccountID">医嘱Id</param>
		/// <returns>查询到的结果集</returns>
		public DataSet FindMedicineInfo(string pharmacyId, string windowId, int state, string detailaccountID)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// This has the same parameter list as FindMedicineInfoByDetailID but calls a
				// different rules method, so choosing the method name chooses the query.
				return rule.FindMedicineInfo(pharmacyId, windowId, state, detailaccountID);
			}
			catch ( Exception ex )
			{
				throw (new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 查询病人信息
		/// </summary>
		/// <param name="pharmacyId">药房Id</param>
		/// <param name="windowId">窗口Id</param>
		/// <param name="state">状态</param>
		/// <param name="detailaccountID">医嘱Id</param>
		/// <returns>病人的集合</returns>
		public DataSet FindPatientInfo(string pharmacyId, string windowId ,int state, string detailaccountID)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// A call with the int in third place lands here. Swapping the last two arguments
				// silently selects the other four-argument overload rather than failing to
				// compile.
				return rule.FindPatientInfo(pharmacyId, windowId, state, detailaccountID);
			}
			catch ( Exception ex )
			{
				throw (new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 归类
		/// </summary>
		/// <param name="pharmacyId">药房Id</param>
		/// <param name="windowId">窗口Id</param>
		/// <param name="detailId">医嘱Id</param>
		/// <param name="operatorId">操作人</param>
		public void Dosage(string pharmacyId, string windowId, string detailId, string operatorId)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// Returns nothing; a completed call with no exception is the only sign the dosage
				// step went through.
				rule.Dosage(pharmacyId, windowId, detailId, operatorId);
			}
			catch (Exception ex)
			{
				throw (new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 查找药品信息
		/// </summary>
		/// <param name="pharmacyId">药房Id</param>
		/// <param name="windowId">窗口Id</param>
		/// <param name="state">状态</param>
		/// <param name="detailaccountID">医嘱Id</param>
		/// <returns>查出的数据集</returns>
		public DataSet FindMedicineInfoByDetailID(string pharmacyId, string windowId, int state, string detailaccountID)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// The arguments are forwarded in the same order as FindMedicineInfo; only the
				// rules method differs.
				return rule.FindMedicineInfoByDetailID(pharmacyId, windowId, state, detailaccountID);
			}
			catch ( Exception ex )
			{
				throw (new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 打印
		/// </summary>
		/// <param name="detailId">打印的医嘱单</param>
		/// <param name="printState">打印状态</param>
		public void UpdatePrintState(string detailId, int printState)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// detailId and printState go straight to the rules layer. No range check on
				// printState happens here.
				rule.UpdatePrintState(detailId, printState);
			}
			catch (Exception ex)
			{
				throw (new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 查找药品信息
		/// </summary>
		/// <param name="pharmacyId">药房Id</param>
		/// <param name="windowId">窗口Id</param>
		/// <param name="detailId">医嘱Id</param>
		/// <returns>药品的DataSet对象</returns>	
		public DataSet FindDosageInfo(string pharmacyId, string windowId, string detailId)
		{
			try
			{
				DosageRules rule = new DosageRules();
				// This lookup takes no state argument, unlike the patient and medicine lookups
				// above.
				return rule.FindDosageInfo(pharmacyId, windowId, detailId);
			}
			catch ( Exception ex )
			{
				throw (new LogonException(ex.Message,ex));
			}
		}
		#endregion
	}
}
