/*
 * Provides insert, update, delete, save and query operations for clinical pathway records, each
 * running against a data access object picked by an optional connection string index. Every write
 * goes through Common, which opens the connection, starts one transaction, hands the open data
 * access and a path DAO to a lambda, then commits or rolls back and closes. Because the lambda
 * receives the same data access, the composite insert and the cascading delete can build DAOs for
 * related tables that join the same transaction. Overloads without an index pass null through, and
 * query methods open and close a connection without a transaction.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityDAO.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Business Rules for CPClinicalpath.
    /// </summary>
    public class CPClinicalpathRules : BusinessRulesBase, IBusinessRules.His.ClinicalPathway.ICPClinicalpathRules
    {

        #region Methods


        /// <summary>
        /// Runs func inside a single transaction and returns its int after a successful commit. Any
        /// exception from the DAO or lambda triggers Rollback and is rethrown as LogonException,
        /// carrying the original message and the original as inner exception. The finally block
        /// closes the connection on both paths.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess,CPClinicalpathDAO,int> func)
        {
            IDataAccess data;

            data = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex);
            // Open and Begin run before the try block, so an exception from either propagates as
            // is, without Rollback, wrapping or Close.
            data.Open();
            SingleTransaction st = new SingleTransaction(data);

            st.Begin();
            try
            {
                CPClinicalpathDAO dao = new CPClinicalpathDAO(data);

                // The lambda must finish all its writes before returning, since Commit happens
                // only after it returns.
                int result = func(data,dao);

                st.Commit();

                return result;
            }
            catch (Exception e)
            {
                st.Rollback();

                // Callers that need the underlying database error must read InnerException,
                // because every failure surfaces as this one type.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        public int Insert(CPClinicalpathData entity)            
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        public int Insert(CPClinicalpathData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,(data,dao)=>{
            
                int result = dao.Insert(entity);

                // AcceptChange runs only if dao.Insert returned without throwing, and it runs
                // before Common commits.
                entity.AcceptChange();

                return result;
            });
        }

        /// <summary>
        /// 插入列表
        /// </summary>
        public void Insert(EntityList<CPClinicalpathData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 插入列表
        /// </summary>
        public void Insert(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex)
        {
            // All items are inserted in one transaction, so a failure on any item rolls back the
            // items already inserted.
            Common(otherConnectionStringIndex,(data,dao)=>{

                foreach (CPClinicalpathData item in list)
                {
                    dao.Insert(item);
                }

                list.AcceptChange();

                // The constant 1 only satisfies Common's int return type; this overload is void
                // and discards it.
                return 1;
            });
        }

        //插入临床路径信息
        public void Insert(CPClinicalpathData cpdata, EntityList<CPConditioninfoData> conditionList, EntityList<CPDischargestandardData> dischargestandarList, EntityList<CPPathscheduleData> scheduleList, EntityList<CPPathformdoctorData> formdoctorList, EntityList<CPDoctorcorrespondenceData> correspondenceList, EntityList<CPClinicaltypeData> typeList)
        {
            // Always uses a null connection index, and every child DAO below shares data, so the
            // path row and all child rows commit or roll back together.
            Common(null, (data,dao) => {

                // 添加临床路径基本信息
                cpdata.Createtime = DateTime.Now;
                // The path row is inserted before any of its child rows, and Createtime is
                // overwritten with the current time just before this.
                dao.Insert(cpdata);

                CPConditioninfoDAO conditionDao = new CPConditioninfoDAO(data);
                
                // Each child list must be non-null: a null list throws inside the lambda, which
                // rolls back the path row and any rows already written. No AcceptChange is called
                // on any entity or list in this method.
                conditionList.ForEach(o => conditionDao.Insert(o));

                //入出要求
                CPDischargestandardDAO dischargestandDao = new CPDischargestandardDAO(data);
                dischargestandarList.ForEach(o=> dischargestandDao.Insert(o));

                CPPathscheduleDAO scheduleDao = new CPPathscheduleDAO(data);
                scheduleList.ForEach(o => scheduleDao.Insert(o));

                CPPathformdoctorDAO formdoctorDao = new CPPathformdoctorDAO(data);
                formdoctorList.ForEach(o => formdoctorDao.Insert(o));

                CPDoctorcorrespondenceDAO correspondenceDao = new CPDoctorcorrespondenceDAO(data);
                correspondenceList.ForEach(o => correspondenceDao.Insert(o));

                CPClinicaltypeDAO typeDao = new CPClinicaltypeDAO(data);
                typeList.ForEach(o=> typeDao.Insert(o));

                return 1;
            });        
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int Update(CPClinicalpathData entity)     
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int Update(CPClinicalpathData entity, int? otherConnectionStringIndex)     
        {
        
            return Common(otherConnectionStringIndex,(data,dao)=>{

                // Returns whatever dao.Update returns, and AcceptChange runs only when that call
                // did not throw.
                int result = dao.Update(entity);

                entity.AcceptChange();

                return result;
            });
        }

        public void Update(EntityList<CPClinicalpathData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex)
        {
        
            // Updates every item regardless of its EditState, then accepts changes on the whole
            // list after the last update.
            Common(otherConnectionStringIndex,(data,dao)=>{
                foreach (var item in list)
                {
                    dao.Update(item);
                }

                list.AcceptChange();

                return 1;
            });            
        }


        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(string  clinicalpathid)
        {
            return Delete(clinicalpathid, null);
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(string clinicalpathid, int? otherConnectionStringIndex)
        {
            // Child rows in the six related tables are removed by path id before the path row
            // itself, all within the same transaction.
            return Common(otherConnectionStringIndex,(data,dao)=>{

                CPDoctorcorrespondenceDAO correspondenceDao = new CPDoctorcorrespondenceDAO(data);
                correspondenceDao.DeletePath(clinicalpathid);

                CPPathformdoctorDAO formdoctorDao = new CPPathformdoctorDAO(data);
                formdoctorDao.DeletePath(clinicalpathid);

                CPPathscheduleDAO scheduleDao = new CPPathscheduleDAO(data);
                scheduleDao.DeletePath(clinicalpathid);

                CPDischargestandardDAO dischargestandDao = new CPDischargestandardDAO(data);
                dischargestandDao.DeletePath(clinicalpathid);

                CPConditioninfoDAO conditionDao = new CPConditioninfoDAO(data);
                conditionDao.DeletePath(clinicalpathid);

                CPClinicaltypeDAO typeDao = new CPClinicaltypeDAO(data);
                typeDao.DeletePath(clinicalpathid);

                // The returned value is only the path-table delete result; the child DeletePath
                // results are not counted.
                return dao.Delete(clinicalpathid);
            });
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(CPClinicalpathData entity)
        {
            // Only the entity's Clinicalpathid is used, so the cascading delete runs, and the
            // entity's own change state is not accepted.
            return Delete(entity.Clinicalpathid);
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(CPClinicalpathData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Clinicalpathid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<CPClinicalpathData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex)
        {
            // For each item this deletes only the path row through dao.Delete; the child-table
            // DeletePath calls made by the single-id Delete are not made here, and the list is not
            // accepted.
            Common(otherConnectionStringIndex,(data,dao)=>{

                foreach (var item in list)
                {
                    dao.Delete(item.Clinicalpathid);
                }

                return 1;
            });            
        }

        /// <summary>
        /// 保存一条记录
        /// <para>EditState == Added 调用Insert</para>
        /// <para>EditState == Modified 调用Update</para>
        /// <para>EditState == Deleted 调用Delete</para>
        /// <para>EditState == UnChanged 不执行任何处理</para>
        /// <para>执行结束后调用AcceptChange方法</para>
        /// </summary>
        public void Save(CPClinicalpathData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存一条记录
        /// <para>EditState == Added 调用Insert</para>
        /// <para>EditState == Modified 调用Update</para>
        /// <para>EditState == Deleted 调用Delete</para>
        /// <para>EditState == UnChanged 不执行任何处理</para>
        /// <para>执行结束后调用AcceptChange方法</para>
        /// </summary>
        public void Save(CPClinicalpathData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data,dao)=>{

                // Added inserts, Modified updates and Deleted removes only the path row by id,
                // without the child-table cleanup done by Delete.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Clinicalpathid);
                        break;
                    default:
                        // Any other state returns early, so AcceptChange is skipped and nothing is
                        // written; the transaction still commits empty.
                        return 1;
                }

                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 保存一个列表的数据
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<CPClinicalpathData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存一个列表的数据
        /// </summary>
        /// <param name="list"></param>       
        public void Save(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex)
        {
            // Rows that were removed from the list are deleted first, then each remaining item is
            // handled by its EditState, all in one transaction.
            Common(otherConnectionStringIndex,(data,dao)=>{
                // 处理已经移除的项
                if (list.DeleteList != null)
                {
                    // DeleteList is skipped entirely when null; each removed row is deleted by id
                    // from the path table only.
                    foreach (CPClinicalpathData item in list.DeleteList)
                    {
                        dao.Delete(item.Clinicalpathid);
                    }
                }

                foreach (CPClinicalpathData item in list)
                {
                    // Items whose state is none of the three listed fall through the switch
                    // without any database call.
                    switch (item.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(item);
                            break;
                        case EntityState.Added:
                            dao.Insert(item);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(item.Clinicalpathid);
                            break;
                    }
                }

                // AcceptChange on the list runs only after every delete, update and insert
                // succeeded.
                list.AcceptChange();

                return 1;
            });
        }

        #endregion        

        #region Query Methods

        /// <summary>
        /// 获取表的所有记录
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll()
        {
            // Passing null for both orderBy and sqlText leaves the query shape to the DAO's
            // defaults.
            return GetAll(null,  null, null);
        }


        /// <summary>
        /// 获取表的所有记录
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// 获取表的所有记录
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills: for example GetAll(true, "x") becomes
            // GetAll("x", null, null), while GetAll(false, "x") becomes GetAll(null, "x", null).
            if (isOrderBy)
            {
                return GetAll(context,  null, null);
            }
            else
            {
                return GetAll(null,  context, null);
            }
        }

        /// <summary>
        /// 获取表的所有记录
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as above, with the connection index passed through unchanged.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }


        /// <summary>
        /// 获取表的所有记录
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取表的所有记录
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction: open, query through a new DAO, wrap any exception in
            // LogonException, and close in finally.
            IDataAccess data;

            data = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex);
            data.Open();
            try
            {
                CPClinicalpathDAO dao = new CPClinicalpathDAO(data);
                // The DAO builds the result list before the finally block closes the connection,
                // so the returned list does not rely on the open connection.
                return dao.GetAll(orderBy,sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取满足条件的记录
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause)
        {
            return Get(whereClause,null, null,null);
        }

        /// <summary>
        /// 获取满足条件的记录
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取满足条件的记录
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Routes context into either the orderBy or the sqlText argument, keeping whereClause
            // in place; Get("c", false, "s") becomes Get("c", null, "s", null).
            if (isOrderBy)
            {
                return Get(whereClause, context,null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        /// <summary>
        /// 获取满足条件的记录
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as above, with the connection index passed through unchanged.
            if (isOrderBy)
            {
                return Get(whereClause, context,null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 获取满足条件的记录
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }



        /// <summary>
        /// 获取满足条件的记录
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data;

            data = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex);
            data.Open();
            try
            {
                CPClinicalpathDAO dao = new CPClinicalpathDAO(data);
                // whereClause, orderBy and sqlText are handed to the DAO as given, with no checks
                // or changes here.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 根据主键获得一条记录
        /// </summary>
        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid)
        {
            // The cast sets the sqlText argument's type to string so this call resolves to the
            // overload taking both sqlText and the connection index.
            return GetByPrimaryKey(clinicalpathid, (string)null, null);
        }

        /// <summary>
        /// 根据主键获得一条记录
        /// </summary>
        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid, int? otherConnectionStringIndex)
        {
            // Forwards with a null sqlText, keeping the caller's connection index.
            return GetByPrimaryKey(clinicalpathid, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键获得一条记录
        /// </summary>
        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid, string sqlText)
        {
            return GetByPrimaryKey(clinicalpathid, sqlText, null);
        }

        /// <summary>
        /// 根据主键获得一条记录
        /// </summary>
        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data;

            data = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex);
            data.Open();
            try
            {
                CPClinicalpathDAO dao = new CPClinicalpathDAO(data);
                // The result is whatever the DAO returns for this key; no null or not-found
                // handling happens at this level.
                return dao.GetByPrimaryKey(clinicalpathid,sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion


    }

}
