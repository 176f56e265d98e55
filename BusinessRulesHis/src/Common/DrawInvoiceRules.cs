/*
 * Business-layer access to draw-invoice records, with their operator-invoice records saved
 * alongside, through DrawInvoiceDAO and OperatorInvoiceDAO. Each method creates its own data
 * access from DataAccessFactory, opens it, builds the DAO on it and closes it in finally. Methods
 * that write wrap the DAO calls in a SingleTransaction, commit on success and roll back on any
 * exception. Every caught exception is rethrown as a LogonException carrying the original message
 * and the original as inner exception. Insert gives new IDs to Added rows from MaxSerialNo before
 * both data sets are saved; the query methods pass their arguments to the DAO unchanged.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common 
{
	/// <summary>
	/// Holds no fields; every method opens and closes its own connection, so nothing carries over
	/// from one call to the next.
	/// </summary>
	public class DrawInvoiceRules
	{
		public DrawInvoiceRules()
		{
		}
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="enDrawInvoice">待操作的数据集</param>
		/// <param name="enOperatorInvoice">待操作的数据集</param>
		public void insertEntity(DataSet enDrawInvoice,DataSet enOperatorInvoice)
		{
            // One connection serves the serial-number source and both DAOs, and the transaction
            // below is begun on that same connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                OperatorInvoiceDAO PersonDao = new OperatorInvoiceDAO(dataAccess);
                
                string strSerialNO;
                // Only rows in the Added state get a new ID; modified or unchanged rows keep
                // theirs. Each added row costs one call to MaxSerialNo, so three added rows draw
                // three numbers.
                foreach (DataRow dr in enDrawInvoice.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        strSerialNO = MaxSerialNo.GetMaxSerialNo(dataAccess, "S_DRAW_INVOICE");
                        // Draw-invoice IDs are left-padded with zeros to 10 characters, e.g. "123"
                        // becomes "0000000123"; a value already 10 or more characters long is kept
                        // as it is.
                        strSerialNO = strSerialNO.PadLeft(10, '0');
                        dr["ID"] = strSerialNO;
                    }
                }

                foreach (DataRow dr1 in enOperatorInvoice.Tables[0].Rows)
                {
                    if (dr1.RowState == DataRowState.Added)
                    {
                        // Operator-invoice IDs are stored as returned, without the 10-character
                        // padding given to draw-invoice IDs.
                        strSerialNO = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_OPERATOR_INVOICE");
                        dr1["ID"] = strSerialNO;
                    }
                }

                // Operator invoices are written before draw invoices. Both writes share the
                // transaction, so a failure in either rolls back both, though the IDs already
                // written into the rows stay in the caller's data sets.
                PersonDao.insertEntity(enOperatorInvoice);
                dao.insertEntity(enDrawInvoice);

                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // The original exception becomes the inner exception, so its type and stack trace
                // survive the wrapping into LogonException.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="enDrawInvoice">待操作的数据集</param>
        /// <param name="enOperatorInvoice">待操作的数据集</param>
        public void updateEntity(DataSet enDrawInvoice, DataSet enOperatorInvoice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                OperatorInvoiceDAO PersonDao = new OperatorInvoiceDAO(dataAccess);
                // Same order as insert, operator invoices first and then draw invoices, under one
                // transaction. No IDs are assigned here, so each row keeps whatever ID it already
                // holds.
                PersonDao.updateEntity(enOperatorInvoice);
                dao.updateEntity(enDrawInvoice);

                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entityData">待操作的数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess= DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction trans=new SingleTransaction(dataAccess);

			trans.Begin();

			try
			{	
				DrawInvoiceDAO dao= new DrawInvoiceDAO(dataAccess);
				// Only the draw-invoice data set is passed to a DAO; this method touches no
				// operator-invoice rows.
				dao.deleteEntity(entityData);

				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}

        /// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>查询出的数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            // Reads begin no transaction; the connection is still closed in finally whether the
            // DAO returns or throws.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}


        /// <summary>
        /// 查找该主键对应的记录集
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>查询出的数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            // The ArrayList of key values goes to the DAO's ArrayList overload unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        
        /// <summary>
        /// 根据发票类型查找对应的记录集
        /// </summary>
        /// <param name="InvoiceType">发票类型</param>
        /// <returns>查询出的数据集</returns>
        public DataSet FindAllByInvoiceType(string InvoiceType)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                return dao.FindAllByInvoiceType(InvoiceType);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 查找所有数据 
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                return dao.FindAll();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据开始，结束号和类型进行检查，看发票是否有交叉    开始结束号全相同
        /// </summary>
        public bool CheckRecord(string strBeginNo,string strEndNo,string strInvoiceType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                // Returns the DAO's answer as it is. This layer makes no check of its own on the
                // numbers, so a begin number above the end number is passed through as given.
                return dao.CheckRecord(strBeginNo,strEndNo,strInvoiceType);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据开始，结束号和类型进行检查，看发票是否有交叉     开始结束号部分相同
        /// </summary>
        public bool CheckRecord(string strBeginNo, string strEndNo, string strInvoiceType,string strID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                // Same as the three-argument overload, except that strID is also passed to the
                // DAO.
                return dao.CheckRecord(strBeginNo, strEndNo, strInvoiceType,strID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据操作员类型及操作员进行查询
        /// </summary>
        public DataSet FindOperatorAndInvoiceType(string operatorID, string InvoiceType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DrawInvoiceDAO dao = new DrawInvoiceDAO(dataAccess);
                return dao.FindOperatorAndInvoiceType(operatorID, InvoiceType);
            }
            catch (System.Exception ex)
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
