/*
 * Two business-rule classes wrap the data-access objects for pad templates and discount cards.
 * Each public method opens its own connection from DataAccessFactory, hands it to a freshly built
 * DAO and closes it in a finally block, so no connection or DAO outlives a call. Writes run inside
 * a SingleTransaction that commits after the DAO call and rolls back on any exception, while reads
 * open the connection without a transaction. Every exception raised inside a try block is rethrown
 * as a LogonException that carries the original message and keeps the original exception as its
 * inner exception. Both insert paths set keys on the DataSet before the DAO sees it: pad templates
 * get a zero-padded template number, and discount cards get a serial number and an operate date on
 * each added row.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{ 
	/// <summary>
	/// Business rules for pad templates.
	/// </summary>
	public class EPadTemplateRules
	{
		/// <summary>
		/// The class has no fields, so an instance carries no state from one call to the next.
		/// </summary>
		public EPadTemplateRules()
		{
		}
		
		/// <summary>
		/// Inserts a E_PADTEMPLATE entity into the database. All columns are inserted with
		/// the exception of auto-increment columns or columns with default values that are
		/// not to be specified.
		/// </summary>
		/// <param name="entityData">Instance of a E_PADTEMPLATE entity to be inserted.</param>
		public void insertEntity(DataSet entityData)
		{
            string templateId = "";
            // The next template number comes from a static EMaxValueDAO call before this method
            // opens any connection, so it does not go through dataAccess, and because it sits
            // outside the try block an exception here leaves unwrapped.
            templateId = EMaxValueDAO.GetMaxNo("E_PADTEMPLATE");

			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// The transaction is bound to the same dataAccess the DAO receives, so the DAO's
			// writes commit or roll back as one unit.
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
                // PadLeft only widens: a returned "7" becomes "0007", while "12345" already has
                // five characters and is kept as it is, never truncated.
                templateId = templateId.PadLeft(4, '0');
                // Only the first row of the first table gets the number. An empty table makes
                // Rows[0] throw, and that exception is rolled back and rethrown as LogonException
                // like any DAO failure.
                entityData.Tables[0].Rows[0]["TEMPLATEID"] = templateId;
				dao.insertEntity(entityData);
				trans.Commit();
			}
			catch( Exception e)
			{
				// Rolling back before rethrowing undoes any partial insert, and passing e as the
				// inner exception keeps the original stack trace reachable.
				trans.Rollback();
				throw new LogonException(e.Message, e);	
			}
            finally
            {
                // Runs after either commit or rollback, so the connection is released on success
                // and on failure alike.
                dataAccess.Close();
            }
		}
		
		/// <summary>
		/// Update data into table.
		/// </summary>
		/// <param name="entityData">Instance of a E_PADTEMPLATE entity to be updated.</param>
		public void updateEntity(DataSet entityData)
		{
			// Follows the insert pattern of open, begin, DAO call and commit, but the DataSet
			// reaches the DAO unchanged, and which rows get written is decided by
			// EPadTemplateDAO.updateEntity.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch( Exception e)
			{
				trans.Rollback();
				throw new LogonException(e.Message, e);	
			}
            finally
            {
                dataAccess.Close();
            }
		}

        /// <summary>
        /// Differs from updateEntity only in calling the DAO's update method; the transaction and
        /// the error handling are the same.
        /// </summary>
        public void update(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
                dao.update(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		
		/// <summary>
		/// Deletes a row in the table.
		/// </summary>
		/// <param name="entityData">Instance of a E_PADTEMPLATE entity to be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			// Nothing is checked here, and which rows get removed is left to how
			// EPadTemplateDAO.deleteEntity reads the DataSet.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch( Exception e)
			{
				trans.Rollback();
				throw new LogonException(e.Message, e);	
			}
            finally
            {
                dataAccess.Close();
            }
		}

        /// <summary>
        /// Deletes by template number without needing a loaded DataSet; the string is passed on as
        /// given, and no padding is applied here.
        /// </summary>
        public void deleteEntity( string templateId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
                dao.deleteEntity(templateId);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		
		/// <summary>
		/// Get a data based on these values <paramref name="strKeyValue"/>.
		/// </summary>
        /// <param name="strKeyValue">String key of refrence to selected data.</param>
		/// <returns>Returns a dataset of the table.</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads take no transaction. The DAO fills and returns a DataSet, and the finally
			// block closes the connection only after the return value is computed, so the caller
			// gets a disconnected DataSet.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
            finally
            {
                dataAccess.Close();
            }
		}


        /// <summary>
        /// Get all data from the table specified.
        /// </summary>
        /// <param name="KeyValue">String key of refrence to selected data.</param>
        /// <returns>Returns a dataset of the table.</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The list of key values is passed on as it is, so its order and meaning are set by
            // the DAO's ArrayList overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// A string argument binds to this overload rather than the object one, because C# overload
        /// resolution prefers the more specific parameter type; a number held in an object variable
        /// goes to the object overload instead.
        /// </summary>
        public DataSet FindByPrimaryKey(string templateId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
                return dao.FindByPrimaryKey(templateId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		
		/// <summary>
		/// Get all data from the table specified.
		/// </summary>
		/// <returns>Returns a dataset of the table.</returns>
		public DataSet FindAll()
		{
			// Returns whatever the DAO's FindAll loads, with no filtering applied here.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EPadTemplateDAO dao = new EPadTemplateDAO(dataAccess);
				return dao.FindAll();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
            finally
            {
                dataAccess.Close();
            }
		}

        /// <summary>
        /// The two-argument and one-argument forms differ only in whether a pad name id is passed,
        /// and each forwards its arguments in the same order to the DAO overload of the same shape.
        /// </summary>
        public DataSet FindByPadType(string padNameID, string templateType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadType(padNameID, templateType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Takes only the template type, so any narrowing by pad name is left out of the DAO call.
        /// </summary>
        public DataSet FindByPadType(string templateType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadType(templateType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Arguments are forwarded by position, so swapping padNameID and padOfficeID, both
        /// strings, would still compile and send the values to the wrong parameters.
        /// </summary>
        public DataSet FindByPadOffice(string padNameID, string padOfficeID, string templateType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadOffice(padNameID, padOfficeID, templateType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same lookup without the pad name id, forwarded to the two-argument DAO overload.
        /// </summary>
        public DataSet FindByPadOffice(
            string padOfficeID,
            string templateType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadOffice(
                    padOfficeID,
                    templateType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Passes the office, type and status to the DAO's three-argument
        /// FindByPadOfficeAndStatus.
        /// </summary>
        public DataSet FindByPadOfficeAndStatus(string padOfficeID, string templateType, string status)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadOfficeAndStatus(
                    padOfficeID,
                    templateType,status);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// The four-argument form puts the pad name id ahead of office, type and status, matching
        /// the DAO overload of the same shape.
        /// </summary>
        public DataSet FindByPadOfficeAndStatus(string padNameID, string padOfficeID, string templateType,string status)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadOfficeAndStatus(
                    padNameID, padOfficeID, templateType,status);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// No status is passed here, unlike FindByPadOfficeAndStatus, so any selection by status
        /// happens inside the DAO's FindByPadOfficeAndStatus124.
        /// </summary>
        public DataSet FindByPadOfficeAndStatus124(string padOfficeID, string templateType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadOfficeAndStatus124(
                    padOfficeID,
                    templateType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Adds the pad name id in front of office and type, again in the DAO's parameter order.
        /// </summary>
        public DataSet FindByPadOfficeAndStatus124(string padNameID , string padOfficeID, string templateType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByPadOfficeAndStatus124(
                    padNameID, padOfficeID,  templateType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Passes a user id along with the office, unchanged, and the three-argument overload below
        /// adds the pad name id first.
        /// </summary>
        public DataSet FindPadTypeOffice(string padOfficeID, string userid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindPadTypeOffice(padOfficeID, userid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Argument order here is pad name, office and then user, so callers moving from the
        /// two-argument form must put the new value first.
        /// </summary>
        public DataSet FindPadTypeOffice(string padNameID,string padOfficeID, string userid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindPadTypeOffice(padNameID,padOfficeID, userid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Takes no office, type or user argument and just forwards to the DAO's parameterless
        /// FindPadAllAudit.
        /// </summary>
        public DataSet FindPadAllAudit()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindPadAllAudit();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Narrows the call only by handing the pad name id to the DAO overload.
        /// </summary>
        public DataSet FindPadAllAudit(string padNameID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindPadAllAudit(padNameID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Owner lookups exist only in this all-arguments form, and like the other finders it opens
        /// and closes its own connection, so each lookup costs one open and one close.
        /// </summary>
        public DataSet FindByOwner(string padNameID, string ownerID, string templateType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadTemplateDAO padTemplateDAO = new EPadTemplateDAO(dataAccess);
                return padTemplateDAO.FindByOwner(padNameID, ownerID, templateType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }

    /// <summary>
    /// Applies the same per-call connection and transaction pattern to the discount card DAO, and
    /// its insert also assigns keys and timestamps.
    /// </summary>
    public class DiscountCardsRules
    {
        public DiscountCardsRules()
        { }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
                string strID = "";
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in Added state get a key and a date; Modified, Unchanged and
                    // Deleted rows pass through with the ID they already hold.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial is fetched through dataAccess, on the same connection while
                        // the transaction is open, and once per added row, so three added rows
                        // make three calls and get three IDs.
                        strID = MaxSerialNo.GetMaxSerialNo(dataAccess,"T_DISCOUNTCARDS");
                        dr["ID"] = strID;
                        // Stamped with DateTime.Now, the local time of the machine running this
                        // code rather than UTC, taken as each row is processed.
                        dr["OPERATEDATE"] = System.DateTime.Now;
                    }
                }
                // The DAO is called once with the whole DataSet after the loop, so every added row
                // already carries its ID when the insert runs.
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
                // No ID or OPERATEDATE is set on update; rows keep whatever values the caller
                // gives them.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		
		/// <summary>
		/// Deletes a row in the table.
		/// </summary>
		/// <param name="entityData">Instance of a T_DISCOUNTCARDS entity to be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			// Same transaction, rollback and close sequence as the other writes, with row
			// selection left to DiscountCardsDAO.deleteEntity.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch( Exception e)
			{
				trans.Rollback();
				throw new LogonException(e.Message, e);	
			}
            finally
            {
                dataAccess.Close();
            }
		}

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // As in EPadTemplateRules, reads use a plain connection without a transaction, closed
            // in finally after the DataSet is returned.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The key list goes to the DAO unchanged, so it must follow the order that
            // DiscountCardsDAO's ArrayList overload expects.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindAll()
        {
            // Returns every row the DAO's FindAll loads, with no filtering here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindEnableAll()
        {
            // Differs from FindAll only in which DAO query runs, so any filtering by enabled state
            // lives in DiscountCardsDAO.FindEnableAll.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
                return dao.FindEnableAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindEnableAllBySummary(string CardTypeID, string ChargeKindID, string summary, string DiscountType)
        {
            // All four strings are forwarded by position, so CardTypeID and ChargeKindID, being
            // the same type, would not be caught by the compiler if swapped.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiscountCardsDAO dao = new DiscountCardsDAO(dataAccess);
                return dao.FindEnableAllBySummary(CardTypeID, ChargeKindID, summary, DiscountType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
