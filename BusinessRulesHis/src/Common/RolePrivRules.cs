/*
 * Wraps RolePrivDAO calls for role privilege data, each on its own connection from
 * DataAccessFactory.instance that is opened, used and closed within the one call. Insert, update
 * and delete run inside a SingleTransaction that commits on success and rolls back on any
 * exception caught in the try, while lookups, including a role's menu and toolbar, run without
 * one. Exceptions caught in the try are rethrown as LogonException carrying the original message
 * and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using BusinessRules.His.Common;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Holds no fields, so calls share no state and may be made in any order.
	/// </summary>
	public class RolePrivRules
	{
		public RolePrivRules()
		{
		}

		#region 手写代码

		/// <summary>
		/// The DataSet goes to the DAO unchanged. Open and Begin sit before the try, so an error
		/// from either escapes as thrown rather than as a LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			ITransaction tran = new SingleTransaction(data);

			tran.Begin();
			try
			{
				RolePrivDAO dao = new RolePrivDAO(data);
				dao.insertEntity(entityData);

				tran.Commit();
			}
			catch (Exception e)
			{
				// Rollback runs before the rethrow, so the DAO's writes in this transaction are
				// rolled back before the caller sees the error.
				tran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Same open, begin, commit and close sequence as insertEntity; only the DAO call differs.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			ITransaction tran = new SingleTransaction(data);

			tran.Begin();
			try
			{
				RolePrivDAO dao = new RolePrivDAO(data);
				dao.updateEntity(entityData);

				tran.Commit();
			}
			catch (Exception e)
			{
				tran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			ITransaction tran = new SingleTransaction(data);

			tran.Begin();
			try
			{
				RolePrivDAO dao = new RolePrivDAO(data);
				dao.deleteEntity(entityData);

				tran.Commit();
			}
			catch (Exception e)
			{
				tran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Read-only lookup: no transaction is started.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				RolePrivDAO dao = new RolePrivDAO(data);

				return dao.FindByPrimaryKey(strKeyValue);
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
		/// 按主键查询
		/// </summary>
		/// <param name="KeyValue">主键数组</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Overload resolution picks this version whenever the argument is statically an
			// ArrayList, because ArrayList is more specific than Object.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				RolePrivDAO dao = new RolePrivDAO(data);

				return dao.FindByPrimaryKey(KeyValue);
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
		/// 获得一个角色的菜单
		/// </summary>
		/// <param name="roleID"></param>
		/// <returns></returns>
		public DataSet GetARoleMenu(string roleID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
            {
                RolePrivDAO dao = new RolePrivDAO(data);

                // The result comes straight from the DAO; this layer adds only connection handling
                // and exception wrapping.
                return dao.GetARoleMenu(roleID);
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
		/// 获得一个角色的工具条
		/// </summary>
		/// <param name="roleID"></param>
		/// <returns></returns>
		public DataSet GetARoleToolBar(string roleID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				RolePrivDAO dao = new RolePrivDAO(data);

                // Same pattern as GetARoleMenu, for the role's toolbar.
                return dao.GetARoleToolBar(roleID);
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
		#endregion
	}
}
