/*
 * Handles inpatient medication detail rows held in DataSets. Every public method builds its own
 * connection from DataAccessFactory, calls one InHosLeechdomDetailDAO method on it and closes the
 * connection in a finally block. insertEntity, updateEntity and deleteEntity wrap that call in a
 * SingleTransaction, committing on success and rolling back on failure. The Find methods run
 * without a transaction. Every failure is rethrown as LogonException with the original as its
 * inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;
using EntityDAO.His.Inpatient;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// Implements IInHosLeechdomDetailRules. The class has no fields, and each call creates and
    /// closes its own connection, so an instance carries nothing from one call to the next.
    /// </summary>
    public   class InHosLeechdomDetailRules : IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules
    {
        public  InHosLeechdomDetailRules()
        {}

		public  void  insertEntity(DataSet entityData)
		{
		
			IDataAccess  data = DataAccessFactory.instance.CreateDataAccess();
			
			//(1)开启数据库连接
			data.Open();
			// The transaction starts only after Open succeeds. If Open throws, there is nothing to
			// roll back and the exception leaves unwrapped.
			SingleTransaction tr = new SingleTransaction(data);
			tr.Begin();
			
			try
			{
				//(2)使用连接构造相应的数据访问类
				InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);
				
				//(3)通过数据访问插入实体
				dao.insertEntity(entityData);
				tr.Commit();
			}
			catch (Exception e)
			{
				tr.Rollback();
				throw new LogonException(e.Message, e);
			}
			
			finally{
				data.Close();
				}
		    }
			
		public  void  updateEntity(DataSet entityData)
		{
		
			IDataAccess  data = DataAccessFactory.instance.CreateDataAccess();
			
			//(1)开启数据库连接
			data.Open();
			// Same write pattern as insertEntity: the whole DataSet goes to the DAO in one
			// transaction, and a failure rolls all of it back.
			SingleTransaction tr = new SingleTransaction(data);
			tr.Begin();
			
			try
			{
				//(2)使用连接构造相应的数据访问类
				InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);
				
				//(3)通过数据访问更新实体							
				dao.updateEntity(entityData);
				tr.Commit();
			}
			catch (Exception e)
			{
				tr.Rollback();
				throw new LogonException(e.Message, e);
			}
			
			finally{
				data.Close();
				}
			}
			
		public  void  deleteEntity(DataSet entityData)
		{
		
			IDataAccess  data = DataAccessFactory.instance.CreateDataAccess();
			
			//(1)开启数据库连接
			data.Open();
			// Deletes through the DataSet in one transaction. Rows the DAO has already processed
			// are rolled back if a later one fails.
			SingleTransaction tr = new SingleTransaction(data);
			tr.Begin();
			
			try
			{
				//(2)使用连接构造相应的数据访问类
				InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);
				
				//(3)通过数据访问删除实体						
				dao.deleteEntity(entityData);
				tr.Commit();
			}
			catch (Exception e)
			{
				tr.Rollback();
				throw new LogonException(e.Message, e);
			}
			
			finally{
				data.Close();
				}
			}

		public  DataSet  FindByPrimaryKey (object strKeyValue) 
		      {
			//(1)创建数据连接
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Lookups open a connection without a transaction. The DataSet is returned from inside
			// try, and the finally block still closes the connection.
			data.Open();
			
			try
			   {
			  //(2)创建相应的数据访问类
			  InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);
			  
			  //(3)调用数据访问类中根据主键得到相应的查询结果
			  DataSet entityData = dao.FindByPrimaryKey( strKeyValue );
			  return entityData;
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
			  
		public  DataSet  FindByPrimaryKey (ArrayList KeyValue) 
		      {
			//(1)创建数据连接
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Same as the single-key lookup, except that the ArrayList of key values goes to the
			// DAO's ArrayList overload.
			data.Open();
			
			try
			   {
			  //(2)创建相应的数据访问类
			  InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);
			  
			  //(3)调用数据访问类中根据主键得到相应的查询结果
			  DataSet entityData = dao.FindByPrimaryKey( KeyValue );
			  return entityData;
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
		


        private void updateLeechdomDetailInfo(IDataAccess data)
        {

        }

        
        /// <summary>
        /// The pharmacy id, office id and both dates go to the DAO unchanged. How the date bounds
        /// filter rows is decided there.
        /// </summary>
        public DataSet FindInHosLeechdomInfo(string pharmacyId, string OfficeId,DateTime startedate,DateTime enddate)
        {
            //(1)创建数据连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                //(2)创建相应的数据访问类
                InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);

                //(3)调用数据访问类得到相应的查询结果
                DataSet entityData = dao.FindInHosLeechdomInfo(pharmacyId, OfficeId, startedate, enddate);
                return entityData;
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
        /// Takes the same arguments as FindInHosLeechdomInfo but calls the DAO's store-room
        /// variant, with the same open, query and close steps.
        /// </summary>
        public DataSet FindInHosLeechdomInfoByStoreRoom(string pharmacyId, string OfficeId,DateTime startedate, DateTime enddate)
        {
            //(1)创建数据连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                //(2)创建相应的数据访问类
                InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);

                //(3)调用数据访问类得到相应的查询结果
                DataSet entityData = dao.FindInHosLeechdomInfoByStoreRoom(pharmacyId, OfficeId, startedate, enddate);
                return entityData;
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
        /// Both the medicine number and the batch serial go to the DAO unchanged, and the DAO's
        /// DataSet is returned as the result.
        /// </summary>
        public DataSet FindDateTimeByLeechdomAndBatchserial(string LEECHDOMNO, string BATCHSERIAL)
        {
            //(1)创建数据连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                //(2)创建相应的数据访问类
                InHosLeechdomDetailDAO dao = new InHosLeechdomDetailDAO(data);

                //(3)调用数据访问类得到相应的查询结果
                DataSet entityData = dao.FindDateTimeByLeechdomAndBatchserial(LEECHDOMNO, BATCHSERIAL);
                return entityData;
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
    }
}
