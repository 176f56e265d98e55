/*
 * Maintains city records through CityDAO. Each method gets its own connection from
 * DataAccessFactory, closes it in finally, and rethrows failures as LogonException. Insert, update
 * and delete run in a SingleTransaction that commits only when the DAO call succeeds. On insert,
 * each added row gets a CITYID from MaxSerialNo for "T_CITY", padded to four digits, before the
 * whole DataSet is saved through the DAO's updateEntity. The lookups, including the custom, mark
 * and flag queries, forward their arguments to the DAO untransacted and return its DataSet
 * unchanged.
 */
using System;
using System.Data;
using Sylatro.Data;
using IBusinessRules.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
	public class CityRules
	{
		public CityRules()
		{
		}

		/// <summary>
		/// Requires entityData.Tables[0]. Keys are assigned only to rows whose state is Added.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);

				// Rows in other states pass through unchanged. An empty table skips the loop but
				// is still handed to the DAO.
				foreach (DataRow daRow in entityData.Tables[0].Rows)
				{
					if(daRow.RowState == DataRowState.Added)
					{
						// Requested once per added row, on the connection that holds the open
						// transaction, so a later failure rolls back with it.
						string MaxSerialNo=EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(accessHelper,"T_CITY");

						// Example: "15" becomes "0015". A serial longer than four characters is
						// kept whole, not cut.
						MaxSerialNo=MaxSerialNo.PadLeft(4,'0');

						// Replaces any CITYID the caller set on an added row.
						daRow["CITYID"] = MaxSerialNo;
					}
				}
				// Saves through updateEntity, not insertEntity, after all added rows have their
				// ids.
				CityDAO.updateEntity(entityData);
				
				t.Commit();
			}
			catch (Exception ex)
			{
				// Rolls back before wrapping, so no city rows from this call stay committed after
				// a failure.
				t.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}
		}

		/// <summary>
		/// Saves the DataSet as the caller prepared it, without assigning any ids.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				CityDAO.updateEntity(entityData);
				
				t.Commit();
			}
			catch (Exception ex)
			{
				t.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}
		}

		/// <summary>
		/// Forwards the DataSet to the DAO's delete, committing only if it returns normally.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				CityDAO.deleteEntity(entityData);
				
				t.Commit();
			}
			catch (Exception ex)
			{
				t.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}
		}

		/// <summary>
		/// No transaction on reads. The connection closes after the DAO's DataSet is obtained for
		/// return.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				return CityDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				return CityDAO.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}

		/// <summary>
		/// Passes the value unchanged to the DAO's FindByCustom. This layer applies no filtering of
		/// its own.
		/// </summary>
		public DataSet FindByCustom(object strKeyValue)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				return CityDAO.FindByCustom(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}

		public DataSet FindAll()
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				return CityDAO.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}

		/// <summary>
		/// 查询指定拼音码的城市的表
		/// </summary>
		public DataSet GetByMark(string mark)
		{
			// Forwards mark to the DAO untouched and returns whatever it returns, which may be an
			// empty result.
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				return CityDAO.GetByMark(mark);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}

		/// <summary>
		/// Takes no arguments. Any flag value used for filtering is chosen inside the DAO, not
		/// here.
		/// </summary>
		public DataSet FindbyFlag()
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				CityDAO  CityDAO = new CityDAO(accessHelper);
				return CityDAO.FindbyFlag();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}
	}
}
