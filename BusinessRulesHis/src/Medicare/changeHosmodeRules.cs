using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Medicare;
using EntityDAO.His.Medicare;
 
namespace BusinessRules.His.Medicare
{
	public class changeHosmodeRules
	{
		public changeHosmodeRules()
		{
		}
		/// <summary>
		/// the function is for inserting one entity.
		/// </summary>
		/// <param name="entityData">the data is inserted</param>
		public void insertEntity(DataSet entityData)
		{
			// Uses the factory's default connection; unlike IBalanceOutinfoRules, this class does
			// not let the caller choose a connection.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction st = new SingleTransaction(data );
			// The transaction starts before the DAO is created, so every row in the DataSet is
			// written atomically.
			st.Begin();
 
			try
			{
				changeHosmodeDAO dao = new changeHosmodeDAO(data);
				dao.insertEntity(entityData);
				st.Commit();
			}
			catch (Exception ex) {st.Rollback();throw new LogonException(ex.Message, ex); }
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// the function is for updating the entity.
		/// </summary>
		/// <param name="entityData">data will saved.</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction st = new SingleTransaction(data );
			// updateEntity follows the same open, begin, commit or rollback, close sequence as
			// insertEntity.
			st.Begin();

			try
			{
				changeHosmodeDAO  dao = new changeHosmodeDAO(data);
				dao.updateEntity(entityData);
				st.Commit();

			}
			catch (Exception ex) {st.Rollback();throw new LogonException(ex.Message, ex); }

			finally
			{
				data.Close();
			}

		}

		/// <summary>
		/// the function is for deleting these entity records
		/// </summary>
		/// <param name="entityData">the entities which will be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction st = new SingleTransaction(data );
			// Every row in entityData is deleted in one transaction; a failure rolls back all the
			// deletes.
			st.Begin();

			try
			{
				changeHosmodeDAO  dao = new changeHosmodeDAO(data);
				dao.deleteEntity(entityData);
				st.Commit();
			}
			catch (Exception ex) {st.Rollback();throw new LogonException(ex.Message, ex); }
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// the function is for retreiving the record by the primary key.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			// A plain read with no transaction; the connection is closed in finally.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				changeHosmodeDAO  dao = new changeHosmodeDAO(data);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) { throw new LogonException(ex.Message, ex); }
			finally
			{
				data.Close();
			}
		}
        /// <summary>
        /// This overload takes a list of key values and passes it unchanged to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                changeHosmodeDAO dao = new changeHosmodeDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
            finally
            {
                data.Close();
            }
        }
    }
}
