/*
 * Business rules for lending and returning pathology slides, built on two DAOs: one for lending
 * records and one for the slide storage information. Every method opens its own data access, and
 * writes run in a SingleTransaction that rolls back on any exception, which is then rethrown as
 * LogonException. Lending paths give each new record row an OPERATECHECKNO from MaxID and mark the
 * matching stored slides with STORAGEMARK 2. The return path sets STORAGEMARK back to 0 and
 * updates the records. Storage and record writes in one call share one transaction, so they
 * succeed or fail together.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields. Each call creates its own data access and DAO objects, so calls share no
    /// state.
    /// </summary>
    public class EPathologicalManageRules
    {
        public EPathologicalManageRules()
        {

		}

		#region EPathologicalManageSetpublicMethod

        /// <summary>
        /// Inserts lending records only, without touching storage information. Each row in the
        /// first table gets a new OPERATECHECKNO before the insert.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {              
                EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                //给操作码赋值
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // MaxID opens its own data access, so each number is fetched on a separate
                    // connection, not the one holding this transaction. It is called once per row.
                    dr["OPERATECHECKNO"] = MaxID();
                }
                dao.insertEntity(entityData);  
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 修改病理片借阅登记表和病理信息表信息
        /// </summary>
        /// <param name="epathologicalManageData">病理片借阅信息</param>
        /// <param name="epathologicalInstorageData">病理信息</param>
        public void insertEntity(DataSet epathologicalManageData, DataSet epathologicalInstorageData)
        {
            // Both writes share data, so the lending insert and the slide information
            // update commit or roll back together.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {              
                EntityDAO.His.Common.EPathologicalManageDAO pathologicalManageDAO = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                EntityDAO.His.Common.EPathologicalInstorageDAO daiPathologicalInstorage = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                #region 赋值
                //给操作码赋值
                foreach (DataRow dr in epathologicalManageData.Tables[0].Rows)
                {
                    // Numbers are assigned before either write, so the inserted rows already carry
                    // them.
                    dr["OPERATECHECKNO"] = MaxID();
                }
                #endregion
                //病理信息更新				
                pathologicalManageDAO.insertEntity(epathologicalManageData);
                // The insert runs first. If this storage update then throws, the rollback also
                // undoes the insert made on the same connection.
                daiPathologicalInstorage.updateEntity(epathologicalInstorageData);//更新病理信息表

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 通过病理号集合添加登记信息和修改病理信息表片子存放状态
        /// </summary>
        /// <param name="entityData">借阅登记信息</param>
        /// <param name="alCaseNumber">病理号集合</param>
        public void insertEntity(DataSet entityData, ArrayList alCaseNumber)
        {
            // Marks every slide in alCaseNumber as lent, then inserts the lending records. All of
            // these writes go through one transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            // Declared outside try and reassigned on each loop pass. Only the current case
            // number's result is kept.
            string strCaseNumber = "";
            DataSet dsPathologicalInstorage = new DataSet();
            try
            {
                EntityDAO.His.Common.EPathologicalManageDAO pathologicalManageDAO = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                EntityDAO.His.Common.EPathologicalInstorageDAO daiPathologicalInstorage = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                #region 修改病理信息表
                //修改病理信息表					
                for (int i = 0; i < alCaseNumber.Count; i++)
                {
                    // Each element is converted with ToString and trimmed before lookup, so " A1 "
                    // and "A1" find the same slides. A null element throws, which rolls everything
                    // back.
                    strCaseNumber = alCaseNumber[i].ToString().Trim();
                    dsPathologicalInstorage = daiPathologicalInstorage.FindInstoragePathologicalInfoByPathologicalNum(strCaseNumber);

                    // Every row returned for the case number is marked. A case number with no
                    // stored rows just leads to an update of an unchanged, empty set.
                    foreach (DataRow drPathologicalInstorage in dsPathologicalInstorage.Tables[0].Rows)
                    {
                        drPathologicalInstorage.BeginEdit();
                        drPathologicalInstorage["STORAGEMARK"] = 2;//片子已借出
                        drPathologicalInstorage.EndEdit();
                    }
                    // Storage is written once per case number. A repeated case number is fetched
                    // and marked again, leaving the same mark of 2.
                    daiPathologicalInstorage.updateEntity(dsPathologicalInstorage);
                }
                #endregion

                #region 给操作码赋值
                //给操作码赋值
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The record rows are numbered after the storage marks are written, and the
                    // insert comes last. A failure at any point rolls back the marks too.
                    dr["OPERATECHECKNO"] = MaxID();
                }
                #endregion
                //病理信息更新				
                pathologicalManageDAO.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// For each record row flagged ISTURE, resets that slide's storage mark through
        /// UpdateStorageMark before updating the records themselves.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.EPathologicalManageDAO pathologicalManageDAO = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                EntityDAO.His.Common.EPathologicalInstorageDAO daiPathologicalInstorage = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    //如果删除的是归还日期有数据的项
                    if (Convert.ToBoolean(dr["ISTURE"]))
                    {
                        // ISTURE must convert to a boolean, and CURRENTINHOSMARK must hold a boxed
                        // int; a DBNull or a value of another type throws and rolls back. The last
                        // argument, 2, is the same mark the lending path writes.
                        daiPathologicalInstorage.UpdateStorageMark(dr["INHOSID"].ToString().Trim(), (int)dr["CURRENTINHOSMARK"], dr["CASENUMBER"].ToString().Trim(),2);
                    }

                }

                // The record update runs after all storage marks, on the same transaction.
                pathologicalManageDAO.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 更新借阅登记信息和病理信息表
        /// </summary>
        /// <param name="entityData">登记信息</param>
        /// <param name="alCaseNumber">病理号集合</param>
        public void updateEntity(DataSet entityData, ArrayList alCaseNumber)
        {
            // Return path: sets STORAGEMARK to 0 for every slide in alCaseNumber, then updates the
            // lending records, all in one transaction. No OPERATECHECKNO is assigned here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            string strCaseNumber = "";
            DataSet dsPathologicalInstorage = new DataSet();
            try
            {
                
                EntityDAO.His.Common.EPathologicalManageDAO pathologicalManageDAO = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                EntityDAO.His.Common.EPathologicalInstorageDAO daiPathologicalInstorage = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                #region 修改病理信息表
                //修改病理信息表					
                for (int i = 0; i < alCaseNumber.Count; i++)
                {
                    // The same trimming and per-case lookup as the lending overload. An empty list
                    // skips straight to the record update.
                    strCaseNumber = alCaseNumber[i].ToString().Trim();
                    dsPathologicalInstorage = daiPathologicalInstorage.FindInstoragePathologicalInfoByPathologicalNum(strCaseNumber);

                    foreach (DataRow drPathologicalInstorage in dsPathologicalInstorage.Tables[0].Rows)
                    {
                        drPathologicalInstorage.BeginEdit();
                        drPathologicalInstorage["STORAGEMARK"] = 0;//片子已归位
                        drPathologicalInstorage.EndEdit();
                    }
                    // Each case number's rows are written right after marking, before the next
                    // case number is read.
                    daiPathologicalInstorage.updateEntity(dsPathologicalInstorage);
                }
                #endregion
                #region 更新登记表
                //更新登记表				
                pathologicalManageDAO.updateEntity(entityData);
                #endregion

                // Commit covers both the storage marks and the record update, so a failure in
                // either leaves neither committed.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// Deletes the records through the DAO inside a transaction, without changing any storage
        /// marks.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data= DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);

				dao.deleteEntity(entityData);  
				
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}

        }
        

		/// <summary>
		/// Read without a transaction. The key is forwarded unchanged, and the connection closes
		/// after the return.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);

				return dao.FindByPrimaryKey(strKeyValue);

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
		/// List overload, forwarded to the DAO's ArrayList version.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);

				return dao.FindByPrimaryKey(KeyValue);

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
        /// 查询病理片借阅登记
        /// </summary>
        /// <param name="strQueryMark"></param>
        /// <returns></returns>
        public DataSet QueryPathologicalLoanInfo(string strQueryMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                // The query mark is passed unchanged, and its meaning is left to the DAO.
                return dao.QueryPathologicalLoanInfo(strQueryMark);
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
        /// 查询病理片借阅登记
        /// </summary>
        /// <param name="strQueryMark"></param>
        /// <returns></returns>
        public DataSet QueryPathologicalLoanInfo(string strQueryMark, out ArrayList repeatlist)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                // repeatlist is filled by the DAO. When the DAO throws, the method throws too and
                // the caller never sees the out value.
                return dao.QueryPathologicalLoanInfo(strQueryMark, out repeatlist);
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
        /// 获取最大不重复的数
        /// </summary>
        /// <returns></returns>
        public string MaxID()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                // The string comes straight from the DAO. This method only opens, delegates and
                // closes its own connection, with no transaction.
                return dao.MaxID();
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
        /// 获取病理片借阅登记信息
        /// </summary>
        /// <param name="iWhereSql"></param>
        /// <returns></returns>
        public DataSet LendAndReturnRecord(string iWhereSql)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalManageDAO dao = new EntityDAO.His.Common.EPathologicalManageDAO(data);
                // The string is forwarded unchanged to the DAO. No checking or trimming happens
                // here.
                return dao.LendAndReturnRecord(iWhereSql);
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
 
		#endregion
    }
}
