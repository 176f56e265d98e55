/*
 * Serves the D_UNITE_CHARGE operations to callers. Each call creates its own IDataAccess from
 * DataAccessFactory.instance, opens it, hands it to a new UniteChargeDAO and closes it in a
 * finally block, so calls share no connection or state. The three write methods also begin a
 * SingleTransaction on that connection, commit after the DAO call and roll back on any exception.
 * Every exception raised inside the try blocks is rethrown as LogonException, with the original
 * message and the original exception as InnerException. Only insertEntity changes the data first:
 * it replaces a placeholder code on new rows with a serial number before the insert.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// 联合收费业务逻辑。
	/// </summary>
	public class UniteChargeRules
	{
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public UniteChargeRules()
		{
		}

		/// <summary>
		/// 联合收费（D_UNITE_CHARGE）业务逻辑多表操作方法：增加记录
		/// </summary>
		/// <param name="entityData">增加时需要的dataset</param>
		/// <returns>空</returns>
		public void insertEntity(DataSet entityData)
		{
      /* 创建数据库对象实例 */
      IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   

			// Open here and Begin below both run before the try, so an exception from either
			// reaches the caller as thrown, without the rollback or the LogonException wrapping.
			data.Open();       //数据开始链接

			// The transaction is begun on the same IDataAccess that the serial lookup and the DAO
			// receive, so all of them work through this one open connection.
			SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
            tx.Begin();     //开始事物
			try{
				EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // The serial is read once per call, before any row is looked at.
                string maxUniteCode = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "D_UNITE_CHARGE");
                // PadLeft only adds zeros, never cuts: a serial of "42" becomes "000042", while
                // one of six or more characters, such as "1234567", is left as it is. A null
                // result would throw here and end in the rollback.
                maxUniteCode = maxUniteCode.PadLeft(6, '0');
                // Only the first table is scanned, and any other tables reach the DAO unchanged. A
                // data set with no tables throws here, inside the try, and ends in the rollback.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // A row gets a new code only when both tests pass: it is in the Added state,
                    // and its code still holds the placeholder text "新增". Added rows carrying any
                    // other code keep it, and modified, deleted or unchanged rows are never
                    // touched.
                    if (dr.RowState.Equals(DataRowState.Added) && dr["UNITECODE"].ToString() == "新增")//判断新增的情况下，如果为新增则取流水保存数据
                    {
                        // Every matching row in the table gets the same serial: three new
                        // placeholder rows with a serial of "000042" all end up with code
                        // "000042". The write names "UniteCode" while the read names "UNITECODE".
                        // ADO.NET falls back to a case-insensitive column match, so both reach one
                        // column as long as no two columns differ only in case.
                        dr["UniteCode"] = maxUniteCode;
                    }
                }
				// Runs after the loop, so the DAO receives the rows with their serial codes
				// already filled in.
				objdao.insertEntity(entityData);   //执行添加方法

				tx.Commit();
			}

			/*如果出错执行回滚操作*/
			catch(Exception e)
			{
				// Rolls back the transaction begun above, which covers both the serial lookup and
				// the insert.
				tx.Rollback();    //程序出错回滚
				// Whatever the original type, the caller sees a LogonException with the same
				// message and the original as InnerException, including failures from Tables[0] or
				// PadLeft.
				throw new LogonException(e.Message,e);
			}
			finally
			{
				// Runs after either Commit or Rollback, so the connection is closed on success and
				// on any failure inside the try.
				data.Close();
			}
		}

		/// <summary>
		/// 联合收费（D_UNITE_CHARGE）业务逻辑多表操作方法：更新记录
		/// </summary>
		/// <param name="entityData">“D_UNITE_CHARGE”表的实体数据集合</param>
		/// <returns>空</returns>
		public void updateEntity(DataSet entityData)
		{
      /* 创建数据库对象实例 */
      IDataAccess data = DataAccessFactory.instance.CreateDataAccess();  
			
			data.Open();       //数据开始链接

			SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
      tx.Begin();     //开始事物
			try
			{
				EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
				
				// The data set is passed on unchanged. Unlike insertEntity, no placeholder codes
				// are replaced here, so rows still holding "新增" reach the DAO as they are.
				objdao.updateEntity(entityData);   //执行更新方法

				tx.Commit();
			}

			/*如果出错执行回滚操作*/
			catch(Exception e)
			{
				tx.Rollback();    //程序出错回滚
				throw new LogonException(e.Message,e);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 联合收费（D_UNITE_CHARGE）业务逻辑多表操作方法：删除记录
		/// </summary>
		/// <param name="entityData">删除时需要的dataset</param>
		/// <returns>空</returns>
		public void deleteEntity(DataSet entityData)
		{
      /* 创建数据库对象实例 */
      IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			
			data.Open();       //数据开始链接

			SingleTransaction tx = new SingleTransaction(data);  //single is a object that used to manage the transction
      tx.Begin();     //开始事物
			try
			{
				EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
				// Deletion uses the same begin, then commit-or-rollback sequence, and passes the
				// data set on unchanged.
				objdao.deleteEntity(entityData);   //执行删除方法

				tx.Commit();
			}

			/*如果出错执行回滚操作*/
			catch(Exception e)
			{
				tx.Rollback();    //程序出错回滚
				throw new LogonException(e.Message,e);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 联合收费（D_UNITE_CHARGE）查询方法：通过主键值查询
		/// </summary>
		/// <param name="strKeyValue">要查询的主键值</param>
		/// <returns>指定主键值的一条记录</returns>	
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
      /* 创建数据库对象实例 */
      IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   

			// The read methods open a connection but begin no transaction; otherwise they follow
			// the same open, DAO call, wrap and close pattern as the writes.
			data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // The return value is obtained before the finally block runs, so Close happens
                // only after the DAO has returned its DataSet.
                return objdao.FindByPrimaryKey(strKeyValue);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：通过主键值(多个外键的取值范围)查询
        /// </summary>
        /// <param name="KeyValue">要查询的主键值集合</param>
        /// <returns>指定主键值的一条记录</returns>	
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            /* 创建数据库对象实例 */
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // This overload is picked for an ArrayList argument. An untyped null literal also
                // binds here, because ArrayList is more specific than object.
                return objdao.FindByPrimaryKey(KeyValue);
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
		/// 联合收费（D_UNITE_CHARGE）查询方法：查询所有的记录
		/// </summary>
		/// <returns>返回所有的记录集</returns>
		public DataSet FindAll()
		{
      /* 创建数据库对象实例 */
      IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   

			data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：自定义的查询
        /// </summary>
        /// <param name="strValue">参数集合</param>
        /// <returns>一组指定记录</returns>
        public DataSet FindByCustom(object strValue)
        {
            /* 创建数据库对象实例 */
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // strValue is passed to the DAO exactly as given; how it is read is decided there.
                return objdao.FindByCustom(strValue);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：去除重复的子系统
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet GetDistinctUsingSubSys()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                return objdao.GetDistinctUsingSubSys();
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：按连号和子系统查询联合信息
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet GetUnionInfo(string uniteCode, string UsingSubSys)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // Both arguments are strings, so swapping uniteCode and UsingSubSys still
                // compiles; callers must keep this order.
                return objdao.GetUnionInfo(uniteCode,UsingSubSys);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：按子系统查询联合信息
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet GetUnionInfo(string UsingSubSys)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // GetUnionInfo has three overloads, taking two, one and no arguments, and each
                // forwards to the DAO overload of the same shape.
                return objdao.GetUnionInfo(UsingSubSys);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：查询联合信息
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet GetUnionInfo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                return objdao.GetUnionInfo();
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
		/// 联合收费（D_UNITE_CHARGE）查询方法：去除重复的连号
		/// </summary>
		/// <returns>返回所有的记录集</returns>
		public DataSet GetDistinctUniteCode(string UsingSubSys)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                return objdao.GetDistinctUniteCode(UsingSubSys);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：去除重复的连号,为UI业务用，要加回“新增”行
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet GetDistinctUniteCodeUI(string UsingSubSys)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // The "新增" text that insertEntity looks for is the same placeholder that this
                // method's summary describes being added back for the UI.
                return objdao.GetDistinctUniteCodeUI(UsingSubSys);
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
		/// 联合收费（D_UNITE_CHARGE）查询方法：按编码和子系统查询连号
		/// </summary>
		/// <returns>返回所有的记录集</returns>
		public DataSet GetDistinctUniteCode(string strCode,string UsingSubSys)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
				// With two strings, the code comes first and the subsystem second; the
				// one-argument GetDistinctUniteCode takes only the subsystem.
				return objdao.GetDistinctUniteCode(strCode,UsingSubSys);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：按操作员去除重复的连号
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet GetDistinctUniteCodeByOperatorID(string UsingSubSys, string strOperatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // Here the subsystem comes first and the operator second, while the three-argument
                // GetDistinctUniteCode starts with the code. All are strings, so mixing them up is
                // not caught at compile time.
                return objdao.GetDistinctUniteCodeByOperatorID(UsingSubSys,strOperatorID);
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
        /// 联合收费（D_UNITE_CHARGE）查询方法：按编码、子系统和操作员查询连号
        /// </summary>
        /// <returns>返回所有的记录集</returns>
        public DataSet GetDistinctUniteCode(string strCode, string UsingSubSys,string strOperatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.UniteChargeDAO objdao = new EntityDAO.His.Common.UniteChargeDAO(data);
                // Passes the code, subsystem and operator in that order to the DAO overload that
                // takes three strings.
                return objdao.GetDistinctUniteCode(strCode, UsingSubSys,strOperatorID);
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
