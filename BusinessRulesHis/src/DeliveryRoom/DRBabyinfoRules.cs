using System;
using System.Data;
using EntityDAO.His.DeliveryRoom;
using EntityData.His.DeliveryRoom;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// 婴儿表
    /// </summary>
    public class DRBabyinfoRules : BusinessRulesBase, IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules
    {
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, DRBabyinfoDAO, int> func)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                int result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (Exception sysEx)
            {
                tran.Rollback();
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 插入新的记录
        /// </summary>
		/// <param name="entity">Entity object. The entity object must be Common.DRBabyinfoData object.</param>
		/// <returns>调用被Insert方法插入的记录数</returns>
        public int Insert(DRBabyinfoData entity)
        {
            return this.Insert(entity, null);
        }
        /// <summary>
        /// 插入新的记录
        /// </summary>
        /// <param name="entity">Entity object. The entity object must be Common.DRBabyinfoData object.</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>调用被Insert方法插入的记录数</returns>
        public int Insert(DRBabyinfoData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 插入一个实体列表记录
        /// </summary>
        /// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        public void Insert(EntityList<DRBabyinfoData> list)
        {
            this.Insert(list, null);
        }
        /// <summary>
        /// 插入一个实体列表记录
        /// </summary>
        /// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Insert(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (DRBabyinfoData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }

        /// <summary>
        /// 插入新的记录
        /// </summary>
		/// <param name="entity">Entity object. The entity object must be DRBabyinfoData object.</param>
		/// <returns>调用被InsertPart方法插入的记录数</returns>
        public int InsertPart(DRBabyinfoData entity)
        {
            return this.Common(null, (data, dao) =>
            {
                int result = dao.InsertPart(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 修改状态
        /// </summary>
		/// <param name="entity">Entity object. The entity object must be DRBabyinfoData object.</param>
		/// <returns>调用被UpdateAuditState方法修改的记录数</returns>
        public int UpdateAuditState(DRBabyinfoData entity)
        {
            return this.Common(null, (data, dao) =>
            {
                int result = dao.UpdateAuditState(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="entity">Entity object. The entity object must be DRBabyinfoData object.</param>
        /// <returns>调用被Update方法修改的记录数</returns>
        public int Update(DRBabyinfoData entity)
        {
            return this.Update(entity, null);
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="entity">Entity object. The entity object must be DRBabyinfoData object.</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>调用被Update方法修改的记录数</returns>
        public int Update(DRBabyinfoData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                           {
                               int result = dao.Update(entity);
                               entity.AcceptChange();
                               return result;
                           });
        }

        /// <summary>
        /// 打印结果修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateCon(DRBabyinfoData entity)
        {
            return this.Common(null, (data, dao) =>
            {
                int result = dao.UpdateCon(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 修改一个实体列表记录
        /// </summary>
        /// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        public void Update(EntityList<DRBabyinfoData> list)
        {
            this.Update(list, null);
        }
        /// <summary>
        /// 修改一个实体列表记录
        /// </summary>
        /// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Update(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (DRBabyinfoData entity in list)
                        dao.Update(entity);
                    list.AcceptChange();
                    return 1;
                });
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>调用被Delete方法删除的记录数</returns>
        public int Delete(string babyid)
        {
            return this.Delete(babyid, null);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>调用被Delete方法删除的记录数</returns>
        public int Delete(string babyid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(babyid));
        }
        /// <summary>
        /// 删除
        /// </summary>
		/// <param name="entity">Entity object. The entity object must be Common.DRBabyinfoData object.</param>
        /// <returns>调用被Delete方法删除的记录数</returns>
        public int Delete(DRBabyinfoData entity)
        {
            return this.Delete(entity.Babyid);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">Entity object. The entity object must be Common.DRBabyinfoData object.</param>
        /// <returns>调用被Delete方法删除的记录数</returns>
        public int Delete(DRBabyinfoData entity, int? otherConnectionStringIndex)
        {
            int iResult = this.Delete(entity.Babyid, otherConnectionStringIndex);
            return iResult;
        }
        /// <summary>
        /// 删除一个实体列表中的数据
        /// </summary>
		/// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        public void Delete(EntityList<DRBabyinfoData> list)
        {
            this.Delete(list, null);
        }
        /// <summary>
        /// 删除一个实体列表中的数据
        /// </summary>
		/// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        public void Delete(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (DRBabyinfoData entity in list)
                {
                    dao.Delete(entity.Babyid);
                }
                return 1;
            });
        }
        /// <summary>
        /// 添加、修改或者删除单条记录
        /// </summary>
        /// <param name="entity">Entity object. The entity object must be Common.DRBabyinfoData object.</param>
        public void Save(DRBabyinfoData entity)
        {
            this.Save(entity, null);
        }
        /// <summary>
        /// 添加、修改或者删除单条记录
        /// </summary>
        /// <param name="entity">Entity object. The entity object must be Common.DRBabyinfoData object.</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(DRBabyinfoData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Babyid);
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 添加、修改或者删除EntityList中的所有记录
        /// </summary>
        /// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        public void Save(EntityList<DRBabyinfoData> list)
        {
            this.Save(list, null);
        }
        /// <summary>
        /// 添加、修改或者删除EntityList中的所有记录
        /// </summary>
        /// <param name="list">Entity list. The entities must be Common.DRBabyinfoData objects.</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (DRBabyinfoData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Babyid);
                            break;
                        default:
                            continue;
                    }
                }
                if (list.DeleteList != null)
                {
                    foreach (DRBabyinfoData entity in list.DeleteList)
                        dao.Delete(entity.Babyid);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 打印获取婴儿基本信息
        /// </summary>
        /// <param name="where">外部传入的带参数的查询条件语句</param>
        /// <returns></returns>
        public DataTable GetBabyInfoToPrint(string where)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                return dao.GetBabyInfoToPrint(where);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 打印获取婴儿列表基本信息
        /// </summary>
        /// <param name="where">外部传入的带参数的查询条件语句</param>
        /// <returns></returns>
        public DataTable GetBabyListList(string where)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                return dao.GetBabyListList(where);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 返回DRBabyinfo所有记录
        /// </summary>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> GetAll()
        {
            return this.GetAll(null, null, null);
        }
        /// <summary>
        /// 返回DRBabyinfo所有记录
        /// </summary>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 返回DRBabyinfo所有记录
        /// </summary>
		/// <param name="isOrderBy">Create query condition that contain "order by" statement, it must be true.</param>
		/// <param name="context">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }
            else
            {
                return this.GetAll(null, context, null);
            }
        }
        /// <summary>
        /// 返回DRBabyinfo所有记录
        /// </summary>
        /// <param name="isOrderBy">Create query condition that contain "order by" statement, it must be true.</param>
        /// <param name="context">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }
        /// <summary>
        /// 返回DRBabyinfo所有记录
        /// </summary>
		/// <param name="orderBy">Order by clause</param>
		/// <param name="sqlText">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 返回DRBabyinfo所有记录
        /// </summary>
		/// <param name="orderBy">Order by clause</param>
		/// <param name="sqlText">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception exSys)
            {
                throw new LogonException(exSys.Message, exSys);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 返回带查询条件的记录
        /// </summary>
		/// <param name="whereClause">Where clause</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 返回带查询条件的记录
        /// </summary>
		/// <param name="whereClause">Where clause</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 返回带查询条件的记录
        /// </summary>
		/// <param name="whereClause">Where clause</param>
		/// <param name="isOrderBy">Create query condition that contain "order by" statement, it must be true.</param>
		/// <param name="context">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }
            else
            {
                return this.Get(whereClause, null, context, null);
            }
        }
        /// <summary>
        /// 返回带查询条件的记录
        /// </summary>
		/// <param name="whereClause">Where clause</param>
		/// <param name="isOrderBy">Create query condition that contain "order by" statement, it must be true.</param>
		/// <param name="context">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }
        /// <summary>
        /// 返回带查询条件的记录
        /// </summary>
		/// <param name="whereClause">Where clause</param>
		/// <param name="orderBy">Order by clause</param>
		/// <param name="sqlText">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null); 
        }
        /// <summary>
        /// 返回带查询条件的记录
        /// </summary>
		/// <param name="whereClause">Where clause</param>
		/// <param name="orderBy">Order by clause</param>
		/// <param name="sqlText">Other String in Select Statement</param>
        /// <returns>列表集EntityList object</returns>
        public EntityList<DRBabyinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exSys)
            {
                throw new LogonException(exSys.Message, exSys);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按照查询条件，返回婴儿ID号
        /// </summary>
        /// <param name="where">外部传入的带参数的查询条件语句</param>
        /// <returns></returns>
        public string GetBabyIdByWhere(string where)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                return dao.GetBabyIdByWhere(where);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 返回DRBabyinfoData记录
        /// </summary>
		/// <param name="babyid">婴儿编号</param>
        /// <returns></returns>
        public DRBabyinfoData GetByPrimaryKey(string babyid)
        {
            return this.GetByPrimaryKey(babyid, null, null);
        }
        /// <summary>
        /// 返回DRBabyinfoData记录
        /// </summary>
		/// <param name="babyid">婴儿编号</param>
        /// <returns></returns>
        public DRBabyinfoData GetByPrimaryKey(string babyid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(babyid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 返回DRBabyinfoData记录
        /// </summary>
		/// <param name="babyid">婴儿编号</param>
		/// <param name="sqlText">Other String in Select Statement</param>
        /// <returns></returns>
        public DRBabyinfoData GetByPrimaryKey(string babyid, string sqlText)
        {
            return this.GetByPrimaryKey(babyid, sqlText, null);
        }
        /// <summary>
        /// 返回DRBabyinfoData记录
        /// </summary>
		/// <param name="babyid">婴儿编号</param>
		/// <param name="sqlText">Other String in Select Statement</param>
        /// <returns></returns>
        public DRBabyinfoData GetByPrimaryKey(string babyid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                return dao.GetByPrimaryKey(babyid, sqlText);
            }
            catch (Exception exSys)
            {
                throw new LogonException(exSys.Message, exSys);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据where条件返回假空、实空
        /// </summary>
        /// <param name="where">条件语句</param>
        /// <returns></returns>
        public String GetAuditStateByWhere(String where)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                return dao.GetAuditStateByWhere(where);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据分娩登记ID获得婴儿列表
        /// </summary>
        /// <param name="childbirthid">分娩登记ID号</param>
        /// <returns></returns>
        public DataSet GetBabyInfoByChildBirthID(string childbirthid)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                DRBabyinfoDAO dao = new DRBabyinfoDAO(data);
                DataSet dataset = dao.GetBabyInfoByChildBirthID(childbirthid);
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
