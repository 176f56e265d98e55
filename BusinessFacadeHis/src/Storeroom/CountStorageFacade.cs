using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// CountStorageFacade of the BusinessFacade.
	/// </summary>
	public class CountStorageFacade : System.MarshalByRefObject
	{

		/// <summary>
		/// Constructor of the CountStorageFacade class.
		/// </summary>
		public CountStorageFacade()
		{
		}

		/// <summary>
		/// Insert a new tuple into the database.
		/// </summary>
		/// <param name="entityData">a DataSet Object with format of the CountStorage.</param> 
		/// <exception cref="* const string insert_CNAME_RowNotInTableException * - Data does not exist in the table."></exception> 
		public void insertEntity(System.Data.DataSet entityData)
		{
			// This has the same wrap pattern as the card facade, but insertEntity here returns
			// nothing.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				rules.insertEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// Update selected rows of data in the database.
		/// </summary>
		/// <param name="entityData">a DataSet Object with format of the CountStorage.</param> 
		public void updateEntity(System.Data.DataSet entityData)
		{
			// The DataSet is forwarded whole, and the facade does not select which rows are
			// updated.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				rules.updateEntity(entityData);
			}
				catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// Delete selected rows of data in the database.
		/// </summary>
		/// <param name="entityData">a DataSet Object with format of the CountStorage.</param> 
		public void deleteEntity(System.Data.DataSet entityData)
		{
			// Deletion is driven entirely by the rows in the supplied DataSet.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				rules.deleteEntity(entityData);
			}
				catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// FindByPrimaryKey a row of data in the database
		/// </summary>
		/// <param name="strKeyValue">primarykey values which decided the unique data.</param>
		/// <returns>return a Object of a DataSet with a data.</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Overload resolution works as in the card facade: a single key typed as object binds
			// here.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindByPrimaryKey(strKeyValue);
			}
				catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// FindByPrimaryKey a row of data in the database
		/// </summary>
		/// <param name="KeyValue">primarykey values which decided the data.</param>
		/// <returns>return a Object of a DataSet with a data.</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// This overload is used only when the argument is statically an ArrayList.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询变价单信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomName"></param>
		/// <param name="specs"></param>
		/// <param name="dosageType"></param>
		/// <param name="barCode"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public System.Data.DataSet FindLeechdomChangeInfo(string pharmacyId,string leechdomName,
			string specs,string dosageType,string barCode,string leechdomNo)
		{
			// All six filters are forwarded as strings. How null or empty filters are handled is
			// decided only by the rules layer.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindLeechdomChangeInfo(pharmacyId,leechdomName,specs,dosageType,barCode,leechdomNo);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// 根据药品ID查询各批次
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public System.Data.DataSet FindLeechdomAmountInfo(string pharmacyId,string leechdomNo)
		{
			// This returns per-batch rows for one drug in one pharmacy.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindLeechdomAmountInfo(pharmacyId,leechdomNo);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询药库存总量
		/// </summary>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public System.Data.DataSet FindPharmacyAmount(string leechdomNo)
		{
			// This takes only the drug number, with no pharmacy argument.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindPharmacyAmount(leechdomNo);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// 查询药库某库存药品信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindStorageLeechdomInfo(string pharmacyId)
		{
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindStorageLeechdomInfo(pharmacyId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 更新药品信息
		/// </summary>
		/// <param name="ds"></param>
		public void UpdateLeechdomInfo(DataSet ds)
		{
			// The DataSet holds the drug rows to write, and the facade forwards it without
			// inspecting it.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				rules.UpdateLeechdomInfo(ds);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询库存中某个药品的批次
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindListStorageLeechdomInfo(string pharmacyId)
		{
			// Unlike most methods here, this one has no doubled semicolon, but the behavior is
			// identical.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				return rules.FindListStorageLeechdomInfo(pharmacyId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 更新库存量和药品信息
		/// </summary>
		/// <param name="ds"></param>
		public void UpdateAmountAndLeechdomInfo(DataSet ds)
		{
			// Stock amount and drug info go to a single rules call, so whether they are written
			// atomically depends on that layer.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				rules.UpdateAmountAndLeechdomInfo(ds);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 更新变价单
		/// </summary>
		/// <param name="ds"></param>
		public void UpdateBansell(DataSet ds)
		{
			// This forwards the price-change DataSet to the rules layer.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				rules.UpdateBansell(ds);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询某药库的药品信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindLeechdomInfo(string pharmacyId)
		{
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				return rules.FindLeechdomInfo(pharmacyId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 按类型查询药品信息
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public System.Data.DataSet FindCodexDrugStorage(string strValue,string yfID,string type)
		{
			// type selects how strValue is matched, and yfID scopes the lookup. All three are
			// forwarded unchanged.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindCodexDrugStorage(strValue,yfID,type);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 按类型查询药品信息
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public System.Data.DataSet FindCodexMedicStorage(string strValue,string yfID,string type)
		{
			// This has the same signature as FindCodexDrugStorage but goes to a different rules
			// method.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindCodexMedicStorage(strValue,yfID,type);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 按类型查询药品信息
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public System.Data.DataSet FindCodexTwoStorage(string strValue,string yfID,string type)
		{
			// This also shares the FindCodexDrugStorage signature and is routed to its own rules
			// method.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindCodexTwoStorage(strValue,yfID,type);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// 通过制剂和卫材ID查询药库存
		/// </summary>
		/// <param name="StoreRoomID"></param>
		/// <param name="LeechdomNo"></param>
		/// <returns></returns>
		public System.Data.DataSet FindMedicStorageInfo(string StoreRoomID,string LeechdomNo)
		{
			// Both ids are passed as strings. The facade does not parse or check them.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindMedicStorageInfo(StoreRoomID,LeechdomNo);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// 通过制剂和卫材ID查询药库存
		/// </summary>
		/// <param name="StoreRoomID"></param>
		/// <param name="LeechdomNo"></param>
		/// <returns></returns>
		public System.Data.DataSet FindTwoStorageInfo(string StoreRoomID,string LeechdomNo)
		{
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindTwoStorageInfo(StoreRoomID,LeechdomNo);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 通过library_account查找指定药品的可用数量
		/// </summary>
		/// <param name="drugStoreId"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public System.Data.DataSet FindDrugStorageByLeechdomNo(string drugStoreId,string leechdomNo)
		{
			// This returns available quantities for one drug in the given store.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindDrugStorageByLeechdomNo(drugStoreId,leechdomNo);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据仓库ID查询仓库物资
		/// </summary>
		/// <param name="storeroomID"></param>
		/// <returns></returns>
		public System.Data.DataSet FindApplyStoreroomStorage(string storeroomID,string office,string strType,string strValue)
		{
			// strType and strValue form a typed search, forwarded along with the storeroom and
			// office.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindApplyStoreroomStorage(storeroomID,office,strType,strValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 获取药品科室CODEX信息
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="ykID"></param>
		/// <param name="isMaterial"></param>
		/// <param name="isShow0Amount"></param>
		/// <returns></returns>
		public System.Data.DataSet FindPharmacyOfficeInfo(string strValue,string ykID,bool isMaterial,bool isShow0Amount)
		{
			// isShow0Amount is forwarded as given. Whether zero-stock rows appear is decided by
			// the rules layer.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				return rules.FindPharmacyOfficeInfo(strValue,ykID,isMaterial,isShow0Amount);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 通用查询方法
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="yfID"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public System.Data.DataSet FindByCustom(string strValue,string yfID,string type)
		{
			// This is a generic lookup in which type decides the query. An unknown type is
			// handled, or rejected, only by the rules layer.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindByCustom(strValue,yfID,type);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
			
		}

		/// <summary>
		/// 根据仓库和药品ID查询药品剂型、规格
		/// </summary>
		/// <param name="leechdomNo"></param>
		/// <param name="leechdomClass"></param>
		/// <param name="specs"></param>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindLeechdomByPaharmacyAndDId(string leechdomNo,string leechdomClass,string specs,string pharmacyId)
		{
			// Four strings are forwarded in the order the rules method expects. Swapping them
			// compiles without error.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindLeechdomByPaharmacyAndDId(leechdomNo,leechdomClass,specs,pharmacyId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
			
		}

		/// <summary>
		/// 查询药药库存药品信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindLeechdomReQuestAmountInfo(string pharmacyId)
		{
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.FindLeechdomReQuestAmountInfo(pharmacyId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据科室ID查询所有卫材
		/// </summary>
		/// <param name="officeID"></param>
		/// <returns></returns>
		public System.Data.DataSet GetMeterialOfficeInfo(string officeID,bool isShow0Amount)
		{
			// isShow0Amount has the same pass-through meaning as in FindPharmacyOfficeInfo.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();;
				return rules.GetMeterialOfficeInfo(officeID,isShow0Amount);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询库存数量
		/// </summary>
		/// <param name="leechdomNo"></param>
		/// <param name="batchSerial"></param>
		/// <param name="pharmacyid"></param>
		/// <returns></returns>
		public Int32 getStorageAmount(string leechdomNo,string batchSerial,string pharmacyid)
		{
			// The count is an Int32 taken straight from the rules layer, with no overflow or
			// negative check here.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				return rules.getStorageAmount(leechdomNo,batchSerial,pharmacyid);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// 生成出库单信息
		/// </summary>
		/// <param name="entityData"></param>
		/// <param name="operatorID"></param>
		/// <param name="outDs"></param>
		public void InsertVirtualEntity(System.Data.DataSet entityData,string operatorID,out System.Data.DataSet outDs)
		{
			// outDs is set only by the rules call. If it throws, the caller gets LogonException
			// and no usable outDs.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				// The out parameter goes straight through, so the facade never allocates outDs
				// itself.
				rules.InsertVirtualEntity(entityData,operatorID,out outDs);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查找科室药品信息
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="ykID"></param>
		/// <param name="isMaterial"></param>
		/// <param name="isShow0Amount"></param>
		/// <returns></returns>
		public System.Data.DataSet FindCountSorageOfficeInfo(string strValue,string ykID,bool isMaterial,bool isShow0Amount)
		{
			// This is the only method in these files that changes the returned DataSet before
			// sending it.
			try
			{
				BusinessRules.His.Storeroom.CountStorageRules rules = new BusinessRules.His.Storeroom.CountStorageRules();
				// If the rules layer returned null, the next line throws, and that error is also
				// wrapped as LogonException.
				System.Data.DataSet ds = rules.FindCountSorageOfficeInfo(strValue,ykID,isMaterial,isShow0Amount);
				// Binary remoting format shrinks the serialized DataSet sent to the remote client.
				// Without it, the default XML format is used.
				ds.RemotingFormat=System.Data.SerializationFormat.Binary;
				return ds;

			}
				catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
	}
}
