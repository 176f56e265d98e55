/*
 * Every public method here delegates to a new ENewpatientpadcontrolRules object created for that
 * call, passes its arguments through unchanged, and returns the result as it comes back. The class
 * keeps no fields, so nothing is shared between calls and the methods can be called in any order.
 * Most operations come in pairs: the second overload adds a nullable otherConnectionStringIndex,
 * which is forwarded as is, and what null means is left to the rules layer. Any exception,
 * including one thrown while building the rules object, leaves as a
 * Sylatro.ExceptionManagement.LogonException that carries the original message and keeps the
 * original exception as its inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace BusinessFacade.His.ErpPad
{
    /// <summary>
    /// Derives from BusinessFacadeBase, but no method here calls a base member. All the work, and
    /// every decision about the data, belongs to the rules object each method creates.
    /// </summary>
    public class ENewpatientpadcontrolFacade : BusinessFacadeBase
    {
        #region IENewpatientpadcontrolRules 成员
        public int           Insert(ENewpatientpadcontrolData entity)
        {
            try
            {
                // The local is typed as the interface, so only members declared on
                // IENewpatientpadcontrolRules can be reached through it. A fresh instance per call
                // means nothing set on one rules object can affect a later call.
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule 
                    = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules ();
                    // The int comes straight from the rules layer's Insert. This facade neither
                    // reads it nor changes it.
                    return rule.Insert(entity);
            }
            catch(Exception ex)
            {
                // Because ex becomes the InnerException, the original type and stack trace can
                // still be reached, and callers only ever need to catch LogonException. An
                // exception that is already a LogonException is caught here too and wrapped one
                // level deeper.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This matches the single-entity Insert above, except that otherConnectionStringIndex goes
        /// through to the rules call untouched, null included.
        /// </summary>
        public int           Insert(ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This batch form returns nothing, so the caller learns of a failure only through the
        /// thrown LogonException. The list is handed over whole, and any per-item order or
        /// partial-failure handling happens in the rules layer.
        /// </summary>
        public void          Insert(EntityList<ENewpatientpadcontrolData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule
                    = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                rule.Insert(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the batch insert with a connection index, and it reports failure the same way as
        /// the overload above.
        /// </summary>
        public void Insert(EntityList<ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns whatever int the rules layer's Update produces for this entity.
        /// </summary>
        public int          Update(ENewpatientpadcontrolData entity)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Update(entity);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the entity Update with the extra otherConnectionStringIndex forwarded. The
        /// return value is again the rules layer's int, unchanged.
        /// </summary>
        public int Update(ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The batch update returns void, unlike the single-entity form, so no per-record result
        /// reaches the caller.
        /// </summary>
        public void Update(EntityList<ENewpatientpadcontrolData> list)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Update(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the batch update with otherConnectionStringIndex. The list and the index are
        /// passed on in the order the rules signature takes them.
        /// </summary>
        public void Update(EntityList<ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by the key string alone. The facade does not check padcontrolrecordid, so a null
        /// or empty id reaches the rules layer as it is, and the outcome depends on what the rules
        /// do with it.
        /// </summary>
        public int        Delete(string padcontrolrecordid)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Delete(padcontrolrecordid);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the key-based Delete with otherConnectionStringIndex added. It returns the rules
        /// layer's int unchanged.
        /// </summary>
        public int Delete(string padcontrolrecordid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                return rule.Delete(padcontrolrecordid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This entity overload leaves it to the rules layer to pick out which record the entity
        /// refers to. The facade only forwards it and returns the int it gets back.
        /// </summary>
        public int          Delete(ENewpatientpadcontrolData entity)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Delete(entity);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the entity Delete with otherConnectionStringIndex passed through, and the
        /// returned int is not inspected.
        /// </summary>
        public int  Delete(ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// The batch delete returns void, so an empty list or one that matches nothing looks the
        /// same to the caller as a successful run.
        /// </summary>
        public void Delete(EntityList<ENewpatientpadcontrolData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Delete(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the batch delete with otherConnectionStringIndex, and failures surface only as a
        /// LogonException.
        /// </summary>
        public void Delete(EntityList<ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
                 IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Delete(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// Save returns nothing, unlike Insert and Update, so the caller gets no count back. What
        /// Save does with the entity is decided entirely in the rules layer.
        /// </summary>
        public void Save(ENewpatientpadcontrolData entity)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Save(entity);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the single-entity Save with otherConnectionStringIndex forwarded.
        /// </summary>
        public void Save(ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The list Save hands over the whole collection in one call.
        /// </summary>
        public void Save(EntityList<ENewpatientpadcontrolData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Save(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the list Save with otherConnectionStringIndex. Like every method here, it builds
        /// its own rules object rather than reusing one.
        /// </summary>
        public void Save(EntityList<ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    rule.Save(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// The EntityList is returned exactly as the rules layer built it. The facade adds no
        /// filter and no ordering of its own.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll()
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetAll();
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the unfiltered read with otherConnectionStringIndex forwarded.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// isOrderBy and context are not read here. They go to the rules layer's GetAll as given,
        /// and it alone decides how they shape the result.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                 IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetAll(isOrderBy, context);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the same ordered read with otherConnectionStringIndex added after the two
        /// ordering arguments.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// orderBy and sqlText are plain strings forwarded verbatim, and the facade builds no query
        /// text of its own.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                 IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetAll(orderBy, sqlText);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the orderBy/sqlText read with otherConnectionStringIndex added.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// whereClause reaches the rules layer exactly as the caller wrote it. The facade neither
        /// checks nor changes it, so the caller is responsible for what the string contains.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Get(whereClause);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the filtered read with otherConnectionStringIndex added.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Combines the filter with the isOrderBy and context pair. All three arguments are
        /// forwarded in the same order.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                 IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Get(whereClause, isOrderBy, context);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the filter-plus-ordering read with otherConnectionStringIndex added last.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Combines whereClause with the orderBy and sqlText strings. None of them is touched
        /// before the rules call.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Get(whereClause, orderBy, sqlText);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the widest Get overload: filter, ordering, sqlText and connection index are all
        /// forwarded unchanged.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns a single entity. What comes back when no record has this padcontrolrecordid is
        /// up to the rules layer's GetByPrimaryKey.
        /// </summary>
        public ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetByPrimaryKey(padcontrolrecordid);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the key lookup with otherConnectionStringIndex forwarded.
        /// </summary>
        public ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetByPrimaryKey(padcontrolrecordid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This key lookup also forwards sqlText, and the rules layer decides how the text is used.
        /// </summary>
        public ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, string sqlText)
        {
            try
            {
               IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetByPrimaryKey(padcontrolrecordid, sqlText);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        /// <summary>
        /// This is the key lookup with both sqlText and otherConnectionStringIndex, passed in that
        /// order.
        /// </summary>
        public ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetByPrimaryKey(padcontrolrecordid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion
        #region 根据病人属性（时间、病区、登录用户等）获取相应数据

        /// <summary>
        /// 根据病人属性获取病人登记记录
        /// </summary>
        /// <param name="PatientInfo">病人属性数据集</param>
        /// <param name="OutHosPatientInfo">已出院病人属性数据集</param>
        /// <param name="chargeDoctorID">责任医生</param>
        /// <param name="officeID">病区编码</param>
        /// <param name="isAllOffice">是否全院标志</param>
        /// <returns>病人登记记录</returns>
        public EntityList<ENewpatientpadcontrolData> GetPadControlRecord(DataSet PatientInfo, DataSet OutHosPatientInfo,
                    string chargeDoctorID, string officeID, bool isAllOffice)
        {
            try
            {
                // Both DataSets are passed as the same references the caller supplied. Reading the
                // current and discharged patient sets, and applying chargeDoctorID, officeID and
                // isAllOffice, all happens inside the rules layer.
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule
                         = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                return rule.GetPadControlRecord(PatientInfo, OutHosPatientInfo, chargeDoctorID, officeID, isAllOffice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据住院号/住院次数/病历本类型更新完成时间
        /// <summary>
        /// 根据住院号和住院次数更新病历本完成时间
        /// </summary>
        public int Update(string inHosID, int inHosTimes, string padNameID, DateTime completeTime)
        {
            try
            {
                IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules rule
                         = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                // Unlike the entity-based Update overloads, this one names its target with three
                // values and one timestamp. The four arguments keep their order, and the int
                // result is passed back unchanged.
                return rule.Update(inHosID, inHosTimes, padNameID, completeTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 查询病床在院情况
        /// <summary>
        /// 查询病床上的病人在院情况
        /// </summary>
        public DataSet GetPadControl(DateTime startTime, DateTime endTime, bool isByTime,out DataTable colDs, string officeID, string inhosstate)
        {
            try
            {
                // This local is declared as the concrete ENewpatientpadcontrolRules class rather
                // than the interface, so the call binds to the class's own GetPadControl member.
                BusinessRules.His.ErpPad.ENewpatientpadcontrolRules rule =
                         new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                // colDs is filled by the rules call through the out argument. If that call throws,
                // the method ends with the wrapped exception and no DataSet is returned.
                // startTime, endTime, isByTime, officeID and inhosstate are not checked here.
                return rule.GetPadControl(startTime, endTime, isByTime, out colDs, officeID, inhosstate);                    
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据医生（主管医生，管床医生，责任医生）获取业务病人
        /// <summary>
        /// 根据医生（主管医生，管床医生，责任医生）获取业务病人
        /// </summary>
        /// <param name="OfficeID">病区id</param>
        public DataSet GetControlPatientForYS(DateTime startTime, DateTime endTime, bool isByTime, string OfficeID)
        {
            try
            {
               // Also typed as the concrete rules class. The call forwards the time window, the
               // isByTime flag and OfficeID, and returns the rules layer's DataSet.
               BusinessRules.His.ErpPad.ENewpatientpadcontrolRules rule = new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                    return rule.GetControlPatientForYS(startTime, endTime, isByTime,OfficeID);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
            }
        }
        #endregion
        #region 根据科室报表和医生病历模块中的病历查询病历

        /// <summary>
        /// 根据科室报表中的病历查询床旁病历
        /// </summary>
        /// <param name="startTime">查询的开始时间</param>
        /// <param name="endTime">查询的结束时间</param>
        /// <param name="isByTime">是否按时间查询</param>
        /// <param name="ColDs">需要查询的病历列表</param>
        /// <param name="officeID">病区编码</param>
        public DataSet GetDoctorPadControl(DateTime startTime, DateTime endTime, bool isByTime, out DataTable ColDs, string officeID)
        {
            try
            {
                BusinessRules.His.ErpPad.ENewpatientpadcontrolRules rule =
                     new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                // ColDs is assigned only by the rules call's out argument. The facade adds nothing
                // to the DataSet or to the DataTable it receives.
                return rule.GetDoctorPadControl(startTime, endTime, isByTime, out ColDs, officeID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 按系统参数中设置的创建时间差和完成时间差判断病历是否超时
        /// <summary>
        /// 按系统参数中设置的创建时间差和完成时间差判断病历是否超时
        /// 根据传入的起始和结束时间，查询病历。
        /// </summary>
        public System.Data.DataSet GetTimeOutEpad(string officeID, System.DateTime dtstart, System.DateTime dtend)
        {
            try
            {
                BusinessRules.His.ErpPad.ENewpatientpadcontrolRules rule =
                     new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                // dtstart and dtend are forwarded without any comparison here, so a reversed range
                // reaches the rules layer as given.
                return rule.GetTimeOutEpad(officeID, dtstart,dtend);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region  DeleteEpadControlByControlType "根据病历名称id删除记录"
        /// <summary>
        /// 根据病历名称id删除记录
        /// </summary>
        public int DeleteEpadControlByControlType(string inhosID, int inhostimes, string controlType)
        {
            try
            {
                BusinessRules.His.ErpPad.ENewpatientpadcontrolRules rule =
                      new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                // The three values that pick out the records go to the rules layer as they are.
                // The int it returns is passed back without being interpreted.
                return rule.DeleteEpadControlByControlType(inhosID, inhostimes, controlType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 获取病历是否超时
        /// <summary>
        /// 获取病历是否超时
        /// </summary>
        public System.Data.DataSet GetTimeOutPad(string inHosID, int inHosTimes, string padNameID)
        {
            try
            {
                BusinessRules.His.ErpPad.ENewpatientpadcontrolRules rule =
                       new BusinessRules.His.ErpPad.ENewpatientpadcontrolRules();
                // Returns the rules layer's DataSet for the given inHosID, inHosTimes and
                // padNameID. The facade does not read or reshape it.
                return rule.GetTimeOutPad(inHosID, inHosTimes, padNameID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
