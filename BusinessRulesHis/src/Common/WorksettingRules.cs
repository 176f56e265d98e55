/*
 * Wraps the operator work-setting data access in per-call connections. Each method creates an
 * IDataAccess from DataAccessFactory.instance, opens it, passes it to a new WorksettingDao and
 * closes it in a finally block, so calls share no state. Writes run inside a SingleTransaction
 * begun on that connection, committed after the DAO call and rolled back on any exception; reads
 * run without one. Failures inside the try blocks are rethrown as LogonException with the original
 * as InnerException. NewInsertEntity and NewDeleteEntity add an outer layer that also wraps
 * failures while setting up the connection. Methods returning int or bool hand back the DAO's
 * value unchanged.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// 操作员工作设置业务逻辑。
    /// </summary>
    public class WorksettingRules
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public WorksettingRules()
        {
        }

        /// <summary>
        /// 工作设置业务逻辑多表操作方法：增加记录
        /// </summary>
        /// <param name="entityData">增加时需要的dataset</param>
        /// <returns>空</returns>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   //Database instance

            // Open runs outside the try, so a failure here reaches the caller without the
            // LogonException wrapping; only NewInsertEntity and NewDeleteEntity wrap it.
            data.Open();       //数据开始链接

            SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
            try{
                // As in every write method of this class, Begin sits inside the try. An error
                // while beginning therefore also goes to the catch, which calls Rollback and
                // rethrows as LogonException.
                tx.Begin();     //开始事物
                
                // The DAO receives the same IDataAccess that the transaction was begun on.
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                // The data set is passed on as given; unlike the united-charge insert, no row
                // values are changed first.
                objdao.insertEntity(entityData);   //执行添加方法

                // Commit is reached only when the DAO call returned without throwing.
                tx.Commit();
            }

            /*如果出错执行回滚操作*/
            catch (Exception e)
            {
                tx.Rollback();    //程序出错回滚
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection after Commit or Rollback, on success and on any failure
                // inside the try.
                data.Close();
            }
        }
        /// <summary>
        /// 工作设置业务逻辑多表操作方法：更新记录
        /// </summary>
        /// <param name="entityData">工作设置的实体数据集合</param>
        /// <returns>空</returns>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();  //Database instance

            data.Open();       //数据开始链接

            SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
            try
            {
                tx.Begin();     //开始事物
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                objdao.updateEntity(entityData);   //执行更新方法

                tx.Commit();
            }

            /*如果出错执行回滚操作*/
            catch (Exception e)
            {
                tx.Rollback();    //程序出错回滚
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 工作设置业务逻辑多表操作方法：删除记录
        /// </summary>
        /// <param name="entityData">删除时需要的dataset</param>
        /// <returns>空</returns>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   //Database instance

            data.Open();       //数据开始链接

            SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
            try
            {
                tx.Begin();     //开始事物
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                objdao.deleteEntity(entityData);   //执行删除方法

                tx.Commit();
            }

            /*如果出错执行回滚操作*/
            catch (Exception e)
            {
                tx.Rollback();    //程序出错回滚
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 工作设置查询方法：通过主键值查询
        /// </summary>
        /// <param name="OPERATORID">要查询的主键值</param>
        /// <returns>指定主键值的一条记录</returns>	
        public DataSet FindByPrimaryKey(object OPERATORID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);
                // OPERATORID is typed object and passed on as it is; which key types it accepts is
                // decided by the DAO.
                return objdao.FindByPrimaryKey(OPERATORID);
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
        /// 工作设置初始化方法
        /// </summary>
        /// <returns>初始化的数据集</returns>
        public DataSet Initial()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);
                // Runs outside any transaction, like every read in this class.
                return objdao.Initial();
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
        /// 工作设置查询方法：查询操作员编号
        /// </summary>
        /// <returns>操作员编号的数据集</returns>
        public DataSet FindOPERATORNO()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);
                // This parameterless FindOPERATORNO returns a DataSet, while the overload taking
                // an object returns a bool; which one runs depends only on whether an argument is
                // passed.
                return objdao.FindOPERATORNO();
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
        /// 工作设置查询方法：按操作员和属性查询设置
        /// </summary>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="Attribute">属性</param>
        /// <returns>操作员设置的数据集</returns>
        public DataSet FindOperatorSettingByOperatorID(string OperatorID, string Attribute)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);
                // OperatorID comes before Attribute; both are strings, so swapped arguments still
                // compile.
                return objdao.FindOperatorSettingByOperatorID(OperatorID,Attribute);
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
        /// 工作设置重复判断
        /// </summary>
        /// <param name="OPERATORID">要查询的操作员ID</param>
        /// <returns>是否存在</returns>
		public bool FindOPERATORID(object OPERATORID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);
				// The bool comes straight from the DAO; this method adds only the connection
				// handling and the exception wrapping.
				return objdao.FindOPERATORID(OPERATORID);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				data.Close();
			}
		}
         /// <summary>
        /// 工作设置重复判断
        /// </summary>
        /// <param name="OPERATORNO">要查询的操作员编号</param>
        /// <returns>是否存在</returns>
		public bool FindOPERATORNO(object OPERATORNO)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);
				// Any argument, a string included, binds to this overload because it takes object,
				// and the result is the DAO's bool rather than a DataSet.
				return objdao.FindOPERATORNO(OPERATORNO);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				data.Close();
			}
		}

        /// <summary>
        /// 工作设置查询方法：查询所有的记录
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);
                return objdao.FindAll();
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
        /// 在事务中更新工作设置数据集
        /// </summary>
        /// <param name="entityData">要更新的数据集</param>
        /// <returns>返回更新结果</returns>

        public int NewUpdateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   //Database instance

            data.Open();       //数据开始链接

            SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
            try
            {
                // iRet starts at 0 but always holds the DAO's result by the time it is returned.
                int iRet = 0;
                tx.Begin();     //开始事物

                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                iRet = objdao.NewUpdateEntity(entityData);   //执行更新方法

                // Commit runs before the return, so the caller receives the value only after the
                // transaction is committed. If Commit throws, the catch rolls back and no value is
                // returned.
                tx.Commit();
                return iRet;
            }

            /*如果出错执行回滚操作*/
            catch (Exception e)
            {
                tx.Rollback();    //程序出错回滚
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The finally block runs after the return value is fixed, so closing the
                // connection cannot change what is returned.
                data.Close();
            }
        }
        /// <summary>  
        /// 在事务中增加工作设置数据集
        /// </summary>
        /// <param name="entityData">要增加的数据集</param>
        public void NewInsertEntity(System.Data.DataSet entityData)
        {
            // The outer try covers everything, CreateDataAccess and Open included, so failures
            // during setup also reach the caller as LogonException.
            try
            {
                IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   //Database instance

                data.Open();       //数据开始链接

                SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
                try
                {
                    tx.Begin();     //开始事物

                    EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                    objdao.NewInsertEntity(entityData);   //执行添加方法

                    tx.Commit();
                }

                /*如果出错执行回滚操作*/
                catch (Exception e)
                {
                    tx.Rollback();    //程序出错回滚
                    // Errors from Begin, the DAO or Commit are wrapped here first, and the outer
                    // catch then wraps them again.
                    throw new LogonException(e.Message, e);
                }
                finally
                {
                    data.Close();
                }
            }
            catch (Exception e)
            {
                // Every exception is wrapped again here. A DAO failure with message M ends as a
                // LogonException with message M, whose InnerException is another LogonException
                // with message M, whose InnerException is the original exception. A failure from
                // CreateDataAccess or Open is wrapped only once.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>  
        /// 在事务中删除指定操作员的工作设置
        /// </summary>
        /// <param name="operatorID"></param>
        public int NewDeleteEntity(string operatorID)
        {
            // Same two-layer structure as NewInsertEntity, with the same double wrapping of errors
            // raised inside the inner try.
            try
            {
                IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   //Database instance

                data.Open();       //数据开始链接

                SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
                try
                {
                    int iRet = 0;
                    tx.Begin();     //开始事物

                    EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                    // Only the operator ID is passed; which rows the DAO removes for it is decided
                    // there, and its int result is returned after Commit.
                    iRet = objdao.NewDeleteEntity(operatorID);   //执行删除方法

                    tx.Commit();
                    return iRet;
                }

                /*如果出错执行回滚操作*/
                catch (Exception e)
                {
                    tx.Rollback();    //程序出错回滚
                    throw new LogonException(e.Message, e);
                }
                finally
                {
                    data.Close();
                }
            }
            catch (Exception e)
            {
                // Also catches failures while setting up the connection above.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>按操作员ID查询视图信息</summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public System.Data.DataSet GetDataSetByOperatorID(string operatorID)
        {
            // The fully qualified Sylatro.Data names refer to the same IDataAccess and
            // DataAccessFactory that the using directive brings into scope for the other methods.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                // Read without a transaction; the DataSet is returned before the finally block
                // closes the connection.
                return objdao.GetDataSetByOperatorID(operatorID);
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

        /// <summary>按操作员编号查询视图信息</summary>
        /// <param name="codeNO"></param>
        /// <returns></returns>
        public System.Data.DataSet GetDataSetByOperatorCodeNo(string codeNO)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.WorksettingDao objdao = new EntityDAO.His.Common.WorksettingDao(data);

                // Mirrors GetDataSetByOperatorID but passes a code number string instead of an ID;
                // both take strings, so calling the wrong method still compiles.
                return objdao.GetDataSetByOperatorCodeNo(codeNO);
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
