/*
 * Forwards bed-change records and related inpatient lookups to a ChangeBedRules object, moving
 * DataSets, strings and an int between caller and rules layer without changing them. Each method
 * builds a fresh rules object inside its try block, so no state is shared between calls. Every
 * exception, including one thrown while building the rules object, is rethrown as a LogonException
 * that keeps the original as its inner exception. Inserts come in three overloads: the bed-change
 * DataSet alone, that DataSet plus a roll-fee DataSet, or both plus a new office ID. The remaining
 * methods are queries by office, bed, operator or inpatient ID.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// As a MarshalByRefObject, the facade can be called from another AppDomain through a proxy,
	/// and its methods keep no per-instance data between calls.
	/// </summary>
	public class ChangeBedFacade : System.MarshalByRefObject
	{	
		public ChangeBedFacade()
		{
		}

		/// <summary>
		/// 向医院病人调床表加入一条病床更换记录
		/// </summary>
		/// <param name="entityData">病床更换信息数据集</param>
		public void insertEntity(DataSet entityData)
		{		
			try{
				// Only the single DataSet goes to the rules layer here; this overload never passes
				// on roll-fee data.
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				theBussinessRules.insertEntity(entityData);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改医院病人调床表一条病床更换记录	
		/// </summary>
		/// <param name="entityData">病床更换信息数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				theBussinessRules.updateEntity(entityData);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除医院病人调床表一条病床更换记录
		/// </summary>
		/// <param name="entityData">病床更换信息数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				theBussinessRules.deleteEntity(entityData);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 根据主键查询病床更换信息
		/// </summary>
		/// <param name="strKeyValue">带更换病床的住院病人ID</param>
		/// <returns>查询结果</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{			
			try{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindByPrimaryKey(strKeyValue);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 基于多主键查询
		/// </summary>
		/// <param name="KeyValue">主键数组</param>
		/// <returns>查询结果</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{		
			// For a literal null or an ArrayList-typed argument, this overload wins over
			// FindByPrimaryKey(object), because ArrayList converts to object but not the reverse.
			// An ArrayList stored in an object variable goes to the single-key overload instead.
			try{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindByPrimaryKey(KeyValue);
			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 向医院病人调床表加入一条病床更换记录，同时设置换床收费标记
		/// </summary>
		public void insertEntity(DataSet changeBedData, DataSet RollFeeData, string NewOfficeid)
		{		
			try{
				// Both DataSets and NewOfficeid reach the rules layer in one call, so how the bed
				// change and the fee data are written together is handled there, not in this
				// facade.
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				theBussinessRules.insertEntity(changeBedData, RollFeeData, NewOfficeid);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// 向医院病人调床表加入一条病床更换记录，同时发生滚床费
		/// </summary>
		/// <param name="changeBedData">病床更换信息数据集</param>
		/// <param name="RollFeeData">滚床费更换信息数据集</param>
		public void insertEntity(DataSet changeBedData, DataSet RollFeeData)
		{		
			try{
				// This is the three-argument insert without NewOfficeid; a call with exactly two
				// DataSet arguments binds here.
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				theBussinessRules.insertEntity(changeBedData, RollFeeData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获取住院科室
		/// </summary>
		public DataSet GetInHosOffice()
		{
			// Takes no input and returns whatever DataSet the rules layer builds for the inpatient
			// office list.
			try{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.GetInHosOffice();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public DataSet GetInHosPatient(object strValue)
		{
			// strValue is typed object and forwarded without conversion, so the rules layer sets
			// its expected runtime type.
			try{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.GetInHosPatient(strValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询病人信息
		/// </summary>
		public DataSet FindInHosInfoByInHosID(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindInHosInfoByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 查询病人信息
		/// </summary>
		public DataSet FindInHosInfoByOffice(string strOffice)
		{
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindInHosInfoByOffice(strOffice);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		
		/// <summary>
		/// 查询科室的空床
		/// </summary>
		/// <param name="OfficeID">科室ID</param>
		public DataSet FindBedIDByOffice(string OfficeID)
		{
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindBedIDByOffice(OfficeID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 根据科室ID和床号查询滚床项目
		/// </summary>
		/// <param name="OfficeID">科室ID</param>
		/// <param name="BedID">床位ID</param>
		public DataSet FindRollItemByOfficeBed(string OfficeID, string BedID)
		{
			// OfficeID and BedID are forwarded in that order. Because both are strings, swapping
			// them still compiles, so check the argument order at call sites.
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindRollItemByOfficeBed(OfficeID, BedID);
			}	
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获取病人最后一次执行的时间
		/// </summary>
		public string getLastTransTime(string inhosID)
		{
			// The time comes back as a string rather than a DateTime, so any parsing or comparison
			// is left to the caller.
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.getLastTransTime(inhosID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询病人最后一次换床
		/// </summary>
		public string getLastChangeBedTime(string inhosID)
		{
			// Like getLastTransTime, this returns a string that the caller must parse if it needs
			// a date value.
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.getLastChangeBedTime(inhosID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 根据科室ID和床号查询
		/// </summary>
		/// <param name="OfficeID">科室ID</param>
		/// <param name="BedID">床位ID</param>
		public DataSet FindBedIDByOfficeCustom(string OfficeID, string BedID)
		{
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindBedIDByOfficeCustom(OfficeID, BedID);
			}	
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据操作员ID和床号查询
		/// </summary>
		/// <param name="OperatorID">操作员ID</param>
		/// <param name="BedID">床位ID</param>
		public DataSet FindBedIDByOperatorID(string OperatorID, string BedID)
		{
			try
			{
				// Forwards OperatorID in the position where FindBedIDByOfficeCustom passes
				// OfficeID; BedID is forwarded the same way in both.
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.FindBedIDByOperatorID(OperatorID, BedID);
			}	
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 查询某床位的住院信息
		/// </summary>
		public int getInHosInfoByBedID(string OfficeBedID)
		{
			// Returns the rules layer's int unchanged, and the meaning of each value is defined
			// there.
			try
			{
				BusinessRules.His.Inpatient.ChangeBedRules theBussinessRules= new BusinessRules.His.Inpatient.ChangeBedRules();
				return theBussinessRules.getInHosInfoByBedID(OfficeBedID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}		
	}
}
