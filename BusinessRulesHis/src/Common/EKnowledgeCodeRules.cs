/*
 * Business-layer access to knowledge-code records through EKnowledgeCodeDAO. As in the other rules
 * classes, each method creates and opens its own connection from DataAccessFactory, builds the DAO
 * on it and closes it in finally. Methods that write run inside a SingleTransaction, roll back on
 * any exception and rethrow it as a LogonException. New CODENO keys come from the static
 * EMaxValueDAO.GetMaxNo, which is not given the method's connection, and are zero-padded to four
 * characters. insertEntity keys only the first row, while updateEntity keys every Added row; the
 * query methods pass their filters to the DAO unchanged.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common 
{
	/// <summary>
	/// Has no fields; no state is shared between calls.
	/// </summary>
	public class EKnowledgeCodeRules
	{
		public EKnowledgeCodeRules()
		{
		}
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="entityData">待操作的数据集</param>
		public void insertEntity(DataSet entityData)
        {
            string strKey = "";
            // The key is fetched before the connection opens and outside the try block. A failure
            // here reaches the caller as thrown, not as a LogonException, and no rollback takes
            // place because no transaction exists yet.
            strKey = EMaxValueDAO.GetMaxNo("E_KNOWLEDGECODE");
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);

			trans.Begin();

			try
			{
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // Padding keeps codes four characters wide: "7" becomes "0007", while "12345" is
                // left unchanged.
                strKey = strKey.PadLeft(4, '0');
                // Only the first row of the first table receives the key; any further rows keep
                // the CODENO they carry. An empty table makes Rows[0] throw, and that exception is
                // rolled back and rethrown as a LogonException.
                entityData.Tables[0].Rows[0]["CODENO"] = strKey;
                dao.insertEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">待操作的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            string strKey = "";
            // The key is fetched even when no row is in the Added state; in that case this method
            // never uses it.
            strKey = EMaxValueDAO.GetMaxNo("E_KNOWLEDGECODE");
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // Counts the added rows seen so far. Because the increment is postfix, the first
                // added row sees 0 and reuses the key fetched before the loop. With three added
                // rows, GetMaxNo runs three times in all: once before the loop, then once each for
                // the second and third rows.
                int addedCount = 0;
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The first added row receives the key fetched before the loop; each further
                    // added row fetches its own key.
                    if (dr.RowState == DataRowState.Added)
                    {
                        if (addedCount++ > 0)
                        {
                            strKey = EMaxValueDAO.GetMaxNo("E_KNOWLEDGECODE");
                        }
                        // The key is padded to 4 characters, as on insert.
                        strKey = strKey.PadLeft(4, '0');
                        // After EndEdit the row stays in the Added state, so the DAO still
                        // receives it as a new row.
                        dr.BeginEdit();
                        dr["CODENO"] = strKey;
                        dr.EndEdit();
                    }
                }
                // Rows in every state, not only the newly keyed Added ones, go to the DAO in one
                // call inside the transaction.
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">待操作的数据集</param>
        public void update(DataSet entityData)
        {
            // Differs from updateEntity only in assigning no keys and in calling the DAO's update
            // instead of updateEntity.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                dao.update(entityData);

                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entityData">待操作的数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess= DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction trans=new SingleTransaction(dataAccess);

			trans.Begin();

			try
			{	
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
				// Deletes what the data set describes; the string overload below deletes by a
				// single codeNo instead.
				dao.deleteEntity(entityData);

				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}
		/// <summary>
		/// 删除
		/// </summary> 
		/// <param name="codeNo">主键</param>
		public void deleteEntity(string codeNo)
		{
			IDataAccess dataAccess= DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction trans=new SingleTransaction(dataAccess);

			trans.Begin();

			try
			{	
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // The single key is deleted in a transaction of its own, so this call commits or
                // rolls back on its own.
                dao.deleteEntity(codeNo);

				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // The object, ArrayList and string overloads each forward their argument to the
                // matching DAO overload. A call with a string argument binds to the string
                // overload at compile time, not to this one.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找该主键对应的记录集
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>查询出的数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="codeNo">主键</param>
        public DataSet FindByPrimaryKey(string codeNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                return dao.FindByPrimaryKey(codeNo);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询知识点 医院版本
        /// </summary>
        public DataSet FindKnowledgeCodeByOwnerType(string ownerType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // Filters by owner type only, with no office or owner filter.
                return dao.FindKnowledgeCodeByOwnerType(ownerType);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据科室查询知识点 前置机
        /// </summary>
        public DataSet FindKnowledgeByOffice(string ownerType,string office)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // Passes ownerType and office to the DAO unchanged, with no check on either.
                return dao.FindKnowledgeByOffice(ownerType,office);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据对象编号查询知识点
        /// </summary>
        public DataSet FindKnowledgeByOwer(string ownerType,string owner)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // The owner-type and owner filter; the overload below adds customno to it.
                return dao.FindKnowledgeByOwer(ownerType, owner);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据对象编号查询知识点
        /// </summary>
        /// <param name="customno">自定义编码</param>
        public DataSet FindKnowledgeByOwer(string ownerType, string owner, string customno)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // Adds customno to the owner-type and owner filter of the two-argument overload.
                return dao.FindKnowledgeByOwer(ownerType, owner, customno);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找所有数据
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                return dao.FindAll();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找所有数据
        /// </summary>
        public DataSet FindAll(string KeyString)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // The FindAll overloads narrow the same listing by KeyString, by office and owner,
                // or by all three. Each forwards its arguments to the DAO overload with the same
                // parameters.
                return dao.FindAll( KeyString);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找所有数据
        /// </summary>
        public DataSet FindAll(string office, string owner)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                return dao.FindAll(office, owner);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找所有数据
        /// </summary>
        public DataSet FindAll(string office, string owner, string KeyString)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                return dao.FindAll(office,owner, KeyString);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找所有数据
        /// </summary>
        public DataSet FindKeyString()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EKnowledgeCodeDAO dao = new EKnowledgeCodeDAO(dataAccess);
                // Returns the DAO's result unchanged; like the other reads, it begins no
                // transaction.
                return dao.FindKeyString();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
	}
}
