/*
 * Wraps each NerveNurseDAO call in its own database connection: every method gets a new
 * IDataAccess from DataAccessFactory, opens it, builds the DAO on it, and closes it in finally, so
 * nothing is shared between calls. The insert, update and delete methods run the DAO call inside a
 * SingleTransaction that commits on success and rolls back on any exception, while the three
 * lookups begin no transaction. Every caught failure is rethrown as a LogonException that keeps
 * the original message and inner exception. insertEntity also stamps a new NERVEID onto each row
 * before it writes.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Doctor;
using EntityDAO.His.Common;

namespace BusinessRules.His.Doctor
{
	/// <summary>
	/// 住院护理记录类
	/// </summary>
	public class NerveNurseRules
	{
		/// <summary>
		/// Keeps no state; each method opens and closes its own connection.
		/// </summary>
		public NerveNurseRules()
		{
		}
		#region "基本增、删、改操作"
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="entityData">实体对象</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			// Only the first table is numbered; an empty table skips numbering, but the DAO insert
			// below still runs. The keys are fetched before the connection and transaction are
			// opened, so GetMaxNo runs outside that transaction, and the caller's DataSet keeps
			// the assigned NERVEID values even if the insert later fails.
			foreach(DataRow row in entityData.Tables[0].Rows)
			{
				// BeginEdit and EndEdit group the change into one edit, so the row's change events
				// fire once, at EndEdit.
				row.BeginEdit();
				// Each row gets its own GetMaxNo result for R_NERVENURSE, left-padded with '0' to
				// 10 characters, so "123" becomes "0000000123"; a value of 10 or more characters
				// is kept as is.
				row["NERVEID"] = (EMaxValueDAO.GetMaxNo("R_NERVENURSE")).PadLeft(10,'0');				
				row.EndEdit();
			}

			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();

			//2.打开数据库
			ideDataAccess.Open();

			//3.生成事务类实例
			SingleTransaction tranImpl = new SingleTransaction(ideDataAccess);

			//4.开始事务
			tranImpl.Begin();
			
			try
			{
				//5.生成数据库层数据访问对象实例
				NerveNurseDAO idNerveNurseDAO = new NerveNurseDAO(ideDataAccess);
				// The DAO uses the same IDataAccess the transaction was begun on, which places its
				// writes under the Commit and Rollback below.
				idNerveNurseDAO.insertEntity(entityData);
				//6.提交事务
				tranImpl.Commit();
			}
			catch(Exception err)
			{
				//7.回滚事务
				tranImpl.Rollback();
				//8.将底层的异常包装到一个逻辑异常中再重新抛出
				throw new LogonException(err.Message, err);
			}
			finally
			{
				//9.关闭数据库
				ideDataAccess.Close();
			}
		}
		#endregion

		#region "基本增、删、改操作"
		/// <summary>
		/// 修改实体
		/// </summary>
		/// <param name="entityData">实体对象</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();

			//2.打开数据库
			ideDataAccess.Open();

			//3.生成事务类实例
			SingleTransaction tranImpl = new SingleTransaction(ideDataAccess);

			//4.开始事务
			tranImpl.Begin();

			try
			{
				//5.生成数据库层数据访问对象实例

				NerveNurseDAO ideNerveNurseDAO = new NerveNurseDAO(ideDataAccess);
                // Unlike insert, no keys are assigned here; the rows go to the DAO as the caller
                // built them.
                ideNerveNurseDAO.updateEntity(entityData);

				//6.提交事务
				tranImpl.Commit();
			}
			catch(Exception err)
			{
				//7.回滚事务
				tranImpl.Rollback();
				//8.将底层的异常包装到一个逻辑异常中再重新抛出
				throw new LogonException(err.Message, err);
			}
			finally
			{
				//9.关闭数据库
				ideDataAccess.Close();
			}
		}
		#endregion

		#region "基本增、删、改操作"
		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="entityData">实体对象</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();

			//2.打开数据库
			ideDataAccess.Open();

			//3.生成事务类实例
			SingleTransaction tranImpl = new SingleTransaction(ideDataAccess);

			//4.开始事务
			tranImpl.Begin();

			try
			{
				//5.生成数据库层数据访问对象实例

				NerveNurseDAO ideNerveNurseDAO = new NerveNurseDAO(ideDataAccess);
				ideNerveNurseDAO.deleteEntity(entityData);

				//6.提交事务
				tranImpl.Commit();
			}
			catch(Exception err)
			{
				//7.回滚事务
				tranImpl.Rollback();
				//8.将底层的异常包装到一个逻辑异常中再重新抛出
				throw new LogonException(err.Message, err);
			}
			finally
			{
				//9.关闭数据库
				ideDataAccess.Close();
			}
		}
		#endregion

		#region "其他个性化业务逻辑函数"
		/// <summary>
		/// Lookup by a single key of any type. It begins no transaction, and the connection is
		/// closed in finally after the DataSet has been returned from the DAO.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();
			
			//2.打开数据库
			ideDataAccess.Open();

			try
			{
				//3.生成数据库层数据访问对象实例
				NerveNurseDAO idNerveNurseDAO = new NerveNurseDAO(ideDataAccess);

				//4. 数据查询
				return idNerveNurseDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception err)
			{
				//5.将底层的异常包装到一个逻辑异常中再重新抛出
				throw new LogonException(err.Message, err);
			}
			finally
			{
				//6.关闭数据库
				ideDataAccess.Close();
			}
		}
        /// <summary>
        /// Takes the key as several values in an ArrayList; C# picks this overload over the object
        /// one only when the argument's static type is ArrayList.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //1.生成数据库层数据访问类实例
            IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //2.打开数据库
            ideDataAccess.Open();

            try
            {
                //3.生成数据库层数据访问对象实例
                NerveNurseDAO idNerveNurseDAO = new NerveNurseDAO(ideDataAccess);

                //4. 数据查询
                return idNerveNurseDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception err)
            {
                //5.将底层的异常包装到一个逻辑异常中再重新抛出
                throw new LogonException(err.Message, err);
            }
            finally
            {
                //6.关闭数据库
                ideDataAccess.Close();
            }
        }
		/// <summary>
		/// 查找病人信息
		/// </summary>
		public DataSet FindSickInfo(string InhosID)
		{
			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();
			
			//2.打开数据库
			ideDataAccess.Open();

			// The InhosID string goes to the DAO unchanged, so any handling of null or empty input
			// is left to the DAO.
			try
			{
				//3.生成数据库层数据访问对象实例
				NerveNurseDAO idNerveNurseDAO = new NerveNurseDAO(ideDataAccess);

				//4. 数据查询
				return idNerveNurseDAO.FindSickInfo(InhosID);
			}
			catch(Exception err)
			{
				//5.将底层的异常包装到一个逻辑异常中再重新抛出
				throw new LogonException(err.Message, err);
			}
			finally
			{
				//6.关闭数据库
				ideDataAccess.Close();
			}
		}
		#endregion
	}
}
