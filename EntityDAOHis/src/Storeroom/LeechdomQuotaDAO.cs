/*
 * Reads and writes T_LEECHDOM_QUOTA, which holds an upper and a lower storage limit for each pair
 * of STOREROOMID and LEECHDOMNO, through the IDataAccess held in the data field. The write methods
 * take the rows of the DataSet table named "T_LEECHDOM_QUOTA" one at a time: each ParamField pairs
 * a SQL placeholder with the column of the row handed to ExecuteNonQuery that supplies its value.
 * The lookups fill a new LeechdomQuotaData or DataSet, and three of them join each quota row with
 * its office name and drug catalogue fields. Every method catches any exception, including its own
 * "no rows affected" ones, and rethrows it as a LogonException that keeps the message and the
 * inner exception.
 */
using System;

using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Storeroom;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// LeechdomQuotaDAO 数据访问类。
	/// </summary>
	public class LeechdomQuotaDAO:IEntityDAO
	{
		/// <summary>
		/// Every method calls through this field, and only the constructor taking an IDataAccess
		/// sets it, so an instance made with the empty constructor has no way to reach the
		/// database.
		/// </summary>
		private IDataAccess data;

		#region 构造函数

		/// <summary>
		/// LeechdomQuotaDAO 的构造函数。
		/// </summary>
		public LeechdomQuotaDAO()
		{		
		}

		/// <summary>
		/// LeechdomQuotaDAO 的构造函数。
		/// </summary>
		/// <param name="data">一个DataAccess对象。 </param>
		public LeechdomQuotaDAO(IDataAccess data){
			this.data = data;
		}

		#endregion

		#region IEntityDAO 成员

		/// <summary>
		/// insertEntity 插入一个实体数据集。
		/// </summary>
		/// <param name="entityData">一个数据集。 </param>
		public void insertEntity(DataSet entityData){
		
			try
			{
				// One SqlStruct is built once and reused for every row, because only the row that
				// supplies the parameter values changes between calls.
				SqlStruct sql = new SqlStruct();
				sql.SqlString = "INSERT INTO T_LEECHDOM_QUOTA (STOREROOMID,LEECHDOMNO,STORAGEUPERLIMIT,STORAGELOWERLIMIT) values (:STOREROOMID,:LEECHDOMNO,:STORAGEUPERLIMIT,:STORAGELOWERLIMIT)";
				sql.ParamFields =  new ParamField[]
				{
					new ParamField(":STOREROOMID","STOREROOMID"),
					new ParamField(":LEECHDOMNO","LEECHDOMNO"),
					new ParamField(":STORAGEUPERLIMIT","STORAGEUPERLIMIT"),
					new ParamField(":STORAGELOWERLIMIT","STORAGELOWERLIMIT")
				};
                
                // If the DataSet has no table of this name, the indexer yields null and the loop
                // throws, which ends up wrapped as a LogonException. Rows run in order, and rows
                // inserted before a failing one are not undone by this method.
                foreach(DataRow dr in entityData.Tables["T_LEECHDOM_QUOTA"].Rows){
                    int result = data.ExecuteNonQuery(dr,sql);
                    if(result == 0){
                        // This exception is raised inside the try, so the catch below wraps it
                        // again; callers get a LogonException whose inner exception carries this
                        // message.
                        throw new LogonException("插入没有成功");
                    }
                }
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// updateEntity 更新一个实体数据集。
		/// </summary>
		/// <param name="entityData">一个数据集。 </param>
		public void updateEntity(DataSet entityData){
		
			try
			{
                SqlStruct sql = new SqlStruct();
                //只进行数据变化的一条条更新
				DataSet changes = entityData.GetChanges();
				// GetChanges returns null when no row is Added, Modified or Deleted, so an
				// untouched DataSet makes no database call at all.
				if(changes == null) return;
				// GetChanges works on a copy, so the row states in entityData are left as they
				// were; this method does not accept the changes on the caller's DataSet.
				foreach(DataRow dr in changes.Tables["T_LEECHDOM_QUOTA"].Rows)
				{
                    // Unchanged rows are not in the change set, and there is no default case, so
                    // only these three states produce a statement.
                    switch(dr.RowState)
                    {
							//如果插入状态，进行插入数据
                        case DataRowState.Added:
                            {
                                sql.SqlString = "INSERT INTO T_LEECHDOM_QUOTA (STOREROOMID,LEECHDOMNO,STORAGEUPERLIMIT,STORAGELOWERLIMIT) values (:STOREROOMID,:LEECHDOMNO,:STORAGEUPERLIMIT,:STORAGELOWERLIMIT)";
                                sql.ParamFields = new ParamField[]
                                    {
                                        new ParamField(":STOREROOMID","STOREROOMID"),
                                        new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                        new ParamField(":STORAGEUPERLIMIT","STORAGEUPERLIMIT"),
                                        new ParamField(":STORAGELOWERLIMIT","STORAGELOWERLIMIT")
                                    };
                                // A count of zero means the statement matched no row. The
                                // exception aborts the remaining changed rows.
                                int result = data.ExecuteNonQuery(dr,sql);
                                if(result == 0){
                                    throw new LogonException("插入没有成功");
                                }
                                break;
                            }
							//如果删除状态，进行删除数据
                        case DataRowState.Deleted:
                            {                               
                                // Only the two key columns are needed to remove a quota, so the
                                // limit columns are not bound.
                                sql.SqlString = "DELETE T_LEECHDOM_QUOTA WHERE STOREROOMID=:STOREROOMID AND LEECHDOMNO=:LEECHDOMNO";
                                sql.ParamFields = new ParamField[]
                                    {                                    
                                        new ParamField(":STOREROOMID","STOREROOMID"),
                                        new ParamField(":LEECHDOMNO","LEECHDOMNO")
                                    };
                                // A row in the Deleted state cannot have its fields read, which
                                // ExecuteNonQuery needs to bind the keys. Rejecting the change on
                                // the copied row brings back its original values, so the WHERE
                                // uses the key as it was when loaded. This must happen before the
                                // call.
                                dr.RejectChanges();//重新接受原始值
                                int result = data.ExecuteNonQuery(dr,sql);
                                if(result == 0){
                                    throw new LogonException("删除没有成功");
                                }
                                break;
                            }
							//如果修改状态，进行更新数据
                        case DataRowState.Modified:
                            {
                                // Only the two limits are written; the key columns appear only in
                                // the WHERE, with the row's current values, so this statement
                                // never changes which storeroom or drug a quota belongs to.
                                sql.SqlString = "UPDATE T_LEECHDOM_QUOTA SET STORAGEUPERLIMIT=:STORAGEUPERLIMIT,STORAGELOWERLIMIT=:STORAGELOWERLIMIT WHERE STOREROOMID=:STOREROOMID AND LEECHDOMNO=:LEECHDOMNO";
                                sql.ParamFields = new ParamField[]
                                    {									  									          
                                        new ParamField(":STORAGEUPERLIMIT","STORAGEUPERLIMIT"),
                                        new ParamField(":STORAGELOWERLIMIT","STORAGELOWERLIMIT"),
                                        new ParamField(":STOREROOMID","STOREROOMID"),
                                        new ParamField(":LEECHDOMNO","LEECHDOMNO")
                                    };
                                int result = data.ExecuteNonQuery(dr,sql);
                                if(result == 0){
                                    throw new LogonException("更新没有成功");
                                }
                                break;
                            }
                    }

				}                
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// deleteEntity 删除一个实体数据集。
		/// </summary>
		/// <param name="entityData">一个数据集。 </param>
		public void deleteEntity(DataSet entityData){

			try
			{
				SqlStruct sql = new SqlStruct();
				// Unlike updateEntity, every row of the table is deleted whatever its RowState,
				// using its current key values.
				sql.SqlString = "DELETE T_LEECHDOM_QUOTA WHERE STOREROOMID=:STOREROOMID AND LEECHDOMNO=:LEECHDOMNO";
				sql.ParamFields = new ParamField[]
				{
					new ParamField(":STOREROOMID","STOREROOMID"),
					new ParamField(":LEECHDOMNO","LEECHDOMNO")
				};
				
				foreach(DataRow dr in entityData.Tables["T_LEECHDOM_QUOTA"].Rows)
				{
                    // A key pair with no matching quota stops the loop, and rows already deleted
                    // before it are not restored here.
                    int result = data.ExecuteNonQuery(dr,sql);
                    if(result == 0){
                        throw new LogonException("删除没有成功");
                    }
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 通过主键查询出数据。
		/// </summary>
		/// <param name="strKeyValue">实体关键字。</param>                      
		/// <returns>一个DataSet对象</returns>
		public DataSet FindByPrimaryKey(object strKeyValue){
			try
			{
				SqlStruct sql = new SqlStruct();
				string sqlStr = "";

                    // The inner select renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to
                    // LEECHDOMNAME, so a quota's LEECHDOMNO is matched against a catalogue detail
                    // number, not the T_CODEX number. All joins are inner: a quota for storeroom S
                    // whose drug has no detail row, or whose STOREROOMID has no T_OFFICE row with
                    // that OFFICEID, is left out of the result even though it exists in
                    // T_LEECHDOM_QUOTA.
                    sqlStr = "SELECT T_LEECHDOM_QUOTA.STOREROOMID,T_OFFICE.OFFICE,T_LEECHDOM_QUOTA.LEECHDOMNO,T_LEECHDOM_QUOTA.STORAGEUPERLIMIT,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.CHANGERATIO,T_CODEX.DOSAGEUNIT,T_CODEX.BUYPRICE,T_CODEX.WHOLESALEPRICE,T_CODEX.RETAILPRICE,T_CODEX.LEECHDOMCLASS,T_LEECHDOM_QUOTA.STORAGELOWERLIMIT from T_LEECHDOM_QUOTA, (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) as T_CODEX  ,T_OFFICE WHERE STOREROOMID=:STOREROOMID AND T_LEECHDOM_QUOTA.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_LEECHDOM_QUOTA.STOREROOMID=T_OFFICE.OFFICEID";

				// The one value is the storeroom, the leading key, so every quota of that
				// storeroom is returned. The parameter name must match the :STOREROOMID
				// placeholder in the text above.
				QueryParameterCollection parms = new QueryParameterCollection(1);
				parms.Add(":STOREROOMID", strKeyValue);

				// The result goes into the table named "T_LEECHDOM_QUOTA" of a fresh typed
				// DataSet, so the same table name the write methods read from is used here.
				LeechdomQuotaData ds = new LeechdomQuotaData ();

				data.ExecuteDataset(sqlStr, parms, ds, "T_LEECHDOM_QUOTA");

				return ds;
				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			
		}

		/// <summary>
		/// 通过主键查询出数据。
		/// </summary>
		/// <param name="KeyValue">这个实体的联合主键。</param>
		/// <returns>一个DataSet对象</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue){
			
			try
			{
				SqlStruct sql = new SqlStruct();
				string sqlStr = "";

                    // Same query as the single-key lookup plus a LEECHDOMNO filter, so it narrows
                    // the storeroom's quotas to one drug.
                    sqlStr = "SELECT T_LEECHDOM_QUOTA.STOREROOMID,T_OFFICE.OFFICE,T_LEECHDOM_QUOTA.LEECHDOMNO,T_LEECHDOM_QUOTA.STORAGEUPERLIMIT,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.CHANGERATIO,T_CODEX.DOSAGEUNIT,T_CODEX.BUYPRICE,T_CODEX.WHOLESALEPRICE,T_CODEX.RETAILPRICE,T_CODEX.LEECHDOMCLASS,T_LEECHDOM_QUOTA.STORAGELOWERLIMIT from T_LEECHDOM_QUOTA, (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) as T_CODEX  ,T_OFFICE WHERE STOREROOMID=:STOREROOMID AND T_LEECHDOM_QUOTA.LEECHDOMNO=:LEECHDOMNO AND T_LEECHDOM_QUOTA.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_LEECHDOM_QUOTA.STOREROOMID=T_OFFICE.OFFICEID";

				QueryParameterCollection parms = new QueryParameterCollection(2);
				// Element 0 must be the storeroom and element 1 the drug. An ArrayList with fewer
				// than two items makes the indexer throw ArgumentOutOfRangeException, which is
				// rewrapped below; extra items are ignored.
				parms.Add(":STOREROOMID", KeyValue[0]);
				parms.Add(":LEECHDOMNO", KeyValue[1]);
				
				LeechdomQuotaData ds = new LeechdomQuotaData ();

				data.ExecuteDataset(sqlStr, parms, ds, "T_LEECHDOM_QUOTA");

				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			
		}

		/// <summary>
		/// 通过主键查询出数据。
		/// </summary>
		/// <param name="StoreroomID">库房编号。</param>
		/// <param name="LeechdomID">药品编号。</param>
		/// <returns>一个DataSet对象</returns>
		public DataSet FindByPrimaryKey(string StoreroomID, string LeechdomID)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string sqlStr = "";

                    // Same text and result as the ArrayList overload; only the way the two key
                    // values arrive differs.
                    sqlStr = "SELECT T_LEECHDOM_QUOTA.STOREROOMID,T_OFFICE.OFFICE,T_LEECHDOM_QUOTA.LEECHDOMNO,T_LEECHDOM_QUOTA.STORAGEUPERLIMIT,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.CHANGERATIO,T_CODEX.DOSAGEUNIT,T_CODEX.BUYPRICE,T_CODEX.WHOLESALEPRICE,T_CODEX.RETAILPRICE,T_CODEX.LEECHDOMCLASS,T_LEECHDOM_QUOTA.STORAGELOWERLIMIT from T_LEECHDOM_QUOTA, (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) as T_CODEX  ,T_OFFICE WHERE STOREROOMID=:STOREROOMID AND T_LEECHDOM_QUOTA.LEECHDOMNO=:LEECHDOMNO AND T_LEECHDOM_QUOTA.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_LEECHDOM_QUOTA.STOREROOMID=T_OFFICE.OFFICEID";

				QueryParameterCollection parms = new QueryParameterCollection(2);
				parms.Add(":STOREROOMID", StoreroomID);
				parms.Add(":LEECHDOMNO", LeechdomID);
				
				LeechdomQuotaData ds = new LeechdomQuotaData ();

				data.ExecuteDataset(sqlStr, parms, ds, "T_LEECHDOM_QUOTA");

				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 查询库房的全部药品定数信息
		/// </summary>
		/// <param name="storeRoomID">库房</param>
		/// <returns>DataSet</returns>
		public DataSet FindByStoreRoomID(string storeRoomID)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string sqlStr = string.Empty;

				// Reads the quota table alone, without the office and catalogue join used by
				// FindByPrimaryKey, so quotas without a catalogue or office match are included
				// here.
				sqlStr = "SELECT * FROM  T_LEECHDOM_QUOTA WHERE STOREROOMID=:STOREROOMID";

				QueryParameterCollection parms = new QueryParameterCollection(1);
				
				parms.Add(":STOREROOMID", storeRoomID);
				
				LeechdomQuotaData ds = new LeechdomQuotaData ();

				data.ExecuteDataset(sqlStr, parms, ds, "T_LEECHDOM_QUOTA");

				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 获取查询到的数据行数
		/// </summary>
		/// <param name="storeRoomID">库房</param>
		/// <param name="leechdomNo">药品编码</param>
		/// <returns>数据行数</returns>
		public int FindCount(string storeRoomID, string leechdomNo)
		{
			try
			{
				string sqlCommand = string.Empty;
				QueryParameterCollection parms = new QueryParameterCollection(2);

				// Gives 0 or more for the pair, so a caller can learn whether a quota exists
				// before choosing between insert and update.
				sqlCommand = @"SELECT COUNT(*) FROM T_LEECHDOM_QUOTA WHERE STOREROOMID = :STOREROOMID AND LEECHDOMNO = :LEECHDOMNO";
				parms.Add(":STOREROOMID", storeRoomID);
				parms.Add(":LEECHDOMNO", leechdomNo);

				// Convert.ToInt32 accepts whatever numeric type the provider boxes the COUNT into,
				// rather than requiring an int.
				return Convert.ToInt32(this.data.ExecuteScalar(sqlCommand, parms)); 
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 获取库存上下限
		/// </summary>
		/// <param name="storeRoomID">库房</param>
		/// <param name="leechdomNo">药品编码</param>
		/// <returns>对应的数据</returns>
		public DataSet FindUperAndLoweInfo(string storeRoomID, string leechdomNo)
		{
			try
			{
				string sqlCommand = string.Empty;
				QueryParameterCollection parms = new QueryParameterCollection(2);
				// An untyped DataSet is used here, and no table name is passed, so the name of the
				// filled table is left to ExecuteDataset.
				DataSet dSource = new DataSet();

				// Returns only the lower and upper limits, in that column order, for a single
				// storeroom and drug.
				sqlCommand = @"SELECT STORAGELOWERLIMIT,STORAGEUPERLIMIT
                        FROM T_LEECHDOM_QUOTA t
                        WHERE STOREROOMID = :STOREROOMID AND t.LEECHDOMNO = :LEECHDOMNO";
				
				parms.Add(":STOREROOMID", storeRoomID);
				parms.Add(":LEECHDOMNO", leechdomNo);
				
				this.data.ExecuteDataset(sqlCommand, parms, dSource);
				
				return dSource;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
	}
}
