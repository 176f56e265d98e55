/*
 * Maintains the T_DECOCT table, keyed by DECOCTID, through an injected IDataAccess. It inserts
 * rows, deletes them and applies RowState-driven updates from a DataSet's T_DECOCT table. It also
 * looks rows up by key, lists them all and runs a prefix search over three code columns. Every
 * method rethrows any exception as LogonException, with the original exception as its inner
 * exception.
 */
using System;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using System.Data;


namespace EntityDAO.His.Common
{
	public class DecoctDAO:IEntityDAO
	{
        /// <summary>
        /// Stays null after the parameterless constructor, yet every method below calls through it,
        /// so working instances need the IDataAccess constructor.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DecoctDAO() { }
        public DecoctDAO(IDataAccess data)
        {
            this.data = data;
        }

		
		# region Insert method
		/// <summary>
		/// * 插入一条数据
		/// </summary>
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlRtn = new SqlStruct();
				sqlRtn.SqlString = 
					"INSERT INTO T_DECOCT (CODENO,CUSTOMNO,DECOCT,DECOCTID,SPELLNO,STROKENO) " +
					"values (@CODENO,@CUSTOMNO,@DECOCT,@DECOCTID,@SPELLNO,@STROKENO)";

				sqlRtn.ParamFields = new ParamField[]
					{
						new ParamField("@CODENO","CODENO"),
						new ParamField("@CUSTOMNO","CUSTOMNO"),
						new ParamField("@DECOCT","DECOCT"),
						new ParamField("@DECOCTID","DECOCTID"),
						new ParamField("@SPELLNO","SPELLNO"),
						new ParamField("@STROKENO","STROKENO")
					};
				
				// Inserts every row whatever its RowState, reusing one statement and parameter
				// list for all of them.
				foreach (DataRow dr in entityData.Tables["T_DECOCT"].Rows)
				{
                    data.ExecuteNonQuery(dr,sqlRtn);
				}
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		
		# region Update method
		/// <summary>
		/// 更新数据库记录
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlRtn = new SqlStruct();
				
				// The copy holds only Added, Deleted and Modified rows; null means nothing
				// changed, so nothing is written.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
				foreach (DataRow dr in changes.Tables["T_DECOCT"].Rows)
				{
					switch(dr.RowState)
					{
						
						case DataRowState.Added :
                            sqlRtn.SqlString =
							"INSERT INTO T_DECOCT (CODENO,CUSTOMNO,DECOCT,DECOCTID,SPELLNO,STROKENO)" +
							" values (@CODENO,@CUSTOMNO,@DECOCT,@DECOCTID,@SPELLNO,@STROKENO)";

						sqlRtn.ParamFields = new ParamField[]
						{
							new ParamField("@CODENO","CODENO"),
							new ParamField("@CUSTOMNO","CUSTOMNO"),
							new ParamField("@DECOCT","DECOCT"),
							new ParamField("@DECOCTID","DECOCTID"),
							new ParamField("@SPELLNO","SPELLNO"),
							new ParamField("@STROKENO","STROKENO")
						};
                        data.ExecuteNonQuery(dr, sqlRtn);
							break;


						case DataRowState.Deleted :
						sqlRtn.SqlString = "DELETE FROM T_DECOCT WHERE DECOCTID=@DECOCTID";

						sqlRtn.ParamFields = new ParamField[]
						{
							new ParamField("@DECOCTID","DECOCTID")
						};
						// Restores the deleted row's original values so DECOCTID can be read for
						// the WHERE clause.
						dr.RejectChanges();
                        data.ExecuteNonQuery(dr, sqlRtn);

						break;

						case DataRowState.Modified :
						// DECOCTID is the key and appears only in the WHERE clause, so it is never
						// updated.
						sqlRtn.SqlString =
							"UPDATE T_DECOCT SET CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,DECOCT=@DECOCT,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE DECOCTID=@DECOCTID";

						sqlRtn.ParamFields = new ParamField[]
						{
							new ParamField("@CODENO","CODENO"),
							new ParamField("@CUSTOMNO","CUSTOMNO"),
							new ParamField("@DECOCT","DECOCT"),
							new ParamField("@SPELLNO","SPELLNO"),
							new ParamField("@STROKENO","STROKENO"),
							new ParamField("@DECOCTID","DECOCTID")
						};
                        data.ExecuteNonQuery(dr, sqlRtn);
						break;

					}
				}
				
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		
		#region delete row
		/// <summary>
		/// 删除记录/
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlRtn = new SqlStruct();
				sqlRtn.SqlString =
					"DELETE FROM T_DECOCT WHERE DECOCTID=@DECOCTID";

				sqlRtn.ParamFields = new ParamField[]
					{
						new ParamField("@DECOCTID","DECOCTID")
					};
				// Deletes by DECOCTID for every row in the table, whatever its RowState.
				foreach (DataRow dr in entityData.Tables["T_DECOCT"].Rows)
				{
                    data.ExecuteNonQuery(dr, sqlRtn);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		
		#region FindByDataSetPrimaryKey method
		/// <summary>
		/// 根据指定的主键查询, 并把查询结果放入指定的DataSet队象
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlRtn = new SqlStruct();
				string strQuery = "";
				QueryParameterCollection qpcRtn;
				DecoctData dRtn = new DecoctData();

				strQuery = 
					"SELECT T_DECOCT.CODENO,T_DECOCT.CUSTOMNO,T_DECOCT.DECOCT,T_DECOCT.DECOCTID,T_DECOCT.SPELLNO,T_DECOCT.STROKENO" +
					" from T_DECOCT WHERE DECOCTID=@DECOCTID";

				qpcRtn = new QueryParameterCollection(1);
				qpcRtn.Add("@DECOCTID",strKeyValue);
                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "T_DECOCT");
				return dRtn;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据指定的主键查询, 并把查询结果放入指定的DataSet队象
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlRtn = new SqlStruct();
				string strQuery = "";
				QueryParameterCollection qpcRtn;
				DecoctData dRtn = new DecoctData();

				strQuery = 
					"SELECT T_DECOCT.CODENO,T_DECOCT.CUSTOMNO,T_DECOCT.DECOCT,T_DECOCT.DECOCTID,T_DECOCT.SPELLNO,T_DECOCT.STROKENO" +
					" from T_DECOCT WHERE DECOCTID=@DECOCTID";

				qpcRtn = new QueryParameterCollection(1);
				// Only the first list element is used as the key; an empty list throws and the
				// exception is rethrown as LogonException.
				qpcRtn.Add("@DECOCTID",KeyValue[0]);
                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "T_DECOCT");
				return dRtn;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion
		
		#region FindAll method
		/// <summary>
		/// 查询所有记录, 并把查询结果放入制定的 DataSet 队象
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				// Sorted by DECOCTID, so the listing comes back in key order.
				string strQuery = "SELECT * FROM T_DECOCT ORDER BY DECOCTID";

				DecoctData dRtn = new DecoctData();
                data.ExecuteDataset(strQuery, dRtn, "T_DECOCT");
				return dRtn;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		
		
		#region  find by custom method
		/// <summary>
		/// 根据自定义查询条件查询， 并将结果放入指定的DataSet队象
		/// </summary>
		/// <param name="cus">自定义查询条件对象</param>
		
		public DataSet FindByCustom(string cus)
		{
			try
			{
				// Runs a prefix search in which SPELLNO is compared with the upper-cased input,
				// while CUSTOMNO and CODENO are compared with the input as given. For cus = "dh",
				// the parameters become "DH%" for SPELLNO and "dh%" for the other two. A null cus
				// throws at ToUpper and is rethrown as LogonException.
				string strQuery =
					" SELECT * FROM T_DECOCT  WHERE SPELLNO LIKE @CUS2  OR CUSTOMNO LIKE  @CUS  OR CODENO LIKE @CUS ";

				DecoctData dRtn = new DecoctData();
				QueryParameterCollection qpcRtn = new QueryParameterCollection();
				qpcRtn.Add("@CUS",cus+"%");
				qpcRtn.Add("@CUS2",cus.ToUpper()+"%");
                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "T_DECOCT");
				
				return dRtn;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

	}
}
