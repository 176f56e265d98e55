using System;
using SystemFramework.NewCommon;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
//本文件所属命名空间的修改请同时修改文件IBusinessRules.His/Nurse/INNlearnpmanagement.cs所属命名空间

namespace BusinessRules.His.Nurse
{
	/// <summary>
	///	N_LEARNPMANAGEMENT:BusinessRules（业务规则层） 的摘要说明。
	/// </summary>
	public class NNlearnpmanagementRules:SystemFramework.NewCommon.BusinessRulesBase,IBusinessRules.His.Nurse.INNlearnpmanagementRules
	{
		/// <summary>
		/// 事务操作封装。
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他数据库连接索引，为 null 表示使用默认连接对象。</param>
		/// <param name="func">操作函数。</param>
		/// <returns>委托传入函数返回值。</returns>
		private int Common( int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.Nurse.NNlearnpmanagementDAO, int> func )
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			data.Open();
			SingleTransaction tran = new SingleTransaction( data );
			tran.Begin();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao = new EntityDAO.His.Nurse.NNlearnpmanagementDAO( data );
				var result = func( data, dao );
				tran.Commit();

				return result;
			}
			catch( Exception ex )
			{
				tran.Rollback();
				throw new LogonException( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
		}
		#region Insert
		
		/// <summary>
		///  插入实体类数据到数据库，自动赋值流水号与操作日期。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Insert( EntityData.His.Nurse.NNlearnpmanagementData entity )
		{
			return Insert( entity, null );
		}
		
		/// <summary>
		///  插入实体类数据到数据库，自动赋值流水号与操作日期。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Insert( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex )
		{
			return Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				entity.Learnpmanagementid=new EntityDAO.His.Common.MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10,'0');
				entity.Operatordate=System.DateTime.Now;
				var result = dao.Insert( entity );

				entity.AcceptChange();
				return result;
			} );
		}

		/// <summary>
		///  插入实体类集合数据到数据库，自动赋值流水号与操作日期。
		/// </summary>
		/// <param name="list">实体类集合</param>
		public void Insert( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list )
		{
			Insert( list, null );
		}
		
		/// <summary>
		///  插入实体类集合数据到数据库，自动赋值流水号与操作日期。
		/// </summary>
		/// <param name="list">实体类集合</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		public void Insert( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex )
		{
			this.Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				foreach( EntityData.His.Nurse.NNlearnpmanagementData entity in list )
				{
					entity.Learnpmanagementid=new EntityDAO.His.Common.MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10,'0');
					entity.Operatordate=System.DateTime.Now;
				
					dao.Insert( entity );
				}

				list.AcceptChange();
				return 1;
			} );
		}
	
		#endregion Insert
		#region Update
		
		/// <summary>
		/// 修改实体类的数据到数据库，自动赋值操作日期。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Update(EntityData.His.Nurse.NNlearnpmanagementData entity)
		{
			return Update( entity, null );
		}
		
		/// <summary>
		/// 修改实体类的数据到数据库，自动赋值操作日期。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Update( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex )
		{
			return Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				entity.Operatordate=System.DateTime.Now;
				var result = dao.Update( entity );
				entity.AcceptChange();
				return result;
			});
		}
		
		/// <summary>
		/// 修改实体类集合中的所有实体类的数据到数据库，自动赋值操作日期。
		/// </summary>
		/// <param name="list">实体类集合</param>
		public void Update( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list)
		{
			Update( list, null );
		}

		/// <summary>
		/// 修改实体类集合中的所有实体类的数据到数据库，自动赋值操作日期。
		/// </summary>
		/// <param name="list">实体类集合</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		public void Update( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex )
		{
			this.Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				foreach( EntityData.His.Nurse.NNlearnpmanagementData entity in list )
				{
					entity.Operatordate=System.DateTime.Now;
					dao.Update( entity );
				}

				list.AcceptChange();
				return 1;
			} );
		}

		#endregion Update

		#region Delete
	
		/// <summary>
		/// 根据该表的主健在数据库中删除该数据。
		/// </summary>
		/// <param name="learnpmanagementid">主键</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Delete(string learnpmanagementid)
		{
			return Delete( learnpmanagementid, null );
		}
		
		/// <summary>
		/// 根据该表的主健在数据库中删除该数据。
		/// </summary>
		/// <param name="learnpmanagementid">主键</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Delete( string learnpmanagementid, int? otherConnectionStringIndex )
		{
			return Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				return dao.Delete( learnpmanagementid );
			});
		}
	
		/// <summary>
		/// 根据该表的主健在数据库中删除该数据。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Delete( EntityData.His.Nurse.NNlearnpmanagementData entity )
		{
			return Delete( entity.Learnpmanagementid );
		}
		
		/// <summary>
		/// 根据该表的主健在数据库中删除该数据。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>成功：1，失败：抛出异常</returns>
		public int Delete( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex )
		{
			int result = Delete( entity.Learnpmanagementid, otherConnectionStringIndex );
			return result;
		}

		/// <summary>
		/// 根据该表的主健在数据库中删除该数据。
		/// </summary>
		/// <param name="list">实体类集合</param>
		public void Delete( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list)
		{
			Delete( list, null );
		}
		
		/// <summary>
		/// 根据该表的主健在数据库中删除该数据。
		/// </summary>
		/// <param name="list">实体类集合</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		public void Delete( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex )
		{
			this.Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				foreach( EntityData.His.Nurse.NNlearnpmanagementData entity in list )
				{
					dao.Delete( entity.Learnpmanagementid );
				}

				return 1;
			} );
		}
	
		#endregion Delete

		#region Save
	
		/// <summary>
		/// 保存实体类的数据到数据库，由该实体类的EditState值决定是执行插入、修改或删除操作。
		/// </summary>
		/// <param name="entity">实体类</param>
		public void Save( EntityData.His.Nurse.NNlearnpmanagementData entity )
		{
			Save( entity, null );
		}
		
		/// <summary>
		/// 保存实体类的数据到数据库，由该实体类的EditState值决定是执行插入、修改或删除操作。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		public void Save( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex )
		{
			this.Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				switch( entity.EditState )
				{
					case EntityState.UnChanged:
						return 1;
					case EntityState.Modified:
						dao.Update( entity );
						break;
					case EntityState.Added:
						dao.Insert( entity );
						break;
					case EntityState.Deleted:
						dao.Delete( entity.Learnpmanagementid );
						break;
					default:
						return 1;
				}
				
				entity.AcceptChange();
				return 1;
			});
		}
		
		/// <summary>
		/// 保存实体类集合中的所有实体类的数据到数据库，由该实体类的 EditState 值决定是执行插入、修改或删除操作。
		/// </summary>
		/// <param name="list">实体类集合</param>
		public void Save( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list )
		{
			Save( list, null );
		}
		
		/// <summary>
		/// 保存实体类集合中的所有实体类的数据到数据库，由该实体类的 EditState 值决定是执行插入、修改或删除操作。
		/// </summary>
		/// <param name="list">实体类集合</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		public void Save( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex )
		{
			this.Common( otherConnectionStringIndex, ( data, dao ) =>
			{
				foreach( EntityData.His.Nurse.NNlearnpmanagementData entity in list )
				{
					switch( entity.EditState )
					{
						case EntityState.UnChanged:
							continue;
						case EntityState.Modified:
							dao.Update( entity );
							continue;
						case EntityState.Added:
							dao.Insert( entity );
							continue;
						case EntityState.Deleted:
							dao.Delete( entity.Learnpmanagementid );
							break;
					}
				}

				if( list.DeleteList != null )
				{
					foreach( EntityData.His.Nurse.NNlearnpmanagementData entity in list.DeleteList )
					{
						dao.Delete( entity.Learnpmanagementid );
					}
				}

				list.AcceptChange();
				
				return 1;
			});
		}
		#endregion
		#region GetDataFill
		/// <summary>
		/// 根据编码查询数据集。
		/// </summary>
		/// <param name="codeno">编码</param>
		/// <returns></returns>
		public System.Data.DataSet GetDataFill( string codeno) 
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( null );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.GetDataFill( codeno);
			}
			catch( Exception ex )
			{
				throw new System.Exception( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
			
		}	
		
		/// <summary>
		/// 查询数据集。
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet GetData( ) 
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( null );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.GetData( );
			}
			catch( Exception ex )
			{
				throw new System.Exception( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
			
		}	
		
		/// <summary>
		/// 根据编码查询编号数据集。
		/// </summary>
		/// <param name="codeno">编码</param>
		/// <returns></returns>
		public System.Data.DataSet GetID( string codeno) 
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( null );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.GetID( codeno );
			}
			catch( Exception ex )
			{
				throw new System.Exception( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
			
		}	
		
		/// <summary>
		/// 根据用户编号查询数据集。
		/// </summary>
		/// <param name="userid">用户编号</param>
		/// <returns></returns>
		public System.Data.DataSet GetUserID( string userid) 
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( null );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.GetUserID(userid);
			}
			catch( Exception ex )
			{
				throw new System.Exception( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
			
		}		
			
		
		/// <summary>
		/// 根据系统编号查询数据集。
		/// </summary>
		/// <param name="SysID">系统编号</param>
		/// <returns></returns>
		public System.Data.DataSet GetFill( string SysID) 
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( null );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.GetFill(SysID );
			}
			catch( Exception ex )
			{
				throw new System.Exception( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
			
		}	
		
		
		#endregion
		#region GetAll

		/// <summary>
		/// 查询获得该数据集所有实体类。
		/// </summary>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll()
		{
			return GetAll( null as string, null as string );
		}
		
		/// <summary>
		/// 查询获得该数据集所有实体类。
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( int? otherConnectionStringIndex )
		{
			return GetAll( null as string, null as string, otherConnectionStringIndex );
		}
		
		/// <summary>
		/// 查询获得该数据集所有实体类。IsOrderBy 等于 true 将以 context 作为排序语句进行数据集排序，否则以 context 作为 sql 语句进行数据集查询。
		/// </summary>
		/// <param name="isOrderBy">True 以 context 作为排序语句返回数据集，False 以 context 作为 sql 语句并返回数据集</param>
		/// <param name="context">排序语句或sql语句</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( bool isOrderBy, string context )
		{
			if( isOrderBy )
				return GetAll( context, null);
			else
				return GetAll(  null, context );
		}

		/// <summary>
		/// 查询获得该数据集所有实体类。IsOrderBy 等于 true 将以 context 作为排序语句进行数据集排序，否则以 context 作为 sql 语句进行数据集查询。
		/// </summary>
		/// <param name="isOrderBy">True 以 context 作为排序语句返回数据集，False 以 context 作为 sql 语句并返回数据集</param>
		/// <param name="context">排序语句或sql语句</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( bool isOrderBy, string context, int? otherConnectionStringIndex )
		{
			if( isOrderBy )
				return GetAll( context, null, otherConnectionStringIndex );
			else
				return GetAll( null, context, otherConnectionStringIndex );
		}

		/// <summary>
		/// 查询获得该数据集所有实体类。若参数 orderBy 为空，则不使用该参数；若参数 sqlText 为空，则不使用该参数。若二个参数都为空，则返回全部数据。
		/// </summary>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">sql 语句。</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( string orderBy, string sqlText )
		{
			return GetAll( orderBy, sqlText, null );
		}

		/// <summary>
		/// 查询获得该数据集所有实体类。若参数 orderBy 为空，则不使用该参数；若参数 sqlText 为空，则不使用该参数。若二个参数都为空，则返回全部数据。
		/// </summary>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">sql 语句。</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( string orderBy, string sqlText, int? otherConnectionStringIndex )
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.GetAll( orderBy, sqlText );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
		}
		#endregion GetAll

		#region Get

		/// <summary>
		/// 根据条件查询获得该数据集的实体类。
		/// </summary>
		/// <param name="whereClause">条件查询子句</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause )
		{
			return Get( whereClause, null as string, null as string );
		}

		/// <summary>
		/// 根据条件查询获得该数据集的实体类。
		/// </summary>
		/// <param name="whereClause">条件查询子句</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, int? otherConnectionStringIndex )
		{
			return Get( whereClause, null as string, null as string, otherConnectionStringIndex );
		}
		
		/// <summary>
		/// 根据条件查询获得该数据集所有实体类。IsOrderBy 等于 true 将以 context 作为排序语句进行数据集排序，否则以 context 作为 sql 语句进行数据集查询。
		/// </summary>
		/// <param name="whereClause">条件查询子句</param>
		/// <param name="isOrderBy">True 以 context 作为排序语句返回数据集，False 以 context 作为 sql 语句并返回数据集</param>
		/// <param name="context">排序语句或sql语句</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, bool isOrderBy, string context )
		{
			if( isOrderBy )
				return Get( whereClause, context, null);
			else
				return Get( whereClause, null, context );
		}
		
		/// <summary>
		/// 根据条件查询获得该数据集所有实体类。IsOrderBy 等于 true 将以 context 作为排序语句进行数据集排序，否则以 context 作为 sql 语句进行数据集查询。
		/// </summary>
		/// <param name="whereClause">条件查询子句</param>
		/// <param name="isOrderBy">True 以 context 作为排序语句返回数据集，False 以 context 作为 sql 语句并返回数据集</param>
		/// <param name="context">排序语句或sql语句</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex )
		{
			if( isOrderBy )
				return Get( whereClause, context, null, otherConnectionStringIndex );
			else
				return Get( whereClause, null, context, otherConnectionStringIndex );
		}
		
		/// <summary>
		/// 根据条件查询获得该数据集所有实体类。若参数 orderBy 为空，则不使用该参数；若参数 sqlText 为空，则不使用该参数。所有条件都为空，则返回全部数据。
		/// </summary>
		/// <param name="whereClause">条件查询子句</param>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">Sql 语句</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, string orderBy, string sqlText )
		{
			return Get( whereClause, orderBy, sqlText, null );
		}
	
		/// <summary>
		/// 根据条件查询获得该数据集所有实体类。若参数 orderBy 为空，则不使用该参数；若参数 sqlText 为空，则不使用该参数。若二个参数都为空，则返回全部数据。
		/// </summary>
		/// <param name="whereClause">条件查询子句</param>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">Sql 语句</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类集合</returns>
		public EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex )
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.Get( whereClause, orderBy, sqlText );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
		}

		#endregion Get

		#region GetByPrimaryKey

		/// <summary>
		/// 根据该表的主键查询获得该数据集的实体类。
		/// </summary>
		/// <param name="learnpmanagementid">主键</param>
		/// <returns>实体类</returns>
		public EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid )
		{
			return GetByPrimaryKey( learnpmanagementid, null, null );
		}
		
		/// <summary>
		/// 根据该表的主键查询获得该数据集的实体类。
		/// </summary>
		/// <param name="learnpmanagementid">主键</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类</returns>
		public EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid, int? otherConnectionStringIndex )
		{
			return GetByPrimaryKey( learnpmanagementid, null, otherConnectionStringIndex );
		}
		
		/// <summary>
		/// 根据该表的主键查询获得该数据集的实体类。
		/// </summary>
		/// <param name="learnpmanagementid">主键</param>
		/// <param name="sqlText">Sql 语句</param>
		/// <returns>实体类</returns>
		public EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid, string sqlText )
		{
			return GetByPrimaryKey( learnpmanagementid, sqlText, null );
		}

		/// <summary>
		/// 根据该表的主键查询获得该数据集的实体类。若参数 sqlText 为空，则不使用该参数。
		/// </summary>
		/// <param name="learnpmanagementid">主键</param>
		/// <param name="sqlText">Sql 语句</param>
		/// <param name="otherConnectionStringIndex">数据库连接配置区索引，为 null 表示使用默认连接</param>
		/// <returns>实体类</returns>
		public EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid, string sqlText, int? otherConnectionStringIndex )
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				return dao.GetByPrimaryKey( learnpmanagementid,sqlText);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
		}
		#endregion GetByPrimaryKey	
	
		#region 离开
		
		/// <summary>
		/// 离开
		/// </summary>
		/// <param name="learnpmanagementid">主键</param>
		/// <returns></returns>
		public int LeaveUpdate( string learnpmanagementid )
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex( null );
			data.Open();

			try
			{
				EntityDAO.His.Nurse.NNlearnpmanagementDAO dao=new EntityDAO.His.Nurse.NNlearnpmanagementDAO(data);
				var result = dao.LeaveUpdate( learnpmanagementid );
				return result;
			}
			catch( Exception ex )
			{
				throw new System.Exception( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
			
		}
		#endregion 
	}
}
