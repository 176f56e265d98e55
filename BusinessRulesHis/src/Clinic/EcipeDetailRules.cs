/*
 * Runs prescription-detail operations against the database, each public method through its own
 * short-lived connection from DataAccessFactory. Every call follows the same path: create and open
 * the connection, build an EcipeDetailDAO on it, delegate to the matching DAO method, then close
 * the connection in a finally block. Insert, update and delete also run inside a SingleTransaction
 * begun on that connection, committing on success and rolling back on any exception. Exceptions
 * thrown inside the try blocks are rethrown as LogonException, keeping the original message and
 * the original exception as inner.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using EntityDAO.His.Clinic;

namespace BusinessRules.His.Clinic
{ 
	/// <summary>
	/// Holds no fields, so calls share no state and any instance can serve any number of requests;
	/// all state lives in the per-call connection.
	/// </summary>
	public class EcipeDetailRules
	{ 
		public EcipeDetailRules()
		{ 
		}

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entityData">要插入的实体数据</param>
		public void insertEntity(DataSet entityData)
		{
			// Open and Begin sit before the try, so a failure there propagates as it is rather
			// than as LogonException, and this method's finally does not run for it.
			IDataAccess data =DataAccessFactory.instance.CreateDataAccess();
			data.Open();//open the connection
			// The transaction is bound to this connection, so the DAO must be built on the same
			// data for its work to be covered.
			SingleTransaction st = new SingleTransaction(data);
			st.Begin();//open the transaction
			try
			{
				EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
				ecipedetaildao.insertEntity(entityData);
				// Commit is reached only if the DAO call returned without throwing; any exception
				// skips it and goes to the rollback.
				st.Commit();
			}
            catch (Exception ex)
            {
                // Rolling back before rethrowing discards whatever the DAO had already written on
                // this connection, so a failed insert leaves no partial rows behind.
                st.Rollback();
                // Any exception type from the DAO becomes LogonException here, so callers catching
                // narrower types will not see them directly; the inner exception still carries the
                // original.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, after Commit or Rollback, so the connection
                // is released in both cases.
                data.Close();
            }

		}

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entityData">要更新的实体数据</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();//open the connection
            // Same transaction pattern as insertEntity: the DAO is built on this data, so its
            // update is covered by this transaction and undone by the rollback below.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();//open the transaction
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                ecipedetaildao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entityData">要删除的实体数据</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();//open the connection
            // Same transaction pattern again, so a delete that fails partway is rolled back as a
            // whole.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();//open the transaction
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                ecipedetaildao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 通过主键FindByPrimaryKey读取一行医嘱单，直接返回DataSet
        /// </summary>
        /// <param name="strKeyValue">主键值（业务实体ID值，非数据实体的主键值）</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookups open no transaction; only the connection is managed.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();//open the connection
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                // The return value is computed before the finally closes the connection; a DataSet
                // is an in-memory copy, so the caller can use it after the close.
                return ecipedetaildao.FindByPrimaryKey(strKeyValue);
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
        /// 更新医嘱单their ecipes，only 更新护理执行 使用
        /// </summary>
        /// <param name="entityData">ecipe对应的数据实体</param>
        public void updateEcipeEntity(DataSet entityData)
        {
            // Unlike updateEntity, no SingleTransaction is begun here, so there is no Commit or
            // Rollback and the DAO's writes are not grouped by this method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();//open the connection
            
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                ecipedetaildao.updateEcipeEntity(entityData);
            }
            catch (Exception ex)
            {
                // Without a transaction, a failure here is only rewrapped; nothing the DAO already
                // wrote is undone by this method.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 出入药局，药品汇总
        /// </summary>
        /// <param name="PharmacyID">PharmacyID药局ID 输入NULL用不用限制，目前NULL没业务逻辑使用</param>
        /// <param name="StartTime">入库药品发生的时间 不能为NULL</param>
        /// <param name="EndTime">出库药品发生的时间 不能为NULL</param>
        /// <returns>出入药局，药品汇总的数据集</returns>
        public DataSet GetInOutPharmacyGather(string PharmacyID, DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();//open the connection
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                // PharmacyID is passed through unchanged, including null; this method adds no
                // check of its own, so how null narrows the result is decided by the DAO.
                return ecipedetaildao.GetInOutPharmacyGather(PharmacyID,StartTime,EndTime);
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
        /// 出入药局，药品汇总
        /// </summary>
        /// <param name="StartTime">入库药品发生的时间 不能为NULL</param>
        /// <param name="EndTime">出库药品发生的时间 不能为NULL</param>
        /// <returns>出入药局，药品汇总的数据集</returns>
        public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();//open the connection
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                // Overload without a pharmacy argument; it calls the DAO's two-argument
                // GetInOutPharmacyGather rather than passing null to the three-argument one.
                return ecipedetaildao.GetInOutPharmacyGather(StartTime, EndTime);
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
        /// 药剂科药品统计帐面
        /// </summary>
        /// <param name="pharmacyId">药剂科id</param>
        /// <param name="OfficeId">药品类别id</param>
        /// <param name="startedate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        /// <returns>dataset</returns>
        public DataSet FindEcipeDetailInfo(string pharmacyId, string OfficeId, DateTime startedate, DateTime enddate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open(); //open the connection
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                // Arguments go to the DAO in the order received, with no validation that
                // startedate precedes enddate.
                return ecipedetaildao.FindEcipeDetailInfo(pharmacyId, OfficeId, startedate, enddate);
            }catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }finally{
                data.Close();
            }
        }

        /// <summary>
        /// 药剂科药品统计帐面
        /// </summary>
        /// <param name="pharmacyId">药剂科id</param>
        /// <param name="OfficeId">药品类别id</param>
        /// <param name="startedate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        /// <returns>dataset</returns>
        public DataSet FindEcipeDetailInfoByStoreRoom(string pharmacyId, string OfficeId, DateTime startedate, DateTime enddate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open(); //open the connection
            try
            {
                EcipeDetailDAO ecipedetaildao = new EcipeDetailDAO(data);
                // Takes the same four arguments as FindEcipeDetailInfo but calls a different DAO
                // method, FindEcipeDetailInfoByStoreRoom; any difference in the result comes from
                // that DAO method.
                return ecipedetaildao.FindEcipeDetailInfoByStoreRoom(pharmacyId, OfficeId, startedate, enddate);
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
