/*
 * Exposes insert, update, delete, save and query operations on supplier photo records by
 * forwarding each call to a new SupplierPhotoRules instance, reached through the
 * ISupplierPhotoRules interface. The facade has no fields, so its calls share no state here and
 * may come in any order. Each operation comes in two forms: one without a connection index, and
 * one that takes a trailing nullable otherConnectionStringIndex and hands it on unchanged. Every
 * method catches any exception from the rules and rethrows it as LogonException, keeping the
 * message and putting the original in InnerException.
 */
using System;
using System.Data.Common;

using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;


using Sylatro;
using Sylatro.ExceptionManagement;


using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;

namespace BusinessFacade.His.MedicalMaterialFull
{
/// <summary>
/// @System:SylatroContainer.BusinessFacade.His.SupplierPhotoFacade
/// @Function:供应商多图片上传信息表
/// @Des:
/// @CreatorDate:06/13/2010 15:28:10
/// </summary>
	public class SupplierPhotoFacade : BusinessFacadeBase
	{
        /// <summary>
		/// 添加方法，添加时，必须服务器端检验，其中包括完整性
		/// </summary>
		/// <param name="entity">数据实体</param>
		/// <returns>成功标识</returns>
		public int Insert(SupplierPhotoData entity)
		{
            // entity is not checked for null here; it reaches the rules as given, and the rules'
            // int result comes back untouched.
            try
            {
                // Typing the variable as the interface limits each call to members declared on
                // ISupplierPhotoRules, and building it inside the try means a failing constructor
                // is wrapped like any other error.
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                return supplierPhotoRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // An exception that is already a LogonException is wrapped again, so a caller
                // looking for the first cause may need to follow InnerException through more than
                // one level.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// otherConnectionStringIndex is nullable and is not range-checked or defaulted here; null
        /// and every other value pass straight to the rules overload that takes it.
        /// </summary>
        public int Insert(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                return supplierPhotoRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
		/// 添加方法，添加时，必须服务器端检验，其中包括完整性
		/// </summary>
		/// <param name="list">数据实体列表</param>
        public void Insert(EntityList<SupplierPhotoData> list)
		{
            // The list form returns nothing, unlike the single-entity form, so failure reaches the
            // caller only as a LogonException.
            try
            {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                supplierPhotoRules.Insert(list);
            }
            catch (Exception ex)
            {
                // The facade undoes nothing when a list call fails partway; whether earlier items
                // in the list stay written depends on the rules.
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Insert(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The list and the index are forwarded together with no checks on either.
                supplierPhotoRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
		/// 更新方法，更新时，必须服务器端检验，其中包括完整性
		/// </summary>
		/// <param name="entity">数据实体</param>
		/// <returns>成功标识</returns>
		public int Update(SupplierPhotoData entity)
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The int from the rules is returned without interpretation; this layer does not
                // turn a zero or negative result into an exception.
                return supplierPhotoRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Update(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // Same pass-through as the single-entity update, with the connection index
                // appended.
                return supplierPhotoRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 更新方法，更新时，必须服务器端检验，其中包括完整性
		/// </summary>
		/// <param name="list">数据实体列表</param>
        public void Update(EntityList<SupplierPhotoData> list)
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // No return value here either, so a list update that touches nothing looks the
                // same to the caller as one that touches every item.
                supplierPhotoRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Update(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The list and the index are forwarded together with no checks on either.
                supplierPhotoRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除方法，删除时，必须服务器端检验
		/// </summary>
        /// <param name="supplierphotono">供应商图片标准编码</param>
		/// <returns>成功标识，大于0为成功</returns>
		public int Delete(string supplierphotono)
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The code string is forwarded verbatim, with no trimming and no null or empty
                // check in this layer.
                return supplierPhotoRules.Delete(supplierphotono);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 删除方法，删除时，必须服务器端检验
		/// </summary>
        /// <param name="supplierphotono">供应商图片标准编码</param>
		/// <returns>成功标识，大于0为成功</returns>
		public int Delete(string supplierphotono, int? otherConnectionStringIndex)
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The key and the index go to the rules unchanged, and so does the result.
                return supplierPhotoRules.Delete(supplierphotono, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
		/// 删除方法，删除时，必须服务器端检验
		/// </summary>
		/// <param name="entity">数据实体</param>
		/// <returns>成功标识，大于0为成功</returns>
		public int Delete(SupplierPhotoData entity)
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // This deletes by entity rather than by code string; a plain null argument matches
                // more than one Delete overload, so the caller has to cast it to pick one.
                return supplierPhotoRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The entity and the index are forwarded together with no checks on either.
                return supplierPhotoRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除方法，删除时，必须服务器端检验
        /// </summary>
        /// <param name="list">数据实体列表</param>
        public void Delete(EntityList<SupplierPhotoData> list)
        {
            try
            {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // A failure partway through the list is reported only as a LogonException; no
                // count of deleted items comes back.
                supplierPhotoRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Delete(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The list and the index are forwarded together with no checks on either.
                supplierPhotoRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="entity">待保存数据实体</param>
        public void Save(SupplierPhotoData entity)
        {
            try
            {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // Save returns nothing, so callers cannot tell from the result which kind of
                // write, if any, the rules performed.
                supplierPhotoRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Save(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The entity and the index are forwarded together with no checks on either.
                supplierPhotoRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="list">待保存数据实体列表</param>
        public void Save(EntityList<SupplierPhotoData> list)
        {
            try
            {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // As with the other list forms, a failure is seen only as a LogonException, and no
                // rollback happens in this layer.
                supplierPhotoRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Save(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The list and the index are forwarded together with no checks on either.
                supplierPhotoRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 查找方法
		/// </summary>
		/// <returns>符合条件的实体集合</returns>
        public EntityList<SupplierPhotoData> GetAll()
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The list built by the rules is returned directly, so an empty or null result
                // reaches the caller as the rules produced it.
                return supplierPhotoRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> GetAll(int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The index-only form is the one to call when nothing else narrows or orders the
                // result.
                return supplierPhotoRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// A bool first argument binds here rather than to the orderBy overload, so GetAll(true,
        /// "x") and GetAll("a", "x") reach different rules methods; context is forwarded as given.
        /// </summary>
        public EntityList<SupplierPhotoData> GetAll(bool isOrderBy, string context)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                return supplierPhotoRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The flag, the context and the index go to the rules unchanged.
                return supplierPhotoRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// orderBy and sqlText are passed on verbatim; no quoting, trimming or empty check happens
        /// in this layer.
        /// </summary>
        public EntityList<SupplierPhotoData> GetAll(string orderBy, string sqlText)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                return supplierPhotoRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The same text arguments are forwarded with the index appended.
                return supplierPhotoRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
		/// 查找方法
		/// </summary>
		/// <returns>符合条件的实体集合</returns>
        public EntityList<SupplierPhotoData> Get(string whereClause)
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // whereClause is forwarded exactly as written, and an empty or null string goes
                // through unchanged.
                return supplierPhotoRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // This is the only two-argument Get, so Get(w, null) binds here with a null index.
                return supplierPhotoRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> Get(string whereClause, bool isOrderBy, string context)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The filter, the flag and the context reach the rules in the same order they were
                // received.
                return supplierPhotoRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The four arguments are forwarded in order with no checks on any of them.
                return supplierPhotoRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> Get(string whereClause, string orderBy, string sqlText)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The filter and both text arguments are passed on verbatim.
                return supplierPhotoRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SupplierPhotoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The four arguments are forwarded in order with no checks on any of them.
                return supplierPhotoRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 主键查找方法
		/// </summary>
        /// <param name="supplierphotono">供应商图片标准编码</param>
		/// <returns>符合条件的实体</returns>
		public SupplierPhotoData GetByPrimaryKey(string supplierphotono)
		{
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The rules' result, null included, is returned without checking whether a record
                // was found.
                return supplierPhotoRules.GetByPrimaryKey(supplierphotono);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 主键查找方法
		/// </summary>
        /// <param name="supplierphotono">供应商图片标准编码</param>
		/// <returns>符合条件的实体</returns>
        public SupplierPhotoData GetByPrimaryKey(string supplierphotono, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The key and the index are forwarded together with no checks on either.
                return supplierPhotoRules.GetByPrimaryKey(supplierphotono, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// A call such as GetByPrimaryKey("P01", null) does not compile, because a null literal
        /// fits both this string parameter and the int? index of the overload above; casting null
        /// to string or to int? selects one.
        /// </summary>
        public SupplierPhotoData GetByPrimaryKey(string supplierphotono, string sqlText)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                return supplierPhotoRules.GetByPrimaryKey(supplierphotono, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public SupplierPhotoData GetByPrimaryKey(string supplierphotono, string sqlText, int? otherConnectionStringIndex)
        {
		    try
		    {
                ISupplierPhotoRules supplierPhotoRules = new SupplierPhotoRules();
                // The key, the text and the index go to the rules in the same order they were
                // received.
                return supplierPhotoRules.GetByPrimaryKey(supplierphotono, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

	}
}
