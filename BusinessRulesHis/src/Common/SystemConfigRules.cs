/*
 * Wraps SystemConfigDAO for system configuration rows. Each method that touches the database opens
 * its own connection from DataAccessFactory.instance, delegates to the DAO, closes the connection
 * in finally and rethrows errors as LogonException. Writes use a SingleTransaction and reads do
 * not. FindAll also rebuilds the static SystemInfo.SystemConfigs collection from the rows it
 * reads, so calling it refreshes that shared collection. GetDBInfo never opens the connection and
 * only inspects its connection string.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using EntityDAO.His.Common;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Common
{
	public class SystemConfigRules
	{
		public SystemConfigRules()
		{
		}

		#region 手写代码

		public void insertEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			// Begin runs before the try, so the whole DataSet is written in one transaction or
			// rolled back together.
			ITransaction tran = new SingleTransaction(data);

			tran.Begin();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);
				dao.insertEntity(entityData);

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

		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			ITransaction tran = new SingleTransaction(data);

			tran.Begin();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);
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
				SystemConfigDAO dao = new SystemConfigDAO(data);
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

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);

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

		public DataSet FindAll()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);
				DataSet ds = dao.FindAll();
				// Each row of the first table becomes one SystemConfig. A DBNull column becomes an
				// empty string through ToString, and every value is trimmed, so " A " is stored as
				// "A".
				SystemConfigCollection configs = new SystemConfigCollection();
				SystemConfig config = null;                
				// If the DataSet has no tables, Tables[0] throws and the error surfaces as a
				// LogonException; an empty table yields an empty collection.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					config = new SystemConfig();
                    config.ConfigureNo = dr["CONFIGURENO"].ToString().Trim();
					config.SetType = dr["SETTYPE"].ToString().Trim();
					config.SetContent = dr["SETCONTENT"].ToString().Trim();
					config.DefaultValue = dr["DEFAULTVALUE"].ToString().Trim();
					config.Detail = dr["DETAIL"].ToString().Trim();
					config.OptionalPara = dr["OPTIONALPARA"].ToString().Trim();
					configs.Add(config);
				}				
				// The static collection is replaced as a whole, not merged, and only after every
				// row has converted, so a failure partway through leaves the previous collection
				// in place.
				SystemInfo.SystemConfigs = configs;
				// Callers get the raw DataSet, not the typed collection built above.
				return ds;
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

		public DataSet GetOptionalPara()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);

				return dao.GetOptionalPara();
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

		public DataSet GetDetail()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);

				return dao.GetDetail();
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

		public DataSet FindByType(string condition)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);

				return dao.FindByType(condition);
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

		public DataSet FindAllType()
		{
			
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);

				return dao.FindAllType();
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

		public string GetDBInfo()
		{			
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Only the connection string and database type are read, so the connection is never
			// opened.
			string cs = data.DbConnection.ConnectionString;
			// The key is matched case-insensitively. For example, "Data Source=h;Password=p;User
			// Id=u" finds i at the start of "Password=".
			int i = cs.IndexOf("password=", StringComparison.OrdinalIgnoreCase);
			if (i >= 0)
			{
				int j = cs.IndexOf(";", i);
				if (j < 0)
				{
					j = cs.Length - 1;
				}
				// Removes from the key through the following semicolon, j - i + 1 characters,
				// giving "Data Source=h;User Id=u" in the example. With no later semicolon, j is
				// the last index and everything from the key onward is removed.
				cs = cs.Remove(i, j - i + 1);
			}
			// The database type name is appended directly, with no separator.
			return cs + data.DatabaseType.ToString();
		}
		#endregion

		#region 程序自动生成代码请在此行之下添加

		/// <summary>
		/// 根据配置类型查找配置内容对应的值
		/// </summary>
		/// <param name="setType"></param>
		/// <param name="setContext"></param>
		/// <returns></returns>
		public string FindValueByTypeAndContext(string setType, string setContext)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);

				return dao.FindValueByTypeAndContext(setType, setContext);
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
		/// 更新系统参数设置值
		/// </summary>
		/// <param name="setType"></param>
		/// <param name="setConetent"></param>
		/// <param name="newValue"></param>
		public int UpdateValueByTypeAndContent(string setType, string setConetent, string newValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// The transaction object is created before Open, but Begin runs inside the try.
			ITransaction tran = new SingleTransaction(data);

			data.Open();
			try
			{
				SystemConfigDAO dao = new SystemConfigDAO(data);
				tran.Begin();
				int n = dao.UpdateValueByTypeAndContent(setType, setConetent, newValue);
				// A row count of zero is treated as failure. The LogonException thrown below is
				// caught by this method's own catch, rolled back and wrapped again in a second
				// LogonException with the same message.
				if (n != 0)
				{
					tran.Commit();
					return n;
				}
				else
				{
					throw new LogonException("设置失败！");
				}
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
		#endregion
	}
}
