/*
 * Exposes create, update, delete, save and query operations on patient clinical pathway records,
 * handing every call to a fresh CPPatientsclinicalRules instance. Most operations come in pairs: a
 * plain form and a twin that takes an extra nullable otherConnectionStringIndex, which is passed
 * on unchanged, null included. Inputs are a single CPPatientsclinicalData, an EntityList of them
 * or a key string. Results are integers, entities, EntityLists or, for one query, a DataSet. No
 * field holds state between calls, and every failure, whether from construction or from the call,
 * is rethrown as a LogonException that wraps the original.
 */
using System;
using System.Data;
using IBusinessRules.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.ClinicalPathway
{
	/// <summary>
	/// The base class is BusinessFacadeBase rather than the MarshalByRefObject used by the other
	/// facades. The members declared here add no fields, so each call is independent.
	/// </summary>
	public class CPPatientsclinicalFacade:SystemFramework.NewCommon.BusinessFacadeBase 
	{			
		/// <summary>
		/// The variable is typed as the interface ICPPatientsclinicalRules, so only members
		/// declared on that interface are reachable through it. The returned integer comes straight
		/// from the rules layer.
		/// </summary>
		public int Insert(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.Insert(entity);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }


        /// <summary>
        /// Passing null for otherConnectionStringIndex still binds here rather than to the
        /// one-argument form, because the argument count decides the overload. The facade passes
        /// the null on as is.
        /// </summary>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// The list form returns nothing, so no per-item outcome reaches the caller. Any exception
		/// thrown while the rules layer handles the list surfaces as one LogonException for the
		/// whole call.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				rules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 添加患者临床路径
        /// </summary>
        /// <param name="pcdata">患者临床路径</param>
        /// <param name="patientsdischargeList">患者路径入选条件列表 </param>
        /// <param name="patientsformcontentsList">患者路径表单</param>
        /// <param name="patientsdoctorList">医生路径列表</param>
        /// <param name="patientscheduleList">患者执行进度列表</param>
        public void Insert(EntityData.His.ClinicalPathway.CPPatientsclinicalData pcdata,
                       SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> patientsdischargeList,
                       SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> patientsformcontentsList,
                       SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> patientsdoctorList,
                       SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientscheduleData> patientscheduleList)
		{
			// The pathway record and its four child lists go to the rules layer in one call. How
			// the five are ordered and whether they are written together is left to that single
			// rules method.
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
									
				//保存患者临床路径
				rules.Insert(pcdata, patientsdischargeList, patientsformcontentsList, patientsdoctorList, patientscheduleList);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }


		/// <summary>
		/// Update, Delete and Save follow the same shape as Insert. Single-entity forms return the
		/// rules layer's integer or nothing, list forms return nothing, and each form has a twin
		/// that takes the connection index.
		/// </summary>
		public int Update(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }


        public int Update(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				rules.Update(list);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// Deleting by key string and deleting by entity are separate overloads. Each returns the
		/// integer that the matching rules Delete gives back.
		/// </summary>
		public int Delete(string patientsclinicalid)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.Delete(patientsclinicalid);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }


        public int Delete(string patientsclinicalid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Delete(patientsclinicalid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Identifies the row through the entity object instead of a key string and passes that
		/// object on unchanged.
		/// </summary>
		public int Delete(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }


        public int Delete(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				rules.Delete(list);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Unlike Insert and Update, Save has no integer result in any overload, so callers learn
		/// of a failure only through the LogonException.
		/// </summary>
		public void Save(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				rules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }


        public void Save(EntityData.His.ClinicalPathway.CPPatientsclinicalData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				rules.Save(list);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// The query overloads return the EntityList reference received from the rules layer
		/// without filtering or reordering it.
		/// </summary>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> GetAll()
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.GetAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }
        /// <summary>
        /// GetAll(null) binds here, since this is the only one-argument GetAll, and passes the null
        /// index on.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// The argument types decide which GetAll form is called. GetAll(true, "x") binds here,
		/// while GetAll("name", "x") and GetAll(null, "x") bind to the string, string form, because
		/// null cannot convert to bool.
		/// </summary>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// orderBy and sqlText reach the rules layer exactly as the caller wrote them; the facade
		/// does not read them.
		/// </summary>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.GetAll(orderBy,sqlText);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// whereClause is passed on as given, and the facade adds no condition of its own.
		/// </summary>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> Get(string whereClause)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A three-argument Get picks this form only when the second argument is a bool. Get(w,
        /// null, s) binds to the whereClause, orderBy, sqlText form instead.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The two four-argument Get forms differ only in the type of their second parameter, so
        /// the same bool-versus-string rule decides between this one and the orderBy form below.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> Get(string whereClause,string orderBy,string sqlText)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.Get(whereClause,orderBy,sqlText);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsclinicalData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// Returns a single entity rather than a list. Whatever the rules layer returns for an id
		/// with no matching row is passed straight back to the caller.
		/// </summary>
		public EntityData.His.ClinicalPathway.CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.GetByPrimaryKey(patientsclinicalid);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// A call such as GetByPrimaryKey(id, null) fits both this int? form and the string sqlText
        /// form, so the compiler rejects it as ambiguous. Callers must write (int?)null or
        /// (string)null.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.GetByPrimaryKey(patientsclinicalid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		public EntityData.His.ClinicalPathway.CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid,string sqlText)
		{
			try
			{
				ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
				return rules.GetByPrimaryKey(patientsclinicalid,sqlText);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }
        /// <summary>
        /// Combines a caller-supplied sqlText with a connection index and passes all three
        /// arguments on in the same order.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsclinicalRules rules = new CPPatientsclinicalRules();
                return rules.GetByPrimaryKey(patientsclinicalid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 获取确定进入临床路径的患者
		/// </summary>
		/// <param name="inhosid">住院流水号</param>
		/// <param name="currentmark">当前状态</param>
		/// <returns></returns>
		public DataSet FindOutPathPatients(string inhosid, int currentmark)
		{
			try
			{
				// The variable is declared as the concrete CPPatientsclinicalRules rather than the
				// interface, so this call binds to a member of the class and returns a DataSet
				// rather than an entity list.
				CPPatientsclinicalRules rules = new CPPatientsclinicalRules();
			    return rules.FindOutPathPatients(inhosid, currentmark);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

	}
}
