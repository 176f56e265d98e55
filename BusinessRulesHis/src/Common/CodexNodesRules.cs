/*
 * Applies business rules for codex node records on top of CodexNodesDAO. Each public method gets
 * its own data access from DataAccessFactory, opens it, does its work and closes it in a finally
 * block. The write methods also wrap the DAO call in a SingleTransaction, which is committed on
 * success and rolled back on any exception. Every failure is rethrown as LogonException, carrying
 * the original message and the original exception as its inner exception. Inserting also generates
 * node identifiers for new rows before they are written.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common {
	public class CodexNodesRules {
		public CodexNodesRules() {
		}

		/// <summary>
		/// Only rows in the first table whose RowState is Added get a generated NODEID; rows in
		/// other states go to the DAO unchanged. On entry, an added row's NODEID holds a digit
		/// count rather than an identifier, and that count is overwritten before insertion.
		/// </summary>
		public void insertEntity(DataSet entityData) {
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
		
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try {
				CodexNodesDAO entityDAO = new CodexNodesDAO(data);				
                        string MaxNodeNo="";
                        int NodeLength;
                        string ParentNodeNo;
                        foreach(DataRow dataRow in entityData.Tables[0].Rows) {
                            if(dataRow.RowState==DataRowState.Added) {
                                // A NODEID that is not a whole number makes Convert.ToInt32 throw,
                                // which rolls back the transaction before anything is written.
                                NodeLength = Convert.ToInt32(dataRow["NODEID"].ToString());
                                ParentNodeNo=dataRow["PARENTNODEID"].ToString().Trim();
                                MaxNodeNo=MaxSerialNo.GetMaxNodeNo(data,ParentNodeNo);
                                // PadLeft only lengthens: with a length of 3, a returned "7"
                                // becomes "007", while a returned value already 3 or more
                                // characters long is kept as is.
                                MaxNodeNo = MaxNodeNo.PadLeft(NodeLength, '0');
                                // A parent of "00" gives an id that is just the padded number; any
                                // other parent id is used as a prefix, so parent "01" with "007"
                                // gives "01007".
                                if(ParentNodeNo=="00") {
                                    dataRow["NODEID"]=MaxNodeNo;
                                }
                                else {
                                    dataRow["NODEID"]=ParentNodeNo+MaxNodeNo;
                                }
                            }
                        }
                        // All numbers are fetched in the loop before the DAO writes any row, and
                        // every row is written inside the same transaction.
                        entityDAO.insertEntity(entityData);
                        trans.Commit();
                    }
                    catch(Exception ex) {
                        trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally {
				data.Close();
			}
		}

		public void updateEntity(DataSet entityData) {
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
		
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try {
				CodexNodesDAO entityDAO = new CodexNodesDAO(data);
								
				entityDAO.updateEntity(entityData);
				
				trans.Commit();
			} catch(Exception ex) {
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			} finally {
				data.Close();
			}
		}

        public void deleteEntity(DataSet entityData)
        {
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
		
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try {
				CodexNodesDAO entityDAO = new CodexNodesDAO(data);								
				entityDAO.deleteEntity(entityData);				
				trans.Commit();
			} catch(Exception ex) {
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			} finally {
				data.Close();
			}
        }

        /// <summary>
        /// Reads run without a transaction. The argument type fixes at compile time which
        /// FindByPrimaryKey overload runs: a string reaches the string version, an ArrayList the
        /// ArrayList version, and anything else this one.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
	
            data.Open();
            try 
            {
                CodexNodesDAO entityDAO = new CodexNodesDAO(data);
                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            } 
            finally 
            {
                data.Close();
            }
        }

		public DataSet FindByPrimaryKey(ArrayList KeyValue) {
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try {
				CodexNodesDAO entityDAO = new CodexNodesDAO(data);
				return entityDAO.FindByPrimaryKey(KeyValue);
			} catch(Exception ex) {
				throw new LogonException(ex.Message, ex);
			} finally {
				data.Close();
			}
		}
       
   
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
	
            data.Open();
            try 
            {
                CodexNodesDAO entityDAO = new CodexNodesDAO(data);
                return entityDAO.FindAll();
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            } 
            finally 
            {
                data.Close();
            }
        }

        #region 通过主键查询
        /// <summary>
        /// 通过主键查询
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(string KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                CodexNodesDAO entityDAO = new CodexNodesDAO(data);
                return entityDAO.FindByPrimaryKey(KeyValue);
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
