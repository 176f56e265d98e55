/*
 * Wraps InHosRecordFrozenCapitalDAO calls, and for freezing also AccountBalanceDAO calls, in a
 * per-call database connection from DataAccessFactory that is opened at the start and closed in
 * finally. Insert, update, delete and FrozenCapital run inside a SingleTransaction that commits on
 * success and rolls back on any exception. The exception is then rethrown as a LogonException with
 * the original as its inner exception. The two lookups run without a transaction. FrozenCapital is
 * the only method that combines two DAOs, so its freeze record and its account update are
 * committed or rolled back together. No instance state is kept, so the methods need no call order.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// 住院病人冻结资金类
	/// </summary>
	public class InHosRecordFrozenCapitalRules
	{
		/// <summary>
		/// Keeps no state; each method acquires and releases its own connection.
		/// </summary>
		public InHosRecordFrozenCapitalRules()
		{
		}
		#region "基本增、删、改操作"
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="entityData">实体对象</param>
		public void insertEntity(System.Data.DataSet entityData)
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

				InHosRecordFrozenCapitalDAO ideInHosRecordFrozenCapitalDAO = new InHosRecordFrozenCapitalDAO(ideDataAccess);
                // The DAO shares the IDataAccess the transaction was begun on, so a failure here
                // is rolled back before it is rethrown.
                ideInHosRecordFrozenCapitalDAO.insertEntity(entityData);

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

				InHosRecordFrozenCapitalDAO ideInHosRecordFrozenCapitalDAO = new InHosRecordFrozenCapitalDAO(ideDataAccess);
                // Same transaction pattern as insert; the rows are passed through unchanged.
                ideInHosRecordFrozenCapitalDAO.updateEntity(entityData);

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

				InHosRecordFrozenCapitalDAO ideInHosRecordFrozenCapitalDAO = new InHosRecordFrozenCapitalDAO(ideDataAccess);
				// Same transaction pattern as insert; which rows are removed is decided by the
				// DataSet content the DAO reads.
				ideInHosRecordFrozenCapitalDAO.deleteEntity(entityData);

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
		
		#region "个性化函数"
		/// <summary>
		/// 病人冻结资金
		/// </summary>
		/// <param name="InHosID">病人住院序号</param>
		/// <param name="FrozenCapitalType">冻结资金类型编码code_treatment _freeze_reason.ulty=266.0</param>
        public void FrozenCapital(string InHosID, int CurrentInHosMark, string FrozenCapitalType)
		{
			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();

			//2.打开数据库
			ideDataAccess.Open();

			//3.生成事务类实例
			SingleTransaction tranImpl = new SingleTransaction(ideDataAccess);

			//4.开始事务
			tranImpl.Begin();

			// Both DAOs are built on the one IDataAccess, so both writes below share the single
			// transaction begun above.
			try
			{
				//5.生成数据库层数据访问对象实例

                InHosRecordFrozenCapitalDAO InHosRecordFrozenCapitalDAO = new InHosRecordFrozenCapitalDAO(ideDataAccess);
                AccountBalanceDAO AccountBalanceDAO = new AccountBalanceDAO(ideDataAccess);

                // Writes the freeze for InHosID with the given type code first; if it throws, the
                // account update is never attempted and the rollback discards whatever was
                // written.
                InHosRecordFrozenCapitalDAO.FrozenCapital(InHosID, FrozenCapitalType);
                // Sets operate type 5 on the account balance matching InHosID and
                // CurrentInHosMark. An exception here rolls back the freeze written just before,
                // so that freeze is not committed on its own.
                AccountBalanceDAO.UpdateOperateType(InHosID, CurrentInHosMark, 5); //挂起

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
		/// <summary>
		/// 取病人纸质信息
		/// </summary>
		public System.Data.DataSet FindAccountPatientInfo()
		{
			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();

			//2.打开数据库
			ideDataAccess.Open();

			// No filter is passed, so the DAO query alone decides which patients are returned.
			try
			{
				//3.生成数据库层数据访问对象实例
				InHosRecordFrozenCapitalDAO InHosRecordFrozenCapitalDAO = new InHosRecordFrozenCapitalDAO(ideDataAccess);

				//4.数据处理
				return InHosRecordFrozenCapitalDAO.FindAccountPatientInfo();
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
		/// 取病人最新住院明细
		/// </summary>
		/// <param name="InHosNo">病人住院序号</param>
		public System.Data.DataSet FindInHosInfo(string InHosNo)
		{
			//1.生成数据库层数据访问类实例
			IDataAccess ideDataAccess = DataAccessFactory.instance.CreateDataAccess();

			//2.打开数据库
			ideDataAccess.Open();

			// InHosNo goes to the DAO unchanged, and no transaction is begun for this lookup.
			try
			{
				//3.生成数据库层数据访问对象实例
				InHosRecordFrozenCapitalDAO InHosRecordFrozenCapitalDAO = new InHosRecordFrozenCapitalDAO(ideDataAccess);

				//4.数据处理
                return InHosRecordFrozenCapitalDAO.FindInHosInfo(InHosNo);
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
