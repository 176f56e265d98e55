/*
 * Wraps calls on SectMoneySettingDAO so that each call opens its own connection and closes it
 * again in a finally block. Insert, update and delete run inside a SingleTransaction that commits
 * once the DAO call returns and rolls back on any exception. The lookups, including the one by
 * rebate id, run without a transaction. Inserting first fills the ID column of every Added row
 * with a four-character serial drawn over the same connection, then hands the DataSet to the DAO's
 * insertEntity. Exceptions inside the try blocks reach the caller as a LogonException with the
 * original message and inner exception.
 */
using System;
using System.Data;

using EntityData.His;
using EntityDAO.His;
using EntityDAO.His.Common;

using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Common
{
    public class SectMoneySettingRules
    {
        public SectMoneySettingRules()
        {
        }

        #region insertEntity
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity( DataSet entityData ) 
        {
            // Connection and transaction are set up ahead of the try, so a failure in Open or
            // Begin escapes unwrapped and skips the Close in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
                 
            try
            {
                SectMoneySettingDAO dao = new SectMoneySettingDAO(dataAccess) ;
                // Only the first table is walked. A DataSet without tables makes Tables[0] throw,
                // which leads to rollback and a LogonException. An empty table assigns nothing and
                // still reaches the DAO insert.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    //判断如果是新加入的数据，则将id号改为最大可用id号
                    if(dr.RowState==DataRowState.Added)
                    {
                        // One serial is requested for each Added row, inside the open transaction,
                        // so a later failure rolls back both the serials and the rows. Rows in
                        // other states are skipped and keep their ID.
                        string id= MaxSerialNo.GetMaxSerialNo(dataAccess, "T_SECT_MONEY_SETTINT");
                        // Pads to a minimum of four characters: "42" becomes "0042", while "12345"
                        // stays as it is.
                        id=id.PadLeft(4,'0');
                        dr["ID"]=id;
                    }
                }
                // The padded ids are already set in the rows at this point, so the DAO receives
                // each Added row with its ID filled in.
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch ( Exception ex )
            {
                // Rollback comes before the rethrow so that the serials drawn and any rows written
                // in this call are undone before the finally closes the connection.
                trans.Rollback();
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region updateEntity
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity( DataSet entityData ) 
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
                 
            try
            {
                SectMoneySettingDAO dao = new SectMoneySettingDAO( dataAccess );
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch ( Exception ex )
            {
                trans.Rollback();
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region deleteEntity
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity( DataSet entityData ) 
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
                 
            try
            {
                SectMoneySettingDAO dao = new SectMoneySettingDAO(dataAccess);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch ( Exception ex )
            {
                trans.Rollback();
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// 按主键查找记录
        /// </summary>
        public DataSet FindByPrimaryKey( object strKeyValue ) 
        {
            
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // This read path begins no transaction. The finally closes the connection after the
            // DAO result has been obtained for return.
            dataAccess.Open();           
            try
            {
                SectMoneySettingDAO dao = new SectMoneySettingDAO( dataAccess );
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue ) 
        {
            // Overload taking an ArrayList of key values, passed to the DAO unchanged for keys
            // made of several values.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();           
            try
            {
                SectMoneySettingDAO dao = new SectMoneySettingDAO( dataAccess );
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
		}
		#endregion

		//FindAll
		/// <summary> 
		/// 查找所有记录
		/// </summary>
		public DataSet FindAll() 
		{
		    
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();            
			try
			{
				SectMoneySettingDAO dao = new SectMoneySettingDAO( dataAccess );
				return dao.FindAll() ;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
			finally
			{
				dataAccess.Close();
			}
		}
		//FindByRebateID
		/// <summary> 
		/// 按折扣ID查找记录
		/// </summary>
		public DataSet FindByRebateID(string rebateID) 
		{
			// Same read-only pattern as FindAll: open the connection, query through the DAO, close
			// the connection in finally.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();            
			try
			{
				SectMoneySettingDAO dao = new SectMoneySettingDAO( dataAccess );
				// The rebateID string goes to the DAO as given. It is not trimmed, padded or
				// checked for null or empty here.
				return dao.FindByRebateID(rebateID) ;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
} // End of namespace
