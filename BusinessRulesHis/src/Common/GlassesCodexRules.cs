/*
 * Forwards glasses-code records to GlassesCodexDAO, opening a new data access from
 * DataAccessFactory for each call and closing it in finally. insertEntity, updateEntity and
 * deleteEntity run inside a SingleTransaction that commits on success and rolls back before the
 * error is rethrown as LogonException. The finds, Delete and FindGlassesInfo run without one.
 * Before inserting, insertEntity fills the record's ID from a serial-number lookup.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// 眼镜编码
	/// </summary>
	public class GlassesCodexRules
	{
        public GlassesCodexRules()
		{
		}

		///<summary>
		/// GenCodeTemplate1.vsz
		/// </summary>
        public void insertEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			// The serial-number lookup and the insert share this transaction's data access.
			SingleTransaction _tran = new SingleTransaction(data);
			_tran.Begin();
			try
			{
                EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
                // Only the first row of the O_GLASSESCODEX table gets a new ID from the
                // serial-number lookup; any further rows keep the IDs they already carry. If that
                // table is missing, the name indexer returns null, the assignment throws, and the
                // catch rolls back.
                entityData.Tables["O_GLASSESCODEX"].Rows[0]["ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "O_GLASSESCODEX");
				dao.insertEntity(entityData);
				_tran.Commit();
			}
			catch (Exception ex)
			{
				// Rollback comes before the rethrow, and finally still closes the connection.
				_tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}        
		}

		///<summary>
		/// GenCodeTemplate1.vsz
		/// </summary>
        public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction _tran = new SingleTransaction(data);
			_tran.Begin();
			try
			{
                EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
				// The DataSet goes to the DAO as given; no IDs are assigned on update.
				dao.updateEntity(entityData);
				_tran.Commit();
			}
			catch (Exception ex)
			{
				_tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}        
		}
    
		///<summary>
		/// GenCodeTemplate1.vsz
		/// </summary>
        public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction _tran = new SingleTransaction(data);
			_tran.Begin();
			try
			{
                EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
				dao.deleteEntity(entityData);
				_tran.Commit();
			}
			catch (Exception ex)
			{
				_tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}        
		}

		/// <summary>
		/// GenCodeTemplate1.vsz
		/// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
				// finally closes the connection after the DataSet has been produced; the returned
				// DataSet does not depend on that connection.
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
		/// GenCodeTemplate1.vsz
		/// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
				// The ArrayList of key values is forwarded as one argument.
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
		/// GenCodeTemplate1.vsz
		/// </summary>
        public DataSet FindAll()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
				return dao.FindAll();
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
		#region 以下为自动生成
		///<summary>
		///根据主键进行删除操作
		///</summary>
		public void Delete(int id)
		{
			// Deletes by integer id without a transaction, unlike deleteEntity; errors are still
			// wrapped in LogonException.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
				dao.Delete( id);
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

        /// <summary>
        /// All six filter values, both prices included, go straight to the DAO; no defaulting or
        /// filtering happens here.
        /// </summary>
        public DataSet FindGlassesInfo(string name, string brand, string breed, string specs, decimal buyPrice, decimal retailPrice)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.GlassesCodexDAO dao = new EntityDAO.His.Common.GlassesCodexDAO(data);
                return dao.FindGlassesInfo(name, brand, breed, specs, buyPrice, retailPrice);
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
