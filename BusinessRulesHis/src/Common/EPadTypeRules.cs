/*
 * Business rules for pad types: each public method opens a data access, delegates to EPadTypeDAO
 * and closes the connection in a finally block. Writes are wrapped in a SingleTransaction, and any
 * exception is rethrown as LogonException. insertEntity first stamps each row with a new PADNAMEID
 * before writing. FindPadTypeByInHosIDAndPadTypeID merges two DAO queries into one table sorted by
 * PADTIME.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Stateless: every method creates its own data access and DAO, so calls share nothing.
	/// </summary>
	public class EPadTypeRules
	{
        public EPadTypeRules()
        {
		}
		#region EPadTypeSetpublicMethod

        /// <summary>
        /// Assigns keys first, then writes the DataSet inside a transaction. Only the first table
        /// of the DataSet is read.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Key assignment happens before any connection is opened here, so GetMaxNo is called
            // once per row outside the transaction that follows.
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                dr.BeginEdit();
                // A result already four or more characters long is not cut. For example, "12345"
                // stays "12345", while "7" becomes "0007".
                dr["PADNAMEID"] = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_PADTYPE").PadLeft(4, '0');//取得MAXVALUE的最大值且4位数不满前面补0   
                dr.EndEdit();
            }

			IDataAccess data= DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

				// The stamped rows are written through the DAO's updateEntity call inside the
				// transaction.
				dao.updateEntity(entityData); 
				
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}

        }

        /// <summary>
        /// Opens, begins a transaction, delegates to the DAO update and commits. Any exception
        /// rolls back and is rethrown as LogonException.
        /// </summary>
        public void updateEntity(DataSet entityData)
		{
			
			IDataAccess data= DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

				dao.updateEntity(entityData); 
				
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}

        }
        

        /// <summary>
        /// Same transactional sequence as updateEntity, passing the DataSet to the DAO's delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
		{
			IDataAccess data= DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

				dao.deleteEntity(entityData);  
				
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}

        }
        
        
		/// <summary>
		/// Read without a transaction. The key is forwarded unchanged, and the connection closes
		/// after the return value is taken.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
        {
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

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
		/// List overload, forwarded to the DAO's ArrayList version.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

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

		public DataSet FindAll()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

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
		/// <summary>
		/// Forwards padTypeID to the DAO and returns its DataSet unchanged.
		/// </summary>
		public DataSet FindPadTypeName(string padTypeID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

				return dao.FindPadTypeName(padTypeID);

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
		/// Builds one sorted table from two queries on the same connection: the regular pad rows
		/// and the upgrade pad rows for the same inHosID, padTypeID and inHosTimes.
		/// </summary>
		public DataSet FindPadTypeByInHosIDAndPadTypeID(string inHosID, string padTypeID,int inHosTimes)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

                DataSet dsPadType = dao.FindPadTypeByInHosIDAndPadTypeID(inHosID, padTypeID, inHosTimes);
                DataSet dsUpgradePadType = dao.FindUpgradePadTypeByInHosIDAndPadTypeID(inHosID, padTypeID, inHosTimes);

                // Only the first upgrade row is taken, even when the upgrade query returns
                // several.
                if (dsUpgradePadType != null && dsUpgradePadType.Tables[0].Rows.Count>0)
                {
                    // When the regular query yields null or no rows, the upgrade DataSet's schema
                    // is cloned (structure only, no rows) so the imported row has matching
                    // columns.
                    if (dsPadType == null || dsPadType.Tables[0].Rows.Count <= 0)
                    {
                        dsPadType = new DataSet();
                        dsPadType = dsUpgradePadType.Clone();
                    }
                    dsPadType.Tables[0].ImportRow(dsUpgradePadType.Tables[0].Rows[0]);
                }

                // ImportRow keeps the source row's state, so AcceptChanges marks every row
                // unchanged before the copy is made.
                dsPadType.AcceptChanges();
                DataView view = dsPadType.Tables[0].DefaultView;
                // For example, regular rows at 10:00 and 08:00 plus an upgrade row at 09:00 come
                // out as 08:00, 09:00, 10:00.
                view.Sort = "PADTIME Asc";

                DataSet dsResult = new DataSet();
                // ToTable copies the rows in the view's sorted order into a new table, so the
                // returned DataSet holds the sorted rows rather than a view over the unsorted
                // ones.
                dsResult.Tables.Add(view.ToTable());
                dsResult.AcceptChanges();
                return dsResult;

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
        /// 判断是否属于固定费用
        /// </summary>
        /// <param name="isFixed">1为固定费,0为非固定费</param>
        /// <returns></returns>
		public DataSet FindPadTypeByIsFixed(int isFixed, string padTypeID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

				// Both the flag and padTypeID go to the DAO, which decides how they filter the
				// result.
				return dao.FindPadTypeByIsFixed(isFixed,padTypeID);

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
		/// Forwards to the DAO without a transaction and returns its DataSet.
		/// </summary>
		public DataSet GetEpadListName()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			try
			{
				EntityDAO.His.Common.EPadTypeDAO dao = new EntityDAO.His.Common.EPadTypeDAO(data);

				return dao.GetEpadListName();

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
	}
}
