/*
 * Gives callers create, update, delete, save and query access to surgical drape records, passed as
 * CSurgicaldrapeData entities or EntityList batches. Each method builds a new CSurgicaldrapeRules
 * object, forwards its arguments unchanged and returns whatever that object returns, adding no
 * checks, caching or transactions. Most methods come in pairs; the second takes an Int32?
 * otherConnectionStringIndex that is passed on as given, null included. Any exception is rethrown
 * as a LogonException carrying the original message and exception. No fields are declared, so
 * calls share no state here.
 */
using System;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ClinicDoctor
{
	/// <summary>
	/// Every public member follows one pattern: create the rules object, delegate, and wrap
	/// failures. A new overload should keep that shape so callers see the same exception type
	/// everywhere.
	/// </summary>
	public class CSurgicaldrapeFacade : BusinessFacadeBase
	{	
		
		///	<summary>添加手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Insert(CSurgicaldrapeData entity)
		{
			// The try covers the construction of the rules object as well as the call, so a
			// failure while creating it is wrapped the same way.
			try
			{
				// The variable is typed as the ICSurgicaldrapeRules interface, so only members
				// that interface declares can be called through it.
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				return SurgicaldrapeBusiness.Insert(entity);
			}
			catch( Exception exp )
			{
				// The caught exception is passed to LogonException along with its message, so
				// callers catching this one type still get the original failure object.
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>添加手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Insert(CSurgicaldrapeData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// The connection index is forwarded untouched. This facade does not check its
				// range and does not replace null with a default.
				return SurgicaldrapeBusiness.Insert(entity, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>添加手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public EntityList<CSurgicaldrapeData> Insert(EntityList<CSurgicaldrapeData> list)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// The list that comes back is the one the rules object returns. Nothing here
				// copies or changes the argument before or after the call.
				return SurgicaldrapeBusiness.Insert(list);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>添加手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public EntityList<CSurgicaldrapeData> Insert(EntityList<CSurgicaldrapeData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// This is the same as the single-list insert, except that the connection index is
				// forwarded with it.
				return SurgicaldrapeBusiness.Insert(list, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>更新手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Update(CSurgicaldrapeData entity)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// The int result is handed back exactly as the rules layer produced it. The facade
				// does not interpret or check it.
				return SurgicaldrapeBusiness.Update(entity);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>更新手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Update(CSurgicaldrapeData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				return SurgicaldrapeBusiness.Update(entity, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>更新手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Update(EntityList<CSurgicaldrapeData> list)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Batch updates return nothing, so the only way a failure reaches the caller is
				// the LogonException thrown below.
				SurgicaldrapeBusiness.Update(list);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>更新手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Update(EntityList<CSurgicaldrapeData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Like the batch update above, with the connection index passed through unchanged.
				SurgicaldrapeBusiness.Update(list, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>删除手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Delete(string id)
		{
			// Delete(CSurgicaldrapeData) also takes one reference argument. A call written as
			// Delete(null) therefore matches both overloads and will not compile until the null is
			// cast to string or to CSurgicaldrapeData.
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				return SurgicaldrapeBusiness.Delete(id);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>删除手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Delete(string id, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				return SurgicaldrapeBusiness.Delete(id, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>删除手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Delete(CSurgicaldrapeData entity)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Deletes by entity rather than by key string. Which key the rules layer reads
				// from the entity is decided there, not here.
				return SurgicaldrapeBusiness.Delete(entity);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>删除手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		/// <returns>返回是否保存成功标志位</returns>
		public int Delete(CSurgicaldrapeData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				return SurgicaldrapeBusiness.Delete(entity, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>删除手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Delete(EntityList<CSurgicaldrapeData> list)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// This is a void batch delete, so no count of removed rows comes back through this
				// facade.
				SurgicaldrapeBusiness.Delete(list);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>删除手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Delete(EntityList<CSurgicaldrapeData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				SurgicaldrapeBusiness.Delete(list, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>保存手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Save(CSurgicaldrapeData entity)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Save returns nothing, so whether a record was inserted or updated cannot be seen
				// from the return value here.
				SurgicaldrapeBusiness.Save(entity);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>保存手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Save(CSurgicaldrapeData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				SurgicaldrapeBusiness.Save(entity, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>保存手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Save(EntityList<CSurgicaldrapeData> list)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// A batch save is one call to the rules layer. If it throws part way, this method
				// only wraps the exception and does not undo anything.
				SurgicaldrapeBusiness.Save(list);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>保存手术单信息</summary>
		/// <param name="entityData">手术单信息</param>
		public void Save(EntityList<CSurgicaldrapeData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// This is the batch save with an explicit connection index, forwarded as is.
				SurgicaldrapeBusiness.Save(list, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>			
		///	返回手术单表的所有信息
		///	</summary>
		public EntityList<CSurgicaldrapeData> GetAll()
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules  SurgicaldrapeBusiness= new  BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// The full table comes back as one EntityList with no filter or paging applied
				// here, so the whole result is held in memory at once.
				return SurgicaldrapeBusiness.GetAll();
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>			
		///	返回手术单表的所有信息
		///	</summary>
		public EntityList<CSurgicaldrapeData> GetAll(Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules  SurgicaldrapeBusiness= new  BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Same as GetAll(), but the connection index is forwarded. A call GetAll(null)
				// binds here, because this is the only one-argument GetAll.
				return SurgicaldrapeBusiness.GetAll(otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>			
		///	返回手术单表的所有信息
		///	</summary>
		public EntityList<CSurgicaldrapeData> GetAll(bool isOrderBy , string context)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules  SurgicaldrapeBusiness= new  BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Overload choice depends on the first argument. GetAll(true, "x") binds here,
				// while GetAll("x", "y") and GetAll(null, "y") bind to the string-first overload,
				// because null cannot convert to bool.
				return SurgicaldrapeBusiness.GetAll(isOrderBy , context);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>			
		///	返回手术单表的所有信息
		///	</summary>
		public EntityList<CSurgicaldrapeData> GetAll(bool isOrderBy , string context, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules  SurgicaldrapeBusiness= new  BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				return SurgicaldrapeBusiness.GetAll(isOrderBy , context, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>			
		///	返回手术单表的所有信息
		///	</summary>
		public EntityList<CSurgicaldrapeData> GetAll(string orderBy , string sqlText)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules  SurgicaldrapeBusiness= new  BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Both strings go to the rules layer exactly as received. The facade does not
				// trim, validate or escape them.
				return SurgicaldrapeBusiness.GetAll(orderBy , sqlText);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>			
		///	返回手术单表的所有信息
		///	</summary>
		public EntityList<CSurgicaldrapeData> GetAll(string orderBy , string sqlText, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules  SurgicaldrapeBusiness= new  BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Same as the string-first GetAll, with the connection index added at the end.
				return SurgicaldrapeBusiness.GetAll(orderBy , sqlText, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据条件：手术单表,查询手术单表信息 
		///	</summary>
		public EntityList<CSurgicaldrapeData> Get(string whereClause)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// whereClause is passed on verbatim. Any filtering, quoting or handling of an
				// empty clause happens in the rules layer.
				return SurgicaldrapeBusiness.Get(whereClause);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据条件：手术单表,查询手术单表信息 
		///	</summary>
		public EntityList<CSurgicaldrapeData> Get(string whereClause, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// This is the only two-argument Get, so Get("x", null) compiles and binds here,
				// forwarding a null index.
				return SurgicaldrapeBusiness.Get(whereClause, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据条件：-1,查询手术单表信息 
		///	</summary>
		public EntityList<CSurgicaldrapeData> Get(string whereClause , bool isOrderBy , string context)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Get("w", false, "c") binds here. Passing a string in second place, as in
				// Get("w", "o", "s"), selects the overload below instead.
				return SurgicaldrapeBusiness.Get(whereClause , isOrderBy , context);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据条件：-1,查询手术单表信息 
		///	</summary>
		public EntityList<CSurgicaldrapeData> Get(string whereClause , bool isOrderBy , string context, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				return SurgicaldrapeBusiness.Get(whereClause , isOrderBy , context, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据条件：-1,查询手术单表信息 
		///	</summary>
		public EntityList<CSurgicaldrapeData> Get(string whereClause , string orderBy , string sqlText)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// orderBy and sqlText are forwarded in the same order as received. Swapping them
				// at a call site would still compile, because both are strings.
				return SurgicaldrapeBusiness.Get(whereClause , orderBy , sqlText);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据条件：-1,查询手术单表信息 
		///	</summary>
		public EntityList<CSurgicaldrapeData> Get(string whereClause , string orderBy , string sqlText, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// The four-argument form combines the where clause, ordering text, sqlText and
				// connection index, all forwarded without change.
				return SurgicaldrapeBusiness.Get(whereClause , orderBy , sqlText, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据手术单表的主健，返回实体
		///	</summary>
		public CSurgicaldrapeData GetByPrimaryKey(string id)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// Returns whatever entity the rules layer produces for this key. The facade does
				// not check the result for null.
				return SurgicaldrapeBusiness.GetByPrimaryKey(id);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据手术单表的主健，返回实体
		///	</summary>
		public CSurgicaldrapeData GetByPrimaryKey(string id, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// GetByPrimaryKey(string, string) also exists, so GetByPrimaryKey("5", null) is
				// ambiguous and will not compile. The null must be cast to Int32? to reach this
				// overload.
				return SurgicaldrapeBusiness.GetByPrimaryKey(id, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据手术单表的主健，返回实体
		///	</summary>
		public CSurgicaldrapeData GetByPrimaryKey(string id, string sqlText)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// With two string arguments this overload is chosen. The second string is
				// forwarded as sqlText, not as an index.
				return SurgicaldrapeBusiness.GetByPrimaryKey(id, sqlText);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		///	<summary>
		///	根据手术单表的主健，返回实体
		///	</summary>
		public CSurgicaldrapeData GetByPrimaryKey(string id, string sqlText, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
				// The three-argument form forwards the key, the SQL text and the connection index
				// together.
				return SurgicaldrapeBusiness.GetByPrimaryKey(id, sqlText, otherConnectionStringIndex);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

        /// <summary>
        /// 根据诊断ID 获取手术信息
        /// </summary>
		public System.Data.DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
                // Unlike most queries here, this one returns a DataSet rather than an EntityList.
                // The state value is forwarded unchanged, with no range check.
                return SurgicaldrapeBusiness.GetByDiagnoseid(diagnoseid, applyPerson, state);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}
        /// <summary>
        /// 根据RegisterID 获取手术信息
        /// </summary>
        public System.Data.DataSet GetByRegisterID(string RegisterID, string applyPerson, int state)
        {
            try
            {
                // This method alone types the variable as the concrete CSurgicaldrapeRules class
                // rather than the interface. Switching it to the interface would compile only if
                // the interface declares this three-argument GetByRegisterID.
                BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules SurgicaldrapeBusiness = new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
                return SurgicaldrapeBusiness.GetByRegisterID(RegisterID, applyPerson, state);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

		/// <summary>
		/// 获取手术信息
		/// </summary>
		/// <param name="Surgicaldrapeno">处方</param>
		/// <returns>结果集</returns>
        public EntityList<CSurgicaldrapeData> GetBySurgicaldrapeno(string Surgicaldrapeno)
		{
			try
			{
				IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness= new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
                // Returns an EntityList even though a single number is passed in, so the caller
                // must handle zero or several matches.
                return SurgicaldrapeBusiness.GetBySurgicaldrapeno(Surgicaldrapeno);
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

        /// <summary>
        /// 根据住院登记ID获取手术数据
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetByRegisterID(string RegisterID)
        {
            try
            {
                IBusinessRules.His.ClinicDoctor.ICSurgicaldrapeRules SurgicaldrapeBusiness = new BusinessRules.His.ClinicDoctor.CSurgicaldrapeRules();
                // This one-argument overload returns entities, while the three-argument
                // GetByRegisterID above returns a DataSet. Callers pick the result type by how
                // many arguments they pass.
                return SurgicaldrapeBusiness.GetByRegisterID(RegisterID);
            }
            catch (Exception exp)
            {
                // The same wrapping applies here as in every other method, so callers handle one
                // exception type for the whole facade.
                throw new LogonException(exp.Message, exp);
            }
        }
 

	}
}
