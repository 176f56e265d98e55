/*
 * Handles operator rows together with their office links (table T_OFFICEATTACH) and per-operator
 * data permissions, and offers many single-query lookups. Each write method builds its DAOs
 * (OperatorDAO, OfficeAttachDAO, OperDataPrivDAO, RoleDataPrivDAO) on one connection and wraps
 * their calls in one SingleTransaction. insertEntity gives each added operator a generated id,
 * moves its office links to that id and copies the permission rows of its role. updateEntity
 * clears the stored links and permissions of deleted operators before writing the operator table.
 * Each lookup opens its own connection, calls one OperatorDAO method and closes in finally.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;

using Sylatro.Data;
using System.Collections;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 操作员基础表的表示逻辑层
    /// </summary>
    public class OperatorRules
    {
        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="entityData">操作员基础表和操作员数据权限表的DataSet</param>

        public void insertEntity(System.Data.DataSet entityData)
        {
         
            EntityData.His.Common.OperDataPrivData operDataPriv = null;
            // Reloaded for every added operator from that row's ROLEID, so operators with
            // different roles each copy their own role's rows.
            EntityData.His.Common.RoleDataPrivData roleDataPriv;


            // The DAOs are created before the try and share the connection on which the
            // transaction is begun next, so their later calls are covered by the same commit or
            // rollback.
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            EntityDAO.His.Common.OperDataPrivDAO operDataPrivDao = new OperDataPrivDAO(CurAccess);
            EntityDAO.His.Common.OfficeAttachDAO officeAttachDao = new OfficeAttachDAO(CurAccess);
            EntityDAO.His.Common.RoleDataPrivDAO roleDataPrivDao = new RoleDataPrivDAO(CurAccess);
            SingleTransaction trans = new SingleTransaction(CurAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);

                
                // Holds the generated OPERATORID of the current added row.
                string newRoleId; 
                //产生OPERATORID
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only Added rows of Tables[0] are given a new id. Rows in any other state
                    // reach OperatorDao.updateEntity untouched by this loop.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // For example, a returned "12" is padded to "0012", which then replaces
                        // the row's temporary OPERATORID.
                        newRoleId = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(CurAccess, "T_OPERATOR");
                        newRoleId = newRoleId.PadLeft(4, '0');
                        // The temporary id is read before the overwrite on the next line, because
                        // after it the link rows could no longer be matched to this operator.
                        string oldOperatorId = dr["OPERATORID"].ToString();
                        dr["OPERATORID"] = newRoleId;
                        // Each office link row that carries this operator's temporary id gets its
                        // new id, so with several added operators each keeps its own links.
                        foreach (DataRow drOfficeAttach in entityData.Tables["T_OFFICEATTACH"].Rows)
                        {
                            if (drOfficeAttach["OPERATORID"].ToString() == oldOperatorId)
                                drOfficeAttach["OPERATORID"] = newRoleId;
                           
                        }
                        //操作员权限表中生成数据
                        roleDataPriv = (EntityData.His.Common.RoleDataPrivData)roleDataPrivDao.FindARoleDataPriv(dr["ROLEID"].ToString());
                        // Loads the permission rows already stored under the first new id, once.
                        // The role's rows of every added operator are appended to this one set, so
                        // it must exist before the copy loop.
                        if (operDataPriv == null)
                            operDataPriv = (EntityData.His.Common.OperDataPrivData)operDataPrivDao.FindAOperDataPriv(newRoleId);
                        // For example, a role with 3 permission rows and two added operators of
                        // that role, given ids 0012 and 0013, leave 6 new rows in operDataPriv,
                        // three per id.
                        foreach (DataRow curRow in roleDataPriv.Tables[0].Rows)
                        {
                            // NewRow uses the schema of operDataPriv's first table. The row joins
                            // that table only at Rows.Add, which gives it the Added state.
                            DataRow addRow = operDataPriv.Tables[0].NewRow();
                            addRow["OPERATORID"] = newRoleId;
                            addRow["PRIVID"] = curRow["PRIVID"];
                            addRow["PRIVVALUE"] = curRow["PRIVVALUE"];
                            operDataPriv.Tables[0].Rows.Add(addRow);
                        }

                    }
                }

                // Operators are written after the id loop, so each added row already carries its
                // generated OPERATORID.
                OperatorDao.updateEntity(entityData);
                // operDataPriv holds the new permissions of every added operator, in the order
                // the operators were added; only those added rows are written.
                operDataPrivDao.updateEntity(operDataPriv);
                // A DataTable can belong to only one DataSet, so the link table is copied, with
                // its rows and their states, into a new set before it goes to the office DAO.
                DataSet officeAttchData=new DataSet();
                // The copy is taken after the id loop, so it already holds the rewritten
                // OPERATORID values. A set without a T_OFFICEATTACH table fails by this point at
                // the latest, inside the try, and the insert is rolled back.
                officeAttchData.Tables.Add(entityData.Tables["T_OFFICEATTACH"].Copy());
                    
                officeAttachDao.insertEntity(officeAttchData);
               
                // Reached only when the operator, permission and link writes have all returned.
                // Any throw before this goes to the catch, which rolls back the transaction.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                // As in every write here, the original exception is kept as the inner exception of
                // the LogonException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }

        }		
		
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">操作员基础表和操作员数据权限表的DataSet</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // Assigned anew for each deleted operator, and each time it holds only that operator's
            // stored permission rows.
            EntityData.His.Common.OperDataPrivData operDataPriv ;
           
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            EntityDAO.His.Common.OperDataPrivDAO operDataPrivDao = new OperDataPrivDAO(CurAccess);
            EntityDAO.His.Common.OfficeAttachDAO officeAttachDao = new OfficeAttachDAO(CurAccess);
            SingleTransaction trans = new SingleTransaction(CurAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                string operatorId;
                bool officeAttachSaved = false;
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Deleted rows stay in Rows until changes are accepted, which is how this loop
                    // finds the operators whose links and permissions must be cleared.
                    if (dr.RowState == DataRowState.Deleted)
                    {

                        // A deleted row's current values cannot be read, so the id comes from the
                        // Original version; reading dr["OPERATORID"] alone would throw here.
                        operatorId = dr["OPERATORID", DataRowVersion.Original].ToString();
                        // Loads the operator's stored office links and marks each one deleted. The
                        // write below runs only if a row was marked, because GetChanges returns
                        // null when nothing changed.
                        DataSet officeAttach = officeAttachDao.FindByOperatorID(operatorId);
                        foreach (DataRow curRow in officeAttach.Tables[0].Rows)
                        {
                            curRow.Delete();
                        }
                        //官如果有变动则执行官职关系取消，但这步执行完并不代表官职关系的一定取消
                        if (officeAttach.GetChanges() != null)
                        {
                            officeAttachDao.updateEntity(officeAttach);
                        }

                        //操作员数据权限表中删除相关数据
                         operDataPriv = (EntityData.His.Common.OperDataPrivData)operDataPrivDao.FindAOperDataPriv(operatorId);
                        // The permission write happens even when no rows were found; the DAO then
                        // receives a set with nothing to change.
                        foreach (DataRow curRow in operDataPriv.Tables[0].Rows)
                        {
                            curRow.Delete();
                        }
                        operDataPrivDao.updateEntity(operDataPriv);
                    }
                    else
                    {   //修改官职关系,暂不支持插入新行
                        // Runs for the first row that was not deleted, so the office link
                        // table is written only once.
                        if (!officeAttachSaved && entityData.Tables.Contains("T_OFFICEATTACH"))
                        {
                            officeAttachSaved = true;
                            // The link table is copied into a new set because it still belongs to
                            // entityData, and an empty copy is not written. When every operator
                            // row is deleted, this block never runs and entityData's links are not
                            // written.
                            DataSet officeAttach = new DataSet();
                            officeAttach.Tables.Add(entityData.Tables["T_OFFICEATTACH"].Copy());
                            if (officeAttach.Tables[0].Rows.Count > 0)
                            {
                                officeAttachDao.updateEntity(officeAttach);
                            }
                            
                        }
                    }

                }
                //更新操作员基础表操作
                OperatorDao.updateEntity(entityData);
                // Reached only after the link and permission clean-up and the operator write have
                // all returned; any throw goes to the rollback.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">操作员基础數據集</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();

            // A transaction is used even for this single DAO call, and failures take the same
            // rollback and LogonException path as the other writes.
            SingleTransaction trans = new SingleTransaction(CurAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Only the operator and its privileges are deleted here; office links and data
                // permissions are left as they are.
                OperatorDao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }


        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This overload is chosen for any key whose static type is not ArrayList. For example,
            // FindByPrimaryKey("0012") binds here, while an ArrayList argument binds to the
            // overload below.
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();

            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                return OperatorDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }

        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The ArrayList of key values is passed unchanged to the DAO's matching overload.
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                return OperatorDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }

        //查询全部
        public DataSet FindAll()
        {
            
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                // Logs the name of the connected database before the query, only when info logging
                // is enabled. logService is set in the constructor, so it is ready on every
                // instance.
                if (logService.IsInfoEnabled)
                    logService .Info( CurAccess.DbConnection.Database);
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                return OperatorDao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }

        }

        #region 查询操作员基础表及办公室表
        /// <summary>
        /// 查询操作员基础表及办公室表
        /// </summary>
        /// <returns></returns>
        public DataSet FindOperatorAndOffice()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                return OperatorDao.FindOperatorAndOffice();
            }
            catch (Exception e)
            {
                // Unlike the other lookups, this one rethrows a plain Exception carrying only the
                // message, so the original exception is not attached as the inner exception.
                throw new Exception(e.Message);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion
        #region 根据工号查姓名


        /// <summary>
        /// 根据工号查姓名
        /// </summary>
        /// <param name="OperatorNO">操作员NO</param>
        /// <returns>姓名</returns>
        public string FindOperatorNameByOperatorNO(string OperatorNO)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // The name comes straight from the DAO. Nothing here handles an unknown number, so
                // whatever the DAO returns for one is passed on to the caller.
                return OperatorDao.FindOperatorNameByOperatorNO(OperatorNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }

        #endregion

        #region 7位工号查姓名
        /// <summary>
        /// 7位编码查姓名
        /// </summary>
        /// <param name="CODENO">操作员编码</param>
        /// <returns>姓名</returns>
        public string FindOperatorNamebyCODENO(string CODENO)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Same steps as the lookup above, keyed by CODENO instead of OperatorNO.
                return OperatorDao.FindOperatorNamebyCODENO(CODENO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 查询操作员数据

        /// <summary>
        /// 根据姓名查询操作员NO
        /// </summary>
        ///  <param name="OperatorName">姓名 </param>
        /// <returns>操作员NO</returns>
        public string FindOperatorNO(string OperatorName)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // This is the reverse direction of FindOperatorNameByOperatorNO: a name goes in
                // and the DAO's string comes back unchanged.
                return OperatorDao.FindOperatorNO(OperatorName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 查询操作员编码

        /// <summary>
        /// 查询操作员编码
        /// </summary>
        /// <returns>返回操作员编码</returns>
        public DataSet FindOPERATORNO()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Takes no argument; the DAO decides which rows come back.
                return OperatorDao.FindOPERATORNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }

        }
        #endregion

        #region 根据操作员编码查询办公室


        /// <summary>
        /// 根据操作员查询办公室
        /// </summary>
        /// <returns>返回"办公室"名字</returns>
        public string FindOfficeByOperatorNO(string OperatorNO)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Returns a single string from the DAO rather than a DataSet, so the caller gets
                // only what the DAO puts into that one value.
                return OperatorDao.FindOfficeByOperatorNO(OperatorNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 根据操作员查询编码


        /// <summary>
        /// 查询编码
        /// </summary>
        /// <param name="OperatorNO">操作员NO</param>
        /// <returns></returns>
        public string FindCODENOByOperatorNO(string OperatorNO)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Like the other string lookups, the connection is closed in finally after the
                // value is taken, which is safe because a string needs no open connection.
                return OperatorDao.FindCODENOByOperatorNO(OperatorNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 根据操作员编码

        /// <summary>
        /// 根据操作员号码查询工作类型
        /// </summary>
        /// <param name="OperatorNO">操作员NO</param>
        /// <returns></returns>
        public string FindWorkKindByOperatorNO(string OperatorNO)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // OperatorNO is passed on unchanged to the DAO, which returns the result string.
                return OperatorDao.FindWorkKindByOperatorNO(OperatorNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// 生成操作员挂账明细的统计分析报表
        /// 按结算员  分组, 并显示 收、退、实收 
        /// (按结算时间范围)
        /// </summary>
        /// <param name="ServiceObject">服务对象（中药房、药房）</param>
        /// <returns></returns>
        public DataSet FindReportAccount(string ServiceObject)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // ServiceObject goes to the DAO unchanged. Any grouping and totals are produced
                // there, not in this method.
                return OperatorDao.FindReportAccount(ServiceObject);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }

        /// <summary>
        /// 获取当前药库中具有出库权限的药剂师
        /// </summary>
        public DataSet GetPharmacyOperator(string pharmacyName)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Filters by pharmacy name, where GetPharmacyOperator_a below filters by an office
                // id.
                return OperatorDao.GetPharmacyOperator(pharmacyName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #region 查询所有医师和收费员
        /// <summary>
        /// 查询所有医师和收费官职
        /// </summary>
        /// <returns>判断是否医师数据集或收费员数据集</returns>
        public DataSet FindRoleDoctor()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // The returned set comes unchanged from the DAO; this method does not separate or
                // mark its rows.
                return OperatorDao.FindRoleDoctor();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 根据OperatorId查询用户ID
        /// <summary>
        /// 根据OperatorId查询用户ID
        /// </summary>
        /// <param name="operatorId">操作员Id</param>
        /// <returns></returns>
        public DataSet FindUserIdByOperatorId(string operatorId) 
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Each call opens a connection of its own, so repeated lookups do not share one,
                // even when made from the same instance.
                return OperatorDao.FindUserIdByOperatorId(operatorId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 根据OperatorId查询官职

        /// <summary>
        /// 根据OperatorId查询官职
        /// </summary>
        /// <param name="operatorId">操作员ID</param>
        /// <returns></returns>
        public DataSet FindRoleByOperatorID(string operatorId)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // operatorId is passed as given; no padding like the one in insertEntity is
                // applied here.
                return OperatorDao.FindRoleByOperatorID(operatorId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }


        }
        #endregion

        #region 根据7位编码查询操作员代码和姓名
        /// <summary>
        /// 根据7位编码查询操作员代码和姓名
        /// </summary>
        /// <param name="codeNo">7位编码</param>
        /// <returns>DATASET(操作员编码,姓名)</returns>
        public DataSet FindOperatorInfo(string codeNo)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // codeNo is passed on as given, and its length is not checked here.
                return OperatorDao.FindOperatorInfo(codeNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 根据操作员ID查询操作员代码和姓名
        /// <summary>
        /// 根据操作员ID查询操作员代码和姓名
        /// </summary>
        /// <param name="UserID">操作员ID</param>
        /// <returns>DATASET(操作员编码,姓名)</returns>
        public DataSet FindOperatorInfobyUserID(string UserID)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Same steps as FindOperatorInfo, but the lookup is by UserID instead of codeNo.
                return OperatorDao.FindOperatorInfobyUserID(UserID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// 获取当前药库中具有出库权限的药剂师
        /// </summary>
        public DataSet GetPharmacyOperator_a(string OperatorOfficeID)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Takes an office id, while GetPharmacyOperator takes a pharmacy name. Both return
                // the DAO's DataSet unchanged.
                return OperatorDao.GetPharmacyOperator_a(OperatorOfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }


        /// <summary>
        /// 根据办公室查询药剂师
        /// </summary>
        /// <param name="OperatorOfficeid"></param>
        /// <returns></returns>
        public DataSet GetPharmacyOperatorByOfficeID(string OperatorOfficeid)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Also takes an office id, like GetPharmacyOperator_a, but calls a different DAO
                // method.
                return OperatorDao.GetPharmacyOperatorByOfficeID(OperatorOfficeid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }

        #region 根据工号查询操作员用户ID
        /// <summary>
        /// 根据工号查询操作员编码
        /// </summary>
        /// <param name="OperatorNO">工号</param>
        /// <returns>操作员编码</returns>
        public DataSet FindUserIDByOperatorNO(string OperatorNO)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Returns a DataSet rather than a single value, so the caller must check how many
                // rows came back.
                return OperatorDao.FindUserIDByOperatorNO(OperatorNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion
        #region 根据操作员编码查询个人信息
        /// <summary>
        /// 根据操作员编码查询个人信息
        /// </summary>
        /// <returns>操作员对象</returns>
        public DataSet FindOperatorbyCodeNo(string codeNo)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Same steps as the other codeNo lookups; only the DAO method differs.
                return OperatorDao.FindOperatorbyCodeNo(codeNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 医生的用户签名图片
        /// <summary>
        /// The parameterless overload asks the DAO without a filter, while the overload below
        /// passes codeNo.
        /// </summary>
        public DataSet FindIdiograph()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                return OperatorDao.FindIdiograph();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 医生用户签名图片
        /// <summary>
        /// Chosen whenever a string argument is given; the parameterless overload above is used
        /// otherwise.
        /// </summary>
        public DataSet FindIdiograph(string codeNo)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                return OperatorDao.FindIdiograph(codeNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 查询所有操作员
        public DataSet FindAllOperator()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // The result comes straight from the DAO; this method does not filter or sort it.
                return OperatorDao.FindAllOperator();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        #region 查询所有操作员和用户信息
        public DataSet FindAllOperatorAndUser()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.OperatorDAO OperatorDao = new EntityDAO.His.Common.OperatorDAO(CurAccess);
                // Same steps as FindAllOperator; only the DAO query differs.
                return OperatorDao.FindAllOperatorAndUser();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// Read only by FindAll, and created once per instance under the name "Register".
        /// </summary>
        private LogService logService;
        public OperatorRules()
        {
            // Runs before any method of the instance can be called, so FindAll reads logService
            // without a null check.
            logService = LogService.Createinstance("Register");
         
        }

    }
}
