/*
 * Handles glasses-fitting prescriptions by forwarding each call to a new
 * BusinessRules.His.Common.MatchGlassPrescriptionRules object and returning what it yields. The
 * same pass-through covers related clinic prescriptions, the drug catalogue and storage quota
 * data. Most methods pass DataSets or string keys straight through, but one FindByPrimaryKey
 * overload returns a typed MatchGlassPrescriptionData instead of a plain DataSet. Every exception,
 * whether from constructing the rules object or from the call, is rethrown as a LogonException
 * with the original message and exception. The class declares no constructor and no fields, so it
 * uses the default constructor and keeps nothing between calls.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using EntityData.His.Common;
	using Sylatro.ExceptionManagement;

	/// <summary>
	/// 配镜处方业务逻辑门面.
	/// </summary>
    [Serializable]
    public class MatchGlassPrescriptionFacade : MarshalByRefObject
	{
		#region 根据主键查询一条记录
		/// <summary>
		/// 根据主键查询一条记录.
		/// 查询一条配镜处方记录
		/// </summary>
		/// <param name="strKeyValue">门诊配镜处方号</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// With three overloads, this object one is reached only for keys that are neither
				// string nor ArrayList. A string key goes to the typed overload further down and
				// comes back as MatchGlassPrescriptionData.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据主键查询一条记录
		/// <summary>
		/// 根据主键查询记录.
		/// 查询配镜处方记录
		/// </summary>
		/// <param name="strKeyValue">门诊配镜处方号</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// An ArrayList binds here. A null literal without a cast fails to compile, because
				// it fits both this overload and the string overload.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据主键删除一条记录
		/// <summary>
		/// 根据主键删除一条记录.
		/// 删除一条配镜处方记录
		/// </summary>
		/// <param name="entityData">配镜处方数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// The DataSet is the only input handed to the rules delete. No key or state is
				// added here, and null or empty data is not screened.
				entityRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 插入一条记录
		/// <summary>
		/// 插入一条记录.
		/// 插入一条配镜处方记录
		/// </summary>
		/// <param name="entityData">配镜处方数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// This method and InsertMatchGlassAndPatientinfo both call the same rules class;
				// this one passes only the prescription DataSet.
				entityRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 更新一条记录
		/// <summary>
		/// 更新一条记录.
		/// 更新一条配镜处方记录
		/// </summary>
		/// <param name="entityData">配镜处方数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				entityRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 更新处方信息
		/// <summary>
		/// 更新处方信息
		/// </summary>
		/// <param name="ds">要更新的新处方信息</param>
		/// <param name="prescriptionId">处方对应的门诊诊疗诊断记录号</param>
		public void updataClinicPhysicianRecipe(DataSet ds, string prescriptionId)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules  rules=new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// The new data and the key go through in the order ds, prescriptionId; the facade
				// does not check that they belong together.
				rules.updataClinicPhysicianRecipe(ds,prescriptionId);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 查询所有处方
		/// <summary>
		/// 查询所有处方.
		/// 查询所有配镜处方记录
		/// </summary>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// Returns every prescription the rules query yields in one DataSet; nothing is
				// filtered or paged at this layer.
				return entityRules.FindAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		/// <summary>
		/// 插入记录.
		/// 插入一条或多条配镜处方记录和配镜病人信息
		/// </summary>
		/// <param name="matchData">门诊配镜处方数据集</param>
		/// <param name="patientData">门诊配镜病人信息数据集</param>
		/// <returns>记录操作成功标志</returns>
		public DataSet InsertMatchGlassAndPatientinfo(DataSet matchData,DataSet patientData)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules=new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// Both DataSets go to the rules layer in one call, and the DataSet it returns
				// comes back unchanged. Whether both are written as one unit is decided there.
				return entityRules.InsertMatchGlassAndPatientinfo(matchData,patientData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#region 根据门诊诊断记录主键查询记录
		/// <summary>
		/// 根据门诊诊断记录主键查询记录.
		/// 查询符合条件的处方记录
		/// </summary>
		/// <param name="diagnoseid">门诊诊疗诊断记录</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindMatchGlassPrescriptionByDiagnoseId(string diagnoseid)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// diagnoseid is forwarded as a string; a null or empty value is left to the rules
				// query.
				return entityRules.FindMatchGlassPrescriptionByDiagnoseId(diagnoseid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据处方表主键查询记录
		/// <summary>
		/// 根据处方表主键查询记录.
		/// 查询符合条件的处方记录
		/// </summary>
		/// <param name="prescriptionId">配镜处方号</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindMatchGlassPrescriptionByPrescriptionId(string prescriptionId)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				return entityRules.FindMatchGlassPrescriptionByPrescriptionId(prescriptionId);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据处方表主键查询门诊诊疗处方记录
		/// <summary>
		/// 根据处方表主键查询记录.
		/// 查询符合条件的门诊诊疗处方记录
		/// </summary>
		/// <param name="prescriptionId">配镜处方号</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindClinicphysicianercipeByPrescriptionId(string prescriptionId)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// Takes the same kind of key as the method above but calls a different rules
				// method, so the two results are not interchangeable.
				return entityRules.FindClinicphysicianercipeByPrescriptionId(prescriptionId);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据时间查询记录
		/// <summary>
		/// 根据时间查询记录.
		/// 查询符合条件的验光申请记录及验光师姓名,验光配镜处方记录
		/// </summary>
		/// <param name="begintime">开始日期</param>
		/// <param name="endtime">结束日期</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindMatchGlassPrescriptionByDatatime(DateTime begintime,DateTime endtime)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// Both DateTime values are passed as given. The facade neither orders them nor
				// checks that begintime comes before endtime, and the rules query decides whether
				// the bounds are inclusive.
				return entityRules.FindMatchGlassPrescriptionByDatatime(begintime,endtime);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据处数据集和处方状态 删除库存
		/// <summary>
		/// 根据处数据集和处方状态 删除库存
		/// </summary>
		/// <param name="dsMatch">处数据集</param>
		/// <param name="dsPres">处方数据集</param>
		/// <param name="i">处方状态</param>
		public void DelStorageByState( DataSet dsMatch,DataSet dsPres, int i )
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules  rules=new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// The integer i is forwarded without any range check, together with both DataSets
				// in the order match data, then prescription data.
				rules.DelStorageByState(dsMatch,dsPres,i);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#endregion

		#region 根据门诊诊断参数查询配镜处方记录
		/// <summary>
		/// 根据门诊诊断参数查询配镜处方记录.
		/// 查询配镜处方记录
		/// </summary>
		/// <param name="diagId">门诊诊断参数</param>
		/// <param name="state">处方状态</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindMacthGlassByDiagIdAndState(string diagId,string state)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules rules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// state is a string here, unlike the int taken by DelStorageByState, so callers
				// must pass it in the text form the rules query expects.
				return  rules.FindMacthGlassByDiagIdAndState(diagId,state);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据门诊诊断参数查询配镜处方记录2
		/// <summary>
		/// 根据门诊诊断参数查询配镜处方记录.
		/// 查询配镜处方记录
		/// </summary>
		/// <param name="diagId">门诊诊断参数</param>
		/// <param name="state">处方状态</param>
		/// <returns>配镜处方数据集</returns>
		public DataSet FindMacthGlassByDiagIdAndStateTwo(string diagId,string state)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules rules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// Takes the same inputs as FindMacthGlassByDiagIdAndState but calls a separate
				// rules method; the two are not aliases of each other at this layer.
				return  rules.FindMacthGlassByDiagIdAndStateTwo(diagId,state);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据主键查询一条记录2
		/// <summary>
		/// 根据主键查询一条记录.
		/// 查询一条配镜处方记录
		/// </summary>
		/// <param name="strKeyValue">门诊配镜处方号</param>
		/// <returns>配镜处方数据集</returns>
		public MatchGlassPrescriptionData FindByPrimaryKey(string strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// Returns the typed MatchGlassPrescriptionData from EntityData.His.Common. Because
				// string is more specific than object, any call with a string key lands here
				// rather than on the overload that returns a DataSet.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 更新一条记录2
		/// <summary>
		/// 更新第一个状态至第三个状态
		/// </summary>
		public void FindByClinic(string strKeyValue,string str2,string prsId)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// Returns nothing. The three strings are forwarded in their given order, and
				// whatever the rules method changes is not reported back.
				entityRules.FindByClinic(strKeyValue,str2,prsId);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		/// <summary>
		/// 查询药品目录数据
		/// </summary>
		/// <param name="strValue">自定义码或药品名称</param>
		/// <param name="ykID">药库ID</param>
		/// <returns>药品目录数据</returns>
		public DataSet FindCodexInfo(string strValue,string ykID)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// strValue and ykID go through unchanged; any matching on the value is done by the
				// rules layer.
				return entityRules.FindCodexInfo(strValue,ykID);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#region 根据药剂科库房查询药剂目录
		/// <summary>
		/// 根据药剂科库房查询药剂目录.
		/// 根据药剂科库房查询药剂目录
		/// </summary>
		/// <param name="storeroomId">药剂科库房</param>
		/// <returns>药剂目录数据集</returns>
		public DataSet FindAllStoreroomLeechdom(string storeroomId)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules rules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// storeroomId is forwarded unchecked, and the rules result comes back as it is.
				return rules.FindAllStoreroomLeechdom(storeroomId);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 更改药品数量

		/// <summary>
		/// 更改药品数量
		/// </summary>
		/// <param name="ds">药品数量数据集</param>
		public void UpdateMaterialAmount(DataSet ds)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules rules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// The DataSet of amounts is passed whole. A failure in the rules layer surfaces as
				// a LogonException, and nothing is rolled back here.
				rules.UpdateMaterialAmount(ds);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#endregion

		#region 修改库存
		/// <summary>
		/// 修改库存.
		/// 修改库存的配额
		/// </summary>
		/// <param name="entityData">库存的配额数据集</param>
		public void UpdateMedicStorateQuota(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.MatchGlassPrescriptionRules entityRules = new BusinessRules.His.Common.MatchGlassPrescriptionRules();
				// The quota changes go through in a single DataSet call; this facade does no
				// per-row work or validation.
				entityRules.UpdateMedicStorateQuota(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion 

    }
}
