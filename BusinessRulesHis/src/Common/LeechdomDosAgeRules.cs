/*
 * Exposes LeechdomDosAge operations, each of which opens its own connection, delegates to
 * LeechdomDosAgeDAO and closes the connection in a finally block. insertEntity, updateEntity and
 * deleteEntity run inside a SingleTransaction that commits after the DAO call and rolls back on
 * any exception. Before that call, insertEntity stamps each added row's DOSAGENO with a
 * zero-padded serial from MaxSerialNo under the name T_LEECHDOM_DOSAGE. The lookups return the
 * DAO's DataSet or string unchanged, except FindSplitByName, which reduces its result to an
 * integer. Calls share no state, and every exception caught inside them is rethrown as
 * LogonException with the original as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	public class LeechdomDosAgeRules
	{
		public LeechdomDosAgeRules()
		{
		}

		/// <summary>
		/// 执行数据集中记录的增加更新删除
		/// </summary>
		/// <param name="LeechDosAgeData"></param>
		public void insertEntity( DataSet  LeechDosAgeData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// The transaction is begun on the same dataAccess that the serial lookups and both
			// DAOs below receive.
			SingleTransaction trans = new SingleTransaction( dataAccess);
			trans.Begin();
			try
			{			
                // Holds only the latest key; it is overwritten for every added row, not
                // accumulated.
                string strCurrentValue = string.Empty;
				LeechdomDosAgeDAO leechdomDosAgeDAO = new LeechdomDosAgeDAO( dataAccess);
                // purposeDosAgeDAO shares the transaction's connection but nothing is written through it
                // here.
                PurposeDosAgeDAO purposeDosAgeDAO = new PurposeDosAgeDAO(dataAccess);
                // Only Tables[0] is scanned; rows in any state other than Added keep their
                // DOSAGENO untouched.
                foreach (DataRow datarow in LeechDosAgeData.Tables[0].Rows)
				{
					if ( datarow.RowState == DataRowState.Added )
					{
						//为新记录创建主键
						strCurrentValue = MaxSerialNo.GetMaxSerialNo( dataAccess , "T_LEECHDOM_DOSAGE" );
						// Widens to at least four characters: "42" becomes "0042"; a longer serial
						// is kept whole.
						strCurrentValue = strCurrentValue.PadLeft(4,'0');
						datarow["DOSAGENO"] = strCurrentValue;
					}
					
				}

				// Called after the loop, so the DataSet it receives already carries the generated
				// keys, along with any unchanged, modified or deleted rows.
				leechdomDosAgeDAO.updateEntity(LeechDosAgeData);
                
				trans.Commit();
			}
			catch(Exception ex)
			{
				// The transaction ends without a commit, and the thrown LogonException keeps the
				// original exception as InnerException.
				trans.Rollback();
				throw new LogonException( ex.Message , ex);

			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 执行表中记录的增加更新删除，不涉及主键的创建
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity( DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction( dataAccess);
			trans.Begin();
			try
			{
				// Unlike insertEntity, added rows go to the DAO with whatever DOSAGENO the caller
				// already set.
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				throw new LogonException( ex.Message , ex);

			}
			finally
			{
				dataAccess.Close();
			}
		}

        public DataSet FindDosAgeAll()
        {
            // Read methods like this one open a connection but begin no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);

                return dao.FindDosAgeAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		public void deleteEntity( DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction( dataAccess);
			trans.Begin();
			try
			{
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);
				// Deletion goes through the DAO's deleteEntity, not updateEntity, inside its own
				// transaction.
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				throw new LogonException( ex.Message , ex);

			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键查找
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);
				
				// The connection closes in finally once the DAO has produced the DataSet; the
				// returned DataSet holds its rows without it.
				return dao.FindByPrimaryKey( strKeyValue);
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
			
		}

		/// <summary>
		/// 根据主键查找
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);
				
				// The whole list is passed on, not just its first element.
				return dao.FindByPrimaryKey( KeyValue);
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		/// <summary>
		/// 按照统一的规格，查找全部的数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);

				return dao.FindAll();
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		public string FindDosNoByDosName(string dosName)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dosAge = new LeechdomDosAgeDAO(dataAccess);
				return dosAge.FindDosNoByDosName(dosName);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据剂量名称查找
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataSet FindByName( string name)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);
				
				return dao.FindByName( name);
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Returns the DAO's string for a dosage name; GetPurByDosNo below takes a number instead
		/// of a name.
		/// </summary>
		public string GetPurByDos(string DosName) 
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dosAge = new LeechdomDosAgeDAO(dataAccess);
				return dosAge.GetPurByDos(DosName);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// Both arguments are forwarded in the same order to the DAO method of the same name, with
        /// no check here.
        /// </summary>
        public string GetPurPoseByDosAgeAndPurpose(string LeechdomDosAge, string LeechdomPurPose)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomDosAgeDAO dosAge = new LeechdomDosAgeDAO(dataAccess);
                return dosAge.GetPurPoseByDosAgeAndPurpose(LeechdomDosAge, LeechdomPurPose);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		public string GetPurByDosNo( string DosNo)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dosAge = new LeechdomDosAgeDAO(dataAccess);
				return dosAge.GetPurByDosNo( DosNo);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据编号查找
		/// </summary>
		/// <param name="No"></param>
		/// <returns></returns>
		public DataSet FindByNo( string No)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);

				return dao.FindByNo( No);
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		//查找所有的剂量名称
		public DataSet FindAllDosAge()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);
				return dao.FindAllDosAge();
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}
        //根剂量名称判断此剂量是否为分开称量
        public int FindSplitByName(string _Leechdomno)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomDosAgeDAO dao = new LeechdomDosAgeDAO(dataAccess);
                // Only the first table's first row decides the answer.
                DataSet _DataSet = dao.FindSplitByName(_Leechdomno);
                if (_DataSet.Tables[0].Rows.Count > 0)
                {
                    // ISSPLIT is converted through its string form, so "1" gives 1; a DBNull value
                    // becomes an empty string, which Convert.ToInt32 rejects, and that error comes
                    // back as LogonException.
                    return Convert.ToInt32(_DataSet.Tables[0].Rows[0]["ISSPLIT"].ToString());
                }
                // No matching row yields 0, the same value a stored 0 gives.
                return 0;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
