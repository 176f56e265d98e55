/*
 * Exposes insert, update, delete, save and query operations on exam registration entities. Every
 * method builds a new NNexamregistrationRules object, passes its arguments on unchanged and
 * returns whatever the rules layer returns. Insert, Update, Delete, Save, GetAll, Get and
 * GetByPrimaryKey each come in pairs, one form without and one with a nullable connection index,
 * and the four write operations also have a batch form that takes an EntityList. The class
 * declares no fields, so calls share no state and need no particular order. Failures leave in
 * three ways: most methods rewrap them as LogonException, GetDataFill through GetData rewrap them
 * as plain Exception, and FindNurse and FindNurseMX let them pass unwrapped.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Nurse
{
    /// <summary>
    /// [检查登记表]的业务外观
    /// </summary>
    public class NNexamregistrationFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        #region 自定义业务外观

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">检查登记表实体</param>
        public int Insert(EntityData.His.Nurse.NNexamregistrationData entity)
        {
            // Methods in this facade are typed against the INNexamregistrationRules interface
            // while still constructing the concrete NNexamregistrationRules each time.
            try
            {
                // The rules object is built inside the try block, so a failure in its constructor
                // is caught and rewrapped as well, not just a failure of the call. Typing the
                // local as the interface means only members declared on INNexamregistrationRules
                // can be called through it.
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Returns the rules layer's int result unchanged.
                return rule.Insert(entity);
            }
            catch (Exception ex)
            {
                // The new exception copies ex.Message and keeps ex as InnerException. The catch
                // takes every Exception, including a LogonException thrown lower down, so callers
                // may have to follow InnerException more than once to reach the first failure.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">检查登记表实体</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public int Insert(EntityData.His.Nurse.NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            // A null otherConnectionStringIndex is passed on as is; how null selects a connection
            // is decided below this layer.
            try
            {
                // A fresh rules object per call means two calls running at the same time never
                // share a rules instance through this facade.
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // The int is returned exactly as received; this layer does not test it for zero or
                // negative values before handing it back.
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="list">检查登记表实体集</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list)
        {
            // The batch overloads return nothing, so the caller gets no count back; any failure
            // still arrives as LogonException.
            try
            {
                // A null or empty list is handed to the rules layer unchanged; this facade checks
                // neither the count nor null before the call.
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                rule.Insert(list);
            }
            catch (Exception ex)
            {
                // A failure partway through a batch reaches the caller as one exception. Whether
                // earlier items in the list were already written is decided by the rules layer,
                // not here.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="list">检查登记表实体集</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // One connection index covers the whole list; there is no way to send individual
                // items to different connections through this overload.
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">检查登记表实体</param> 
        public int Update(EntityData.His.Nurse.NNexamregistrationData entity)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Mirrors Insert: one entity goes in and the rules layer's int comes back
                // unchanged, with no check that any row was affected.
                return rule.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">检查登记表实体</param> 
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public int Update(EntityData.His.Nurse.NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // A caller that wants the default connection can call the one-argument Update
                // instead of passing null here; whether the two behave alike is decided by the
                // rules layer.
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="list">检查登记表实体集</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Every entity in the list goes to one rules call. Nothing here filters out
                // unchanged or duplicate entries first.
                rule.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="list">检查登记表实体集</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // As with the other batch overloads, the caller gets no count back, only success
                // or this LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="examregistrationid">检查登记表主键</param>
        public int Delete(string examregistrationid)
        {
            // Deletes by key string; the entity overloads below delete from a full entity instead.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // A null or empty key string is forwarded as is; what such a key matches or
                // deletes is decided below this facade.
                return rule.Delete(examregistrationid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="examregistrationid">检查登记表主键</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public int Delete(string examregistrationid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // With a string variable as the first argument, Delete(id, null) binds here, and
                // with an entity variable it binds to the entity overload below. The static type
                // of the first argument therefore chooses between key-based and entity-based
                // deletion.
                return rule.Delete(examregistrationid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">检查登记表实体</param> 
        public int Delete(EntityData.His.Nurse.NNexamregistrationData entity)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // The whole entity is handed over; which of its values identify the row to remove
                // is decided by the rules layer.
                return rule.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">检查登记表实体</param> 
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public int Delete(EntityData.His.Nurse.NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // The int returned for an entity-based delete comes from the rules layer
                // unchanged, like the key-based overloads above.
                return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list">检查登记表实体集</param> 
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // A null or empty list is forwarded without a check, and there is no return value
                // from which a caller could tell how many rows went.
                rule.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list">检查登记表实体集</param> 
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity">检查登记表实体</param> 
        public void Save(EntityData.His.Nurse.NNexamregistrationData entity)
        {
            // Save returns nothing, unlike Insert and Update, which return the rules layer's int.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // The caller cannot tell from this method whether the entity was inserted or
                // updated; that choice, if any, is made by the rules layer.
                rule.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity">检查登记表实体</param> 
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public void Save(EntityData.His.Nurse.NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Errors here surface as LogonException just as for Insert and Update, so one
                // catch path covers all the write operations.
                rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量保存
        /// </summary>
        /// <param name="list">检查登记表实体集</param> 
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Batch save forwards the list in one call; the order in which items are applied
                // is whatever the rules layer does with the list.
                rule.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量保存
        /// </summary>
        /// <param name="list">检查登记表实体集</param> 
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // The connection index applies to the whole batch, as in the other batch
                // overloads.
                rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //获取数据
        public DataSet GetDataFill(string codeno)
        {
            // This group, from GetDataFill through GetData, uses the concrete rules type directly
            // and rethrows as a plain Exception that keeps the original as InnerException, not as
            // LogonException.
            try
            {
                BusinessRules.His.Nurse.NNexamregistrationRules rules = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // codeno is forwarded unchanged. The result is a DataSet, so the caller reads the
                // values it needs out of its tables.
                return rules.GetDataFill(codeno);
            }
            catch (Exception ex)
            {
                // A caller that catches only LogonException will not catch failures from this
                // group, because the thrown type here is plain Exception.
                throw new Exception(ex.Message, ex);
            }
        }

        //获取ID
        public DataSet GetID(string codeno)
        {
            try
            {
                BusinessRules.His.Nurse.NNexamregistrationRules rules = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Although the method returns an ID, it returns a DataSet rather than a scalar, so
                // the caller must pull the value out of a table row.
                return rules.GetID(codeno);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        //获取userid
        public DataSet GetUserID(string userid)
        {
            try
            {
                BusinessRules.His.Nurse.NNexamregistrationRules rules = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // The userid string goes to the rules layer exactly as given, with no trimming or
                // empty check.
                return rules.GetUserID(userid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        //填充下拉框
        public DataSet GetFill(string SysID)
        {
            try
            {

                // The SysID value is passed on unchanged to fill a drop-down list.
                BusinessRules.His.Nurse.NNexamregistrationRules rules = new BusinessRules.His.Nurse.NNexamregistrationRules();
                return rules.GetFill(SysID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        //取出登记数据
        public DataSet GetData()
        {
            try
            {

                BusinessRules.His.Nurse.NNexamregistrationRules rules = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // This method takes no filter arguments, so which registration rows come back is
                // fixed entirely by the rules layer.
                return rules.GetData();
            }
            catch (Exception ex)
            {
                // The original exception survives as InnerException, but the stack trace of the
                // thrown exception starts in this method.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找所有护士
        /// </summary>
        public DataSet FindNurse(object officeid)
        {
            // FindNurse and FindNurseMX have no try block, so exceptions from the rules layer
            // reach the caller in their original type, not wrapped.
            BusinessRules.His.Nurse.NNexamregistrationRules rules = new BusinessRules.His.Nurse.NNexamregistrationRules();
            // officeid is typed object, so any value, null included, compiles here and reaches the
            // rules layer without a conversion.
            return rules.FindNurse(officeid);
        }

        /// <summary>
        /// 查找所有护士名字
        /// </summary>
        public DataSet FindNurseMX(string officename)
        {
            BusinessRules.His.Nurse.NNexamregistrationRules rules = new BusinessRules.His.Nurse.NNexamregistrationRules();
            // This method takes an office name string where FindNurse takes an object id. Errors
            // from either reach the caller in their original type.
            return rules.FindNurseMX(officename);
        }

        #endregion

        #region 系统自动生成的

        #region 获得全部检查登记表实体
        /// <summary>
        /// 获得全部检查登记表实体
        /// </summary>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> GetAll()
        {
            // The GetAll overloads differ only in what they forward: optional ordering, text and
            // connection index; all are passed on without checks.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // With no filter, ordering or connection argument, this is the plain form; every
                // other GetAll overload adds arguments to it.
                return rule.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得全部检查登记表实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // GetAll(null) binds to this overload, since it is the only GetAll with a single
                // parameter.
                return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得全部检查登记表实体(高速)
        /// </summary>
        /// <param name="isOrderBy">是否使用排序</param>
        /// <param name="context">实体化文本</param>
        /// <returns>检查登记表实体结果集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy and context are passed through as is, with no validation here.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                return rule.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                // Failures from the generated GetAll and Get members arrive as LogonException, so
                // a caller that also uses GetDataFill needs a second catch path for plain
                // Exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得全部检查登记表实体(高速)
        /// </summary>
        /// <param name="isOrderBy">是否使用排序</param>
        /// <param name="context">实体化文本</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体结果集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // All three arguments go on together with no check, so a null context or null
                // index reaches the rules layer as is.
                return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得全部检查登记表实体
        /// </summary>
        /// <param name="orderBy">排序依据</param>
        /// <param name="sqlText">SQL文本语句</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> GetAll(string orderBy, string sqlText)
        {
            // orderBy and sqlText are raw text handed to the rules layer with no checks in this
            // facade.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // GetAll(null, null) binds to this overload, because null cannot convert to the
                // bool of GetAll(bool, string). GetAll(false, null) binds to that overload
                // instead.
                return rule.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得全部检查登记表实体
        /// </summary>
        /// <param name="orderBy">排序依据</param>
        /// <param name="sqlText">SQL文本语句</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // GetAll(null, null, null) also binds here, because the bool form cannot take a
                // null first argument.
                return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 按照摘要获取检查登记表实体集
        /// <summary>
        /// 按照摘要获取检查登记表实体集
        /// </summary>
        /// <param name="whereClause">摘要信息文本</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> Get(string whereClause)
        {
            // whereClause is raw text forwarded as is, so its content and escaping are the
            // caller's responsibility.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // A null or empty whereClause is forwarded unchanged; how the rules layer treats
                // it is not decided here.
                return rule.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照摘要获取检查登记表实体集
        /// </summary>
        /// <param name="whereClause">摘要信息文本</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Get(w, null) binds here, because the only two-argument Get takes an int? as its
                // second parameter.
                return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照摘要获取检查登记表实体集(高速)
        /// </summary>
        /// <param name="whereClause">摘要信息</param>
        /// <param name="isOrderBy">是否使用排序</param>
        /// <param name="context">实体化文本</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Get(w, true, ctx) binds here, and Get(w, "x", ctx) binds to the string-ordering
                // overload below, so the type of the middle argument chooses between them.
                return rule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照摘要获取检查登记表实体集(高速)
        /// </summary>
        /// <param name="whereClause">摘要信息</param>
        /// <param name="isOrderBy">是否使用排序</param>
        /// <param name="context">实体化文本</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // whereClause, isOrderBy, context and the index are all passed on together; none
                // is checked or combined in this facade.
                return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照摘要获取检查登记表实体集
        /// </summary>
        /// <param name="whereClause">摘要信息文本</param>
        /// <param name="orderBy">排序依据</param>
        /// <param name="sqlText">SQL文本语句</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Get(w, null, null) binds here, not to Get(string, bool, string), because null
                // cannot become a bool.
                return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照摘要获取检查登记表实体集
        /// </summary>
        /// <param name="whereClause">摘要信息文本</param>
        /// <param name="orderBy">排序依据</param>
        /// <param name="sqlText">SQL文本语句</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体集</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Nurse.NNexamregistrationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Get(w, null, null, null) binds here for the same reason: the four-argument bool
                // form rejects a null second argument.
                return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 按主键获取检查登记表实体

        /// <summary>
        /// 按主键获取检查登记表实体
        /// </summary>
        /// <param name="examregistrationid">检查登记表主键</param>
        /// <returns>检查登记表实体</returns>
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid)
        {
            // Returns a single entity; what comes back when no row matches is decided by the rules
            // layer.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // A null or empty key is forwarded as is; the facade adds no lookup of its own and
                // returns the rules layer's entity unchanged.
                return rule.GetByPrimaryKey(examregistrationid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取检查登记表实体
        /// </summary>
        /// <param name="examregistrationid">检查登记表主键</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体</returns>
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // GetByPrimaryKey(id, null) with a literal null does not compile, because this
                // overload (int?) and GetByPrimaryKey(string, string) both accept null and neither
                // conversion is better. A caller must write (int?)null or (string)null to choose
                // one.
                return rule.GetByPrimaryKey(examregistrationid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取检查登记表实体
        /// </summary>
        /// <param name="sqlText">SQL文本语句</param>
        /// <param name="examregistrationid">检查登记表主键</param>
        /// <returns>检查登记表实体</returns>
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, string sqlText)
        {
            // In this overload the key comes first and sqlText second, the reverse of the order in
            // the param tags above.
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // With a string variable as the second argument, the call binds here, and with an
                // int? variable it binds to the overload above.
                return rule.GetByPrimaryKey(examregistrationid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取检查登记表实体
        /// </summary>
        /// <param name="sqlText">SQL文本语句</param>
        /// <param name="examregistrationid">检查登记表主键</param>
        /// <param name="otherConnectionStringIndex">其他数据库连接标识</param>
        /// <returns>检查登记表实体</returns>
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Nurse.INNexamregistrationRules rule = new BusinessRules.His.Nurse.NNexamregistrationRules();
                // Key, SQL text and connection index are forwarded in the order of this method's
                // parameters.
                return rule.GetByPrimaryKey(examregistrationid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // Like every generated member in this class, failures leave only as
                // LogonException, with the original kept as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #endregion
    }
}
