/*
 * Wraps calls on NarcosisCodeDAO so that each call opens its own connection and closes it again in
 * a finally block. Writes run inside a SingleTransaction that commits once the DAO call returns
 * and rolls back on any exception. Reads run without a transaction. Before rows are added, each
 * newly added row gets its NARID filled with a serial number drawn over the same connection, and
 * then the whole DataSet goes to the DAO. Any exception raised inside the try blocks reaches the
 * caller as a LogonException that carries the original message and inner exception.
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
    public class NarcosisCodeRules
    {
        public NarcosisCodeRules()
        {
        }

        #region insertEntity
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity( DataSet entityData ) 
        {
            // The connection is opened and the transaction begun before the try, so a failure in
            // Open or Begin propagates as thrown. It is not rolled back or wrapped, and it skips
            // the Close in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
                 
            try
            {
                NarcosisCodeDAO dao = new NarcosisCodeDAO(dataAccess) ;
                // Only the first table of the DataSet is scanned. A DataSet with no tables makes
                // Tables[0] throw, which is rolled back and wrapped below. An empty table assigns
                // no ids but still reaches the DAO call.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    //判断如果是新加入的数据，则将id号改为最大可用id号
                    if(dr.RowState==DataRowState.Added)
                    {
                        // A serial is drawn for each Added row over the same connection inside the
                        // open transaction, so the lookup and the later write commit or roll back
                        // together. Rows in any other state keep their NARID.
                        string id= MaxSerialNo.GetMaxSerialNo(dataAccess, "C_NARCOSISCODE");
                        // Pads on the left to at least four characters, so "7" becomes "0007" and
                        // "123" becomes "0123". A value that already has four or more characters
                        // is kept unchanged.
                        id=id.PadLeft(4,'0');
                        dr["NARID"]=id;
                    }
                }
                // The added rows are written through the DAO's updateEntity, the same call the
                // update path below uses.
                dao.updateEntity(entityData);
				trans.Commit();
            }
            catch ( Exception ex )
            {
                // Undoes the serials drawn and any rows written before the failure, and only then
                // wraps and rethrows.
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
                NarcosisCodeDAO dao = new NarcosisCodeDAO( dataAccess );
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
                NarcosisCodeDAO dao = new NarcosisCodeDAO(dataAccess);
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
            // This read path begins no transaction. The finally closes the connection once the
            // DAO's DataSet has been obtained for return.
            dataAccess.Open();           
            try
            {
                NarcosisCodeDAO dao = new NarcosisCodeDAO( dataAccess );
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
        /// <summary>
        /// Does the same lookup as the overload above, but passes an ArrayList of key values
        /// through to the DAO unchanged, for keys made of several values.
        /// </summary>
        public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue ) 
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();           
            try
            {
                NarcosisCodeDAO dao = new NarcosisCodeDAO( dataAccess );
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
				NarcosisCodeDAO dao = new NarcosisCodeDAO( dataAccess );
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

		//FindAllNameByDistinct
		/// <summary> 
		/// 查找不重复的名称
		/// </summary>
		public DataSet FindAllNameByDistinct() 
		{
			
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();           
			try
			{
				NarcosisCodeDAO dao = new NarcosisCodeDAO( dataAccess );
				return dao.FindAllNameByDistinct();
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
	}
} // End of namespace
