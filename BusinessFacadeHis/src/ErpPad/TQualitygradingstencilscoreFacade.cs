/*
 * A facade over the quality grading stencil score rules that offers insert, update, delete, save
 * and several query shapes for TQualitygradingstencilscoreData entities and EntityList collections
 * of them. Every public method creates a new rules object, makes one call and returns its result
 * untouched, so the facade keeps no state between calls. Most operations come in pairs, one
 * without and one with a nullable otherConnectionStringIndex that is passed through unchanged. Any
 * exception from the rules layer is rethrown as Sylatro.ExceptionManagement.LogonException with
 * the original as InnerException, so callers see a single exception type.
 */
using System;
namespace BusinessFacade.His.ErpPad
{
    /// <summary>
    /// TQualitygradingstencilscoreFacade 的摘要说明。
    /// </summary>
    public class TQualitygradingstencilscoreFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        #region ITQualitygradingstencilscoreRules 成员
        /// <summary>
        /// Single-entity Insert returns the rules layer's int unchanged. The list overloads below
        /// return void, so a caller inserting in bulk gets no value back from the facade.
        /// </summary>
        public int Insert(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity)
        {
            try
            {
                // The variable is typed as ITQualitygradingstencilscoreRules, so this method can
                // only reach members the interface declares; the concrete class is named only at
                // construction.
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every catch in this class wraps unconditionally, including a LogonException
                // raised below, which ends up nested inside a new one. Error handlers must look at
                // InnerException to find the underlying cause.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// otherConnectionStringIndex is forwarded as given, null included, with no range check
        /// here, so an index the rules layer cannot use surfaces to the caller as LogonException.
        /// </summary>
        public int Insert(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list is handed over whole. Whether an empty list is a no-op or an error is left
        /// entirely to the rules layer, since the facade does not look inside it.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch insert with a connection index. The whole list and the index go to the rules layer
        /// in one call, so how a failure partway through the list is handled is decided there, not
        /// here.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Update mirrors Insert: single-entity forms return the rules layer's int, and list forms
        /// return nothing.
        /// </summary>
        public int Update(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Update(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update with a connection index returns void like the other list forms, and any
        /// failure inside the batch reaches the caller only as a LogonException.
        /// </summary>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by a stencilid string rather than by entity; the key is forwarded without
        /// trimming or a null check.
        /// </summary>
        public int Delete(string stencilid)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Delete(stencilid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Delete(string stencilid,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Delete(stencilid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity-based Delete hands the whole object to the rules layer; the facade does not
        /// extract a key from it.
        /// </summary>
        public int Delete(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Delete(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        
        /// <summary>
        /// List Delete returns void, unlike the single-key and single-entity forms, which return an
        /// int.
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Save returns nothing for both the entity and list forms, so, unlike Insert and Update,
        /// the caller gets no int back from the facade.
        /// </summary>
        public void Save(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Save with otherConnectionStringIndex. As with every paired overload here, the shorter
        /// Save does not call this one, so a change made to one form must be repeated in the other.
        /// </summary>
        public void Save(EntityData.His.ErpPad.TQualitygradingstencilscoreData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The parameterless GetAll returns the rules layer's EntityList as is. The facade does not
        /// copy or filter it, so callers get the very object the rules call returned.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetAll()
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With only one int? parameter, GetAll(null) resolves to this overload, because an
        /// explicit argument rules out the parameterless GetAll().
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context are forwarded together. Their meaning is defined by the rules
        /// layer, and the facade passes a null context unchanged.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                 return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Because bool cannot be null, a call such as GetAll(null, text) binds to this
        /// string-based overload and never to GetAll(bool, string).
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds otherConnectionStringIndex as the third argument. orderBy and sqlText keep their
        /// order, so swapping the two strings compiles but changes what the rules layer receives.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause is passed on verbatim, and the facade neither validates nor alters it, so a
        /// null clause behaves however the rules layer handles it.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> Get(string whereClause,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Combines a where clause with the isOrderBy and context pair used by GetAll. As there, a
        /// null second argument selects the string-based Get overload below, since bool is not
        /// nullable.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Four-argument form that adds otherConnectionStringIndex. As with the three-argument
        /// form, a bool second argument selects this overload over the all-string one.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Three strings in a row make argument order easy to confuse: whereClause comes first,
        /// then orderBy, then sqlText, and the facade forwards them in exactly that order.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a single entity, not a list; whatever the rules layer gives back, null included,
        /// is returned unchanged.
        /// </summary>
        public EntityData.His.ErpPad.TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetByPrimaryKey(stencilid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A call written as GetByPrimaryKey(id, null) does not compile, because null fits both
        /// this int? overload and the string sqlText overload and neither is better. Cast the null
        /// to int? or string to choose one.
        /// </summary>
        public EntityData.His.ErpPad.TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetByPrimaryKey(stencilid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The second argument here is sqlText, not a connection index, and it is forwarded
        /// unchanged with no check in the facade.
        /// </summary>
        public EntityData.His.ErpPad.TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, string sqlText)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetByPrimaryKey(stencilid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Full form with both sqlText and otherConnectionStringIndex. The shorter GetByPrimaryKey
        /// overloads are separate calls into the rules layer, not wrappers around this one.
        /// </summary>
        public EntityData.His.ErpPad.TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetByPrimaryKey(stencilid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Here and in the methods below, the variable is typed as the concrete
        /// TQualitygradingstencilscoreRules class rather than the interface, so retyping it as the
        /// interface would compile only if the interface also declared these methods.
        /// </summary>
        public EntityData.His.ErpPad.TQualitygradingstencilscoreData GetByProjectName(string projectName)
        {
            try
            {
                BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetByProjectName(projectName);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// projectName is forwarded unchanged, with no trimming or case handling in the facade, and
        /// the result is a single entity rather than a list.
        /// </summary>
        public EntityData.His.ErpPad.TQualitygradingstencilscoreData GetByProjectName(string projectName,int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetByProjectName(projectName, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion
        #region 根据住院号获取质控分信息

        /// <summary>
        /// 根据住院号获取质控分信息
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetScoreInfoByInHosID(string inHosID)
        {
            // Looks up score data by the inHosID string and returns it as an EntityList. The
            // facade adds no check, so a null or empty id goes to the rules layer as given.
            try
            {
                BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetScoreInfoByInHosID(inHosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据住院号获取质控分信息
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ErpPad.TQualitygradingstencilscoreData> GetScoreInfoByInHosID(string inHosID, int? otherConnectionStringIndex)
        {
            try
            {
                // Same lookup with otherConnectionStringIndex passed through. Each overload builds
                // its own concrete rules object, so neither shares anything with the other.
                BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules rules = new BusinessRules.His.ErpPad.TQualitygradingstencilscoreRules();

                return rules.GetScoreInfoByInHosID(inHosID, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
