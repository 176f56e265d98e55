/*
 * Exposes the consultation record operations of IEConsultationRules to callers, creating a new
 * EConsultationRules for each call and returning its result unchanged. The generic insert, update,
 * delete, save and query operations each come in a pair. One form has no connection index; the
 * other adds a nullable int otherConnectionStringIndex that is forwarded as is. The five
 * consultation-specific methods exist only in the indexed form. Records are keyed by
 * currentinhosmark, doctorid, inhosid and padrecordno, passed in that order. The facade has no
 * fields, and every method turns any exception into a LogonException built from the original
 * message and exception.
 */
using System;
using SystemFramework.NewCommon;
using BusinessRules.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.EMRPAD
{
    public class EConsultationFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// 功能：添加一个实体对象
        /// 参数：实体数据类对象
        /// </summary>
        public int Insert(EntityData.His.EMRPAD.EConsultationData entity)
        {
            try
            {
                // The variable is typed as the IEConsultationRules interface, but the concrete
                // EConsultationRules is chosen here, so swapping the implementation means editing
                // every method of this facade.
                IEConsultationRules rule = new EConsultationRules();
                // Returns the int from the rules layer unchanged; the facade gives it no meaning
                // of its own.
                return rule.Insert(entity);
            }
            catch (Exception e)
            {
                // Any exception is wrapped again, including one that is already a LogonException,
                // so the root cause is the exception passed as the second argument.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：添加一个实体对象
        /// 参数：实体数据类对象
        /// </summary>
        public int Insert(EntityData.His.EMRPAD.EConsultationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // A null otherConnectionStringIndex is forwarded as null rather than replaced with
                // a default, so what null selects is up to EConsultationRules.
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：添加实体列表
        /// 参数：实体列表
        /// </summary>
        public void Insert(EntityList<EntityData.His.EMRPAD.EConsultationData> list)
        {
            // Because a new rules object is built on each call, nothing from an earlier call on
            // this facade carries over to this list insert.
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The whole list goes to the rules layer in one call; this layer does not decide
                // what happens to entries already written if a later one fails.
                rule.Insert(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：添加实体列表
        /// 参数：实体列表
        /// </summary>
        public void Insert(EntityList<EntityData.His.EMRPAD.EConsultationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // An exception from any entry of the list reaches the caller as a single
                // LogonException, with no indication here of which entry failed.
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：更新一个实体对象
        /// 参数：实体数据类对象
        /// </summary>
        public int Update(EntityData.His.EMRPAD.EConsultationData entity)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Takes the whole entity; which fields and key value identify the row to update is
                // worked out by the rules layer.
                return rule.Update(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：更新一个实体对象
        /// 参数：实体数据类对象
        /// </summary>
        public int Update(EntityData.His.EMRPAD.EConsultationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The index is forwarded unchanged: passing 2 hands 2 to EConsultationRules, and
                // which connection that selects is defined there.
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：更新实体列表
        /// 参数：实体列表
        /// </summary>
        public void Update(EntityList<EntityData.His.EMRPAD.EConsultationData> list)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The list update returns nothing, unlike the single-entity Update that returns an
                // int, so per-entity results are not visible to the caller.
                rule.Update(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：更新实体列表
        /// 参数：实体列表
        /// </summary>
        public void Update(EntityList<EntityData.His.EMRPAD.EConsultationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The list and the connection index are forwarded together in one call, with no
                // per-entity handling at this layer.
                rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：根据主键删除记录
        /// </summary>

        public int Delete(int currentinhosmark,string doctorid,string inhosid,string padrecordno)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The four key parts must arrive in this order: currentinhosmark as an int, then
                // doctorid, inhosid and padrecordno as strings; swapping two of the strings still
                // compiles but names a different key.
                return rule.Delete(currentinhosmark,doctorid,inhosid,padrecordno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：根据主键删除记录
        /// </summary>

        public int Delete(int currentinhosmark, string doctorid, string inhosid, string padrecordno, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // This overload adds the nullable connection index as a fifth argument after the
                // four key parts.
                return rule.Delete(currentinhosmark, doctorid, inhosid, padrecordno, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：删除一个实体对象（如果实体类中有一个不为空，则整个对象不为空）
        /// 参数：实体数据类对象
        /// </summary>
        public int Delete(EntityData.His.EMRPAD.EConsultationData entity)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Deletes by the entity object rather than by separate key values; the rules layer
                // works out the row from the entity.
                return rule.Delete(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：删除一个实体对象（如果实体类中有一个不为空，则整个对象不为空）
        /// 参数：实体数据类对象
        /// </summary>
        public int Delete(EntityData.His.EMRPAD.EConsultationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // As with the key-based Delete, the int result is forwarded unchanged.
                return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：删除实体列表
        /// 参数：实体列表
        /// </summary>
        public void Delete(EntityList<EntityData.His.EMRPAD.EConsultationData> list)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The list delete returns nothing, so a caller cannot learn from this call how
                // many rows were removed.
                rule.Delete(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：删除实体列表
        /// 参数：实体列表
        /// </summary>
        public void Delete(EntityList<EntityData.His.EMRPAD.EConsultationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The list and index go to the rules layer together; an empty list is passed on
                // without a check here.
                rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：保存一个实体对象（如果实体状态为空或对象不存在则不操作，如果状态为新增，则增加，为修改状态则修改）
        /// 参数：实体对象
        /// </summary>
        public void Save(EntityData.His.EMRPAD.EConsultationData entity)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Returns nothing, so a caller cannot learn from this call whether the rules layer
                // inserted, updated or skipped the entity.
                rule.Save(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：保存一个实体对象（如果实体状态为空或对象不存在则不操作，如果状态为新增，则增加，为修改状态则修改）
        /// 参数：实体对象
        /// </summary>
        public void Save(EntityData.His.EMRPAD.EConsultationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The connection index is forwarded with the entity, so the choice between insert
                // and update is made against whichever connection the rules layer picks from it.
                rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：保存列表（如果实体状态为空或对象不存在则不操作，如果状态为新增，则增加，为修改状态则修改）
        /// 参数：实体列表
        /// </summary>
        public void Save(EntityList<EntityData.His.EMRPAD.EConsultationData> list)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Each entity's own state decides what happens to it in the rules layer; the
                // facade treats the list as one opaque argument.
                rule.Save(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：保存列表（如果实体状态为空或对象不存在则不操作，如果状态为新增，则增加，为修改状态则修改）
        /// 参数：实体列表
        /// </summary>
        public void Save(EntityList<EntityData.His.EMRPAD.EConsultationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Same list save with the connection index forwarded; per-entity outcomes are not
                // reported back through this method.
                rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：得到所有相应的实体对象集合
        /// 返回：相应的实体对象集合
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetAll()
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Returns every record through the rules layer's default connection; no filtering
                // or paging is applied here.
                return rule.GetAll();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：得到所有相应的实体对象集合
        /// 返回：相应的实体对象集合
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Forwards the index so that all records can be read from another connection
                // instead of the default one.
                return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：得到所有相应的实体对象集合
        /// 返回：相应的实体对象集合,如果isOrberBy为true,按照(primaryKeyValue) Desc排序
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // Overload choice matters: GetAll(true, "x") binds to this bool overload and
                // GetAll("col", "sql") binds to the orderBy/sqlText one; a null first argument can
                // only convert to string, so it selects the orderBy overload.
                return rule.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：得到所有相应的实体对象集合
        /// 返回：相应的实体对象集合,如果isOrberBy为true,按照(primaryKeyValue) Desc排序
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The bool, the context text and the index are passed through in that order,
                // without any change.
                return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：得到所有相应的实体对象集合
        /// 返回：相应的实体对象集合
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // orderBy and sqlText are raw strings; the facade neither checks them nor combines
                // them before forwarding.
                return rule.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 功能：得到所有相应的实体对象集合
        /// 返回：相应的实体对象集合
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The raw orderBy and sqlText strings are forwarded together with the connection
                // index.
                return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：得到查询相应的实体对象集合
        /// 参数：查询条件
        /// 返回：相应的实体对象集合
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> Get(string whereClause)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The whereClause text reaches the rules layer unchanged, with no validation at
                // this layer.
                return rule.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：得到查询相应的实体对象集合
        /// 参数：查询条件
        /// 返回：相应的实体对象集合
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // An empty or null whereClause is passed on as it is; nothing here substitutes a
                // default condition.
                return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：查询集合并排序
        /// 参数：1、查询条件 2、是否按照主键排序 3、上下文
        /// 返回：符合条件的实体类
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // As with GetAll, Get(w, true, ctx) chooses this overload and Get(w, "col", sql)
                // chooses the string one; null as the second argument selects the string overload.
                return rule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：查询集合并排序
        /// 参数：1、查询条件 2、是否按照主键排序 3、上下文
        /// 返回：符合条件的实体类
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：查询集合并排序
        /// 参数：1、查询条件 2、排序字段 3、查询sql
        /// 返回：符合条件的实体类
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // whereClause, orderBy and sqlText are forwarded as three separate strings; how
                // they are assembled is left to EConsultationRules.
                return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 功能：查询集合并排序
        /// 参数：1、查询条件 2、排序字段 3、查询sql
        /// 返回：符合条件的实体类
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // All four arguments, including the connection index, are forwarded without
                // change.
                return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：根据主键查询数据
        /// 参数:实体对象的主键
        /// </summary>
        public EntityData.His.EMRPAD.EConsultationData GetByPrimaryKey(int currentinhosmark,string doctorid,string inhosid,string padrecordno)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // No null check is applied to the result, so a missing record reaches the caller
                // in whatever form EConsultationRules returns it.
                return rule.GetByPrimaryKey(currentinhosmark,doctorid,inhosid,padrecordno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：根据主键查询数据
        /// 参数:实体对象的主键
        /// </summary>
		public EntityData.His.EMRPAD.EConsultationData GetByPrimaryKey(int currentinhosmark,string doctorid,string inhosid,string padrecordno, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The connection index follows the four key parts, so it selects where the key is
                // looked up.
                return rule.GetByPrimaryKey(currentinhosmark,doctorid,inhosid,padrecordno, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：根据主键查询数据
        /// 参数：sql语句模板，实体对象的主键
        /// </summary>
        public EntityData.His.EMRPAD.EConsultationData GetByPrimaryKey(int currentinhosmark,string doctorid,string inhosid,string padrecordno, string sqlText)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // A call with null as the fifth argument does not compile, because null converts
                // both to string sqlText and to int? otherConnectionStringIndex; cast it, e.g.
                // (string)null or (int?)null, to pick an overload.
                return rule.GetByPrimaryKey(currentinhosmark,doctorid,inhosid,padrecordno, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：根据主键查询数据
        /// 参数：sql语句模板，实体对象的主键
        /// </summary>
        public EntityData.His.EMRPAD.EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // This form combines a custom SQL template with a connection index, and both are
                // forwarded unchanged.
                return rule.GetByPrimaryKey(currentinhosmark, doctorid, inhosid, padrecordno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：获取会诊病人的信息
        /// 参数：otherConnectionStringIndex：因为会诊数据表放置在科室那边，所以需要把另一个数据库的连接传进后台来
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetConsultationPatientInfo(string doctorID, bool isChargeDoctor, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // isChargeDoctor is forwarded alongside doctorID; how it changes the lookup is
                // defined in EConsultationRules.
                return rule.GetConsultationPatientInfo(doctorID, isChargeDoctor, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：获取参与会诊的同事的信息（填充会诊医生明细后还有一个数据表）
        /// 参数：otherConnectionStringIndex：因为会诊数据表放置在科室那边，所以需要把另一个数据库的连接传进后台来
        /// </summary>
        public EntityList<EntityData.His.EMRPAD.EConsultationData> GetConsultDoctors(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The consultation is identified by inhosid plus inhostimes rather than by the
                // four-part key that Get and Delete use.
                return rule.GetConsultDoctors(inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：判断医生有没有参与会诊（1：参与；二：没有）
        /// 参数：otherConnectionStringIndex：因为会诊数据表放置在科室那边，所以需要把另一个数据库的连接传进后台来
        /// </summary>
        public int CanParticipateInConsultation(string inhosid, string doctorid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // The int answer comes back unchanged; there is no overload without the connection
                // index, so callers always supply one, even if it is null.
                return rule.CanParticipateInConsultation(inhosid, doctorid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：会诊结束将会诊医生剔除
        /// 参数：otherConnectionStringIndex：因为会诊数据表放置在科室那边，所以需要把另一个数据库的连接传进后台来
        /// </summary>
        public void RemoveDoctor(string doctorid, string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // doctorid comes first here, whereas CanParticipateInConsultation takes inhosid
                // first; both are strings, so a swap compiles without warning.
                rule.RemoveDoctor(doctorid, inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能：会诊完成后点结束标记
        /// 参数：otherConnectionStringIndex：因为会诊数据表放置在科室那边，所以需要把另一个数据库的连接传进后台来
        /// </summary>
        public void Over(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEConsultationRules rule = new EConsultationRules();
                // No doctor argument is taken, so this acts on the consultation identified by
                // inhosid and inhostimes as a whole, unlike RemoveDoctor, which targets one
                // doctorid.
                rule.Over(inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
