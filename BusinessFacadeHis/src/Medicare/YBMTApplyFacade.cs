// file:	BusinessFacade\His\Medicare\YBMTApplyFacade.cs
//
// summary:	Implements the ybmt apply facade class

using System;
using SystemFramework.NewCommon;
using System.Data;
using EntityData.His.Medicare;
using BusinessRules.His.Medicare;
using IBusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Every public method here follows one pattern: create a new YBMTApplyRules, pass its
    /// arguments on unchanged, return whatever that call returns, and turn any exception into a
    /// LogonException. The class has no fields, so calls share no state through it and need no
    /// particular order. Any ordering, transaction or validation rules belong to the rules layer.
    /// Callers catching failures from this class must catch LogonException, not the original
    /// exception type, which is still reachable through InnerException.
    /// </summary>
    public class YBMTApplyFacade : BusinessFacadeBase
    {
        #region IYBMTApplyRules interface

        #region insert data

        /// <summary>
        /// Returns the int from the rules object's Insert as is; the rules layer decides what that
        /// number means, and this method neither checks nor adjusts it.
        /// </summary>
        public int Insert(YBMTApplyData entity)
        {
            try
            {
                // A new rules object is built on every call and dropped when the method returns,
                // so no instance carries over between calls. The variable is typed as the
                // interface, so only members IYBMTApplyRules exposes can be called through it.
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // This catch takes every exception type. ex.Message is copied into the new
                // exception and ex is kept as its inner exception, so the original type and stack
                // trace are still there for logging. The same wrapping is repeated in every method
                // below.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the one-argument Insert, except the nullable index is passed on untouched. This
        /// class never reads it, tests it for null or checks its range, so what null or an
        /// out-of-range value does is decided in the rules layer.
        /// </summary>
        public int Insert(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list overload returns nothing, so the caller gets no count back. If the rules call
        /// fails partway through the list, the caller sees only the wrapped exception. Whether
        /// earlier items stay written depends on the rules layer, not on this wrapper.
        /// </summary>
        public void Insert(EntityList<YBMTApplyData> list)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines the list form with the connection index; both go to the rules call in the same
        /// order they arrive.
        /// </summary>
        public void Insert(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion insert data

        #region update data

        /// <summary>
        /// Mirrors Insert: the int that the rules object's Update returns is handed back without
        /// change.
        /// </summary>
        public int Update(YBMTApplyData entity)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The connection-index form of the single-entity Update; the index is forwarded without
        /// being inspected.
        /// </summary>
        public int Update(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch update with no return value; a failure on any item reaches the caller only as a
        /// LogonException.
        /// </summary>
        public void Update(EntityList<YBMTApplyData> list)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch update with a connection index; the list and the index are passed on as received.
        /// </summary>
        public void Update(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion update data

        #region delete data

        /// <summary>
        /// Deletes by key string alone. A null or empty key is forwarded as is, because nothing
        /// here checks it before the rules call.
        /// </summary>
        public int Delete(string mtapplyno)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Delete(mtapplyno);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based delete with a connection index. Like the key-only form, it returns the rules
        /// layer's int directly.
        /// </summary>
        public int Delete(string mtapplyno, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Delete(mtapplyno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity-based delete. This method does not read the entity, so which of its fields
        /// identify the row is up to the rules layer.
        /// </summary>
        public int Delete(YBMTApplyData entity)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity delete with a connection index; both arguments pass straight through.
        /// </summary>
        public int Delete(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete with no result. A caller that needs a count must use the single-item
        /// overloads.
        /// </summary>
        public void Delete(EntityList<YBMTApplyData> list)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete with a connection index, forwarded unchanged to the matching rules
        /// overload.
        /// </summary>
        public void Delete(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion delete data

        #region save data

        /// <summary>
        /// Save returns nothing, unlike Insert and Update, so a caller cannot tell from this method
        /// what the rules layer did with the entity.
        /// </summary>
        public void Save(YBMTApplyData entity)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index form of the single-entity Save.
        /// </summary>
        public void Save(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a whole list through one rules call; no per-item result comes back.
        /// </summary>
        public void Save(EntityList<YBMTApplyData> list)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List Save with a connection index; the arguments keep their order.
        /// </summary>
        public void Save(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion save data

        #region get all

        /// <summary>
        /// Returns the rules layer's list directly. This method does not copy, filter or sort it,
        /// so an empty result arrives exactly as the rules produce it.
        /// </summary>
        public EntityList<YBMTApplyData> GetAll()
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as GetAll(), with the nullable index forwarded and not inspected here.
        /// </summary>
        public EntityList<YBMTApplyData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The flag and the context string are forwarded together. This class does not require
        /// context to be set when isOrderBy is true; it leaves that check, if any, to the rules
        /// layer.
        /// </summary>
        public EntityList<YBMTApplyData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ordered GetAll with a connection index. The three arguments go to the rules overload in
        /// the same order.
        /// </summary>
        public EntityList<YBMTApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This overload and GetAll(bool, string) differ only in the type of the first parameter,
        /// so the compiler picks between them by that argument: a string orderBy selects this one.
        /// </summary>
        public EntityList<YBMTApplyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// String-ordered GetAll with a connection index; nothing here changes the orderBy or
        /// sqlText text.
        /// </summary>
        public EntityList<YBMTApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion get all

        #region get by where clause

        /// <summary>
        /// The where text goes to the rules object exactly as given; this method neither alters nor
        /// checks it.
        /// </summary>
        public EntityList<YBMTApplyData> Get(string whereClause)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Where-clause query with a connection index, both forwarded unchanged.
        /// </summary>
        public EntityList<YBMTApplyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Get(string, bool, string) and Get(string, string, string) differ only in the second
        /// parameter type, so passing a bool there selects this overload.
        /// </summary>
        public EntityList<YBMTApplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Four-argument form of the ordered where query; every argument is forwarded in order.
        /// </summary>
        public EntityList<YBMTApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With a string in second place the compiler picks this overload. All three strings reach
        /// the rules layer without any change.
        /// </summary>
        public EntityList<YBMTApplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// String-ordered where query with a connection index; the result list is returned as the
        /// rules build it.
        /// </summary>
        public EntityList<YBMTApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion get by where clause

        #region get by primary key

        /// <summary>
        /// Single-entity lookup by key. Whatever the rules return for a key with no row is passed
        /// back unchanged, because this method adds no check of its own.
        /// </summary>
        public YBMTApplyData GetByPrimaryKey(string mtapplyno)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetByPrimaryKey(mtapplyno);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup with a connection index. A literal null as the second argument fits both this
        /// int? overload and the string overload below, so the compiler reports an ambiguous call;
        /// callers must cast the null.
        /// </summary>
        public YBMTApplyData GetByPrimaryKey(string mtapplyno, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetByPrimaryKey(mtapplyno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup that also passes sqlText. Like every method here, it forwards the key and the
        /// text without reading them.
        /// </summary>
        public YBMTApplyData GetByPrimaryKey(string mtapplyno, string sqlText)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetByPrimaryKey(mtapplyno, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Three-argument key lookup. Because the third parameter is int?, a null there does not
        /// clash with another overload.
        /// </summary>
        public YBMTApplyData GetByPrimaryKey(string mtapplyno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplyRules rules = new YBMTApplyRules();
                return rules.GetByPrimaryKey(mtapplyno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion get by primary key
        #endregion IYBMTApplyRules interface

        /// <summary>
        /// From here on each method calls its rules member through the concrete YBMTApplyRules
        /// type, not through the interface. This query returns the rules layer's DataSet, not typed
        /// entities.
        /// </summary>
        public DataSet GetMedicalItem(string medicalType)
        {
            try
            {
                // A local of the concrete type is needed to call rules members that are used only
                // through that class here; each call still gets its own new instance.
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.GetMedicalItem(medicalType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as GetMedicalItem but calls the rules layer's separate GetMedicalItemYP. The
        /// DataSet comes back unchanged.
        /// </summary>
        public DataSet GetMedicalItemYP(string medicalType)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.GetMedicalItemYP(medicalType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The condition string is forwarded verbatim, and the DataSet the rules layer builds is
        /// returned as is.
        /// </summary>
        public DataSet GetMedicalCheckItem(string strwhere)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.GetMedicalCheckItem(strwhere);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Both strings go to the rules call in the order declared; this method does not check
        /// either for null or empty.
        /// </summary>
        public DataSet GetCheckDetailItemByMedordId(string MedordId, string medicalType)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.GetCheckDetailItemByMedordId(MedordId, medicalType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns void, unlike Insert, which returns an int. The two call different rules methods,
        /// so changing one does not change the other.
        /// </summary>
        public void InsertYBMTApply(YBMTApplyData entity)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                rule.InsertYBMTApply(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Calls the rules layer's UpdateYBMTApply, not Update, and gives the caller no count;
        /// failures arrive wrapped.
        /// </summary>
        public void UpdateYBMTApply(YBMTApplyData entity)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                rule.UpdateYBMTApply(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Calls DeleteYBMTApply on the rules object, separate from the Delete overloads above;
        /// nothing is returned.
        /// </summary>
        public void DeleteYBMTApply(YBMTApplyData entity)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                rule.DeleteYBMTApply(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// IsHasChild is only forwarded. This facade loads no child objects itself; it returns
        /// whatever list the rules build.
        /// </summary>
        public EntityList<YBMTApplyData> FindApplyList(string strWhere, bool IsHasChild)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.FindApplyList(strWhere,IsHasChild);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Extends the two-argument FindApplyList with an order flag and order text. All four go to
        /// the rules call in the same order.
        /// </summary>
        public EntityList<YBMTApplyData> FindApplyList(string strWhere, bool IsHasChild, bool IsOrderby, string OrderbyContent)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.FindApplyList(strWhere, IsHasChild,IsOrderby,OrderbyContent);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns one entity for the given key, with IsHasChild forwarded. Whatever the rules
        /// produce for an unknown key comes back unchanged.
        /// </summary>
        public YBMTApplyData FindApplyListByKey(string MtApplyno, bool IsHasChild)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.FindApplyListByKey(MtApplyno,IsHasChild);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Hands the entity to the rules layer's ChangeYBMTApplyAfterUpload. Any state it must be
        /// in first is not checked here.
        /// </summary>
        public void ChangeYBMTApplyAfterUpload(YBMTApplyData entity)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                rule.ChangeYBMTApplyAfterUpload(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards the entity to the rules layer's UploadSave with no return value; errors come
        /// back as LogonException like every other method.
        /// </summary>
        public void UploadSave(YBMTApplyData entity)
        {
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                rule.UploadSave(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  根据MedicarNo查询方法
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="strorderBy">排序字符串</param>
        /// <param name="IsHasChild">是否查询出包含的子项对象</param>
        public EntityList<YBMTApplyData> FindApplyListByMedicarNo(string MedicarNo,string strWhere, string strorderBy,bool IsHasChild)
        {
            // MedicarNo and strWhere are passed on as separate arguments; this method does not
            // merge them or check either one before the rules call.
            try
            {
                YBMTApplyRules rule = new YBMTApplyRules();
                return rule.FindApplyListByMedicarNo(MedicarNo, strWhere, strorderBy,IsHasChild);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
