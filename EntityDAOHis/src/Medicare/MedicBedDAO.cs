/*
 * Reads and writes rows of table H_MEDIC_BED, which holds ID, MEDICTYPE, PERSONTYPE and STANDARD,
 * through the IDataAccess passed to the constructor. The write methods take a DataSet, walk its
 * H_MEDIC_BED table and run one parameterized statement per row, binding each placeholder to the
 * row column of the same name. updateEntity chooses INSERT, DELETE or UPDATE for each row from its
 * RowState. The read methods fill a new MedicBedData under the table name H_MEDIC_BED and return
 * it. Every method catches any exception and rethrows it as LogonException, keeping the original
 * message and passing the original as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// MedicBedDAO。
	/// </summary>
	/// <remarks>
	/// 表H_MEDIC_BED的DAO
	/// </remarks>
	public class MedicBedDAO : IEntityDAO
	{
		/// <summary>
		/// Every method runs its SQL through this object, and only the second constructor sets it.
		/// After the parameterless constructor it stays null, so any method that reaches a database
		/// call fails, and the catch turns that failure into a LogonException.
		/// </summary>
		private Sylatro.Data.IDataAccess data;

		#region 构造函数

		/// <summary>
		/// Leaves data null, so data must be supplied through the other constructor before any
		/// database work.
		/// </summary>
		public MedicBedDAO()
		{
		}

		/// <summary>
		/// 带数据库连接的构造函数
		/// </summary>
		/// <param name="data">数据库连接</param>
		public MedicBedDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		#region IEntityDAO接口成员

		#region public void insertEntity(DataSet entityData)

		/// <summary>
		/// 整批做新增处理
		/// </summary>
		/// <param name="entityData">添加了新行的DataSet</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			// Every row of the table is inserted whatever its RowState, so rows that were loaded
			// from the database would be inserted a second time. If the DataSet has no H_MEDIC_BED
			// table, the indexer returns null and the loop throws, which the catch wraps.
			try
			{
				SqlStruct sqlStruct = new SqlStruct();


				//添加插入的SQL语句
				sqlStruct.SqlString = "INSERT INTO H_MEDIC_BED (ID,MEDICTYPE,PERSONTYPE,STANDARD) values (@ID,@MEDICTYPE,@PERSONTYPE,@STANDARD)";

				//插入操作的参数列表
				sqlStruct.ParamFields = new ParamField[] 
				{ 
					new ParamField("@ID","ID"),
					new ParamField("@MEDICTYPE","MEDICTYPE"),
					new ParamField("@PERSONTYPE","PERSONTYPE"),
					new ParamField("@STANDARD","STANDARD")
				};

				//执行插入数据库
				foreach (DataRow dataRow in entityData.Tables["H_MEDIC_BED"].Rows)
				{ 
					// Rows are sent one at a time, so a failure stops the loop after the earlier
					// rows have already been executed.
					data.ExecuteNonQuery(dataRow, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region public void updateEntity(DataSet entityData)

		/// <summary>
		/// 整批更新处理
		/// </summary>
		/// <param name="entityData">带有变更的DataSet</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();


				//按行进行处理
				if (entityData.GetChanges() == null) return;
				// GetChanges returns a new DataSet with only the Added, Deleted and Modified rows,
				// or null when nothing changed, which the line above checks. Unchanged rows are
				// therefore never sent. The check and the loop call it separately, so each gets
				// its own copy. sqlStruct is shared by all rows, and each case resets both
				// SqlString and ParamFields before it executes.
				foreach (System.Data.DataRow dataRow in entityData.GetChanges().Tables["H_MEDIC_BED"].Rows)
				{
					//得到数据行的状态
					switch (dataRow.RowState)
					{
						//新增的场合，追加新纪录
						case DataRowState.Added:

							//设定SQL语句
							sqlStruct.SqlString = "INSERT INTO H_MEDIC_BED (ID,MEDICTYPE,PERSONTYPE,STANDARD) values (@ID,@MEDICTYPE,@PERSONTYPE,@STANDARD)";
							//设定参数列表
							sqlStruct.ParamFields= new ParamField[] 
							{ 
								new ParamField("@ID","ID"),
								new ParamField("@MEDICTYPE","MEDICTYPE"),
								new ParamField("@PERSONTYPE","PERSONTYPE"),
								new ParamField("@STANDARD","STANDARD")
							};

							//执行
							data.ExecuteNonQuery(dataRow, sqlStruct); 

							break;

						//删除的场合，删除当前行记录
						case DataRowState.Deleted:
							
							//设定SQL语句
							sqlStruct.SqlString = "DELETE H_MEDIC_BED WHERE ID=@ID";
							//设定参数
							sqlStruct.ParamFields = new ParamField[] 
							{ 
								new ParamField("@ID","ID")
							};
							
							// Reading current values from a Deleted row throws. RejectChanges
							// makes the row Unchanged again with its original values so @ID can be
							// read. It acts on the GetChanges copy, so the caller's DataSet still
							// holds the row as Deleted.
							dataRow.RejectChanges();

							//执行
							data.ExecuteNonQuery(dataRow, sqlStruct); 

							break;

						//更改的场合，进行数据更新
						case DataRowState.Modified:
							
							//设定SQL语句
							sqlStruct.SqlString = "UPDATE H_MEDIC_BED SET MEDICTYPE=@MEDICTYPE,PERSONTYPE=@PERSONTYPE,STANDARD=@STANDARD WHERE ID=@ID";
							//设定参数
							sqlStruct.ParamFields= new ParamField[] 
							{ 
								new ParamField("@MEDICTYPE","MEDICTYPE"),
								new ParamField("@PERSONTYPE","PERSONTYPE"),
								new ParamField("@STANDARD","STANDARD"),
								new ParamField("@ID","ID")
							};

							//执行
							data.ExecuteNonQuery(dataRow,sqlStruct);

							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region public void deleteEntity(DataSet entityData)

		/// <summary>
		/// 整批删除处理
		/// </summary>
		/// <param name="entityData">带有已删除标记的DataSet</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();


				//添加删除的SQL语句
				sqlStruct.SqlString = "DELETE H_MEDIC_BED WHERE ID=@ID";

				//删除操作的参数列表
				sqlStruct.ParamFields = new ParamField[] 
				{ 
					new ParamField("@ID","ID")
				};

				//执行删除
				foreach (DataRow dataRow in entityData.Copy().Tables["H_MEDIC_BED"].Rows)
				{ 
					// Copy() duplicates the rows together with their states, so RejectChanges here
					// leaves the caller's DataSet untouched. Every row in the table is deleted by
					// its ID, not only the rows marked Deleted. A Deleted row is first restored so
					// that its original ID can be read.
					if (dataRow.RowState == DataRowState.Deleted) dataRow.RejectChanges();
					data.ExecuteNonQuery(dataRow, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region public DataSet FindByPrimaryKey(object strKeyValue)

		/// <summary>
		/// 根据主键得到DataSet
		/// </summary>
		/// <param name="strKeyValue">针对主键的搜索条件</param>
		/// <returns>DataSet主体</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strSQL = "";
				QueryParameterCollection parameterCollection;


				//构造的Dataset
				EntityData.His.Medicare.MedicBedData dsMedicBed = new EntityData.His.Medicare.MedicBedData();

				//SQL语句
				strSQL = 
												@"
												SELECT 
													H_MEDIC_BED.ID,H_MEDIC_BED.MEDICTYPE,H_MEDIC_BED.PERSONTYPE,H_MEDIC_BED.STANDARD 
												from H_MEDIC_BED 
													WHERE 
													ID=@ID";


				parameterCollection = new QueryParameterCollection(1);

				// Only rows whose ID equals strKeyValue are loaded. When none match, the returned
				// DataSet holds no H_MEDIC_BED rows and no exception is raised.
				parameterCollection.Add("@ID",strKeyValue);

				//执行
				data.ExecuteDataset(strSQL, parameterCollection, dsMedicBed, "H_MEDIC_BED");

				return dsMedicBed;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region public DataSet FindByPrimaryKey(ArrayList KeyValue)

		/// <summary>
		/// 根据主键得到DataSet
		/// </summary>
		/// <param name="KeyValue">针对主键的搜索条件</param>
		/// <returns>DataSet主体</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strSQL = "";
				QueryParameterCollection parameterCollection;


				//构造的Dataset
				EntityData.His.Medicare.MedicBedData dsMedicBed = new EntityData.His.Medicare.MedicBedData();

				//SQL语句
				strSQL = 
												@"
												SELECT 
													H_MEDIC_BED.ID,H_MEDIC_BED.MEDICTYPE,H_MEDIC_BED.PERSONTYPE,H_MEDIC_BED.STANDARD 
												from H_MEDIC_BED 
													WHERE 
													ID=@ID";


				parameterCollection = new QueryParameterCollection(1);

				// Only the first element of the list is used as the ID, and any later elements are
				// ignored. An empty list throws ArgumentOutOfRangeException, and the catch below
				// rethrows it as LogonException.
				parameterCollection.Add("@ID",KeyValue[0]);

				//执行
				data.ExecuteDataset(strSQL, parameterCollection, dsMedicBed, "H_MEDIC_BED");

				return dsMedicBed;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region public DataSet FindAll()

		/// <summary>
		/// 得到所有记录（慎用！）
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strSQL = "";

				//构造的Dataset
				EntityData.His.Medicare.MedicBedData dsMedicBed = new EntityData.His.Medicare.MedicBedData();

				#region 构造SQL语句

				// There is no WHERE clause, so the whole table is loaded into a single DataSet in
				// memory.
				strSQL = 
							 @"
							SELECT 
								H_MEDIC_BED.ID,H_MEDIC_BED.MEDICTYPE,H_MEDIC_BED.PERSONTYPE,H_MEDIC_BED.STANDARD 
							from H_MEDIC_BED ";

				//执行
				data.ExecuteDataset(strSQL, dsMedicBed, "H_MEDIC_BED");

				#endregion

				return dsMedicBed;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#endregion
	}
}
