/*
 * Exposes the full set of create, read, update, delete and save operations for marking-standard
 * records, each in a form with and without a nullable connection-string index. Every method builds
 * a fresh EMRMarkingstandardRules, keeps it only as IEMRMarkingstandardRules, forwards its
 * arguments unchanged and returns the rules' result as is. Any exception below is rethrown as
 * LogonException with the original as inner exception. The facade holds no fields, so calls share
 * no state and need no set order; any ordering, transactions or key checks belong to the rules
 * layer.
 */
using System;
using BusinessRules.His.ErpPad;
using IBusinessRules.His.ErpPad;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;

namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// The class adds no fields of its own, so each method depends only on its arguments and on
	/// what BusinessFacadeBase supplies.
	/// </summary>
	public class EMRMarkingstandardFacade : BusinessFacadeBase
     {
		#region 对应BusinessRules.His.ErpPad.EMRMarkingstandardRules类的以下方法：
		
		
		#region public int Insert(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		/// <summary>
		/// Returns the int produced by the rules' Insert unchanged; this layer does not check or
		/// change it.
		/// </summary>
		public int Insert(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		{
			try
			{
				// The engine is typed as the interface, so only members declared on
				// IEMRMarkingstandardRules are reachable here; using another implementation only
				// means changing this constructor call, and the same holds in every method below.
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Insert(entity);
			}
			catch (System.Exception e)
			{
                // Catching System.Exception means every failure, argument errors included, reaches
                // the caller as LogonException; the original type and stack trace are kept only in
                // InnerException.
                throw new LogonException(e.Message, e);
			}
		}
		#endregion
		
		#region public int Insert(EntityData.His.ErpPad.EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		/// <summary>
		/// Nullable&lt;int&gt; is passed through as is, so a null index and a set index both reach
		/// the rules unchanged; how the index selects a connection is decided there, not here.
		/// </summary>
		public int Insert(EntityData.His.ErpPad.EMRMarkingstandardData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Insert(entity, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region public void Insert(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		/// <summary>
		/// The list form returns nothing, so a caller learns about failure only through a thrown
		/// LogonException, not through a count.
		/// </summary>
		public void Insert(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Insert(list);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region public void Insert(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		/// <summary>
		/// The whole list and the index go to the rules in one call; whether the items are written
		/// one by one or as one batch depends on the rules implementation.
		/// </summary>
		public void Insert(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                ruleEngine.Insert(list, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion		

		#region public int Update(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		/// <summary>
		/// Returns the rules' int unchanged, so any meaning attached to it, such as the number of
		/// rows affected, is defined below this layer.
		/// </summary>
		public int Update(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Update(entity);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion
		
		#region public int Update(EntityData.His.ErpPad.EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		/// <summary>
		/// Same as the single-entity Update, except that the connection-string index is passed
		/// along as well.
		/// </summary>
		public int Update(EntityData.His.ErpPad.EMRMarkingstandardData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Update(entity, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region public void Update(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		/// <summary>
		/// No result is returned for a list update; an empty list is passed on like any other.
		/// </summary>
		public void Update(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Update(list);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region public void Update(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		public void Update(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Update(list, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region public int Delete(string standardid, string stencilid)
		/// <summary>
		/// The record is identified by the pair standardid and stencilid; both strings go to the
		/// rules unchanged, null or empty included.
		/// </summary>
		public int Delete(string standardid, string stencilid)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Delete(standardid, stencilid);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion
		
		#region public int Delete(string standardid, string stencilid, int? otherConnectionStringIndex)
		/// <summary>
		/// Key-pair delete with an extra connection index, forwarded as is.
		/// </summary>
		public int Delete(string standardid, string stencilid, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Delete(standardid, stencilid, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion
		
		#region public int Delete(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		/// <summary>
		/// Deletes by entity instead of by key pair; which entity fields are used to find the row
		/// is decided in the rules.
		/// </summary>
		public int Delete(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Delete(entity);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		#endregion
		
		#region public int Delete(EntityData.His.ErpPad.EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		public int Delete(EntityData.His.ErpPad.EMRMarkingstandardData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.Delete(entity, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion


		#region public void Delete(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		/// <summary>
		/// The list delete returns nothing, so partial success cannot be seen from here.
		/// </summary>
		public void Delete(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Delete(list);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
	
		#endregion
		
		#region public void Delete(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		public void Delete(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Delete(list, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
	
		#endregion		

		#region public void Save(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		/// <summary>
		/// Save hands the entity to the rules' Save; whether that inserts or updates is decided
		/// there.
		/// </summary>
		public void Save(EntityData.His.ErpPad.EMRMarkingstandardData entity)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Save(entity);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

        #region public void Save(EntityData.His.ErpPad.EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		public void Save(EntityData.His.ErpPad.EMRMarkingstandardData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Save(entity, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region public void Save(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		/// <summary>
		/// List save follows the same pattern: one rules call, no result, and failures surface as
		/// LogonException.
		/// </summary>
		public void Save(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Save(list);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region public void Save(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		public void Save(EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				ruleEngine.Save(list, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		#endregion

		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll()
		/// <summary>
		/// The returned EntityList is the rules' own object, not a copy made here.
		/// </summary>
		public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll()
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.GetAll();
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
            }
		}

		#endregion

		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(int? otherConnectionStringIndex)
		/// <summary>
		/// Same as GetAll without arguments, but the connection-string index is forwarded.
		/// </summary>
		public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.GetAll(otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(bool isOrderBy, string context)
		/// <summary>
		/// isOrderBy and context are forwarded as a pair; their meaning and how they combine are
		/// defined in the rules.
		/// </summary>
		public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.GetAll(isOrderBy, context);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
            }
		}
		#endregion		
		
		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(string orderBy, string sqlText)
        /// <summary>
        /// orderBy and sqlText are plain strings handed to the rules unchanged; this method does
        /// not inspect their content.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.GetAll(orderBy, sqlText);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
            }
		}
		#endregion
		
		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        /// <summary>
        /// Same as the string-based GetAll, with the connection index added.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
				return ruleEngine.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause)
		/// <summary>
		/// whereClause is forwarded verbatim; the facade does not parse, combine or change it.
		/// </summary>
		public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Get(whereClause);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion
		
		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, int? otherConnectionStringIndex)
		/// <summary>
		/// Filtered query with a connection index, both passed through unchanged.
		/// </summary>
		public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Get(whereClause, otherConnectionStringIndex);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
        }
		#endregion

        #region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context)
        /// <summary>
        /// Combines the filter with the isOrderBy and context pair used by GetAll.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Get(whereClause, isOrderBy, context);	
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

        #region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        /// <summary>
        /// Same as the overload above, with the connection index added.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);	
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

        #region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText)
        /// <summary>
        /// Filter, ordering text and SQL text are all passed unchanged in the same order they
        /// arrive.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText)
		{
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion
		
		#region public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		/// <summary>
		/// Same as the overload above, with the connection index added.
		/// </summary>
		public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#region public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid)
		/// <summary>
		/// Returns one entity, looked up by the standardid and stencilid pair; what is returned
		/// when no row matches is up to the rules.
		/// </summary>
		public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid)
		{
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.GetByPrimaryKey(standardid, stencilid);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

		#endregion
		
		#region public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid, int? otherConnectionStringIndex)
		/// <summary>
		/// Primary-key lookup with the connection-string index forwarded.
		/// </summary>
		public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid, Nullable<int> otherConnectionStringIndex)
		{
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.GetByPrimaryKey(standardid, stencilid, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#region public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid, string sqlText)
		/// <summary>
		/// sqlText is a third string passed alongside the key pair; how it shapes the lookup is
		/// defined in the rules.
		/// </summary>
		public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid, string sqlText)
		{
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.GetByPrimaryKey(standardid, stencilid, sqlText);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion
		
		#region public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid, string sqlText, int? otherConnectionStringIndex)
		/// <summary>
		/// The fullest key lookup, carrying key pair, SQL text and connection index through in one
		/// call.
		/// </summary>
		public EntityData.His.ErpPad.EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.GetByPrimaryKey(standardid, stencilid, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion
          #region 质量管控编码标准

        /// <summary>
        /// 获取质量管控编码标准信息
        /// </summary>
        /// <returns></returns>
        public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetQualityAndMarking()
        {
            // Takes no filter, so the list returned is whatever the rules build for this query,
            // passed on as is.
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.GetQualityAndMarking();
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取质量管控编码标准信息
        /// </summary>
        /// <returns></returns>
        public EntityList<EntityData.His.ErpPad.EMRMarkingstandardData> GetQualityAndMarking(Nullable<int> otherConnectionStringIndex)
        {
            // Same query with an optional connection index forwarded unchanged.
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.GetQualityAndMarking(otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查询详细分类编码,StencilID查询编码list的最大长度
        /// <summary>
        /// 查询 Max标准分类
        /// </summary>
        public int Max(string StencilID)
        {
            // Returns the rules' int for the given StencilID unchanged; an empty or null StencilID
            // is not checked here.
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Max(StencilID);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询 MaX标准分类
        /// </summary>
        /// <param name="StencilID"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Max(string StencilID, Nullable<int> otherConnectionStringIndex)
        {
            // Same as Max above, with the connection index forwarded; failures are wrapped in
            // LogonException as in every other method.
            try
            {
                IEMRMarkingstandardRules ruleEngine = new EMRMarkingstandardRules();
                return ruleEngine.Max(StencilID, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        #endregion
		
		
		#endregion		
	}
}
