/*
 * Business rules for the records handled by EErpepistemeroomDAO. Each public method gets a data
 * access, wraps an EErpepistemeroomDAO around it, delegates the work and closes the connection in
 * a finally block. Every insert, update, delete and save goes through Common, which runs the
 * delegated work in one SingleTransaction: it commits on success, and on any exception it rolls
 * back and rethrows the error as LogonException. Overloads without otherConnectionStringIndex pass
 * null on to GetDataAccessByConnectionStringIndex. GetAllEMRByOffice and GetEpistemeType instead
 * take their connection straight from DataAccessFactory.instance. New keys come from
 * EMaxValueDAO.GetMaxNo and are left-padded with zeros to ten characters.
 */
using System;
using System.Data;

using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityDAO.His.Common;
namespace BusinessRules.His.EMRPAD
{
	/// <summary>
	/// 
	///性诊断相关代码表业务规则层基类
	/// </summary>
    public class EErpepistemeroomRules : SystemFramework.NewCommon.BusinessRulesBase , IBusinessRules.His.EMRPAD.IEErpepistemeroomRules
	{
		/// <summary>
		/// Shared write wrapper. It opens the connection, begins the transaction, runs func with
		/// the data access and a DAO built on it, commits, and then returns whatever func returned.
		/// The lambdas for single entities return the DAO's result, while the lambdas for lists
		/// return a fixed 1, so the return value never counts the rows in a list.
		/// </summary>
		private int Common(int? otherConnectionStringIndex ,Func<IDataAccess , EErpepistemeroomDAO , int> func)
		{ 
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			dataAccess.Open();

			// The transaction is created on the same data access that the DAO below uses, so every
			// DAO call made inside func takes part in it.
			SingleTransaction tran = new SingleTransaction(dataAccess);

			tran.Begin();

			try
			{
				EErpepistemeroomDAO eErpepistemeroomDAO = new EErpepistemeroomDAO(dataAccess);


				int r = func.Invoke( dataAccess , eErpepistemeroomDAO );


				
				tran.Commit();

				return r;
			}
			catch(Exception exp)
			{
				tran.Rollback();
				// Commit is never reached after a failure, so nothing done inside func persists.
				// The caller receives a LogonException that carries the original message and has
				// the original exception as its inner exception.
				throw new LogonException(exp.Message, exp);
			}
			finally
			{
				// Runs after both commit and rollback, so the connection opened above is closed
				// whether the write succeeded or not.
				dataAccess.Close();
			}
		}
		/// <summary>
		////性诊断相关代码表单实体插入方法
		/// </summary>
		/// <param name="entity">性诊断相关代码表单实体</param>
		public int Insert(EErpepistemeroomData entity)
		{return Insert(entity , null);}

		public int Insert(EErpepistemeroomData entity , int? otherConnectionStringIndex)
		{
			
			return Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
    					    // GetMaxNo takes only the key name and gets no data access, so it is
    					    // not handed this transaction. PadLeft(10, '0') turns a result such as
    					    // "123" into "0000000123" and leaves strings of ten or more characters
    					    // as they are. The key is set before dao.Insert so that the inserted
    					    // row carries it.
    					    entity.Epistemeid = EMaxValueDAO.GetMaxNo("E_ERPEPISTEMEROOM").PadLeft(10, '0');

					    int q = dao.Insert(entity);
					    // Reached only when dao.Insert did not throw. If the insert fails, the
					    // entity keeps the Epistemeid assigned above even though the transaction
					    // is rolled back.
					    entity.AcceptChange();

					    return q;
				});
					
		}

		/// <summary>
		////性诊断相关代码表单实体插入方法(该方法适用于循环插入，不适用于批量插入，一般一个EntityList中保存的实体数量小于20)
		/// </summary>
		/// <param name="list">性诊断相关代码表单实体EntityList</param>
		public void Insert(EntityList<EErpepistemeroomData> list)
		{	Insert(list , null);	}

		public void Insert(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex)
		{
			Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
					// Each entity triggers its own GetMaxNo call and insert. All inserts share one
					// transaction, so a failure on any entity rolls back every insert made before
					// it.
					foreach (EErpepistemeroomData entity in list)
					{
    						entity.Epistemeid = EMaxValueDAO.GetMaxNo("E_ERPEPISTEMEROOM").PadLeft(10, '0');

						dao.Insert(entity);
					}

					// Change state is accepted for the whole list only after every insert has
					// succeeded.
					list.AcceptChange();
					return 1;
				});

		}

		/// <summary>
		/// 性诊断相关代码表单实体更新方法
		/// </summary>
		/// <param name="entity">性诊断相关代码表单实体</param>
		public int Update(EErpepistemeroomData entity)
		{	return Update(entity , null);	}

		public int Update(EErpepistemeroomData entity , int? otherConnectionStringIndex)
		{
			return Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
				
					// The DAO's return value is handed back through Common to the caller.
					int q = dao.Update(entity);
					entity.AcceptChange();
				    
					return q;
				});

		}

		/// <summary>
		/// 性诊断相关代码表单实体更新方法(该方法适用于循环更新，不适用于批量更新，一般一个EntityList中保存的实体数量小于20)
		/// </summary>
		/// <param name="list">性诊断相关代码表单实体EntityList</param>
		public void Update(EntityList<EErpepistemeroomData> list)
		{	Update(list , null);	}

		public void Update(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex)
		{
			Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
					foreach (EErpepistemeroomData entity in list)
					{
					
						// Each entity is updated in turn inside one transaction, and the DAO's
						// per-entity results are discarded.
						dao.Update(entity);
					}
					
					list.AcceptChange();
					return 1;
				});

		}

		/// <summary>
		/// 性诊断相关代码表按实体删除方法
		/// </summary>
		/// <param name="epistemeid">性诊断相关代码表主键</param>
		public int Delete(string epistemeid)
		{	return Delete(epistemeid , null);	}

		/// <summary>
		/// Deletes by key alone, inside its own transaction.
		/// </summary>
		public int Delete(string epistemeid , int? otherConnectionStringIndex)
		{
			return Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
				return dao.Delete(epistemeid);
				});

		}

		/// <summary>
		/// 性诊断相关代码表按实体删除方法
		/// </summary>
		/// <param name="entity">性诊断相关代码表单实体</param>
		public int Delete(EErpepistemeroomData entity)
		{	return Delete(entity.Epistemeid );	}

		/// <summary>
		/// Only the entity's Epistemeid is used. The overload above without an index calls
		/// Delete(string) directly, which also passes a null index.
		/// </summary>
		public int Delete(EErpepistemeroomData entity, int? otherConnectionStringIndex)
		{
			int q = Delete(entity.Epistemeid ,otherConnectionStringIndex);
			return q ;
		}

		/// <summary>
		/// 性诊断相关代码表按EntityList删除方法(该方法适用于循环删除，不适用于批量删除，一般一个EntityList中保存的实体数量小于20)
		/// </summary>
		/// <param name="list">性诊断相关代码表单实体EntityList</param>
		public void Delete(EntityList<EErpepistemeroomData> list)
		{		Delete(list , null);	}

		public void Delete(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex)
		{
			Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
					foreach (EErpepistemeroomData entity in list)
					{
					
						// Each entity is deleted by its Epistemeid. Unlike the list insert and
						// update, this lambda does not call AcceptChange on the list.
						dao.Delete(entity.Epistemeid);
					}
					return 1;
				});

		}

		/// <summary>
		/// 性诊断相关代码表单实体保存方法
		/// </summary>
		/// <param name="entity">性诊断相关代码表保存方法</param>
		public void Save(EErpepistemeroomData entity)
		{	Save(entity , null);	}

		public void Save(EErpepistemeroomData entity , int? otherConnectionStringIndex)
		{
			Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
				// EditState selects the single DAO call. UnChanged makes no call, and Added first
				// draws a fresh padded key, so any Epistemeid the caller set is replaced.
				switch (entity.EditState)
				{
				case EntityState.UnChanged:
					break;
				case EntityState.Modified:
					dao.Update(entity);
					break;
				case EntityState.Added:
					entity.Epistemeid = EMaxValueDAO.GetMaxNo("E_ERPEPISTEMEROOM").PadLeft(10, '0');
					dao.Insert(entity);
					break;
				case EntityState.Deleted:
					dao.Delete(entity.Epistemeid );
					break;
				}
				// Called for every state, UnChanged included, and only after the selected DAO call
				// has succeeded.
				entity.AcceptChange();
				return 1;
				});

		}

		/// <summary>
		/// 性诊断相关代码表保存方法
		/// </summary>
		/// <param name="list">性诊断相关代码表单实体EntityList</param>
		public void Save(EntityList<EErpepistemeroomData> list)
		{	Save(list , null);	}

		public void Save(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex)
		{
			Common( otherConnectionStringIndex , 
				(data , dao)=>
				{
				foreach (EErpepistemeroomData entity in list)
				{
					// Same per-state dispatch as the single-entity Save, applied to each entity in
					// the list in turn and all inside one transaction.
					switch (entity.EditState)
					{
					case EntityState.UnChanged:
						break;
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						entity.Epistemeid = EMaxValueDAO.GetMaxNo("E_ERPEPISTEMEROOM").PadLeft(10, '0');
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Epistemeid );
						break;
					}
				}
					//注：这儿使用的是list.DeleteList，而不是遍历entityList取Deleted状态实体。
					if (list.DeleteList != null)
					{
						// Each entity held in DeleteList is deleted by its Epistemeid after the
						// pass over the list itself.
						foreach (EErpepistemeroomData entity in list.DeleteList)
						{
						
							dao.Delete(entity.Epistemeid);
						}
					}
					// Accepting the list's changes comes last, after both the pass over the list
					// and the DeleteList deletions have succeeded.
					list.AcceptChange();
					return 1;
				});

		}


		/// <summary>
		/// 性诊断相关代码表检索方法
		/// </summary>
		/// <returns> EErpepistemeroomData 实体列表</returns>
		public EntityList<EErpepistemeroomData> GetAll()
		{return GetAll(null , null , null);}

		public EntityList<EErpepistemeroomData> GetAll(int? otherConnectionStringIndex)
		{return GetAll(null , null , otherConnectionStringIndex );}

		/// <summary>
		/// The flag decides how context is used. With isOrderBy true, "NAME" goes in as orderBy
		/// with sqlText null; with false, the same text goes in as sqlText with orderBy null.
		/// </summary>
		public EntityList<EErpepistemeroomData> GetAll(bool isOrderBy, string context)
		{
			if( isOrderBy )
				return GetAll( context , null , null );
			else
				return GetAll( null , context , null );
		}

		public EntityList<EErpepistemeroomData> GetAll(bool isOrderBy, string context , int? otherConnectionStringIndex)
		{
			if( isOrderBy )
				return GetAll( context , null , otherConnectionStringIndex);
			else
				return GetAll( null , context , otherConnectionStringIndex );
		}

		public EntityList<EErpepistemeroomData> GetAll(string orderBy, string sqlText)
		{return GetAll(orderBy , sqlText , null );}

		/// <summary>
		/// This read path uses no transaction. The DAO's result is returned as it is, and any error
		/// becomes a LogonException after the connection is closed.
		/// </summary>
		public EntityList<EErpepistemeroomData> GetAll(string orderBy, string sqlText , int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			dataAccess.Open();

			try
			{
				EErpepistemeroomDAO eErpepistemeroomDAO = new EErpepistemeroomDAO(dataAccess);

				return eErpepistemeroomDAO.GetAll(orderBy,sqlText);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
			finally
			{
				dataAccess.Close();
			}

		}
        /// <summary>
        /// 返回实体List
        /// </summary>
        /// <returns> EErpepistemeroomData 实体列表</returns>
        public EntityList<EErpepistemeroomData> GetAllByOfficeID(string officeID)
        {
            // Always uses the connection selected by a null index, because this method has no
            // otherConnectionStringIndex overload.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                EErpepistemeroomDAO eErpepistemeroomDAO = new EErpepistemeroomDAO(dataAccess);

                return eErpepistemeroomDAO.GetAllByOfficeID(officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }

		public EntityList<EErpepistemeroomData> Get(string whereClause)
		{return Get(whereClause, null , null , null);}

		public EntityList<EErpepistemeroomData> Get(string whereClause , int? otherConnectionStringIndex)
		{return Get(whereClause, null , null , otherConnectionStringIndex);}

		/// <summary>
		/// Same flag rule as GetAll: context becomes orderBy when isOrderBy is true and sqlText
		/// otherwise, while whereClause is passed through unchanged.
		/// </summary>
		public EntityList<EErpepistemeroomData> Get(string whereClause , bool isOrderBy, string context)
		{
			if( isOrderBy )
				return Get(whereClause , context , null , null);
			else
				return Get(whereClause , null , context , null);
		}

		public EntityList<EErpepistemeroomData> Get(string whereClause , bool isOrderBy, string context , int? otherConnectionStringIndex)
		{
			if( isOrderBy )
				return Get(whereClause , context , null , otherConnectionStringIndex);
			else
				return Get(whereClause , null , context , otherConnectionStringIndex);
		}

		public EntityList<EErpepistemeroomData> Get(string whereClause , string orderBy, string sqlText)
		{return Get(whereClause , orderBy , sqlText , null);}

		public EntityList<EErpepistemeroomData> Get(string whereClause , string orderBy, string sqlText , int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			dataAccess.Open();

			try
			{
				EErpepistemeroomDAO eErpepistemeroomDAO = new EErpepistemeroomDAO(dataAccess);

				// whereClause, orderBy and sqlText are forwarded to the DAO unchanged.
				return eErpepistemeroomDAO.Get(whereClause, orderBy,sqlText);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		/// <summary>
		/// 性诊断相关代码表按关键字检索方法
		/// </summary>
		/// <param name="epistemeid">性诊断相关代码表的主键列表：epistemeid</param>
		/// <returns>性诊断相关代码表的实体</returns>
		public EErpepistemeroomData GetByPrimaryKey(string epistemeid )
		{return GetByPrimaryKey(epistemeid, null , null);}

		public EErpepistemeroomData GetByPrimaryKey(string epistemeid , int? otherConnectionStringIndex)
		{return GetByPrimaryKey(epistemeid, null , otherConnectionStringIndex);}

		public EErpepistemeroomData GetByPrimaryKey(string epistemeid , string sqlText)
		{return GetByPrimaryKey(epistemeid, sqlText , null);}

		public EErpepistemeroomData GetByPrimaryKey(string epistemeid , string sqlText , int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			dataAccess.Open();

			try
			{
				EErpepistemeroomDAO eErpepistemeroomDAO = new EErpepistemeroomDAO(dataAccess);

				// sqlText is null in the shorter overloads and is otherwise handed to the DAO
				// along with the key.
				return eErpepistemeroomDAO.GetByPrimaryKey(epistemeid,sqlText);  

			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
			finally
			{
				dataAccess.Close();
			}

		}

   		///<summary>
        /// 根据科室检索表的一条记录
        /// </summary>
        /// <returns> 所查询获得的数据集</returns> 
        public DataSet GetAllEMRByOffice(string officeID)
        {
            // Takes its connection from DataAccessFactory.instance rather than
            // GetDataAccessByConnectionStringIndex, so there is no way to choose another
            // connection here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {

                EErpepistemeroomDAO eErpepistemeroomDAO = new EErpepistemeroomDAO(dataAccess);

                return eErpepistemeroomDAO.GetAllEMRByOffice(officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// Read-only lookup by office on a factory-created connection. It uses no transaction and
        /// closes the connection in finally.
        /// </summary>
        public DataSet GetEpistemeType(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EErpepistemeroomDAO eErpepistemeroomDAO = new EErpepistemeroomDAO(dataAccess);

                return eErpepistemeroomDAO.GetEpistemeType(officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }
   	}
}
