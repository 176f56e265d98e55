/*
 * Exposes clinic physician order operations as a remotable object. These cover adding, changing
 * and deleting orders, plus queries over orders, check items, charges, appointments and waiting
 * patients. Each public method builds a new ClinicPhysicianRecipeRules, forwards its own arguments
 * to it unchanged and in declared order, and returns that call's result as is. The class has no
 * fields, so no state is shared between calls and no call order is required. Any exception raised
 * while building or calling the Rules object is caught and rethrown: insertEntity through
 * FindRecipeRegChargeByDiagnoseID, the appointment and waiting-room methods and the final two wrap
 * it in LogonException, and the rest wrap it in System.Exception, so callers must handle both.
 * Deriving from MarshalByRefObject lets a caller in another application domain reach the instance
 * through a proxy rather than a copy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// 门诊医生医嘱外观类
    /// </summary>
    public class ClinicPhysicianRecipeFacade:MarshalByRefObject
	{
		/// <summary>
		/// The constructor does nothing and the class holds no fields, so one instance can serve
		/// any number of calls from any caller without earlier calls affecting later ones.
		/// </summary>
		public ClinicPhysicianRecipeFacade()
		{
		}

        #region ADD
		/// <summary>
		/// 添加门诊医嘱信息
		/// </summary>
		/// <param name="entityData">门诊医嘱实体信息集</param>
		/// <returns></returns>
        public DataSet insertEntity(DataSet entityData)
		{
			// The incoming DataSet is handed to Rules without any check here. A null argument
			// therefore reaches Rules as null, and whatever fails there surfaces through the catch
			// below.
			try
			{
                // A fresh Rules object per call keeps the facade stateless. Because the
                // construction sits inside the try, a failure in the Rules constructor is wrapped
                // exactly like a failure in the call itself.
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
				// The returned DataSet is whatever Rules.insertEntity returns; the facade neither
				// copies it nor checks it for null or empty tables.
				return Rules.insertEntity(entityData);
			}
			catch(Exception ex) 
			{
				// The original exception's Message becomes the new exception's message and the
				// original is passed as the second constructor argument. A database error raised
				// inside Rules therefore arrives at the caller as a LogonException carrying that
				// same text.
				throw new LogonException(ex.Message,ex);
			}
        }
        /// <summary>
        /// 添加门诊医嘱信息
        /// </summary>
        /// <param name="dsCancel"></param>
        /// <param name="dsNew"></param>
        public void insertEntity(DataSet dsCancel, DataSet dsNew)
        {
            // This overload takes two DataSets and returns nothing. The first argument goes to
            // Rules as dsCancel and the second as dsNew, so swapping them at the call site swaps
            // their roles. Success can only be inferred from the absence of an exception.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                Rules.insertEntity(dsCancel,dsNew);
            }
            catch (Exception ex)
            {
                // Same wrapping as the single-DataSet overload, so both insertEntity forms report
                // failures with the same exception type.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update
		/// <summary>
		/// 修改门诊医嘱信息
		/// </summary>
		/// <param name="entityData">门诊医嘱实体信息集</param>
		/// <returns></returns>
		public DataSet updateEntity(DataSet entityData)
		{
			// Mirrors insertEntity: the DataSet passes through unchecked, and the DataSet
			// Rules.updateEntity returns is handed back untouched.
			try
			{
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
				return Rules.updateEntity(entityData);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        #endregion

        #region delete
        /// <summary>
        /// 删除门诊医嘱信息(实体)
        /// </summary>
        /// <param name="entityData">门诊医嘱实体信息集</param>
        /// <returns></returns>
        public void deleteEntity(DataSet entityData)
        {
            // Returns nothing, so a caller learns of a failed delete only through the
            // LogonException raised in the catch.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(主键)
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key is typed object, so any key type reaches Rules unchanged. C# picks the
            // overload at compile time: a list held in a variable declared as ArrayList binds to
            // the key-set overload below, but the same list held in a variable declared as object
            // binds here.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(主键集)
        /// </summary>
        /// <param name="KeyValue">主键集</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Key-set overload, chosen when the argument's compile-time type is ArrayList. A null
            // or empty list is not checked here and is passed to Rules as is.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按门诊号)
        /// </summary>
        /// <param name="registerId">门诊号</param>
        /// <returns></returns>
        public DataSet FindRecipeIdByRegisterId(string registerId)
        {
            // The register id is forwarded as a raw string with no trimming or format check. For
            // example, " 123" and "123" reach Rules as two different values.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeIdByRegisterId(registerId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询医嘱信息
        /// </summary>
        /// <param name="recipeId">医嘱号</param>
        /// <returns></returns>
        public DataSet FindRecipeInfoByRecipeId(string recipeId)
        {
            // Same pass-through pattern, keyed by an order id string. A null id is forwarded
            // rather than rejected.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeInfoByRecipeId(recipeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按门诊号)
        /// </summary>
        /// <param name="registerId">门诊号</param>
        /// <returns></returns>
        public DataSet FindAllRecipe(string registerId)
        {
            // FindRecipeIdByRegisterId, FindAllRecipe and FindRecipeByRegisterId all take a
            // register id but each calls its own Rules method. Which query runs depends on which
            // facade method is called, not on the argument.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAllRecipe(registerId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询新开检查项目信息
        /// </summary>
        /// <param name="itemStatus">状态</param>
        /// <returns></returns>
        public DataSet FindCheckItem(int itemStatus,string doctorID)
        {
            // The int status and the doctor id go to Rules in declared order. The status is not
            // range-checked here, so any int value is accepted.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindCheckItem(itemStatus, doctorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// 修改检查医嘱状态信息
        /// </summary>
        /// <param name="recipeID">医嘱ID</param>
        /// <returns></returns>
        public void updateCheckStatus(string recipeID, string RecipelistNum)
        {
            // The order id and list number are forwarded as strings, order id first. Nothing is
            // returned, so this facade gives the caller no count of changed rows.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                Rules.updateCheckStatus(recipeID, RecipelistNum);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按科室id和医嘱ID)
        /// </summary>
        /// <param name="strId">医嘱ID</param>
        /// <param name="strRegisterOfficeID">科室id</param>
        /// <param name="state">状态</param>
        /// <returns></returns>
        public DataSet FindRecipeInfoById(string strId, string strRegisterOfficeID, int state)
        {
            // Three-argument overload: the int state is passed through with no check here on which
            // values are meaningful.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeInfoById(strId, strRegisterOfficeID, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按科室id和医嘱ID)
        /// </summary>
        /// <param name="strId">医嘱ID</param>
        /// <param name="strRegisterOfficeID">科室id</param>
        /// <param name="state">状态</param>
        /// <returns></returns>
        public DataSet FindRecipeInfoById(string strId, string strRegisterOfficeID, int state,string type)
        {
            // Adds a type string and calls the four-argument Rules overload. A three-argument call
            // does not default type; it binds to the overload above and runs a different Rules
            // method.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeInfoById(strId, strRegisterOfficeID, state, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
     

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按科室id和申请医师ID)
        /// </summary>
        /// <param name="strCoordinatorid">医师ID</param>
        /// <param name="strRegisterOfficeID">科室id</param>
        /// <returns></returns>
        public DataSet FindRecipeInfoByCoordinatorId(string strCoordinatorid, string strRegisterOfficeID, string type)
        {
            // Argument order is doctor id, then office id, then type, and the Rules call uses the
            // same order. All three are strings, so a swap at the call site still compiles.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeInfoByCoordinatorId(strCoordinatorid, strRegisterOfficeID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按医嘱号)
        /// </summary>
        /// <param name="recipeID">医嘱号</param>
        /// <returns></returns>
        public DataSet FindRecipeByRecipeID(string recipeID)
        {
            // Single order id forwarded unchanged; the DataSet from Rules.FindRecipeByRecipeID is
            // returned as is.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeByRecipeID(recipeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按门诊号)
        /// </summary>
        /// <param name="registerId">门诊号</param>
        /// <returns></returns>
        public DataSet FindRecipeByRegisterId(string registerId)
        {
            // Forwards the register id to Rules.FindRecipeByRegisterId, which is separate from the
            // Rules methods behind FindAllRecipe and FindRecipeIdByRegisterId.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeByRegisterId(registerId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按诊号)
        /// </summary>
        /// <param name="diagnoseID">诊号</param>
        /// <returns></returns>
        public DataSet FindRecipeByDiagnoseID(string diagnoseID)
        {
            // Diagnose-id lookup. The string is forwarded without trimming, so surrounding spaces
            // take part in the query Rules builds from it.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeByDiagnoseID(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询返回的门诊医嘱信息(按诊号)
        /// </summary>
        /// <param name="diagnoseID">诊号</param>
        /// <returns></returns>
        public DataSet FindReturnRecipeByDiagnoseID(string diagnoseID,string type)
        {
            // Differs from FindRecipeByDiagnoseID by its extra type string and by calling
            // Rules.FindReturnRecipeByDiagnoseID. Both values are forwarded in declared order.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindReturnRecipeByDiagnoseID(diagnoseID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按时间,科室，医师ID)
        /// </summary>
        /// <param name="officeId">科室id</param>
        /// <param name="doctorId">医师ID</param>
        /// <param name="startTime">申请开始时间</param>
        /// <param name="endTime">申请结束时间</param>
        /// <param name="registerId">门诊号</param>
        /// <param name="diagnoseId">诊号</param>
        /// <returns></returns>
        public DataSet FindRecipeInfo(string officeId, string doctorId, string startTime, string endTime,string registerId,string diagnoseId)
        {
            // All six filters travel as strings, including the start and end times. They are not
            // parsed as dates or compared here. A reversed range or unparsable text is left for
            // Rules to handle, and any resulting failure arrives as LogonException.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeInfo(officeId, doctorId, startTime, endTime, registerId, diagnoseId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按科室,医嘱ID)
        /// </summary>
        /// <param name="diagnoseID">诊号</param>
        /// <returns></returns>
        public DataSet FindRecipeRegChargeByDiagnoseID(string diagnoseID)
        {
            // Takes only a diagnose id and forwards it to Rules.FindRecipeRegChargeByDiagnoseID;
            // the result DataSet is not inspected.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeRegChargeByDiagnoseID(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 检查项目查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindCheckSufferer(string exeofficeid, DateTime startdate, DateTime enddate, string strNumber, string type)
        {
            // The date range arrives as DateTime values, unlike FindRecipeInfo's strings, so the
            // caller has already converted them. Start is not checked against end; a range such as
            // 10:00 to 09:00 is forwarded unchanged.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindCheckSufferer(exeofficeid, startdate, enddate, strNumber, type);
            }
            catch (Exception ex)
            {
                // From this point many methods wrap in System.Exception instead of LogonException,
                // still keeping the original as InnerException. A handler that catches only
                // LogonException will not catch this one.
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按诊号)
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="strType">上午[1],下午[2]</param>
        /// <returns></returns>
        public DataSet FindClinicrecipeByDiagnoseID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // type and strType are separate strings and neither is interpreted here. All six
            // arguments reach Rules in declared order: id, type, executing office, start, end,
            // strType.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindClinicrecipeByDiagnoseID(NumberID, type, exeofficeid, starttime, endtime, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按门诊号)
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="strType">上午[1],下午[2]</param>
        /// <returns></returns>
        public DataSet FindClinicrecipeByRegisterID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Same six parameters as FindClinicrecipeByDiagnoseID but calls
            // Rules.FindClinicrecipeByRegisterID. The kind of number in NumberID is chosen by
            // which facade method the caller uses.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindClinicrecipeByRegisterID(NumberID, type, exeofficeid, starttime, endtime, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按科室,医嘱ID)
        /// </summary>
        /// <param name="NumberID">诊号</param>
        /// <returns></returns>
        public DataSet FindAccountByRegisterID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Like the two methods above without strType; five arguments forwarded in the same
            // relative order to Rules.FindAccountByRegisterID.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAccountByRegisterID(NumberID, type, exeofficeid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按科室,医嘱ID)
        /// </summary>
        /// <param name="coordinatorid">申请医师ID</param>
        /// <returns></returns>
        public DataSet FindAdjunction(string coordinatorid, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Four-argument overload, filtered by the executing office. The three-argument
            // overload below omits exeofficeid and calls a different Rules overload, so leaving
            // out the office changes which query runs.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAdjunction(coordinatorid, exeofficeid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询门诊医嘱信息(按科室,医嘱ID(全院范围))
        /// </summary>
        /// <param name="coordinatorid">申请医师ID</param>
        /// <returns></returns>
        public DataSet FindAdjunction(string coordinatorid,DateTime starttime, DateTime endtime)
        {
            // Overload without an office id: the doctor id and time range go to the three-argument
            // Rules.FindAdjunction.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAdjunction(coordinatorid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 删除医嘱明细信息
        /// <summary>
        /// Forwards an order id and a detail list number, in that order, to Rules.DeleteAdjunction.
        /// Nothing is returned, and any failure comes back as System.Exception wrapping the
        /// original.
        /// </summary>
        public void DeleteAdjunction(string clinicrecipeid,string recipelistnum)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                Rules.DeleteAdjunction(clinicrecipeid,recipelistnum);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 根据申请医嘱医师查询该医师的诊断疾病名
        /// </summary>
        /// <param name="coordinatorID">申请医师ID</param>
        /// <returns></returns>
        public DataSet GetSicknessNameByCoordinatorID(string coordinatorID)
        {
            // Single doctor id forwarded; the DataSet from Rules.GetSicknessNameByCoordinatorID is
            // returned unchanged.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetSicknessNameByCoordinatorID(coordinatorID);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this rethrow passes only the message. The caught
                // exception is not attached as InnerException, so its type and stack trace do not
                // reach the caller, only its text.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询诊号数量医嘱信息
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="diagnoseid"></param>
        /// <returns></returns>
        public DataSet FindDrugAndCheck(string officeid, string diagnoseid,string registerid)
        {
            // Three strings are forwarded in declared order: office id, diagnose id, register id.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindDrugAndCheck(officeid, diagnoseid, registerid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 医嘱申请成功后回写操作时间
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        public void SetOperatetimeByClinicrecipeID(string clinicrecipeid)
        {
            // A void write even though it sits in a Find region. Only the order id is passed, so
            // the caller supplies no time value; anything written is decided inside Rules.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                Rules.SetOperatetimeByClinicrecipeID(clinicrecipeid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 检查工作量统计
        /// </summary>
        /// <param name="exedoctorid"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetClinicCheckWorkload(string exedoctorid, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Executing doctor, executing office and a DateTime range are forwarded unchanged. An
            // empty range is not rejected here, so start equal to end goes to Rules as given.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetClinicCheckWorkload(exedoctorid, exeofficeid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 检查结果校对
        /// </summary>
        /// <param name="diagnoseid"></param>
        /// <param name="registerid"></param>
        /// <param name="officeid"></param>
        /// <param name="name"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetCheckResult(string diagnoseid, string registerid, string officeid, string name, DateTime starttime, DateTime endtime)
        {
            // Six filters, four strings then two DateTimes, forwarded positionally. The name
            // string is not trimmed or case-folded before Rules receives it.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetCheckResult(diagnoseid, registerid, officeid, name, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询历史处方[药品医嘱]
        /// </summary>
        /// <param name="patientname"></param>
        /// <param name="DIAGNOSEID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet GetBeforeRecipe(string patientname, string DIAGNOSEID, DateTime startTime, DateTime endTime)
        {
            // Patient name, diagnose id and a DateTime range are passed to Rules.GetBeforeRecipe
            // in declared order; no filter is required to be non-null here.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetBeforeRecipe(patientname, DIAGNOSEID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按时间,科室，医嘱ID)
        /// </summary>
        /// <param name="patientname"></param>
        /// <param name="DIAGNOSEID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet GetBeforeRecipeInfo(string patientname, string DIAGNOSEID, DateTime startTime, DateTime endTime)
        {
            // Same parameter list as GetBeforeRecipe but calls Rules.GetBeforeRecipeInfo. It also
            // shares its name with the two-string overload further down, which C# tells apart by
            // argument count and types.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetBeforeRecipeInfo(patientname, DIAGNOSEID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按时间,科室，医嘱ID)
        /// </summary>
        /// <param name="clinicRecipeId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet GetBeforeRecipeInfoByclinicRecipeId(string clinicRecipeId, string type)
        {
            // Forwards an order id and a type string to Rules.GetBeforeRecipeInfoByclinicRecipeId,
            // order id first.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetBeforeRecipeInfoByclinicRecipeId(clinicRecipeId, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 根据诊号查询处方明细
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <param name="exeofficeID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet FindRecipeDetailByDiagnoseID(string diagnoseID, string exeofficeID, string type)
        {
            // Diagnose id, executing office and type are forwarded in that order; none of the
            // three is validated here.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeDetailByDiagnoseID(diagnoseID, exeofficeID, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 查询历史处方
        /// <summary>
        /// Two-string overload of GetBeforeRecipeInfo. A call with two strings binds here, while a
        /// call with a name, an id and two DateTimes binds to the four-argument version.
        /// </summary>
        public DataSet GetBeforeRecipeInfo(string ApplydocNo,string Type)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetBeforeRecipeInfo(ApplydocNo, Type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 查询处方总金额
        /// </summary>
        /// <param name="iREGISTERID">诊号</param>
        /// <param name="iRECIPETYPE">处方类型</param>
        /// <returns></returns>
        public decimal GetTOTALMONEY(string iREGISTERID, string iRECIPETYPE)
        {
            // Returns a decimal rather than a DataSet, passed straight from Rules. If Rules fails,
            // no fallback such as zero is substituted; the caller receives the wrapped exception
            // instead of a number.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetTOTALMONEY(iREGISTERID, iRECIPETYPE);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion


		#region Find
        /// <summary>
        /// 查询门诊医嘱信息(按门诊号)
        /// </summary>
        /// <param name="REGISTERID">门诊号</param>
        /// <param name="strRegisterOfficeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindRecipeInfoRep(string REGISTERID, string strRegisterOfficeID,string type)
        {
            // Three-argument overload: register id, office id and type reach the matching Rules
            // overload. The one-argument form below calls a different Rules overload with no
            // office filter.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeInfoRep(REGISTERID, strRegisterOfficeID,type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion


        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按门诊号(全院))
        /// </summary>
        /// <param name="REGISTERID">门诊号</param>
        /// <returns></returns>
        public DataSet FindRecipeInfoRep(string REGISTERID)
        {
            // One-argument overload: only the register id is forwarded, so no office or type
            // filter is supplied by this facade.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeInfoRep(REGISTERID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
		#endregion

        #region Find
        /// <summary>
        /// 根据诊号查询已经收费的中医
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindChargedLeechdomByDiagnoseID(string DiagnoseID)
        {
            // Diagnose-id lookup forwarded to Rules.FindChargedLeechdomByDiagnoseID; the id is not
            // checked for null.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindChargedLeechdomByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

         #region Find
        /// <summary>
        /// 根据挂号ID查询已经收费的中医
        /// </summary>
        /// <param name="RegisterID"></param>
        /// <returns></returns>
        public DataSet FindChargedLeechdomByRegisterID(string RegisterID)
        {
            // Register-id counterpart of the method above; it calls
            // Rules.FindChargedLeechdomByRegisterID with the id unchanged.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindChargedLeechdomByRegisterID(RegisterID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        
		#endregion

        #region Find
        /// <summary>
        /// 根据诊号查询已经收费的中医
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindApplyChargedLeechdomByDiagnoseID(string DiagnoseID)
        {
            // Carries the same summary as FindChargedLeechdomByDiagnoseID but calls a separate
            // Rules method, FindApplyChargedLeechdomByDiagnoseID, so the two can run different
            // queries.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindApplyChargedLeechdomByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
		#endregion

        #region Find
        /// <summary>
        /// 查询门诊医嘱信息(按诊号和科室)
        /// </summary>
        /// <param name="diagnoseID">诊号</param>
        /// <returns></returns>
        public DataSet FindRecipeMedordInfoByDiagnoseID(string diagnoseID,string exeofficeID)
        {
            // Diagnose id first, executing office second, passed unchanged to
            // Rules.FindRecipeMedordInfoByDiagnoseID.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeMedordInfoByDiagnoseID(diagnoseID, exeofficeID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 药品申请单
        #region    预约操作
        #region 查询未候诊患者信息
        /// <summary>
        /// 查询未候诊患者信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindStayReservePatient(string strOfficeID)
        {
            // From here through UpdateByClinicRecipeID, failures are wrapped in LogonException
            // again, as in the first group of methods.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindStayReservePatient(strOfficeID);
            }
            catch (Exception ex)
            {
                // The same office id string used for the query is not echoed in the exception;
                // only the original message and the original exception are carried.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据日期查询未候诊患者信息
        /// <summary>
        /// 根据日期查询未候诊患者信息
        /// </summary>
        /// <param name="strDate"></param>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindStayReservePatientByDate(string strDate, string strOfficeID)
        {
            // The date travels as a string and is not parsed. Its format must be whatever Rules
            // expects, because nothing here converts or checks it.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindStayReservePatientByDate(strDate, strOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据登记号、科室ID、检查类型查询预约信息
        /// <summary>
        /// 根据登记号、科室ID查询预约信息
        /// </summary>
        /// <param name="strRegisterID"></param>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindStayReservePatientRecipeByRegisterIDAndOfficeID(string strRegisterID, string strOfficeID, string type)
        {
            // Register id, office id and type are forwarded in declared order. The XML summary
            // lists only two of them, but all three reach Rules.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindStayReservePatientRecipeByRegisterIDAndOfficeID(strRegisterID, strOfficeID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据医嘱ID、科室ID、登记号查询收费项目明细
        /// <summary>
        /// 根据医嘱ID、科室ID、登记号查询收费项目明细
        /// </summary>
        /// <param name="strRecipeID"></param>
        /// <param name="strOfficeID"></param>
        /// <param name="registerid"></param>
        /// <returns></returns>
        public DataSet FindRecipeDetailByRecipeID(string strRecipeID, string strOfficeID, string registerid, string type)
        {
            // Four strings are forwarded positionally: order id, office id, register id, type.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindRecipeDetailByRecipeID(strRecipeID, strOfficeID, registerid, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据登记号查询预约信息
        /// <summary>
        /// 根据登记号查询预约信息
        /// </summary>
        /// <param name="strRegeistID"></param>
        /// <returns></returns>
        public DataSet FindStayResverPatientInfoByRegeistID(string strRegeistID, string type)
        {
            // Register id and type are passed to Rules.FindStayResverPatientInfoByRegeistID; the
            // method name is spelled as declared and callers must use that spelling.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindStayResverPatientInfoByRegeistID(strRegeistID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
        #region 根据科室查询已经候诊信息
        /// <summary>
        /// 根据科室查询已经候诊信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindExamineByOfficeID(string strOfficeID)
        {
            // Single office id, forwarded unchanged to Rules.FindExamineByOfficeID.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindExamineByOfficeID(strOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据精度或者外部状态查询预约诊断医师信息
        /// <summary>
        /// 根据精度或者外部状态查询预约诊断医师信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <param name="strExamieName"></param>
        /// <returns></returns>
        public DataSet FindUserByOfficeIDAndExamnineName(string strOfficeID, string strExamieName)
        {
            // Office id and examiner name are forwarded in that order. A name with different
            // spacing or case reaches Rules as a different value.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindUserByOfficeIDAndExamnineName(strOfficeID, strExamieName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据科室ID查询已经预约的病人信息
        /// <summary>
        /// 根据科室ID查询已经预约的病人信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindAlreadReserve(string strOfficeID)
        {
            // Single office id forwarded to Rules.FindAlreadReserve, spelled as declared.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAlreadReserve(strOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据预约日期或者患者姓名精锐查询病人已经预约信息
        /// <summary>
        /// 根据预约日期或者患者姓名精锐查询病人已经预约信息
        /// </summary>
        /// <param name="strDate"></param>
        /// <param name="strOperatorID"></param>
        /// <returns></returns>
        public DataSet FindAlreadReserveByDate(string strDate, string strOperatorID)
        {
            // The first argument is a date string and the second is named strOperatorID; both are
            // forwarded in those positions without parsing.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAlreadReserveByDate(strDate, strOperatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据登记号查询预约信息
        /// <summary>
        /// 根据登记号查询预约信息
        /// </summary>
        /// <param name="strRegeistID"></param>
        /// <returns></returns>
        public DataSet FindAlreadyResverPatientInfoByRegeistID(string strRegeistID, string type)
        {
            // Same shape as FindStayResverPatientInfoByRegeistID but calls
            // Rules.FindAlreadyResverPatientInfoByRegeistID, so the two differ only in which Rules
            // query runs.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAlreadyResverPatientInfoByRegeistID(strRegeistID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        
        }
        #endregion 
        #endregion

        #region 候诊操作
        #region 根据科室ID查询已经候诊信息
        /// <summary>
        /// 根据科室ID查询已经候诊信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindAlreadyChechInPatient(string strOfficeID)
        {
            // Single office id passed to Rules.FindAlreadyChechInPatient; the returned DataSet is
            // not filtered further here.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAlreadyChechInPatient(strOfficeID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据科室ID查询挂起病人
        /// <summary>
        /// 根据科室ID查询挂起病人
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindSuspendPatient(string strOfficeID)
        {
            // Single office id passed to Rules.FindSuspendPatient, with failures wrapped in
            // LogonException.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindSuspendPatient(strOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据医嘱ID,科室ID更新医嘱预约操作
        /// <summary>
        /// 根据医嘱ID,科室ID更新医嘱预约操作
        /// </summary>
        /// <param name="strRecipeID"></param>
        /// <param name="strOfficeID"></param>
        /// <param name="isCancel"></param>
        /// <returns></returns>
        public int UpdateByClinicRecipeID(string strRecipeID, string strOfficeID, bool isCancel, string type, string strRegistID)
        {
            // The int from Rules is returned unchanged. The order is order id, office id,
            // isCancel, type, then register id; the two trailing strings are easy to swap, and a
            // swap would still compile.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.UpdateByClinicRecipeID(strRecipeID, strOfficeID, isCancel, type, strRegistID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
        #region 根据诊号、登记号、科室ID、检查医师用户ID查询检查项目信息
        /// <summary>
        /// 根据诊号、登记号、科室ID、检查医师用户ID查询检查项目信息
        /// </summary>
        /// <param name="strDiagoneID"></param>
        /// <param name="strRegisterID"></param>
        /// <param name="strOfficeID"></param>
        /// <param name="strExamineName"></param>
        /// <returns></returns>
        public DataSet FindPatientRecipeByDiagnoseIDAndRegisterIDAndOfficeIDAndExamineName(string strDiagoneID, string strRegisterID, string strOfficeID, string strExamineName, string strReserveID, string strDate, string strType)
        {
            // Seven strings are forwarded positionally. Because every parameter is a string,
            // swapping two at the call site compiles cleanly and silently changes the query, so
            // argument order must match the declaration.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindPatientRecipeByDiagnoseIDAndRegisterIDAndOfficeIDAndExamineName(strDiagoneID, strRegisterID, strOfficeID, strExamineName, strReserveID, strDate, strType);
            }
            catch (Exception ex)
            {
                // Wraps in System.Exception, although it sits in the same outer region as the
                // LogonException-wrapping appointment methods.
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
        #region 查询收费项目统计
        /// <summary>
        /// 查询收费项目统计
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <param name="strUserID"></param>
        /// <param name="strOperatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindAdChargeByOfficeIDAndUserIDAndOperatorID(string strOfficeID, string strUserID, string strOperatorID, DateTime startTime, DateTime endTime)
        {
            // Three id strings, then a DateTime range. strUserID and strOperatorID are both
            // strings, so the same care with argument order applies.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindAdChargeByOfficeIDAndUserIDAndOperatorID(strOfficeID, strUserID, strOperatorID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
        #endregion

        #region Find
        /// <summary>
        /// 药品查询外部接口
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="strType">上午[1],下午[2]</param>
        /// <returns></returns>
        public DataSet FindClinicrecipeByDiagnoseID_New(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Calls the same Rules method as FindClinicrecipeByDiagnoseID,
            // Rules.FindClinicrecipeByDiagnoseID, with the same six arguments in the same order.
            // The two facade methods differ only in name.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindClinicrecipeByDiagnoseID(NumberID, type, exeofficeid, starttime, endtime, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 查询未候诊患者信息(读卡使用)
        /// <summary>
        /// 查询未候诊患者信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindStayReservePatientForReadCard(string strDiagnoseID, string strOfficeID)
        {
            // Takes a diagnose id in addition to the office id, unlike FindStayReservePatient, and
            // wraps failures in System.Exception rather than LogonException.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindStayReservePatientForReadCard(strDiagnoseID, strOfficeID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 查询医嘱信息根据挂号号
        /// <summary>
        /// 查询医嘱信息根据挂号号
        /// </summary>
        /// <param name="strRegisterid"></param>
        /// <returns></returns>
        public DataSet FindClinicRecipeByRegisterid(string strRegisterid)
        {
            // C# names are case-sensitive, so FindClinicRecipeByRegisterid here and
            // FindRecipeByRegisterId above are unrelated methods calling different Rules code.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindClinicRecipeByRegisterid(strRegisterid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region 更新检查医嘱状态
        /// <summary>
        /// 更新检查医嘱状态
        /// </summary>
        /// <param name="dsRecipeInfo"></param>
        public void updateRecipeState(DataSet dsRecipeInfo)
        {
            // The whole DataSet is handed to Rules without inspecting its rows. Nothing is
            // returned, so success is signalled only by the absence of an exception.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                Rules.updateRecipeState(dsRecipeInfo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// 检查查询外部接口
        /// </summary>
        /// <returns></returns>
        public DataSet GetCheckSufferer(string exeofficeid, DateTime startdate, DateTime enddate, string strNumber, string type)
        {
            // Same parameters as FindCheckSufferer but calls Rules.GetCheckSufferer, a separate
            // method. Choosing Find or Get selects which query runs.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetCheckSufferer(exeofficeid, startdate, enddate, strNumber, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 查询门诊医嘱信息(按诊号) 药品查询外部接口1
        /// <summary>
        /// 查询门诊医嘱信息(按诊号)
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="strType">"1"为诊号,"2"为门诊号</param>
        /// <returns></returns>
        public DataSet GetClinicrecipeByDiagnoseID_New(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Calls Rules.GetClinicrecipeByDiagnoseID_New, which is not the Rules method that
            // FindClinicrecipeByDiagnoseID_New uses, even though the parameter lists match.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetClinicrecipeByDiagnoseID_New(NumberID, type, exeofficeid, starttime, endtime, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 查询挂号病人预约信息
        /// <summary>
        /// 查询挂号病人预约信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet GetStayReservePatient(string strOfficeID)
        {
            // Office id only; calls Rules.GetStayReservePatient, separate from the
            // Rules.FindStayReservePatient behind FindStayReservePatient.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetStayReservePatient(strOfficeID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region 查询挂号病人预约信息第三方调用
        /// <summary>
        /// 查询挂号病人预约信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet GetStayReservePatientForReadCard(string strDiagnoseID, string strOfficeID)
        {
            // Diagnose id then office id, forwarded to Rules.GetStayReservePatientForReadCard,
            // with failures wrapped in System.Exception.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.GetStayReservePatientForReadCard(strDiagnoseID, strOfficeID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion


        /// <summary>
		/// 查找患者是否可以预约，查询的列有门诊号，患者姓名，性别，年龄，号别，科室，医师，号别费金额
		/// </summary>
		/// <param name="CLINICRECIPEID"></param>
		/// <returns></returns>
		public DataSet FindByCLINIFO(string CLINICRECIPEID)
		{
			// This method and the next go back to LogonException wrapping. A single order id
			// string is forwarded unchanged.
			try
			{
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
				return Rules.FindByCLINIFO(CLINICRECIPEID);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        ///  查询医嘱信息，根据医嘱号码查询
        /// </summary>
        /// <param name="ClinicRecipeid">医嘱号</param>
        /// <param name="RecipeListNum">明细号码</param>
        /// <returns></returns>
        public DataSet FindClinicRecipeByClinicRecipeid(string ClinicRecipeid, string RecipeListNum)
        {
            // Order id first, detail number second: the same order in which updateCheckStatus and
            // DeleteAdjunction take their pair of identifiers.
            try
            {
                BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules Rules = new BusinessRules.His.ClinicDoctor.ClinicPhysicianRecipeRules();
                return Rules.FindClinicRecipeByClinicRecipeid(ClinicRecipeid, RecipeListNum);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
