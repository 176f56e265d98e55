/*
 * Keeps per-store drug stock ledgers in T_COUNT_STORAGE, with a few methods that also read or
 * write batch, storeroom, secondary-store, office and virtual stock tables. Every method except
 * FindCountSorageOfficeInfo runs its SQL through the single IDataAccess held in the data field, so
 * an instance must be built with the one-argument constructor before use. The writers either walk
 * the first table of a caller's DataSet and map each row to an INSERT, UPDATE or DELETE, or apply
 * one signed quantity to one drug-and-store key, often after a stock check. The readers build a
 * SQL string with bound parameters, fill a new DataSet and return it. Most failures are rewrapped
 * as LogonException with the original kept as the inner exception.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData;
using EntityData.His;
using EntityData.His.Storeroom;

namespace EntityDAO.His.Storeroom
{
	//药房库存帐户 数据库持久. 
	public class CountDrugstoreDAO : IEntityDAO
	{
		//数据访问。
		private IDataAccess	data;
		
		//无参数构造函数
		public CountDrugstoreDAO()
		{
		}
			
		//带参数构造函数
		public CountDrugstoreDAO(IDataAccess DataAccess)       
		{
			// Every method here goes through this field, so an instance made with the
			// parameterless constructor must not be used until a data access object is supplied
			// this way.
			this.data = DataAccess ;
		}

		///新增药房库存总帐或药房发药
		///发药，使用药房药房库存总帐修改
		///入库，使用药库库存总帐修改
		///多次使用，先修改，然后添加
		public void  insertEntity(DataSet entityData) 
		{
			// Upsert per row: the UPDATE adds the row's AMOUNT as a delta to the ledger, and only
			// when no ledger row exists is the row inserted with that AMOUNT as the starting
			// quantity.
			SqlStruct struStruct;
			// Holds the affected-row count of the UPDATE for the current row. Only a count of
			// exactly zero leads to the insert, so any count above zero skips it, including one
			// where several ledger rows matched.
			int i=0;
			// The capacity of three matches the three parameters that the UPDATE binds for each
			// row.
			QueryParameterCollection qpc = new QueryParameterCollection(3);
			string sqlExe;
			// insertPrepare and both statements run inside this try, so every failure in the loop
			// leaves through the single catch below.
			try
			{
				// AMOUNT is added, not assigned, so a negative AMOUNT lowers stock. Example:
				// ledger 40, row AMOUNT -15, result 25.
				sqlExe="UPDATE T_COUNT_STORAGE SET AMOUNT=AMOUNT+( @AMOUNT ) WHERE LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID ";
				
				// One parameter collection serves every row, so it is cleared before each row is
				// bound.
				foreach(DataRow r in entityData.Tables[0].Rows)
				{
					qpc.Clear();
					qpc.Add("@AMOUNT", r["AMOUNT"]);
					qpc.Add("@LEECHDOMNO", r["LEECHDOMNO"]);
					qpc.Add("@DRUGSTOREID", r["DRUGSTOREID"]);
					// The UPDATE binds by name from the collection. The fallback insert binds from
					// the DataRow through a field map instead.
					i=data.ExecuteNonQuery(sqlExe,qpc); 
					// Zero rows affected means this drug has no ledger row yet in this store, so
					// the same DataRow is inserted instead.
					if(i==0)//执行修改失败，使用添加
					{
						// insertPrepare binds by column name, so the DataRow must also carry
						// BANSELL and PUTPLACE for the new ledger row.
						struStruct= insertPrepare();
						// The insert takes AMOUNT straight from the row. A first-time row with
						// AMOUNT 12 starts the ledger at 12, the same value the UPDATE would give
						// on a ledger row holding 0.
						data.ExecuteNonQuery(r,struStruct);
					}
					// Clearing after the row leaves the collection empty once the loop ends.
					qpc.Clear();
				}
			}	
			catch (Exception e)
			{
				// Any failure, from either statement, is rewrapped with the original as the inner
				// exception. Rows handled before the failure are already written.
				throw new LogonException(e.Message,e);
			}
		}//方法insertEntity结束
		
		///删除药品库存总帐中的选中记录
		public void deleteEntity(DataSet entityData)
		{
			// SQL generation sits inside the try as well, so a DataSet schema the generator cannot
			// handle is reported under the same deletion-failed message.
			try
			{
				// The DELETE is generated from the DataSet's own schema, so the key columns the
				// generator picks come from that table definition.
				SqlGenerator	sqlGen   = SqlGenerator.Instance() ;
				// The statement and its field map are generated once and reused for every row.
				SqlStruct 		struSql  = sqlGen.GenerateSql(entityData,SqlOperationType.Delete);

				int i = 0 ;


				// Only the first table is walked. Rows in any other table of the DataSet are
				// ignored.
				foreach(DataRow r in entityData.Tables[0].Rows)
				{
					// Rows run in table order and this method opens no transaction of its own, so
					// rows deleted before a failing row are not restored here.
					i = data.ExecuteNonQuery(r, struSql);
					// A row that matches nothing counts as a failure, so deleting an already
					// removed ledger row stops the whole batch.
					if (i ==0)
					{
						throw new LogonException("删除没有成功");
					}
				}
			
			}
			catch(Exception e)
			{
				// This catch also wraps the "no rows deleted" exception above, so that message
				// ends up as the inner exception.
				throw new LogonException("删除失败！",e);
			}		
		}
					
		//更新药房药品库存总表实体记录;
		//转移后更新原药房存药表实体数量，如为0则删除原存药表中的记录
		public void  updateEntity(DataSet entityData) 
		{
            // Rows are dispatched by their DataRowState, so the caller must hand over the DataSet
            // before AcceptChanges has been called on it.
            try
            {
                // Affected-row count of the statement just run. Every case that executes a
                // statement checks it for zero.
                int i = 0;
                // One SqlStruct serves all rows. Each executing case sets both SqlString and
                // ParamFields before running, so nothing from the previous row's case carries
                // over.
                SqlStruct struSql = new SqlStruct();
                // Only the first table is processed, in row order. When a later row fails, the
                // statements already run for earlier rows are not undone by this method.
                foreach (DataRow r in entityData.Tables[0].Rows)
                {
                    switch (r.RowState)
                    {
                        // Added rows are inserted with all five ledger columns and must not
                        // already exist for the same drug and store.
                        case DataRowState.Added:
                            // Each ParamField pairs a ':'-prefixed statement parameter with the
                            // DataRow column it reads, so the five names must agree between the
                            // SQL text and the map.
                            struSql.SqlString = "INSERT INTO T_COUNT_STORAGE (LEECHDOMNO,DRUGSTOREID,AMOUNT,BANSELL,PUTPLACE) VALUES (:LEECHDOMNO,:DRUGSTOREID,:AMOUNT,:BANSELL,:PUTPLACE)"; 
                            struSql.ParamFields = new ParamField[5]{new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                                    new ParamField(":DRUGSTOREID","DRUGSTOREID"),
                                                                    new ParamField(":AMOUNT","AMOUNT"),
                                                                    new ParamField(":BANSELL","BANSELL"),
                                                                    new ParamField(":PUTPLACE","PUTPLACE")};
                            // A zero count from the INSERT becomes an exception, which the catch
                            // at the end rewraps with the update-failed prefix.
                            i = data.ExecuteNonQuery(r, struSql); 
                            if (0 == i)
                            {throw new Exception("数据插入失败！");}
                            break;
                        // A Deleted row's values cannot be read through the default version, so
                        // RejectChanges restores them before the key columns are bound.
                        case DataRowState.Deleted:
                            // Deletion is keyed by drug and store only. The row's other columns
                            // play no part in which ledger row goes.
                            struSql.SqlString = "DELETE FROM T_COUNT_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID"; 
                            struSql.ParamFields = new ParamField[2]{new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                                    new ParamField(":DRUGSTOREID","DRUGSTOREID")};
                            // After RejectChanges the row is Unchanged again; once the DELETE has
                            // run it is marked deleted again, so the final AcceptChanges removes
                            // it from the DataSet.
                            r.RejectChanges();
                            // Binds LEECHDOMNO and DRUGSTOREID from the row now that RejectChanges
                            // has made its values readable again.
                            i = data.ExecuteNonQuery(r, struSql); 
                            if (0 == i)
                            {throw new Exception("数据删除失败！");}
                            r.Delete();
                            break;
                        // Both UPDATE forms add AMOUNT=:_AMOUNT to the WHERE clause, so the write
                        // succeeds only while the stored quantity still matches the row's value.
                        case DataRowState.Modified:  
                            //更新药品总帐表中药品数量
                            if (!(r["AMOUNT",DataRowVersion.Original] == r["AMOUNT",DataRowVersion.Current]))
                            {
                                // This form writes AMOUNT together with BANSELL and PUTPLACE.
                                struSql.SqlString = "UPDATE T_COUNT_STORAGE SET AMOUNT=:AMOUNT,BANSELL=:BANSELL,PUTPLACE=:PUTPLACE " + " WHERE " +
                                " LEECHDOMNO =:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID AND AMOUNT=:_AMOUNT"; 
                                // :_AMOUNT is bound to the same AMOUNT column as :AMOUNT. It is
                                // the match value for the WHERE clause.
                                struSql.ParamFields = new ParamField[6]{new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                                        new ParamField(":DRUGSTOREID","DRUGSTOREID"),
                                                                        new ParamField(":AMOUNT","AMOUNT"),    
                                                                        new ParamField(":BANSELL","BANSELL"),
                                                                        new ParamField(":PUTPLACE","PUTPLACE"),
                                                                        new ParamField(":_AMOUNT","AMOUNT")};
                            }
                            else
                            {
                                // This form leaves AMOUNT unchanged in the table and rewrites only
                                // BANSELL and PUTPLACE.
                                struSql.SqlString = "UPDATE T_COUNT_STORAGE SET BANSELL=:BANSELL,PUTPLACE=:PUTPLACE " + " WHERE " +
                                " LEECHDOMNO =:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID " +
                                " AND AMOUNT=:_AMOUNT"; 
                                struSql.ParamFields = new ParamField[5]{new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                                        new ParamField(":DRUGSTOREID","DRUGSTOREID"),                                 
                                                                        new ParamField(":BANSELL","BANSELL"),
                                                                        new ParamField(":PUTPLACE","PUTPLACE"),
                                                                        new ParamField(":_AMOUNT","AMOUNT")};
                            }
                            // Both UPDATE forms run through this one call, which binds from the
                            // row's current values.
                            i = data.ExecuteNonQuery(r, struSql);
                            // Zero rows here means the stored quantity or key no longer matches,
                            // so the user is told the drug is in use and asked to reopen the
                            // screen.
                            if (0 == i)
                            {throw new Exception("药品正被使用，请退出界面重试！");}
                            break;
                        // Unchanged and Detached rows are skipped.
                        default:
                            break;
                    }
                }
                // Runs only after every row succeeded. On an exception the DataSet keeps its
                // pending changes, except for a deleted row whose DELETE matched nothing, which
                // RejectChanges has already reset.
                entityData.AcceptChanges(); 
            }
            catch (Exception e)
            {
                // The message is the fixed update-failed prefix followed by the inner message. For
                // a zero-row Modified case that gives the prefix plus the in-use text, and the
                // original exception stays as the inner exception.
                throw new LogonException("更新失败！" + e.Message, e);
            }
		}//方法updateEntity药房药品库存总表:结束
		
		//SqlCommand结构；菜单插入SQL需要的数据结构
		private SqlStruct insertPrepare ()
		{
			string	sqlString;
			// A fresh struct is built on every call, so insertEntity gets a new one for each row
			// that needs an insert.
			SqlStruct struSql = new SqlStruct();
			sqlString = "INSERT INTO T_COUNT_STORAGE (LEECHDOMNO,DRUGSTOREID,AMOUNT,BANSELL,PUTPLACE)";
			sqlString += " VALUES (@LEECHDOMNO,@DRUGSTOREID,@AMOUNT,@BANSELL,@PUTPLACE)";
			
			struSql.SqlString = sqlString;
			// Each entry maps an '@' parameter to the DataRow column of the same name, so a row
			// passed to the insert must carry all five columns.
			struSql.ParamFields = new ParamField[5]{new ParamField("@LEECHDOMNO","LEECHDOMNO"),
												new ParamField("@DRUGSTOREID","DRUGSTOREID"),
												new ParamField("@AMOUNT","AMOUNT"),
												new ParamField("@BANSELL","BANSELL"),
												new ParamField("@PUTPLACE","PUTPLACE")};

			// The struct is returned to insertEntity, which runs it once against the row whose
			// UPDATE matched nothing.
			return struSql;
		}

        /// <summary>
        /// Always returns null. Lookups by key go through the Find methods below.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key argument is never read.
            return null;
          
        }
		//查询自定义展开：
		public DataSet FindByCustom(string strValue,string yfID)
		{  
			string sqlString= "";
			// Both branches fill this DataSet under the table name T_COUNT_STORAGE, even though
			// the columns come from several joined tables.
			DataSet Set = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
				// A null strValue lists everything. An empty string takes the search branch and
				// becomes the pattern "%", which matches all non-null codes.
				if(strValue==null)	
				{  //显示5400种药品总表
					// PACKRETAILPRICE is the unit retail price times CHANGERATIO. Example: 0.5 per
					// unit with 20 units per pack gives 10.
					sqlString = " SELECT C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
                        "  C.SPECS,C.PACK,C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,B.STROKENO,"+
                        "  C.CHANGERATIO*C.RETAILPRICE  PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,"+
                        "  C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,D.STORAGELOWERLIMIT,D.STORAGEUPERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS,C.BUYPRICE,C.WHOLESALEPRICE "+
						"  FROM T_CODEX B INNER JOIN T_CODEX_DETAIL C " +
						"  ON B.LEECHDOMNO=C.LEECHDOMNO "+
						"  LEFT JOIN T_COUNT_STORAGE A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO AND " +
						"  A.DRUGSTOREID=:DRUGSTOREID" +
                        "  LEFT JOIN T_LEECHDOM_QUOTA D ON " +
                        "  A.LEECHDOMNO=D.LEECHDOMNO AND A.DRUGSTOREID=D.STOREROOMID" +
						"  WHERE " + 
						"  C.STOPFLAG<>1 " +
                        "  AND (A.BANSELL IS NULL OR A.BANSELL='' OR A.BANSELL<>'1') " ;

					// T_LEECHDOM_QUOTA is joined through the ledger row's own columns, so a drug
					// without a ledger row in this store also gets NULL limits.
					qpc.Clear();
                    // The store id sits in the LEFT JOIN condition, not in WHERE. Every active
                    // catalogue drug is listed, and those with no ledger row in this store carry
                    // NULL AMOUNT, BANSELL, PUTPLACE and DRUGSTOREID. The BANSELL test admits
                    // NULL, so those rows survive it.
                    qpc.Add(":DRUGSTOREID", yfID);
					// Upper-casing the whole statement is harmless because the parameter name is
					// already upper case. Literals added here later would be upper-cased too.
					sqlString = sqlString.ToUpper();

				 // Fills Set in place. The return below hands back that same DataSet.
				 data.ExecuteDataset(sqlString,qpc,Set,"T_COUNT_STORAGE");
			  }
			  else	
			  {  //显示5400种药品总表
				// The search branch returns the same columns as the full list, so callers can bind
				// either result to one grid.
				sqlString = " SELECT C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
                    "  C.SPECS,C.PACK,C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,B.STROKENO,"+
                    "  C.CHANGERATIO*C.RETAILPRICE "+
					"  PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE," +
                    "  C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,D.STORAGELOWERLIMIT,D.STORAGEUPERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS,C.BUYPRICE,C.WHOLESALEPRICE FROM " +
					"  T_CODEX B INNER JOIN T_CODEX_DETAIL C " +
					"  ON B.LEECHDOMNO=C.LEECHDOMNO "+
					"  LEFT JOIN T_COUNT_STORAGE A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO AND " +
					"  A.DRUGSTOREID=:DRUGSTOREID" +
                    "  LEFT JOIN T_LEECHDOM_QUOTA D ON " +
                    "  A.LEECHDOMNO=D.LEECHDOMNO AND A.DRUGSTOREID=D.STOREROOMID" +
					"  WHERE "+
					"  C.STOPFLAG<>1 " +
                    "  AND (A.BANSELL IS NULL OR A.BANSELL='' OR A.BANSELL<>'1') " +
					"  AND ("+
					"  C.SPELLNO LIKE :LIKEUPPER" +
					"  OR C.SPELLNO LIKE :LIKELOWER" +
					"  OR C.CUSTOMNO LIKE :LIKEUPPER" +
					"  OR C.CUSTOMNO LIKE :LIKELOWER" +
					"  OR B.STROKENO LIKE :LIKEUPPER" +
					"  OR B.STROKENO LIKE :LIKELOWER" +
					"  OR B.ALIASNO LIKE :LIKEUPPER" +//助记码查询为多音字
					"  OR B.ALIASNO LIKE :LIKELOWER"+
					"  OR BARCODE LIKE :LIKEUPPER"+
					"  OR BARCODE LIKE :LIKELOWER)";
					
				// The search branch also binds the store id into the LEFT JOIN, so search hits
				// with no stock in this store still appear, with NULL ledger columns.
				qpc.Clear();
                qpc.Add(":DRUGSTOREID", yfID);
				// Prefix match tried in both cases, since the code columns may be stored in either
				// case. Example: "amx" gives "AMX%" and "amx%".
				qpc.Add(":LIKEUPPER", strValue.ToUpper() + "%");
				// This is the lower-case counterpart of the pattern above. For search text with no
				// letters the two patterns are identical.
				qpc.Add(":LIKELOWER", strValue.ToLower() + "%");
						  
				 data.ExecuteDataset(sqlString,qpc,Set,"T_COUNT_STORAGE");
			  }
				// Both branches reach this return with Set filled under the same table name.
				return Set; 
			}

			catch (Exception e)
			{
				// Failures from either branch get the same fetch-failed prefix ahead of the inner
				// message.
				throw new LogonException("提取数据失败！"+ e.Message,e);
			}
		}//方法FindByCustom结束

        /// <summary>
        /// Unlike the two-argument overload, this starts from T_COUNT_STORAGE. Only drugs with a
        /// ledger row in the store appear, and STOPFLAG must equal stopFlag exactly.
        /// </summary>
        public DataSet FindByCustom(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            string sqlString = "";
            DataSet Set = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                // A null strValue lists every ledger row for the store with the chosen stop flag.
                // Any string, the empty one included, takes the search branch, where "" becomes
                // the pattern "%" and matches all non-null codes.
                if (strValue == null)
                {  
                    // The ledger drives this query and the catalogue tables are inner-joined
                    // through the comma join, so a ledger row whose code has no catalogue entry is
                    // dropped. Only the quota join is outer.
                    sqlString = "SELECT A.LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"
                        + "C.SPECS,C.PACK,C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,"
                        + "B.STROKENO,C.CHANGERATIO*C.RETAILPRICE  PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,"
                        + "C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,D.STORAGELOWERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS"
						+ ",B.LEECHDOMALIAS,C.BUYPRICE,C.WHOLESALEPRICE "
                        + " FROM T_COUNT_STORAGE A"
                        + " LEFT JOIN T_LEECHDOM_QUOTA D ON "
                        + " A.LEECHDOMNO=D.LEECHDOMNO AND A.DRUGSTOREID=D.STOREROOMID"
                        + ",T_CODEX B,T_CODEX_DETAIL C "
                        + "WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "
                        + "  AND A.DRUGSTOREID=:DRUGSTOREID"
                        + " AND C.STOPFLAG=:STOPFLAG";

                    // With needZeroAmount false, rows at zero or below are dropped.
                    if (!needZeroAmount)
                    {
                        sqlString += " AND A.AMOUNT>0";
                    }

                    qpc.Clear();
                    qpc.Add(":DRUGSTOREID", yfID);
                    qpc.Add(":STOPFLAG", stopFlag);
                    // Upper-casing does not change the meaning here because the statement holds no
                    // string literals, and the values are bound separately.
                    sqlString = sqlString.ToUpper();

                    
                    // The table is named T_COUNT_STORAGE, as in the two-argument overload.
                    data.ExecuteDataset(sqlString, qpc, Set, "T_COUNT_STORAGE");
                }
                else
                {  //显示5400种药品总表
                    // Same statement as the null branch up to the point where the search filter is
                    // appended below.
                    sqlString = "SELECT A.LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"
                        + "C.SPECS,C.PACK,C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,"
                        + "B.STROKENO,C.CHANGERATIO*C.RETAILPRICE  PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,"
                        + "C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,D.STORAGELOWERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS"
						+ ",B.LEECHDOMALIAS,C.BUYPRICE,C.WHOLESALEPRICE "
                        + " FROM T_COUNT_STORAGE A"
                        + " LEFT JOIN T_LEECHDOM_QUOTA D ON "
                        + " A.LEECHDOMNO=D.LEECHDOMNO  AND A.DRUGSTOREID=D.STOREROOMID"
                        + ",T_CODEX B,T_CODEX_DETAIL C "
                        + "WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "
                        + "  AND A.DRUGSTOREID=:DRUGSTOREID"
                        + " AND C.STOPFLAG=:STOPFLAG";
                    if (!needZeroAmount)
                    {
                        sqlString += " AND A.AMOUNT>0";
                    }

                    // The search filter is appended after the amount filter, and the result is
                    // still one WHERE clause joined by AND.
                    sqlString = sqlString + " AND ( C.SPELLNO LIKE :LIKEUPPER"
                        + " OR C.SPELLNO LIKE :LIKELOWER"
                        + " OR C.CUSTOMNO LIKE :LIKEUPPER"
                        + " OR C.CUSTOMNO LIKE :LIKELOWER"
                        + " OR B.STROKENO LIKE :LIKEUPPER"
                        + " OR B.STROKENO LIKE :LIKELOWER"
                        + " OR B.ALIASNO LIKE :LIKEUPPER"//助记码查询为多音字
                        + " OR B.ALIASNO LIKE :LIKELOWER"
                        + " OR BARCODE LIKE :LIKEUPPER"
                        + " OR BARCODE LIKE :LIKELOWER)";

                    // Four parameters are bound here, against two in the null branch, and both
                    // sets start from a cleared collection.
                    qpc.Clear();
                    qpc.Add(":DRUGSTOREID", yfID);
                    qpc.Add(":STOPFLAG", stopFlag);
                    qpc.Add(":LIKEUPPER", strValue.ToUpper() + "%");
                    qpc.Add(":LIKELOWER", strValue.ToLower() + "%");

                    // This statement is not passed through ToUpper, unlike the null branch.
                    data.ExecuteDataset(sqlString, qpc, Set, "T_COUNT_STORAGE");
                }
                // Both branches return the same DataSet, filled under T_COUNT_STORAGE.
                return Set;
            }

            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

		//查询药剂总表自定义展开
		public DataSet FindByCustomCount(string strValue,string ykID)
		{
			string sqlString= "";
			QueryParameterCollection qpc = new QueryParameterCollection();
			// The typed DataSet is filled into its T_LISTDRUG_STORAGE table in both branches and
			// returned as a plain DataSet.
			ListDrugstorageData ds = new ListDrugstorageData();
			try
			{
				// Null and empty search text both list the whole store here.
				if(strValue==null || ""==strValue)
				{ 
                    // BATCHSERIAL is filled with the constant '0' because the ledger has no
                    // batches, while the typed table expects that column.
                    sqlString = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.LEECHDOMCLASS,'0' " +
					" BATCHSERIAL,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,B.BUYPRICE,B.LEECHDOMUSE," +
                    " ROUND(B.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2) as BUYMONEY," +
                    " ROUND(B.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO,2) as WHOLESALEMONEY, " +
                    " B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,B.STOPFLAG, " +
                    " A.PUTPLACE,B.BATCHCALCULATE,B.SPELLNO,B.CUSTOMNO,B.CODENO,B.ALIASNO,B.STROKENO,B.RETAILPRICE*B.CHANGERATIO " +
                    " PACKRETAILPRICE, " +
                    " B.RETAILPRICE*A.AMOUNT " +
                    " MONEY,B.DOSAGETYPE,TOXICITY,LEECHDOMALIAS,CC.MEDICARECLASS AS MEDICARETYPE" +
                    " FROM T_COUNT_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON " +
                    " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, (" +
                    " select CURRENCYNAME, LEECHDOMCHEMNAME,STOPFLAG, "+
                    " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                    " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                    " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                    " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                    " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                    " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                    " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO " +
                    " FROM T_CODEX ,T_CODEX_DETAIL " +
                    " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                    " ) B,T_MEDICARE_CLASS CC"+
                    " WHERE A.LEECHDOMNO=B.LEECHDOMNO and" +
                    " B.MEDICARETYPE=CC.MEDICAREID "+
                    " AND A.DRUGSTOREID=:DRUGSTOREID " ;

					// BUYMONEY and WHOLESALEMONEY divide by CHANGERATIO and round to two places.
					// For example BUYPRICE 12, AMOUNT 30 and CHANGERATIO 20 give 12*30/20 = 18.00.
					// MONEY multiplies RETAILPRICE by AMOUNT with no division and no rounding.
					qpc.Clear();
                    // ykID is the only parameter in this branch and limits rows to that store
                    // through the outer WHERE.
                    qpc.Add(":DRUGSTOREID", ykID);

					 data.ExecuteDataset(sqlString,qpc,ds,"T_LISTDRUG_STORAGE");
			  }
			  else	
			  {
                  // T_MEDICARE_CLASS is inner-joined on B.MEDICARETYPE in both branches, so a drug
                  // whose medicare type has no class row is left out of the list.
                  sqlString = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.LEECHDOMCLASS,'0' " +
					" BATCHSERIAL,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,B.BUYPRICE," +
                    " round( B.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2) as BUYMONEY, round( " +
                    " B.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO ,2) as WHOLESALEMONEY,B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,B.STOPFLAG, " +
                    " A.PUTPLACE,B.BATCHCALCULATE ,B.SPELLNO,B.CUSTOMNO,B.CODENO,B.ALIASNO " +
                    " ,B.STROKENO,B.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE," +
                    " B.RETAILPRICE*A.AMOUNT  MONEY,B.DOSAGETYPE,TOXICITY,LEECHDOMALIAS,CC.MEDICARECLASS AS MEDICARETYPE" +
                    " FROM T_COUNT_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON " +
                    " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, ("+
                    " select CURRENCYNAME, LEECHDOMCHEMNAME,STOPFLAG, " +
                    " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                    " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                    " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                    " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                    " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                    " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                    " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO " +
                    " FROM T_CODEX ,T_CODEX_DETAIL " +
                    " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                    ")  B,T_MEDICARE_CLASS CC"+
                    " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND B.MEDICARETYPE=CC.MEDICAREID AND " +
                    " A.DRUGSTOREID=:DRUGSTOREID" +
					" AND";
				// The code and barcode must match exactly. The other codes match by prefix, and
				// only the upper-cased text is tried.
				sqlString = sqlString +  
					"(A.LEECHDOMNO = :SEARCHUPPER" +
					" OR B.CODENO LIKE :LIKEUPPER" +
					" OR B.SPELLNO LIKE :LIKEUPPER" +
					" OR B.CUSTOMNO LIKE :LIKEUPPER" +
					" OR B.STROKENO LIKE :LIKEUPPER" +
					" OR B.ALIASNO LIKE :LIKEUPPER" +//多音字
					" OR B.BARCODE = :SEARCHUPPER)";
					
				// Three parameters are bound: the store, the exact code and the prefix pattern. No
				// lower-case variants are bound here, unlike FindByCustom.
				qpc.Clear();
                qpc.Add(":DRUGSTOREID", ykID);
				qpc.Add(":SEARCHUPPER", strValue.ToUpper());
				qpc.Add(":LIKEUPPER", strValue.ToUpper() + "%");

				// The search branch fills the same typed table as the full list, so callers read
				// either result the same way.
				data.ExecuteDataset(sqlString,qpc,ds,"T_LISTDRUG_STORAGE");
			  }
				return ds; 
			}

			catch (Exception e)
			{
				// Rethrown with the inner message only and no added prefix.
				throw new LogonException(e.Message ,e);
			}
		}//方法FindByCustomCount结束

		//药房药品清单统计
		public DataSet FindByCustomCountCombine(string strValue,string ykID)
		{  
			string sqlString= "";
			QueryParameterCollection qpc = new QueryParameterCollection();
			// A plain DataSet is used here, not the typed list that FindByCustomCount fills.
			DataSet ds = new DataSet();
			try
			{
				// Null and empty text both give the grouped list for the whole store.
				if(strValue==null || ""==strValue)
				{  //普通展开:显示操作员输入编码的药品总表
                    // The rounded buy and wholesale money are both selected and grouped on. Ledger
                    // rows merge only when those rounded values are also equal, so one drug can
                    // still show as several rows.
                    sqlString = " SELECT B.LEECHDOMNAME,B.SPECS,B.LEECHDOMCLASS,B.PACK,B.UNIT,B.CHANGERATIO,B.RETAILPRICE ,"
                        + "SUM(A.AMOUNT) "
                        + " AMOUNT,B.RETAILPRICE*B.CHANGERATIO "
                        + " PACKRETAILPRICE,"
                        + "ROUND(B.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2) "
                        + " BUYMONEY,"
                        + "ROUND(B.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO,2) "
                        + " WHOLESALEMONEY, "
                        + " SUM(B.RETAILPRICE*A.AMOUNT) "
                        + " MONEY,B.DOSAGETYPE ,B.STOPFLAG,B.LEECHDOMALIAS,CC.MEDICARECLASS AS MEDICARETYPE"
                        + " FROM T_COUNT_STORAGE A "
                        + " LEFT JOIN T_LEECHDOM_QUOTA C ON "
                        + " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID,"
                        + "("
                        + " SELECT "
                        + " LEECHDOMCHEMNAME,"
                        + " DOSAGETYPE,STOPFLAG,"
                        + " LEECHDOMDETAILNO "
                        + " LEECHDOMNO, SPECS, PACK, UNIT, "
                        + " CHANGERATIO, RETAILPRICE,LEECHDOMALIAS,"
                        + " TRADENAME "
                        + " LEECHDOMNAME,LEECHDOMCLASS,"
                        + " BUYPRICE,WHOLESALEPRICE, MEDICARETYPE "
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " ) B,T_MEDICARE_CLASS CC"
                        + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                        + " B.MEDICARETYPE=CC.MEDICAREID AND "
                        + " A.DRUGSTOREID=:DRUGSTOREID "
						+ " GROUP BY B.LEECHDOMNAME,B.SPECS,"
                        + "B.LEECHDOMCLASS,B.PACK,B.UNIT,B.CHANGERATIO,B.RETAILPRICE ,"
						+ "B.RETAILPRICE*B.CHANGERATIO,B.DOSAGETYPE,B.STOPFLAG,B.LEECHDOMALIAS"
                        + ",CC.MEDICARECLASS,ROUND(B.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2) "
                        + " ,ROUND(B.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO,2) "
						+ " ORDER BY B.LEECHDOMNAME,AMOUNT ";

					// Within a group AMOUNT and MONEY are summed. For example, two ledger rows of
					// 10 units with the same prices at retail 2 merge into AMOUNT 20 and MONEY 40.
					qpc.Clear();
                    qpc.Add(":DRUGSTOREID", ykID);

					 // The full list fills a table named T_LISTDRUG_STORAGE in this plain DataSet.
					 data.ExecuteDataset(sqlString,qpc,ds,"T_LISTDRUG_STORAGE");
			  }
			  else	
			  { 
                  // Same statement as the empty-text branch up to the WHERE clause, which here
                  // ends with AND so the search filter can follow.
                  sqlString = " SELECT B.LEECHDOMNAME,B.SPECS,B.LEECHDOMCLASS,B.PACK,B.UNIT,B.CHANGERATIO,B.RETAILPRICE ,"
                      + "SUM(A.AMOUNT) "
                      + " AMOUNT,B.RETAILPRICE*B.CHANGERATIO "
                      + " PACKRETAILPRICE,"
                      + "ROUND(B.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2) "
                      + " BUYMONEY,"
                      + "ROUND(B.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO,2) "
                      + " WHOLESALEMONEY, "
                      + " SUM(B.RETAILPRICE*A.AMOUNT) "
                      + " MONEY,B.DOSAGETYPE,B.STOPFLAG,B.LEECHDOMALIAS,CC.MEDICARECLASS AS MEDICARETYPE "
                      + " FROM T_COUNT_STORAGE A "
                      + " LEFT JOIN T_LEECHDOM_QUOTA C ON "
                      + " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID,"
                      + "("
                      + " SELECT "
                      + " LEECHDOMCHEMNAME,"
                      + " DOSAGETYPE,STOPFLAG,LEECHDOMALIAS, "
                      + " LEECHDOMDETAILNO "
                      + " LEECHDOMNO, SPECS, PACK, UNIT, "
                      + " CHANGERATIO, RETAILPRICE,"
                      + " TRADENAME "
                      + " LEECHDOMNAME,LEECHDOMCLASS,BUYPRICE,WHOLESALEPRICE, MEDICARETYPE "
                      + " FROM T_CODEX ,T_CODEX_DETAIL "
                      + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                      + " ) B,T_MEDICARE_CLASS CC"
                      + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                      + " B.MEDICARETYPE=CC.MEDICAREID AND "
                      + " A.DRUGSTOREID=:DRUGSTOREID AND";
				// The search filter has to come before GROUP BY, so it is appended to the WHERE
				// clause first.
				sqlString = sqlString +  
					"(A.LEECHDOMNO = :SEARCHUPPER" +
					" OR B.CODENO LIKE :LIKEUPPER" +
					" OR B.SPELLNO LIKE :LIKEUPPER" +
					" OR B.CUSTOMNO LIKE :LIKEUPPER" +
					" OR B.STROKENO LIKE :LIKEUPPER" +
					" OR B.ALIASNO LIKE :LIKEUPPER" +//多音字
					" OR B.BARCODE = :SEARCHUPPER)";
                // GROUP BY and ORDER BY are appended only after the search filter, keeping them at
                // the end of the statement.
                sqlString += " GROUP BY  B.LEECHDOMNAME,B.SPECS,"
                        + "B.LEECHDOMCLASS,B.PACK,B.UNIT,B.CHANGERATIO,B.RETAILPRICE ,"
						+ "B.RETAILPRICE*B.CHANGERATIO,B.DOSAGETYPE,B.STOPFLAG,B.LEECHDOMALIAS"
                        + ",CC.MEDICARECLASS,ROUND(B.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2),ROUND(B.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO,2) "
						+ " ORDER BY B.LEECHDOMNAME,AMOUNT";

				qpc.Clear();
                qpc.Add(":DRUGSTOREID", ykID);
				qpc.Add(":SEARCHUPPER", strValue.ToUpper());
				// The prefix pattern is built from the upper-cased text only, as in
				// FindByCustomCount.
				qpc.Add(":LIKEUPPER", strValue.ToUpper() + "%");
				
				// This call passes no table name, so the result table gets the library's default
				// name, not T_LISTDRUG_STORAGE as in the other branch.
				data.ExecuteDataset(sqlString,qpc,ds);
			  }
				// Both branches return ds, but only the empty-text branch names its table.
				return ds; 
			}

			catch (Exception e)
			{
				// Rethrown with the inner message only, as in FindByCustomCount.
				throw new LogonException(e.Message ,e);
			}
		}//方法FindByCustomCountCombine结束


        //查询所有的药品，并按库房ID分组
        //外部调用的方法DrugInvestoryStatement
        public DataSet FindAllByStoreRoomID(string storeRoomID)
        {
            
            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();

            // Only ledger rows for the store appear, joined to the catalogue through inner comma
            // joins. Stopped drugs are not filtered out here, unlike FindByCustom.
            try
            {
                //写数据库处理SQL语句
		        sqlString = "SELECT A.LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,C.SPECS,C.PACK,C.UNIT,C.BID,"
			        +"A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,A.AMOUNTLOWERLIMIT,"
			        +" C.CHANGERATIO*C.RETAILPRICE "
			        +" PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,"
                    + "D.STORAGELOWERLIMIT,D.STORAGEUPERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS" +
                    " FROM T_COUNT_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA D ON " +
                    " A.LEECHDOMNO=D.LEECHDOMNO AND A.DRUGSTOREID=D.STOREROOMID" +
                    ",T_CODEX B,T_CODEX_DETAIL C " +
			        " WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "
                    + "  AND A.DRUGSTOREID=:DRUGSTOREID ";

                qpc.Clear();
                qpc.Add(":DRUGSTOREID", storeRoomID);
                // Upper-casing does not change the statement's meaning because it holds no string
                // literals.
                sqlString = sqlString.ToUpper();

                // AMOUNTLOWERLIMIT comes from the ledger row itself and STORAGELOWERLIMIT from the
                // quota table, so both limits come back side by side.
                data.ExecuteDataset(sqlString,qpc,ds,"T_COUNT_STORAGE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        //根据库房查询所有的药品，并按药品分组
        //外部调用的方法DrugInvestoryStatement
        public DataSet FindAllByMedicStoreRoomID(string storeRoomID)
        {

            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();

            // Reads T_MEDIC_STORAGE and sums AMOUNT per drug across the storeroom's rows. A drug
            // whose rows differ in BANSELL or PUTPLACE shows once for each distinct pair.
            try
            {
                //写数据库处理SQL语句

                sqlString = " SELECT A.LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"
                            + "C.SPECS,C.PACK,C.UNIT,C.BID,A.PHARMACYID,"
                            + "C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO, "
                            + " D.STORAGELOWERLIMIT  AMOUNTLOWERLIMIT,D.STORAGEUPERLIMIT " +
                             " AMOUNTUPPERLIMIT, "
                            + " C.CHANGERATIO*C.RETAILPRICE  "
                            + "PACKRETAILPRICE,SUM(A.AMOUNT) "
                            + " AMOUNT,A.BANSELL,A.PUTPLACE,"
                            + "C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,D.STORAGELOWERLIMIT,"
                            + "D.STORAGEUPERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS," +
                            "'' PackAmount , ''  PackSTORAGELOWERLIMIT  ," +
                            "'' PackSTORAGEUPERLIMIT  " +
                            " FROM T_MEDIC_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA D ON " +
                            " A.LEECHDOMNO=D.LEECHDOMNO AND A.PHARMACYID=D.STOREROOMID" +
                            ",T_CODEX B,T_CODEX_DETAIL C " +
                            " WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "
                            + "  AND A.PHARMACYID=@STOREROOMID "
                            + " GROUP BY A.LEECHDOMNO,C.TRADENAME,B.CURRENCYNAME,C.PRODUCTAREA,"
                            + "C.SPECS,C.PACK,C.UNIT,C.BID,A.PHARMACYID,C.RETAILPRICE,C.SPELLNO,"
                            + "C.CUSTOMNO,C.ALIASNO,"
                            + "D.STORAGELOWERLIMIT,D.STORAGEUPERLIMIT,"
                            + "C.CHANGERATIO*C.RETAILPRICE  "
                            + ",A.BANSELL,A.PUTPLACE,"
                            + "C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,D.STORAGELOWERLIMIT,"
                            + "D.STORAGEUPERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS" +
                            " ORDER BY C.TRADENAME ";

                qpc.Clear();
                qpc.Add(":STOREROOMID", storeRoomID);
                sqlString = sqlString.ToUpper();

                // The quota limits appear twice, once under the AMOUNTLOWERLIMIT and
                // AMOUNTUPPERLIMIT aliases and once under their own names. The three Pack columns
                // are empty strings.
                data.ExecuteDataset(sqlString, qpc, ds, "T_MEDIC_STORAGE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }


        /*
        * 更新药品库存总表
        * int drugstoreid 药房ID
        * string leechdomno 药品编码
        * int amount 药品数量
        */
        /// <summary>
        /// 更新药品库存总表
        /// </summary>
        /// <param name="drugstoreid">药房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="amount">药品数量</param>
        public void UpdateCountStorageAmout(string drugstoreid, string leechdomno, int amount)
        {
            string sqlString = "";
            int flag = 0;

            try
            {
                // One collection is created and cleared before each statement, so the stock check
                // and the update each start from an empty set of parameters.
                QueryParameterCollection qpc = new QueryParameterCollection();

                // Example: stock 5 with amount -8 throws "库存不足". Stock 8 with amount -8 goes
                // through and leaves 0.
                if (Convert.ToInt32(amount) < 0)
                {
                    // Only withdrawals read stock first. Positive amounts skip the check and go
                    // straight to the UPDATE.
                    DataSet drugSet = new DataSet();
                    //判断库存数量是否足够使用
                    sqlString = "SELECT B.TRADENAME,B.PRODUCTAREA ,A.AMOUNT FROM " +
                        " T_COUNT_STORAGE A,T_CODEX_DETAIL B WHERE A.LEECHDOMNO = B.LEECHDOMDETAILNO AND A.LEECHDOMNO=:LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID ";
                    qpc.Clear();
                    qpc.Add(":LEECHDOMNO", leechdomno);
                    // The check uses ':'-prefixed names and the UPDATE below uses '@' names. Each
                    // name only has to match the statement it is bound with.
                    qpc.Add(":DRUGSTOREID", drugstoreid);
                    //药房药品库存总表
                    data.ExecuteDataset(sqlString, qpc, drugSet);
                    // A withdrawal from a drug with no ledger row in this store is reported as a
                    // data error.
                    if(!(drugSet.Tables[0].Rows.Count > 0))
                    {
                        // The message joins the drug code and the store id with a hyphen, so the
                        // failing ledger key can be read from it.
                        throw new Exception("处理药房药品总帐时，编号为<" + leechdomno + "-" + drugstoreid + ">的药品发生数据错误，请重试!");
                    }
                    // Only the first returned row is compared, and negating the amount turns the
                    // withdrawal into the quantity needed. A DBNull AMOUNT makes Convert.ToInt32
                    // throw, and the catch rewraps that exception.
                    if (Convert.ToInt32(drugSet.Tables[0].Rows[0]["AMOUNT"]) < (-1 * amount))
                    {
                        throw new Exception("药品<" + drugSet.Tables[0].Rows[0]["TRADENAME"].ToString() + ">库存不足，不能完成此操作!");
                    }
                }
                // The read and the write are separate statements, so the stock check holds only if
                // nothing else changes this row between them.
                sqlString = "UPDATE T_COUNT_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID";

                // The same signed amount is added whether or not the check ran. A deposit of 5 on
                // stock 3 leaves 8.
                qpc.Clear();
                qpc.Add("@AMOUNT", amount);
                qpc.Add("@LEECHDOMNO", leechdomno);
                qpc.Add("@DRUGSTOREID", drugstoreid);
                //药房药品库存总表
                flag = data.ExecuteNonQuery(sqlString, qpc);
            }
            catch (Exception e)
            {
                // Both thrown messages keep their text and are rewrapped with the original as the
                // inner exception.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 可取批次库存
        /// </summary>
        /// <param name="drugstoreid">药品库房id</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="BATCHSERIAL">批次</param>
        /// <param name="amount">数量</param>
        public void UpdateCountStorageAmout(string drugstoreid, string leechdomno, string BATCHSERIAL, int amount)
        {
            string sqlString = "";
            int flag = 0;

            try
            {
                QueryParameterCollection qpc = new QueryParameterCollection();

                // Like the three-argument overload, only a negative amount triggers the stock
                // check.
                if (Convert.ToInt32(amount) < 0)
                {
                    // The batch serial takes part only in this lookup. The quantity compared and
                    // the row updated below both belong to the store ledger.
                    DataSet drugSet = new DataSet();
                    //判断库存数量是否足够使用
                    sqlString = "SELECT B.TRADENAME,B.PRODUCTAREA ,A.AMOUNT FROM " +
                        " T_COUNT_STORAGE A,T_CODEX_DETAIL B ,T_INLIST_STOREROOM C " +
                        " WHERE A.LEECHDOMNO = B.LEECHDOMDETAILNO AND " +
                        " A.LEECHDOMNO = C.LEECHDOMNO "+
                        " AND A.LEECHDOMNO=:LEECHDOMNO " +
                        " AND A.DRUGSTOREID=:DRUGSTOREID " +
                        "AND C.BATCHSERIAL=:BATCHSERIAL";
                    qpc.Clear();
                    qpc.Add(":LEECHDOMNO", leechdomno);
                    qpc.Add(":DRUGSTOREID", drugstoreid);
                    // A ledger row is found only when T_INLIST_STOREROOM has a row for this drug
                    // with the given batch serial.
                    qpc.Add(":BATCHSERIAL", BATCHSERIAL);
                    //药房药品库存总表
                    data.ExecuteDataset(sqlString, qpc, drugSet);
                    // No matching drug-and-batch combination is reported with the same data-error
                    // message as a missing ledger row.
                    if (!(drugSet.Tables[0].Rows.Count > 0))
                    {
                        throw new Exception("处理药房药品总帐时，编号为<" + leechdomno + "-" + drugstoreid + ">的药品发生数据错误，请重试!");
                    }
                    // If the join returns several rows, only the first one's AMOUNT is compared.
                    if (Convert.ToInt32(drugSet.Tables[0].Rows[0]["AMOUNT"]) < (-1 * amount))
                    {
                        throw new Exception("药品<" + drugSet.Tables[0].Rows[0]["TRADENAME"].ToString() + ">库存不足，不能完成此操作!");
                    }
                }
                // Keyed by drug and store, the same UPDATE as the three-argument overload.
                sqlString = "UPDATE T_COUNT_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID";

                qpc.Clear();
                qpc.Add("@AMOUNT", amount);
                qpc.Add("@LEECHDOMNO", leechdomno);
                qpc.Add("@DRUGSTOREID", drugstoreid);
                //药房药品库存总表
                flag = data.ExecuteNonQuery(sqlString, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /*
        * 更新科室库存总表
        * string drugstoreid 科室ID
        * string leechdomno 药品编码
        * int amount 药品数量
        */
        /// <summary>
        /// 更新科室库存总表
        /// </summary>
        /// <param name="drugstoreid">科室ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="amount">药品数量</param>
        public void UpdateOfficeCountStorageAmout(string drugstoreid, string leechdomno, int amount)
        {
            string sqlString = "";
            int flag = 0;

            try
            {
                // Office stock is kept in T_OFFICECOUNT_STORAGE, keyed by OFFICEID rather than
                // DRUGSTOREID.
                QueryParameterCollection qpc = new QueryParameterCollection();

                if (Convert.ToInt32(amount) < 0)
                {
                    DataSet drugSet = new DataSet();
                    //判断库存数量是否足够使用
                    sqlString = "SELECT B.TRADENAME,B.PRODUCTAREA ,A.AMOUNT FROM " +
                        " T_OFFICECOUNT_STORAGE A,T_CODEX_DETAIL B WHERE A.LEECHDOMNO = B.LEECHDOMDETAILNO AND A.LEECHDOMNO=:LEECHDOMNO AND A.OFFICEID=:DRUGSTOREID ";
                    // The parameter keeps the name DRUGSTOREID but carries the office id into the
                    // OFFICEID comparison.
                    qpc.Clear();
                    qpc.Add(":LEECHDOMNO", leechdomno);
                    qpc.Add(":DRUGSTOREID", drugstoreid);
                    //科室库存总表
                    data.ExecuteDataset(sqlString, qpc, drugSet);
                    if (!(drugSet.Tables[0].Rows.Count > 0))
                    {
                        // This message and the short-stock one below refer to the office ledger
                        // rather than the pharmacy ledger.
                        throw new Exception("处理科室总帐时，编号为<" + leechdomno + "-" + drugstoreid + ">的数据错误，请重试!");
                    }
                    if (Convert.ToInt32(drugSet.Tables[0].Rows[0]["AMOUNT"]) < (-1 * amount))
                    {
                        throw new Exception("科室<" + drugSet.Tables[0].Rows[0]["TRADENAME"].ToString() + ">库存不足，不能完成此操作!");
                    }
                }
                // Adds the signed amount to the office row. A withdrawal of -4 on stock 10 leaves
                // 6.
                sqlString = "UPDATE T_OFFICECOUNT_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND OFFICEID=@DRUGSTOREID";

                qpc.Clear();
                qpc.Add("@AMOUNT", amount);
                qpc.Add("@LEECHDOMNO", leechdomno);
                qpc.Add("@DRUGSTOREID", drugstoreid);
                //科室库存总表
                flag = data.ExecuteNonQuery(sqlString, qpc);
            }
            catch (Exception e)
            {
                // Both thrown messages are rewrapped with their text kept.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查看库存是否足够出院发药
        /// 药品库存处理(出库):药品在药房的状态
        /// 处理药房药品库存总表记录
        /// </summary>
        /// <param name="drugstoreid">药房的ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="amount">库存增加的数量，负数为减少</param>  
        /// <returns>0成功，2库存不足</returns>
        public int UpdateStorageAmout(string drugstoreid, string leechdomno, int amount)
        {
            string sqlString = "";
            int flag = 0;

            try
            {
                // drugSet is created outside the negative-amount branch so that it exists when the
                // failure message below reads it.
                DataSet drugSet = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();

                // Three outcomes are possible: 0 after a successful update, 2 when stock is short,
                // or an exception for a missing ledger row or a failed update.
                if (Convert.ToInt32(amount) < 0)
                {
                    //判断库存数量是否足够使用
                    sqlString = "SELECT B.TRADENAME,B.PRODUCTAREA ,A.AMOUNT FROM " +
                        " T_COUNT_STORAGE A,T_CODEX_DETAIL B WHERE A.LEECHDOMNO = B.LEECHDOMDETAILNO AND A.LEECHDOMNO=:LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID ";
                    qpc.Clear();
                    qpc.Add(":LEECHDOMNO", leechdomno);
                    qpc.Add(":DRUGSTOREID", drugstoreid);
                    //药房药品库存总表
                    data.ExecuteDataset(sqlString, qpc, drugSet);
                    if(!(drugSet.Tables[0].Rows.Count > 0))
                    {
                        // A missing ledger row throws, unlike short stock, which returns a code.
                        throw new Exception("处理药房药品库存总表时，编号为<" + leechdomno + "-" + drugstoreid + ">的药品没有找到!");
                    }
                    // Example: stock 3 with amount -5 needs 5, so the method returns 2. Stock 5
                    // with amount -5 passes.
                    if (Convert.ToInt32(drugSet.Tables[0].Rows[0]["AMOUNT"]) < (-1 * amount))
                    {
                        // Returns before the UPDATE, so nothing is written when stock is short.
                        return 2;//库存不足，不能完成此操作
                    }
                }
                // Same delta UPDATE as the other overloads, reached only when the stock check
                // passed or was skipped.
                sqlString = "UPDATE T_COUNT_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID";

                qpc.Clear();
                qpc.Add("@AMOUNT", amount);
                qpc.Add("@LEECHDOMNO", leechdomno);
                qpc.Add("@DRUGSTOREID", drugstoreid);
                //药房药品库存总表
                flag = data.ExecuteNonQuery(sqlString, qpc);
                // The message reads TRADENAME from the stock check's result, so this path relies
                // on a negative amount having filled drugSet.
                if (0 == flag)
                {
                    throw new Exception("药品<" + drugSet.Tables[0].Rows[0]["TRADENAME"].ToString() + ">药房药品库存总表更新失败！");
                }

                // Zero means the update went through. Short stock returns 2 above, and every other
                // failure throws.
                return 0;
            }
            catch (Exception e)
            {
                // The short-stock return is not an exception, so only the other failures reach
                // this catch.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 判断库存量是否能使用
        /// </summary>
        /// <param name="drugstoreid">药房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="leechdomname">药品名称</param>
        /// <param name="outAmount">出库的数量</param>
        /// <param name="flag">为1时更新库存</param>
        /// <returns>按批次分配的出库数据集</returns>
        public DataSet isEcipeMedicineEx(string drugstoreid, string leechdomno, string leechdomname, int outAmount, int flag)
        {
            string sqlString = "";
            // count first holds the ledger stock read by ExecuteScalar.
            int count = 0;
            // temp is the stock that would remain after the request. It is written back to the
            // ledger when flag is 1.
            int temp = 0;
            // The typed DataSet collects one result row for each batch that contributes to the
            // request.
            ListDrugstorageData resultDataSet = new ListDrugstorageData();
            try
            {
                //判断药品库存数量与欲出库数量是否符合要求
                sqlString = "SELECT AMOUNT FROM T_COUNT_STORAGE WHERE " +
                                    "DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO";
                QueryParameterCollection qpc = new QueryParameterCollection();

                qpc.Add("@DRUGSTOREID", drugstoreid);
                // The same parameter names serve the scalar read here and the ledger write below.
                qpc.Add("@LEECHDOMNO", leechdomno);
                // ExecuteScalar gives null when there is no ledger row, and Convert.ToInt32(null)
                // is 0, so a missing row counts as zero stock.
                count = Convert.ToInt32(data.ExecuteScalar(sqlString, qpc));
                // The ledger total, not the sum of the batches, decides whether the withdrawal is
                // allowed.
                temp = count - outAmount;
                //判断药品库存是否足能出库
                if (temp >= 0)
                {
                    int i = 0;
                    // With any flag other than 1 nothing is written. The method only works out
                    // which batches would cover the request and returns that split.
                    if (flag == 1)//试出库
                    {
                        //修改药品库存总表
                        sqlString = "UPDATE T_COUNT_STORAGE SET AMOUNT=:AMOUNT WHERE " +
                        "DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO";

                        qpc.Clear();
                        // The ledger gets an absolute value, not a delta. Stock 10 and a request
                        // of 6 store 4.
                        qpc.Add("@AMOUNT", temp);
                        qpc.Add("@DRUGSTOREID", drugstoreid);
                        qpc.Add("@LEECHDOMNO", leechdomno);

                        // A zero count here throws from inside the try, and the catch rewraps it.
                        i = data.ExecuteNonQuery(sqlString, qpc);
                        if (i == 0)
                        {
                            throw new LogonException("更新没有成功");
                        }
                    }
                    // Batch rows for this drug and store are read after the ledger write, so any
                    // failure from here on happens after the ledger has already changed, and this
                    // method opens no transaction of its own.
                    DataSet batchSet = new DataSet();
                    //根据批次显示所有的药品药品
                    sqlString = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,"
                        + "AMOUNT,VALIDITY,PUTPLACE FROM T_LISTDRUG_STORAGE WHERE " +
                        "DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO ORDER BY BATCHSERIAL ASC";

                    qpc.Clear();
                    qpc.Add("@DRUGSTOREID", drugstoreid);
                    qpc.Add("@LEECHDOMNO", leechdomno);
                    //药剂批次库存表
                    data.ExecuteDataset(sqlString, qpc, batchSet);

                    // From here on, count holds what is still owed after taking the current batch
                    // in full. A negative value means this batch covers the rest.
                    count = 0;//记录实际更新的药剂批次表的库存
                    DataRow newendRow = null;
                    // Batches are consumed in ascending BATCHSERIAL order, as the query returns
                    // them.
                    foreach (DataRow r in batchSet.Tables[0].Rows)
                    {
                        // outAmount counts down as batches are taken, so reaching zero ends the
                        // allocation.
                        if (outAmount == 0)
                            break;
                        // Empty batches are skipped, so they never produce a zero-quantity result
                        // row.
                        if (Convert.ToInt32(r["AMOUNT"]) == 0)
                            continue;
                        // Worked example with batches 3, 0, 5 and a request of 6: the first batch
                        // gives 3 and 3 remain, the empty batch is skipped, and the last gives 3
                        // and keeps 2.
                        count = outAmount - Convert.ToInt32(r["AMOUNT"]);
                        // This batch is used up. With count exactly 0 the request is met, and the
                        // loop stops at the top of the next pass.
                        if (count >= 0)
                        {
                            // Same flag rule as the ledger write: only flag 1 writes the batch
                            // table.
                            if (flag == 1)//试出库
                            {
                                sqlString = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE " +
                                    "DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";

                                qpc.Clear();
                                // A fully used batch is set to 0, not removed.
                                qpc.Add("@AMOUNT", 0);
                                qpc.Add("@DRUGSTOREID", drugstoreid);
                                qpc.Add("@LEECHDOMNO", leechdomno);
                                // The batch is identified by drug, store and its own BATCHSERIAL,
                                // so only that batch row changes.
                                qpc.Add("@BATCHSERIAL", r["BATCHSERIAL"]);
                                i = data.ExecuteNonQuery(sqlString, qpc);
                                if (i == 0)
                                {
                                    throw new LogonException("更新没有成功");
                                }
                            }
                            // Result rows come from the typed table's NewRow, so their columns
                            // match ListDrugstorageData.
                            newendRow = resultDataSet.Tables[0].NewRow();
                            newendRow["DRUGSTOREID"] = drugstoreid;
                            newendRow["LEECHDOMNO"] = leechdomno;
                            newendRow["BATCHSERIAL"] = r["BATCHSERIAL"];
                            // A fully taken batch contributes its whole stored quantity to the
                            // result row.
                            newendRow["AMOUNT"] = r["AMOUNT"];
                            newendRow["BUYPRICE"] = r["BUYPRICE"];
                            newendRow["WHOLESALEPRICE"] = r["WHOLESALEPRICE"];
                            //插入新创建的DataRow   
                            resultDataSet.Tables[0].Rows.Add(newendRow);
                        }
                        else
                        {
                            if (flag == 1)//试出库
                            {
                                //修改药剂批次库存表
                                sqlString = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE " +
                                    "DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";

                                qpc.Clear();
                                // On a partial draw the batch keeps its quantity minus what is
                                // still owed. A batch of 5 with 3 owed keeps 2.
                                qpc.Add("@AMOUNT", Convert.ToInt32(r["AMOUNT"]) - outAmount);
                                qpc.Add("@DRUGSTOREID", drugstoreid);
                                qpc.Add("@LEECHDOMNO", leechdomno);
                                qpc.Add("@BATCHSERIAL", r["BATCHSERIAL"]);
                                i = data.ExecuteNonQuery(sqlString, qpc);
                                if (i == 0)
                                {
                                    throw new LogonException("更新没有成功");
                                }
                            }
                            newendRow = resultDataSet.Tables[0].NewRow();
                            newendRow["DRUGSTOREID"] = drugstoreid;
                            newendRow["LEECHDOMNO"] = leechdomno;
                            newendRow["BATCHSERIAL"] = r["BATCHSERIAL"];
                            // The last batch records only the part still owed, not its full
                            // quantity.
                            newendRow["AMOUNT"] = outAmount;
                            newendRow["BUYPRICE"] = r["BUYPRICE"];
                            newendRow["WHOLESALEPRICE"] = r["WHOLESALEPRICE"];
                            //插入新创建的DataRow   
                            resultDataSet.Tables[0].Rows.Add(newendRow);
                            // The request is met, so later batches are left untouched.
                            break;
                        }
                        // Carry the remainder into the next batch.
                        outAmount = count;
                    }
                    // If the batches hold less than the ledger says, the loop ends with part of
                    // the request unassigned and the result covers less than outAmount, without an
                    // error.
                    return resultDataSet;
                }
                else
                {
                    // This throw happens inside the try, so the caller gets it wrapped a second
                    // time by the catch below, with the same message.
                    throw new LogonException("药品[" + leechdomname + "]库存数量不足");
                }
            }
            catch (Exception e)
            {
                // LogonExceptions raised above arrive here and are wrapped again, with their
                // message kept.
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 执行药品结余操作
        /// </summary>
        /// <param name="drugstoreid">药房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="amount">增加的数量</param>
        /// <returns>更新的记录数</returns>
        public int UpdateCountStorageAmout(string drugstoreid, string leechdomno, decimal amount)
        {
            string sqlString = "";
            int flag = 0;

            try
            {
                // No stock check is made here, unlike the int overloads. The signed amount is
                // added as it is.
                sqlString = "UPDATE T_COUNT_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection qpc = new QueryParameterCollection();
                // The amount is bound as a decimal, so fractional amounts are passed through as
                // given.
                qpc.Add("@AMOUNT", amount);
                qpc.Add("@LEECHDOMNO", leechdomno);
                qpc.Add("@DRUGSTOREID", drugstoreid);
                //药房药品库存总表
                flag = data.ExecuteNonQuery(sqlString, qpc);
                // A count of zero, or below, throws. The catch below rethrows it with the same
                // message.
                if (flag <= 0)
                    throw new LogonException("编号为" + leechdomno + "-" + drugstoreid + "的药品库存总帐更新失败！");
                // Returns the affected-row count, which is at least 1 on this path.
                return flag;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Returns the single AMOUNT for one drug in one store, or an empty table when there is no
        /// ledger row.
        /// </summary>
        public DataSet FindLeechdomAmount(string pharmacyId, string leechdomNo)
        {
            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            // The capacity of two matches the two parameters bound below.
            QueryParameterCollection qpc = new QueryParameterCollection(2);
            try
            {
                //写数据库处理SQL语句
                sqlString = "SELECT AMOUNT FROM T_COUNT_STORAGE WHERE DRUGSTOREID = @DRUGSTOREID AND "
                    + "LEECHDOMNO = @LEECHDOMNO";
                qpc.Add("@LEECHDOMNO", leechdomNo);
                qpc.Add("@DRUGSTOREID", pharmacyId);

                // No table name is passed, so the single AMOUNT column sits in the library's
                // default table, read as Tables[0].
                data.ExecuteDataset(sqlString, qpc, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Finds interchangeable stock: same trade name, specs and dosage type but a different
        /// code, in the same pharmacy, not stopped, not banned, and with stock above zero.
        /// </summary>
        public DataSet FindLeechdomChangeInfo(string pharmacyId, string leechdomName, string specs, string dosageType, string barCode, string leechdomNo)
         {
             string sqlString = string.Empty;
             DataSet ds = new DataSet();
             QueryParameterCollection qpc = new QueryParameterCollection();
             // These parameters are added before the try. @BARCODE is added later, only in the
             // branch whose SQL uses it.
             qpc.Add("@DRUGSTOREID", pharmacyId);
             qpc.Add("@LEECHDOMNO", leechdomNo);
             qpc.Add("@SPECS", specs);
             qpc.Add("@LEECHDOMNAME", leechdomName);
             qpc.Add("@DOSAGETYPE", dosageType);

             // In SQL a NULL BANSELL does not satisfy <> '1', so ledger rows with no BANSELL value
             // are left out here, unlike FindByCustom, which admits NULL.
             try
             {
                 //写数据库处理SQL语句
                 sqlString = "SELECT T_COUNT_STORAGE.*,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS, T_CODEX_DETAIL.RETAILPRICE,T_CODEX_DETAIL.PRODUCTAREA," +
                     "T_CODEX.LEECHDOMALIAS,T_CODEX_DETAIL.UNIT " +
                     "FROM T_COUNT_STORAGE,T_CODEX_DETAIL,T_CODEX WHERE T_COUNT_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_COUNT_STORAGE.DRUGSTOREID = @DRUGSTOREID " +
                     " AND T_COUNT_STORAGE.LEECHDOMNO <> @LEECHDOMNO AND T_CODEX_DETAIL.SPECS = @SPECS AND T_CODEX_DETAIL.TRADENAME = @LEECHDOMNAME " +
                     " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX.DOSAGETYPE = @DOSAGETYPE AND T_CODEX_DETAIL.STOPFLAG <> 1 " +
                     " AND T_COUNT_STORAGE.BANSELL <> '1' AND T_COUNT_STORAGE.AMOUNT > 0";

                 // An empty barCode means "match drugs without a barcode", where both '' and NULL
                 // count as having none.
                 if ("" == barCode)
                 {
                     // This branch binds no barcode parameter because its condition uses literals
                     // only.
                     sqlString = sqlString + " AND (T_CODEX_DETAIL.BARCODE = '' OR T_CODEX_DETAIL.BARCODE IS NULL)" + " ORDER BY T_CODEX_DETAIL.TRADENAME";
                 }
                 else
                 {
                     // With a barcode given, only exact barcode matches qualify as substitutes.
                     sqlString = sqlString + " AND T_CODEX_DETAIL.BARCODE = @BARCODE" + " ORDER BY T_CODEX_DETAIL.TRADENAME";
                     qpc.Add("@BARCODE", barCode);
                 }
                 // No table name is given, so the result lands in the library's default table.
                 data.ExecuteDataset(sqlString, qpc, ds);
                 return ds;
             }
             catch (Exception e)
             {
                 throw new LogonException(e.Message, e);
             }
         }//方法FindLeechdomChangeInfo结束

        /// <summary>
        /// 增加外部代码查询库存
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns>库存数据集</returns>
        public DataSet FindLeechdomAmountInfo(string pharmacyId, string leechdomNo)
        {
            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                //写数据库处理SQL语句
                sqlString = "SELECT T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.STORAGEUPERLIMIT,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS, " +
                    "T_CODEX_DETAIL.RETAILPRICE,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX.LEECHDOMALIAS,Unit,DosageType,BARCODE,CHANGERATIO " +
                    "FROM T_COUNT_STORAGE,T_CODEX_DETAIL,T_CODEX WHERE T_COUNT_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                    "and T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO " +
                    "AND T_COUNT_STORAGE.DRUGSTOREID = @PHARMACYID and T_COUNT_STORAGE.LEECHDOMNO = @LEECHDOMNO " +
                    "union all " +
                    "SELECT T_TWO_STORAGE.AMOUNT, 0 STORAGEUPERLIMIT,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS, " +
                    "T_CODEX_DETAIL.RETAILPRICE,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX.LEECHDOMALIAS,Unit,DosageType,BARCODE,CHANGERATIO " +
                    "FROM T_TWO_STORAGE,T_CODEX_DETAIL,T_CODEX WHERE T_TWO_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                    "and T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO " +
                    "AND T_TWO_STORAGE.DRUGSTOREID = @PHARMACYID and T_TWO_STORAGE.LEECHDOMNO = @LEECHDOMNO";


                // Both halves of the union use @PHARMACYID and @LEECHDOMNO. With UNION ALL a drug
                // found in both the store ledger and T_TWO_STORAGE yields two rows, and one found
                // in neither yields none. The T_TWO_STORAGE half reports STORAGEUPERLIMIT as 0.
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(sqlString, qpc, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }//方法FindLeechdomAmountInfo结束

		//查询药品库存表中的药品数据row[]
		public DataSet FindStorageAmount(string pharmacyId)
		{
			string sqlString = string.Empty;
			DataSet ds = new DataSet();
			// The capacity of one matches the single store parameter.
			QueryParameterCollection qpc = new QueryParameterCollection(1);
			try
			{
				//写数据库处理SQL语句
				sqlString="SELECT LEECHDOMDETAILNO,SPECS,PACK,UNIT,PRODUCTAREA,OUTPATIENTUNIT,INHOSPITALUNIT,"
					+"GMP,TRADENAME,T_CODEX_DETAIL.RETAILPRICE,CHANGERATIO, "
					+" T_OFFICE.OFFICE,SUM(T_COUNT_STORAGE.AMOUNT) "
					+" UNITAMOUNT,SUM(ROUND((T_COUNT_STORAGE.AMOUNT*T_CODEX_DETAIL.RETAILPRICE),2)) "
					+" MONEY"
					+" FROM T_CODEX_DETAIL,T_COUNT_STORAGE,T_OFFICE "
					+" where T_COUNT_STORAGE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
					+" AND T_COUNT_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID "
					+" and DRUGSTOREID=@DRUGSTOREID "
					+"group by LEECHDOMDETAILNO,SPECS,PACK,UNIT,"
					+"PRODUCTAREA,OUTPATIENTUNIT,INHOSPITALUNIT,"
					+"GMP,TRADENAME,T_CODEX_DETAIL.RETAILPRICE,CHANGERATIO,"
					+"T_OFFICE.OFFICE "
					+" ORDER BY TRADENAME ";
				// Only ledger rows whose store id appears as an OFFICEID in T_OFFICE are counted,
				// because the join is inner.
				qpc.Add("@DRUGSTOREID", pharmacyId);

				 // UNITAMOUNT sums the ledger amounts per drug. MONEY rounds each row's amount
				 // times retail price to two places before summing.
				 data.ExecuteDataset(sqlString,qpc,ds);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message ,e);
			}

		}

		//查询药品库存表中的药品数据row[]
		public DataSet FindPharmacyAmount(string leechdomNo)
		{
			string sqlString = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
				//写数据库处理SQL语句
				sqlString=" SELECT TD.TRADENAME,AMOUNT,OFFICE,OFFICETYPE,CHANGERATIO,BANSELL,"
					+" TD.STOPFLAG,TC.TOXICITY,TD.ANTIBACTERIALLEVEL " 
					+" FROM T_COUNT_STORAGE TS,T_OFFICE TF,T_CODEX_DETAIL TD,T_CODEX TC" 
					+" WHERE DRUGSTOREID=OFFICEID AND TS.LEECHDOMNO=TD.LEECHDOMDETAILNO "
					+" AND TC.LEECHDOMNO = TD.LEECHDOMNO "
					+" AND TS.LEECHDOMNO=:LEECHDOMNO "; 

				// There is no store filter. One row comes back for each ledger row of this drug in
				// every store that has a T_OFFICE entry, with OFFICE and OFFICETYPE attached.
				qpc.Add("@LEECHDOMNO", leechdomNo);

				 // The default table name is used, as in the other single-table readers.
				 data.ExecuteDataset(sqlString,qpc,ds);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message ,e);
			}

		}//方法FindPharmacyAmount结束

		//查询库存药品数据集
		public DataSet FindStorageLeechdomInfo(string pharmacyId)
		{
			string sqlString = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection(1);
			try
			{
				//写数据库处理SQL语句
				sqlString="SELECT DRUGSTOREID,LEECHDOMDETAILNO,TRADENAME,TC.LEECHDOMALIAS,SPECS,PACK," 
					+"UNIT,TC.DOSAGETYPE,TD.RETAILPRICE,T.AMOUNT,TD.BID,CHANGERATIO,AMOUNTLOWERLIMIT,BANSELL,"
                    +"''  SHOWBANSELL,PUTPLACE,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO "
					+"FROM T_COUNT_STORAGE T,T_CODEX TC,T_CODEX_DETAIL TD "
					+"WHERE T.LEECHDOMNO = TD.LEECHDOMDETAILNO "
					+"AND TC.LEECHDOMNO = TD.LEECHDOMNO "
					+"AND DRUGSTOREID = @DRUGSTOREID ORDER BY TD.CUSTOMNO ";
				// Inner joins to T_CODEX and T_CODEX_DETAIL drop ledger rows without catalogue
				// entries. SHOWBANSELL is an empty string in every row.
				qpc.Add("@DRUGSTOREID", pharmacyId);
				 data.ExecuteDataset(sqlString,qpc,ds);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message ,e);
			}

		}//方法FindStorageLeechdomInfo结束

		//修改库存药品信息
		public void UpdateLeechdomInfo(string pharmacyId,string leechdomNo,int amountLowerLimit,string banSell,string putPlace)
		{
			string sqlString = string.Empty;
			QueryParameterCollection qpc = new QueryParameterCollection();

			try
			{
			 int i=0;
				//药房药品库存总表
				sqlString = "UPDATE T_COUNT_STORAGE SET AMOUNTLOWERLIMIT = @AMOUNTLOWERLIMIT,BANSELL = @BANSELL," +
						"PUTPLACE = @PUTPLACE WHERE DRUGSTOREID = @PHARMACYID AND LEECHDOMNO = @LEECHDOMNO";

                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@LEECHDOMNO", leechdomNo);
                qpc.Add("@AMOUNTLOWERLIMIT", amountLowerLimit);
                qpc.Add("@BANSELL", banSell);
                qpc.Add("@PUTPLACE", putPlace);
				// AMOUNT is not touched. Only the lower limit, the sale ban and the storage place
				// change.
				i = data.ExecuteNonQuery(sqlString, qpc);
				if (i == 0)
				{
					// A zero count means there is no ledger row for this drug and store. The catch
					// rewraps the throw with the same message.
					throw new LogonException("更新失败！");
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message ,e);
			}
		}

		//查询库存药品数据集
		public DataSet FindListStorageLeechdomInfo(string pharmacyId)
		{
			string sqlString = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
				//写数据库处理SQL语句
				sqlString="SELECT ROUND(TD.RETAILPRICE*TD.CHANGERATIO,2) " +
					"PACKRETAILPRICE,TD.*,TL.*,TC.DOSAGETYPE,TD.TRADENAME " +
					"LEECHDOMNAME,TC.LEECHDOMALIAS,''  PACKAMOUNT " +
					"FROM T_LISTDRUG_STORAGE TL,T_CODEX TC,T_CODEX_DETAIL " +
					"TD WHERE TL.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
					"AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
					"AND TL.DRUGSTOREID = @DRUGSTOREID ORDER BY TD.SPELLNO ";
				// Reads batch rows from T_LISTDRUG_STORAGE rather than the ledger, so a drug can
				// appear once per batch. PACKRETAILPRICE is rounded to two places, for example
				// retail 0.35 with ratio 20 gives 7.00, and PACKAMOUNT is an empty string.
				qpc.Add("@DRUGSTOREID", pharmacyId);
				data.ExecuteDataset(sqlString,qpc,ds);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message ,e);
			}

		}//方法FindListStorageLeechdomInfo结束

		//修改数量
		public void UpdateAmout(string drugstoreid, string leechdomno, int amount)
		{
			string sqlString = "";
			int flag = 0;

			try
			{
				// Sets an absolute quantity with no stock check and no delta. Calling it with 30
				// stores 30 whatever was there before.
				sqlString = "UPDATE T_COUNT_STORAGE SET AMOUNT=@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID";

				QueryParameterCollection qpc = new QueryParameterCollection();
				qpc.Add("@AMOUNT", amount);
				qpc.Add("@LEECHDOMNO", leechdomno);
				qpc.Add("@DRUGSTOREID", drugstoreid);
				//药房药品库存总表
				flag = data.ExecuteNonQuery(sqlString, qpc);
				// A count of zero or below throws. The catch rethrows it with the same message.
				if (flag <= 0)
					throw new LogonException("编号为" + leechdomno + "-" + drugstoreid + "的药品库存总帐更新失败！");
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		//更新药品明细
		//注释：更新数据集中药品明细
		public void UpdateBansell(DataSet ds)
		{
			string sqlString = "";
			int flag = 0;

			try
			{
				// One collection is cleared and refilled for each row.
				QueryParameterCollection qpc = new QueryParameterCollection();

				//药房药品库存总表的Update语句
				sqlString = "UPDATE T_COUNT_STORAGE SET BANSELL=:BANSELL,PUTPLACE=:PUTPLACE," +
					"AMOUNTLOWERLIMIT=:AMOUNTLOWERLIMIT " + " WHERE " +
					" LEECHDOMNO =:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID";
				// Each row is trimmed before binding, so stray spaces in the key columns still
				// match. AMOUNTLOWERLIMIT must be convertible to int, and a DBNull value throws.
				foreach(DataRow r in ds.Tables[0].Rows)
				{
					qpc.Clear();
					qpc.Add("@BANSELL", r["BANSELL"].ToString().Trim());
					qpc.Add("@PUTPLACE", r["PUTPLACE"].ToString().Trim());
					qpc.Add("@AMOUNTLOWERLIMIT", Convert.ToInt32(r["AMOUNTLOWERLIMIT"]));
					qpc.Add("@LEECHDOMNO", r["LEECHDOMNO"].ToString().Trim());
					qpc.Add("@DRUGSTOREID", r["DRUGSTOREID"].ToString().Trim());
					flag=data.ExecuteNonQuery(sqlString,qpc); 
					// Stops at the first row that matches nothing. Earlier rows stay updated.
					if(0==flag)
					{throw new Exception("数据更新失败！");}
				}
			}
			catch (Exception e)
			{
				// The row-failure exception and any conversion error both arrive here and keep
				// their messages.
				throw new LogonException(e.Message, e);
			}
		}

        //注释：更新数据集中药品明细
        public void UpdateMedicStoreroomBansell(DataSet ds)
        {
            string sqlString = "";
            int flag = 0;

            try
            {
                QueryParameterCollection qpc = new QueryParameterCollection();

                //药库药品库存总表的Update语句
                sqlString = "UPDATE T_MEDIC_STORAGE SET BANSELL=:BANSELL,PUTPLACE=:PUTPLACE " + " WHERE " +
                " LEECHDOMNO =:LEECHDOMNO AND PHARMACYID=:PHARMACYID";
                // The storeroom variant writes T_MEDIC_STORAGE. Every batch row of the drug in
                // that storeroom gets the same BANSELL and PUTPLACE.
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    qpc.Clear();
                    qpc.Add("@BANSELL", r["BANSELL"].ToString().Trim());
                    qpc.Add("@PUTPLACE", r["PUTPLACE"].ToString().Trim());
                    qpc.Add("@LEECHDOMNO", r["LEECHDOMNO"].ToString().Trim());
                    qpc.Add("@PHARMACYID", r["PHARMACYID"].ToString().Trim());
                    // Each row's key is trimmed before binding, as in UpdateBansell.
                    flag = data.ExecuteNonQuery(sqlString, qpc);
                    if (0 == flag)
                    { throw new Exception("数据更新失败！"); }
                }
            }
            catch (Exception e)
            {
                // Rows updated before a failing row are not undone by this method.
                throw new LogonException(e.Message, e);
            }
        }

		//查询库存药品数据集
		public DataSet FindLeechdomInfo(string pharmacyId)
		{
			// This method has no try/catch, so database errors reach the caller unwrapped, unlike
			// the other finders.
			string sqlString = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			//写数据库处理SQL语句
			sqlString = "SELECT M.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.PACK,"
				+ "TD.UNIT,TD.RETAILPRICE,M.AMOUNT "
				+ "FROM T_COUNT_STORAGE M,T_CODEX_DETAIL TD,T_CODEX TC "
				+ "WHERE M.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO "
				+ "AND M.DRUGSTOREID = :PHARMACYID "
				+ "GROUP BY M.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.PACK,"
				+ "TD.UNIT,TD.RETAILPRICE,M.AMOUNT";
			// The GROUP BY lists every selected column and uses no aggregate, which collapses
			// identical rows into one.
			qpc.Add(":PHARMACYID", pharmacyId);

			data.ExecuteDataset(sqlString,qpc,ds);
			return ds;
		}

		//根据医材还是药品取药房药品清单
		public DataSet FindCodexDrugStorage(string strValue,string yfID, string type)
		{  
			string sqlString= "";
			string temp = "";
			DataSet Set = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
				// Any other type value adds no class filter and lists both drugs and medical
				// materials.
				if("医材"==type)
				{
					temp = " AND B.LEECHDOMCLASS = '医材'";
				}
				if("药品"==type)
				{
					temp = " AND B.LEECHDOMCLASS != '医材'";
				}

				// Null lists the whole catalogue with store stock where present. Any string, empty
				// included, is used as a prefix.
				if(strValue==null)	
				{  //显示5400种药品总表
					// Only STOPFLAG exactly 0 passes here, which is stricter than the STOPFLAG<>1
					// used by FindByCustom.
					sqlString = " SELECT B.DOSAGETYPE,C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
                        "    C.SPECS,C.PACK,    "+ 
                        "    C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,C.BUYPRICE,C.WHOLESALEPRICE, "+
						"    C.CHANGERATIO*C.RETAILPRICE  "+
						"    PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,  "+ 
						"    C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,B.LEECHDOMALIAS,D.*  "+
						"  FROM T_CODEX B INNER JOIN T_CODEX_DETAIL C "+
						"  ON B.LEECHDOMNO = C.LEECHDOMNO "+
						"  LEFT JOIN T_COUNT_STORAGE A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO AND "+ 
						"  A.DRUGSTOREID=:DRUGSTOREID" +
                        "  LEFT JOIN T_LEECHDOM_QUOTA D ON "+
                        "  A.LEECHDOMNO=D.LEECHDOMNO "+
                        "  AND A.DRUGSTOREID=D.STOREROOMID "+
            			" WHERE C.STOPFLAG=0" + temp + " ORDER BY B.DOSAGETYPE,C.TRADENAME ";

					qpc.Clear();
                    qpc.Add(":DRUGSTOREID", yfID);
					// Upper-casing also turns the class literal to upper case. The literal holds
					// no Latin letters, so its text stays the same.
					sqlString = sqlString.ToUpper();

					data.ExecuteDataset(sqlString,qpc,Set,"T_COUNT_STORAGE");
				}
				else	
				{  //显示5400种药品总表
					sqlString = " SELECT B.DOSAGETYPE,C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
                        "    C.SPECS,C.PACK,    "+ 
                        "    C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,C.BUYPRICE,C.WHOLESALEPRICE, "+
						"    C.CHANGERATIO*C.RETAILPRICE  "+
						"    PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,  "+ 
						"    C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,B.LEECHDOMALIAS,D.*  "+
						"  FROM T_CODEX B INNER JOIN T_CODEX_DETAIL C "+
						"  ON B.LEECHDOMNO = C.LEECHDOMNO "+
						"  LEFT JOIN T_COUNT_STORAGE A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO AND "+ 
						"  A.DRUGSTOREID=:DRUGSTOREID" +
						"  LEFT JOIN T_LEECHDOM_QUOTA D ON "+
						"  A.LEECHDOMNO=D.LEECHDOMNO "+
                        "  AND A.DRUGSTOREID=D.STOREROOMID "+
            			" WHERE C.STOPFLAG=0" + temp +
						" AND ("+
                        "A.LEECHDOMNO LIKE :LEECHDOMNO" +
						" OR B.SPELLNO LIKE :CODENO"+		
						" OR C.SPELLNO LIKE :SPELLNO"+		
						" OR C.CUSTOMNO LIKE :CUSTOMNO"+		
						" OR B.STROKENO LIKE :STROKENO)" +	
						" ORDER BY B.DOSAGETYPE,C.TRADENAME";
					// Unlike FindByCustom, the text is used in the case it was typed, so the match
					// depends on how the codes are stored.
					strValue += "%";

					// A.LEECHDOMNO comes from the outer-joined ledger, so a drug without a ledger
					// row in this store can match only through the catalogue codes.
					qpc.Clear();
                    qpc.Add(":DRUGSTOREID", yfID);
					qpc.Add(":LEECHDOMNO", strValue);
					qpc.Add(":CODENO", strValue);
					qpc.Add(":SPELLNO", strValue);
					qpc.Add(":CUSTOMNO", strValue);
					qpc.Add(":STROKENO", strValue);
					// Both branches fill the table named T_COUNT_STORAGE.
					data.ExecuteDataset(sqlString,qpc,Set,"T_COUNT_STORAGE");
				}
				return Set; 
			}

			catch (Exception e)
			{
				throw new LogonException("提取数据失败！"+ e.Message,e);
			}
		}//方法FindCodexDrugStorage结束

		//大库根据医材还是药品取药品清单
		public DataSet FindCodexMedicStorage(string strValue,string storeroomID, string type)
		{  
			string sqlString= "";
			string temp = "";
			DataSet Set = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
				if("医材"==type)
				{
					temp = " AND B.LEECHDOMCLASS = '医材'";
				}
				if("药品"==type)
				{
					temp = " AND B.LEECHDOMCLASS != '医材'";
				}

				if(strValue==null)	
				{  //显示5400种药品总表
					// Storeroom stock is summed per storeroom, drug, BANSELL and PUTPLACE, so a
					// drug whose rows differ in those columns appears once for each pair.
					// PHARMACYID is aliased to DRUGSTOREID to keep the pharmacy list's column
					// name.
					sqlString = " SELECT B.DOSAGETYPE,C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
                        "    C.SPECS,C.PACK,    "+ 
                        "    C.UNIT,C.BID,A.PHARMACYID  DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,C.BUYPRICE,C.WHOLESALEPRICE, "+
						"    C.CHANGERATIO*C.RETAILPRICE  "+
						"    PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,  "+ 
						"    C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,B.LEECHDOMALIAS,D.*  "+
						"  FROM T_CODEX B INNER JOIN T_CODEX_DETAIL C "+
						"  ON B.LEECHDOMNO = C.LEECHDOMNO "+
						"  LEFT JOIN (SELECT PHARMACYID,LEECHDOMNO,BANSELL,PUTPLACE,SUM(AMOUNT) "+ 
						"  AMOUNT FROM T_MEDIC_STORAGE WHERE PHARMACYID=:DRUGSTOREID GROUP BY PHARMACYID,LEECHDOMNO,BANSELL,PUTPLACE) A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO "+
                        "  LEFT JOIN T_LEECHDOM_QUOTA D ON "+
                        "  A.LEECHDOMNO=D.LEECHDOMNO "+
                        "  AND A.PHARMACYID=D.STOREROOMID "+
						" WHERE C.STOPFLAG=0" + temp + " ORDER BY B.DOSAGETYPE,C.TRADENAME ";

					qpc.Clear();
					qpc.Add(":DRUGSTOREID", storeroomID);
					sqlString = sqlString.ToUpper();

					// The storeroom list fills a table named T_MEDIC_STORAGE, unlike the pharmacy
					// variant.
					data.ExecuteDataset(sqlString,qpc,Set,"T_MEDIC_STORAGE");
				}
				else	
				{  //显示5400种药品总表
					sqlString = " SELECT B.DOSAGETYPE,C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
                        "    C.SPECS,C.PACK,    "+ 
                        "    C.UNIT,C.BID,A.PHARMACYID  DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,C.BUYPRICE,C.WHOLESALEPRICE, "+
						"    C.CHANGERATIO*C.RETAILPRICE  "+
						"    PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,  "+ 
						"    C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,B.LEECHDOMALIAS,D.*  "+
						"  FROM T_CODEX B INNER JOIN T_CODEX_DETAIL C "+
						"  ON B.LEECHDOMNO = C.LEECHDOMNO "+
						"  LEFT JOIN (SELECT PHARMACYID,LEECHDOMNO,BANSELL,PUTPLACE,SUM(AMOUNT) "+ 
						"  AMOUNT FROM T_MEDIC_STORAGE WHERE PHARMACYID=:DRUGSTOREID GROUP BY PHARMACYID,LEECHDOMNO,BANSELL,PUTPLACE) A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO "+
                        "  LEFT JOIN T_LEECHDOM_QUOTA D ON "+
                        "  A.LEECHDOMNO=D.LEECHDOMNO "+
                        "  AND A.PHARMACYID=D.STOREROOMID "+
						" WHERE C.STOPFLAG=0" + temp + 
						" AND ("+
                        "A.LEECHDOMNO LIKE :LEECHDOMNO" +
						" OR B.SPELLNO LIKE :CODENO"+		
						" OR C.SPELLNO LIKE :SPELLNO"+		
						" OR C.CUSTOMNO LIKE :CUSTOMNO"+		
						" OR B.STROKENO LIKE :STROKENO) " +	
						" ORDER BY B.DOSAGETYPE,C.TRADENAME";
					// The wildcard is appended before binding, so all five patterns are the same
					// prefix. An empty string becomes "%".
					strValue += "%";

					qpc.Clear();
					qpc.Add(":DRUGSTOREID", storeroomID);
					qpc.Add(":LEECHDOMNO", strValue);
					qpc.Add(":CODENO", strValue);
					qpc.Add(":SPELLNO", strValue);
					qpc.Add(":CUSTOMNO", strValue);
					qpc.Add(":STROKENO", strValue);
					data.ExecuteDataset(sqlString,qpc,Set,"T_MEDIC_STORAGE");
				}
				// Both branches return Set filled under T_MEDIC_STORAGE.
				return Set; 
			}

			catch (Exception e)
			{
				throw new LogonException("提取数据失败！"+ e.Message,e);
			}
		}//方法FindCodexMedicStorage结束

			//二级库根据医材还是药品取药品清单
		public DataSet FindCodexTwoStorage(string strValue,string twoStorageId, string type)
		{  
			string sqlString= "";
			string temp = "";
			DataSet Set = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
				if("医材"==type)
				{
					temp = " AND B.LEECHDOMCLASS = '医材'";
				}
				if("药品"==type)
				{
					temp = " AND B.LEECHDOMCLASS != '医材'";
				}

				if(strValue==null)	
				{  //显示5400种药品总表
					// Quantities are summed from T_TWO_STORAGE per store, drug and PUTPLACE. That
					// source supplies no BANSELL, so this result has no BANSELL column.
					sqlString = " SELECT B.DOSAGETYPE,C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
						"    C.SPECS,C.PACK,    "+ 
						"    C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,C.BUYPRICE,C.WHOLESALEPRICE, "+
						"    C.CHANGERATIO*C.RETAILPRICE  "+
						"    PACKRETAILPRICE,A.AMOUNT,A.PUTPLACE,  "+ 
						"    C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,B.LEECHDOMALIAS,D.*  "+
						"  FROM T_CODEX B INNER JOIN T_CODEX_DETAIL C "+
						"  ON B.LEECHDOMNO = C.LEECHDOMNO "+
						"  LEFT JOIN (SELECT DRUGSTOREID,LEECHDOMNO,PUTPLACE,SUM(AMOUNT) "+ 
						"  AMOUNT FROM T_TWO_STORAGE WHERE DRUGSTOREID=:DRUGSTOREID GROUP BY DRUGSTOREID,LEECHDOMNO,PUTPLACE) A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO "+
						"  LEFT JOIN T_LEECHDOM_QUOTA D ON "+
						"  A.LEECHDOMNO=D.LEECHDOMNO "+
						"  AND A.DRUGSTOREID=D.STOREROOMID "+
						" WHERE C.STOPFLAG=0" + temp + " ORDER BY B.DOSAGETYPE,C.TRADENAME ";

					qpc.Clear();
					qpc.Add(":DRUGSTOREID", twoStorageId);
					sqlString = sqlString.ToUpper();

					// The result table is named T_MEDIC_STORAGE as in the storeroom variant, so
					// callers can treat both results the same way.
					data.ExecuteDataset(sqlString,qpc,Set,"T_MEDIC_STORAGE");
				}
				else	
				{  //显示5400种药品总表
					sqlString = " SELECT B.DOSAGETYPE,C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"+
						"    C.SPECS,C.PACK,    "+ 
						"    C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,C.BUYPRICE,C.WHOLESALEPRICE, "+
						"    C.CHANGERATIO*C.RETAILPRICE  "+
						"    PACKRETAILPRICE,A.AMOUNT,A.PUTPLACE,  "+ 
						"    C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,B.LEECHDOMALIAS,D.*  "+
						"  FROM T_CODEX B INNER JOIN T_CODEX_DETAIL C "+
						"  ON B.LEECHDOMNO = C.LEECHDOMNO "+
						"  LEFT JOIN (SELECT DRUGSTOREID,LEECHDOMNO,PUTPLACE,SUM(AMOUNT) "+ 
						"  AMOUNT FROM T_TWO_STORAGE WHERE DRUGSTOREID=:DRUGSTOREID GROUP BY DRUGSTOREID,LEECHDOMNO,PUTPLACE) A ON A.LEECHDOMNO=C.LEECHDOMDETAILNO "+
						"  LEFT JOIN T_LEECHDOM_QUOTA D ON "+
						"  A.LEECHDOMNO=D.LEECHDOMNO "+
						"  AND A.DRUGSTOREID=D.STOREROOMID "+
						" WHERE C.STOPFLAG=0" + temp +
						" AND ("+
						"A.LEECHDOMNO LIKE :LEECHDOMNO" +
						" OR B.SPELLNO LIKE :CODENO"+		
						" OR C.SPELLNO LIKE :SPELLNO"+		
						" OR C.CUSTOMNO LIKE :CUSTOMNO"+		
						" OR B.STROKENO LIKE :STROKENO) " +	
						" ORDER BY B.DOSAGETYPE,C.TRADENAME";
					// As in the other list variants, the text is used as a prefix in the case it
					// was typed.
					strValue += "%";

					qpc.Clear();
					qpc.Add(":DRUGSTOREID", twoStorageId);
					qpc.Add(":LEECHDOMNO", strValue);
					qpc.Add(":CODENO", strValue);
					qpc.Add(":SPELLNO", strValue);
					qpc.Add(":CUSTOMNO", strValue);
					qpc.Add(":STROKENO", strValue);
					data.ExecuteDataset(sqlString,qpc,Set,"T_MEDIC_STORAGE");
				}
				return Set; 
			}

			catch (Exception e)
			{
				throw new LogonException("提取数据失败！"+ e.Message,e);
			}
		}//方法FindCodexTwoStorage结束

		//大库取药品清单单药品查询
		public DataSet FindDrugStorageByLeechdomNo(string drugStoreId, string leechdomNo)
		{
			string sqlString= "";
			DataSet Set = new DataSet();
            // The drug-code parameter is added only when the caller gives a code.
            QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
                // Sums batch rows from T_LISTDRUG_STORAGE per drug and keeps only drugs whose
                // ledger BANSELL is '否', empty or NULL.
                sqlString = " SELECT A.LEECHDOMNO,B.BANSELL,A.BUYPRICE,A.PUTPLACE,TD.TRADENAME  LEECHDOMNAME,"
					+" TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                            + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE, "
					+" TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE," +
					" TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE," +
					" ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  " + 
                            " PACKRETAILPRICE,TD.APPENDPRICE,TD.BID,  " +
					" SUM(A.AMOUNT)  AMOUNT, SUM(TD.RETAILPRICE*A.AMOUNT)  MONEY," +
					"D.STORAGELOWERLIMIT,D.STORAGEUPERLIMIT"+
					" FROM T_LISTDRUG_STORAGE A,T_COUNT_STORAGE B LEFT JOIN T_LEECHDOM_QUOTA D ON "+
					" B.LEECHDOMNO=D.LEECHDOMNO AND B.DRUGSTOREID = D.STOREROOMID, T_CODEX " +
					" TC,T_CODEX_DETAIL " +
					" TD,T_MEDICARE_CLASS C"+
					"  WHERE A.DRUGSTOREID=:DRUGSTOREID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "+
					"  AND (B.BANSELL = '否' OR B.BANSELL = '' OR B.BANSELL IS NULL)"+
                    "  AND A.DRUGSTOREID=B.DRUGSTOREID AND A.LEECHDOMNO=B.LEECHDOMNO "+
					"  AND TC.LEECHDOMNO = TD.LEECHDOMNO ";
                    // An empty leechdomNo lists every drug in the store. The parameter is added
                    // only when the clause is.
                    if (leechdomNo != "") sqlString = sqlString + " AND TD.LEECHDOMDETAILNO=:LEECHDOMNO";
                 // The grouping includes the batch table's BUYPRICE and PUTPLACE, so a drug
                 // stocked at two buy prices shows as two rows, each with its own summed AMOUNT
                 // and MONEY.
                 sqlString = sqlString +" AND TD.MEDICARETYPE=C.MEDICAREID  AND " +
                 "TD.STOPFLAG<>1  GROUP BY A.LEECHDOMNO,B.BANSELL,A.BUYPRICE,A.PUTPLACE,TD.TRADENAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
					+" TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE, "
					+" TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE," +
					" TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.ALIASNO,TD.CUSTOMNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE," +
					" TD.APPENDPRICE,TD.BID,D.STORAGELOWERLIMIT,D.STORAGEUPERLIMIT" +
					"  ORDER BY TD.TRADENAME";

                if (leechdomNo != "") qpc.Add(":LEECHDOMNO", leechdomNo); 
					qpc.Add(":DRUGSTOREID", drugStoreId);
					// No table name is given, so callers reach the result through the default
					// table.
					data.ExecuteDataset(sqlString,qpc,Set);
				
				return Set; 
			}

			catch (Exception e)
			{
				// This rethrow drops the inner exception, so only the message survives.
				throw new LogonException("提取数据失败！"+ e.Message);
			}
		}//方法FindDrugStorageByLeechdomNo结束

        //申请入库查询库存表内药品信息
        public DataSet FindApplyStoreroomStorage(string storeroomID, string office, string strType, string strValue)
        {
            try
            {
                string sqlString = "";
                string temp = "";
                DataSet Set = new DataSet();
                // Parameters are bound after the branch is chosen, apart from the four search
                // patterns.
                QueryParameterCollection qpc = new QueryParameterCollection();

                // Same class filter as the other list methods. Unknown strType values filter
                // nothing.
                if ("医材" == strType)
                {
                    temp = " AND CODEX.LEECHDOMCLASS = '医材'";
                }
                if ("药品" == strType)
                {
                    temp = " AND CODEX.LEECHDOMCLASS != '医材'";
                }

                //根据参数，取获取数据集
                if (strValue == "")
                {
                    // Subquery A sums storeroom stock per drug, place, prices and ban flag from
                    // T_MEDIC_STORAGE. Subquery w sums the office's ledger per drug with its quota
                    // limits and is outer-joined, so AMOUNT and the limits are NULL when the
                    // office holds no ledger row for the drug.
                    sqlString = " SELECT A.STORAGEAMOUNT,w.AMOUNT,CODEX.DOSAGETYPE,CODEX.LEECHDOMDETAILNO LEECHDOMNO,"
                        + "CODEX.TRADENAME LEECHDOMNAME,CODEX.CURRENCYNAME,CODEX.PRODUCTAREA,CODEX.SPECS,CODEX.PACK"
                        + "  ,CODEX.UNIT,CODEX.BID,A.PHARMACYID DRUGSTOREID,CODEX.RETAILPRICE,CODEX.SPELLNO,CODEX.CUSTOMNO"
                        + "  ,CODEX.ALIASNO,A.BUYPRICE,A.WHOLESALEPRICE,CODEX.CHANGERATIO*CODEX.RETAILPRICE PACKRETAILPRICE"
                        + "  ,A.BANSELL,A.PUTPLACE,CODEX.BATCHCALCULATE,CODEX.LEECHDOMCLASS,CODEX.CHANGERATIO,"
                        + " CODEX.LEECHDOMALIAS,w.STORAGELOWERLIMIT,w.STORAGEUPERLIMIT"
                        + "  FROM ("
                        + "  SELECT TM.PHARMACYID,TM.PUTPLACE,TM.LEECHDOMNO,TM.BUYPRICE,TM.WHOLESALEPRICE,TM.BANSELL"
                        + "  ,SUM(TM.AMOUNT) STORAGEAMOUNT"
                        + "  FROM T_MEDIC_STORAGE TM"
                        + "  WHERE TM.PHARMACYID=:STOREROOMID GROUP BY TM.PHARMACYID,TM.PUTPLACE,TM.LEECHDOMNO,TM.BUYPRICE"
                        + "  ,TM.WHOLESALEPRICE,TM.BANSELL  "
                        + "  ORDER BY TM.LEECHDOMNO )"
                        + " A "
                        + "   LEFT JOIN " 
                        + "   (SELECT b.LEECHDOMNO,SUM(AMOUNT) AMOUNT,D.STORAGELOWERLIMIT,d.STORAGEUPERLIMIT FROM T_COUNT_STORAGE B "
                        + "  LEFT JOIN T_LEECHDOM_QUOTA D ON B.DRUGSTOREID=D.STOREROOMID "
                        + "  and d.LEECHDOMNO=B.LEECHDOMNO "
                        + "  WHERE b.DRUGSTOREID=:OFFICEID GROUP BY b.LEECHDOMNO,D.STORAGELOWERLIMIT,d.STORAGEUPERLIMIT )w "
                        + " ON A.LEECHDOMNO=w.LEECHDOMNO "
                        + "  ,  "
                        + "  ("
                        + "  SELECT TD.LEECHDOMDETAILNO,TD.TRADENAME,TC.CURRENCYNAME,TC.LEECHDOMALIAS,TD.PRODUCTAREA "
                        + "  ,TC.DOSAGETYPE,TD.SPECS,TD.PACK,TD.UNIT,TD.BID,TD.RETAILPRICE,TD.SPELLNO,TD.CUSTOMNO "
                        + "  ,TD.ALIASNO,TD.CHANGERATIO,TD.BATCHCALCULATE,TC.LEECHDOMCLASS,TD.STOPFLAG  "
                        + "  FROM T_CODEX_DETAIL TD INNER JOIN T_CODEX TC ON TC.LEECHDOMNO=TD.LEECHDOMNO"
                        + ")"
                        + " CODEX"
                        + "  WHERE A.LEECHDOMNO=CODEX.LEECHDOMDETAILNO " + temp + " AND CODEX.STOPFLAG  <> 1 "
                        + "  ORDER BY CODEX.DOSAGETYPE,CODEX.TRADENAME ";
                    

                }
                else
                {
                    // The catalogue subquery adds CODENO and STROKENO here because the search
                    // filter reads them.
                    sqlString = " SELECT A.STORAGEAMOUNT,w.AMOUNT,CODEX.DOSAGETYPE,CODEX.LEECHDOMDETAILNO LEECHDOMNO,"
                        + "CODEX.TRADENAME LEECHDOMNAME,CODEX.CURRENCYNAME,CODEX.PRODUCTAREA,CODEX.SPECS,CODEX.PACK"
                        + "  ,CODEX.UNIT,CODEX.BID,A.PHARMACYID DRUGSTOREID,CODEX.RETAILPRICE,CODEX.SPELLNO,CODEX.CUSTOMNO"
                        + "  ,CODEX.ALIASNO,A.BUYPRICE,A.WHOLESALEPRICE,CODEX.CHANGERATIO*CODEX.RETAILPRICE PACKRETAILPRICE"
                        + "  ,A.BANSELL,A.PUTPLACE,CODEX.BATCHCALCULATE,CODEX.LEECHDOMCLASS,CODEX.CHANGERATIO,"
                        + " CODEX.LEECHDOMALIAS,w.STORAGELOWERLIMIT,w.STORAGEUPERLIMIT"
                        + "  FROM ("
                        + "  SELECT TM.PHARMACYID,TM.PUTPLACE,TM.LEECHDOMNO,TM.BUYPRICE,TM.WHOLESALEPRICE,TM.BANSELL"
                        + "  ,SUM(TM.AMOUNT) STORAGEAMOUNT"
                        + "  FROM T_MEDIC_STORAGE TM"
                        + "  WHERE TM.PHARMACYID=:STOREROOMID GROUP BY TM.PHARMACYID,TM.PUTPLACE,TM.LEECHDOMNO,TM.BUYPRICE"
                        + "  ,TM.WHOLESALEPRICE,TM.BANSELL  "
                        + "  ORDER BY TM.LEECHDOMNO )"
                        + " A "
                        + "   LEFT JOIN " 
                        + "   (SELECT b.LEECHDOMNO,SUM(AMOUNT) AMOUNT,D.STORAGELOWERLIMIT,d.STORAGEUPERLIMIT FROM T_COUNT_STORAGE B "
                        + "  LEFT JOIN T_LEECHDOM_QUOTA D ON B.DRUGSTOREID=D.STOREROOMID "
                        + "  and d.LEECHDOMNO=B.LEECHDOMNO "
                        + "  WHERE b.DRUGSTOREID=:OFFICEID GROUP BY b.LEECHDOMNO,D.STORAGELOWERLIMIT,d.STORAGEUPERLIMIT )w "
                        + " ON A.LEECHDOMNO=w.LEECHDOMNO "
                        + "  ,  "
                        + "  ("
                        + "  SELECT TD.LEECHDOMDETAILNO,TD.TRADENAME,TC.CURRENCYNAME,TC.LEECHDOMALIAS,TD.PRODUCTAREA "
                        + "  ,TC.DOSAGETYPE,TD.SPECS,TD.PACK,TD.UNIT,TD.BID,TD.RETAILPRICE,TD.SPELLNO,TD.CUSTOMNO "
                        + "  ,TD.ALIASNO,TD.CHANGERATIO,TD.BATCHCALCULATE,TC.LEECHDOMCLASS,TD.STOPFLAG,TC.SPELLNO CODENO,TC.STROKENO  "
                        + "  FROM T_CODEX_DETAIL TD INNER JOIN T_CODEX TC ON TC.LEECHDOMNO=TD.LEECHDOMNO"
                        + ")"
                        + " CODEX"
                        + "  WHERE A.LEECHDOMNO=CODEX.LEECHDOMDETAILNO " + temp + " AND CODEX.STOPFLAG  <> 1 "
                        + " AND (CODEX.CODENO LIKE :CODENO OR CODEX.SPELLNO LIKE :SPELLNO"
                        + " OR CODEX.CUSTOMNO LIKE :CUSTOMNO OR CODEX.STROKENO LIKE :STROKENO)"
                        + "  ORDER BY CODEX.DOSAGETYPE,CODEX.TRADENAME ";

                    // A null strValue also reaches this branch, and null + "%" gives "%".
                    strValue += "%";

                    qpc.Clear();
                    qpc.Add(":CODENO", strValue);
                    qpc.Add(":SPELLNO", strValue);
                    qpc.Add(":CUSTOMNO", strValue);
                    qpc.Add(":STROKENO", strValue);
                }
                // Bound after the branch because both statements use the storeroom and office ids.
                qpc.Add(":STOREROOMID", storeroomID);
                qpc.Add(":OFFICEID", office);
                // Both branches fill a table named T_COUNT_STORAGE, although STORAGEAMOUNT comes
                // from the storeroom table.
                data.ExecuteDataset(sqlString, qpc, Set, "T_COUNT_STORAGE");
                return Set;
            }
            catch (Exception e)
            {
                // Rethrown as a plain Exception, not LogonException, so callers that catch only
                // LogonException miss failures from here.
                throw new Exception(e.Message,e);
            }
        }//方法FindApplyStoreroomStorage结束

        /// <summary>
        /// 查找指定药品在所有药房的库存( 已考虑拆零 )，并按照药房类型分组排序
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns>返回数据集DataSet，表名：T_COUNT_STORAGE</returns>
        public DataSet FindLeechdomAmountInAllPharmacy( string leechdomNo )
        {
            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            // Sums across stores whose OFFICETYPE is '药房' only. With no matching rows the single
            // result row holds NULL, not 0.
            sqlString = @"SELECT sum(t.AMOUNT) AMOUNT FROM T_COUNT_STORAGE t,T_Office tf
                    where t.DRUGSTOREID = tf.OFFICEID and tf.OFFICETYPE = '药房' and t.LEECHDOMNO = @LEECHDOMNO";
            // No try/catch here, so database errors reach the caller as thrown.
            qpc.Add( "@LEECHDOMNO" , leechdomNo );
            data.ExecuteDataset( sqlString , qpc , ds );
            return ds;
        }

		//获取药品数据集
		//外部调用的方法OutHospitalDispensing
		public DataSet FindPharmacyOfficeInfo(string strValue,string ykID, bool isMaterial, bool isShow0Amount)
		{  
			string sqlString= "";
			string temp = "";
			string temp1 = "";
			QueryParameterCollection qpc = new QueryParameterCollection();
			// The typed DataSet is filled into its T_LISTDRUG_STORAGE table.
			ListDrugstorageData ds = new ListDrugstorageData();

			try
			{
			
				//根据参数，过滤药品或医材
				if(isMaterial == true)
				{
					// The class filter goes inside subquery B, so rows of the other class drop out
					// through the join with A.
					temp1 = " AND LEECHDOMCLASS = '医材'";
				}
				else
				{
					temp1 = " AND LEECHDOMCLASS <> '医材'";
				}
				//根据参数，是否显示库存数量为0的药品
				if(isShow0Amount == false)
				{
					// Left empty when zero-stock rows are wanted. When set, it is appended after
					// the store condition in the outer WHERE.
					temp = " AND AMOUNT > 0";
				}
				//根据参数，生成查询药品或医材信息的SQl语句
				if(strValue==null || ""==strValue)

				{  

                    // A joins the batch table to the ledger. AMOUNT is the batch quantity, while
                    // CANUSEAMOUNT and the first STORAGEUPERLIMIT come from the ledger, so one
                    // drug yields a row per batch.
                    sqlString = "SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,A.BATCHSERIAL,A.STORAGEUPERLIMIT,A.CANUSEAMOUNT," +
                        "B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,B.BUYPRICE,B.WHOLESALEPRICE," +
                        "B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL, " +
                        "A.PUTPLACE,B.BATCHCALCULATE,SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO " +
                        "AS PACKRETAILPRICE, " +
                        "B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG " +
                        "FROM (SELECT TL.*,TC.STORAGEUPERLIMIT,TC.AMOUNT as CANUSEAMOUNT " +
                        " FROM T_LISTDRUG_STORAGE AS TL LEFT JOIN T_COUNT_STORAGE AS TC ON TL.LEECHDOMNO=TC.LEECHDOMNO AND TL.DRUGSTOREID=TC.DRUGSTOREID) as A LEFT JOIN " +
                        "T_LEECHDOM_QUOTA AS C ON " +
                        " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, (" +
                        " select CURRENCYNAME, LEECHDOMCHEMNAME,ISSETVIRTUAL, " +
                        " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                        " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, " +
                        " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                        " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                        " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                        " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                        " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                        " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                        " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO " +
                        " FROM T_CODEX ,T_CODEX_DETAIL " +
                        " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " + temp1 + " ) as B "
						+" WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID " + temp +
						" ORDER BY B.LEECHDOMNAME,A.AMOUNT";
                }
				else	
				{  
                    // Same columns as the empty-text statement, listed in a different order, with
                    // the search filter added.
                    sqlString = "SELECT B.DOSAGETYPE,A.LEECHDOMNO,A.STORAGEUPERLIMIT,A.CANUSEAMOUNT,B.LEECHDOMNAME,BATCHSERIAL,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,B.BUYPRICE,B.WHOLESALEPRICE," +
                        "B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL," +
                        "A.PUTPLACE,B.BATCHCALCULATE ,SPELLNO,CUSTOMNO,CODENO,ALIASNO " +
                        ",STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, " +
                        "B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG " +
                        "FROM (SELECT TL.*,TC.STORAGEUPERLIMIT,TC.AMOUNT as CANUSEAMOUNT " +
                        " FROM T_LISTDRUG_STORAGE AS TL LEFT JOIN T_COUNT_STORAGE AS TC ON TL.LEECHDOMNO=TC.LEECHDOMNO AND TL.DRUGSTOREID=TC.DRUGSTOREID) as A LEFT JOIN " +
                        "T_LEECHDOM_QUOTA AS C ON " +
                        "A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID," +
                        " ( " +
                        " select CURRENCYNAME, LEECHDOMCHEMNAME, STOPFLAG,ISSETVIRTUAL, " +
                        " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                        " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                        " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                        " LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                        " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                        " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                        " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                        " BATCHCALCULATE, TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                        " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO " +
                        " FROM T_CODEX ,T_CODEX_DETAIL " +
                        " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " + temp1 + " ) as B "
						+" WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID AND" +
						"(A.LEECHDOMNO = :SEARCHUPPER" +
						" OR A.LEECHDOMNO = :SEARCHLOWER" +
						" OR B.CODENO LIKE :LIKEUPPER" +
						" OR B.CODENO LIKE :LIKELOWER" +
						" OR B.SPELLNO LIKE :LIKEUPPER" +
						" OR B.SPELLNO LIKE :LIKELOWER" +
						" OR B.CUSTOMNO LIKE :LIKEUPPER" +
						" OR B.CUSTOMNO LIKE :LIKELOWER" +
						" OR B.STROKENO LIKE :LIKEUPPER" +
						" OR B.STROKENO LIKE :LIKELOWER" +
						" OR B.ALIASNO LIKE :LIKEUPPER" +//助记码查询为多音字
						" OR B.ALIASNO LIKE :LIKELOWER"+
						" OR B.BARCODE LIKE :LIKEUPPER"+
						" OR B.BARCODE LIKE :LIKELOWER)" +
						temp+" ORDER BY B.LEECHDOMNAME,A.AMOUNT";

					// The code may be typed in either case. It is compared exactly, and the other
					// codes by prefix.
					qpc.Add(":SEARCHUPPER", strValue.ToUpper());
					// Exact code matches are tried in both cases, alongside the prefix patterns.
					qpc.Add(":SEARCHLOWER", strValue.ToLower());
					qpc.Add(":LIKEUPPER", strValue.ToUpper() + "%");
					qpc.Add(":LIKELOWER", strValue.ToLower() + "%");
				}
                // Added after the branch so both queries get the store id.
                qpc.Add(":DRUGSTOREID", ykID);
				// Both branches bind :DRUGSTOREID and fill the same typed table.
				data.ExecuteDataset(sqlString,qpc,ds,"T_LISTDRUG_STORAGE");
				return ds; 
			}

			catch (Exception e)
			{
				throw new LogonException(e.Message ,e);
			}
		}//方法FindPharmacyOfficeInfo结束


        //外部调用的方法FindAllInfo
        public DataSet FindByCustom(string strValue, string yfID, string type)
        {
            string sqlString = "";
            string temp = "";
            DataSet Set = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                if ("医材" == type)
                {
                    temp = " AND B.LEECHDOMCLASS = '医材'";
                }
                if ("药品" == type)
                {
                    temp = " AND B.LEECHDOMCLASS != '医材'";
                }

                // Both branches start from the ledger, unlike the two-argument overload, so only
                // drugs with a ledger row in the store are listed. STOPFLAG<>1 applies in both.
                if (strValue == null)
                {  //显示5400种药品总表
                    sqlString = "SELECT B.DOSAGETYPE,A.LEECHDOMNO,C.TRADENAME AS LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"
                        + "C.SPECS,C.PACK,C.UNIT,C.BID,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,"
                        + "C.CHANGERATIO*C.RETAILPRICE AS PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,C.BATCHCALCULATE,"
                        + "B.LEECHDOMCLASS,C.CHANGERATIO,C.BUYPRICE,C.WHOLESALEPRICE,D.* " +
                        " FROM T_COUNT_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA AS D ON " +
                        " A.LEECHDOMNO=D.LEECHDOMNO AND A.DRUGSTOREID=D.STOREROOMID,"
                        + "T_CODEX B,T_CODEX_DETAIL C "
                        + " WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "
                        + "  AND A.DRUGSTOREID=:DRUGSTOREID" + temp + " AND C.STOPFLAG <> 1 ORDER BY B.DOSAGETYPE,C.TRADENAME";

                    qpc.Clear();
                    qpc.Add(":DRUGSTOREID", yfID);
                    // Upper-casing does not change the meaning here. The class literal holds no
                    // Latin letters.
                    sqlString = sqlString.ToUpper();

                    data.ExecuteDataset(sqlString, qpc, Set, "T_COUNT_STORAGE");
                }
                else
                {  //显示5400种药品总表	
                    // The search result selects no BID, LEECHDOMCLASS or CHANGERATIO from the
                    // catalogue tables, and it rounds PACKRETAILPRICE to two places where the full
                    // list does not.
                    sqlString = "SELECT B.DOSAGETYPE,A.LEECHDOMNO,C.TRADENAME AS LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,"
                        + "C.SPECS,C.PACK,C.UNIT,A.DRUGSTOREID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,"
                        + "ROUND(C.CHANGERATIO*C.RETAILPRICE,2) AS PACKRETAILPRICE,A.AMOUNT,A.BANSELL,A.PUTPLACE,"
                        + "C.BATCHCALCULATE,C.BUYPRICE,C.WHOLESALEPRICE,D.*  FROM T_COUNT_STORAGE A LEFT JOIN " +
                        "T_LEECHDOM_QUOTA AS D ON " +
                        " A.LEECHDOMNO=D.LEECHDOMNO AND A.DRUGSTOREID=D.STOREROOMID,"
                        + "T_CODEX B,T_CODEX_DETAIL C "
                        + " WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "
                        + "  AND A.DRUGSTOREID=:DRUGSTOREID "
                        + " AND (A.LEECHDOMNO LIKE :LEECHDOMNO"//药品总表
                        + " OR B.SPELLNO LIKE :CODENO"//药品目录拼音码
                        + " OR C.SPELLNO LIKE :SPELLNO"//药品详细拼音码
                        + " OR C.CUSTOMNO LIKE :CUSTOMNO"
                        + " OR B.STROKENO LIKE :STROKENO)"
                        + temp
                        + " AND C.STOPFLAG <> 1 " +
                        "ORDER BY B.DOSAGETYPE,C.TRADENAME";

                    // The wildcard turns the text into a prefix pattern. An empty string becomes
                    // "%".
                    strValue += "%";

                    qpc.Clear();
                    qpc.Add(":DRUGSTOREID", yfID);
                    qpc.Add(":LEECHDOMNO", strValue);
                    qpc.Add(":CODENO", strValue);
                    qpc.Add(":SPELLNO", strValue);
                    qpc.Add(":CUSTOMNO", strValue);
                    qpc.Add(":STROKENO", strValue);

                    // Both branches fill the table named T_COUNT_STORAGE.
                    data.ExecuteDataset(sqlString, qpc, Set, "T_COUNT_STORAGE");
                }
                return Set;
            }

            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }//方法FindAllInfo结束

        /// <summary>
        /// 查询药剂信息，按药品名称、药品类别、药品规格及库房查询药库库存
        /// </summary>
        /// <param name="TradeName">药品名称</param>
        /// <param name="leechdomClass">药品类别</param>
        /// <param name="specs">药品规格</param>
        /// <param name="pharmacyId">库房ID</param>
        /// <returns>数据集FindLeechdomByPaharmacyAndDId</returns>
        public DataSet FindLeechdomByPaharmacyAndDId(string TradeName, string leechdomClass, string specs, string pharmacyId)
        {
            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                //写数据库处理SQL语句
                sqlString = "SELECT A.LEECHDOMNO,C.TRADENAME,C.SPECS,C.PACK,C.UNIT,"
                    + "C.RETAILPRICE,SUM(A.AMOUNT) as AMOUNT ,C.CHANGERATIO " +
                    "FROM  t_codex_detail C,T_MEDIC_STORAGE A,T_CODEX D " +
                    "WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND C.LEECHDOMNO = D.LEECHDOMNO AND " +
                    "D.LEECHDOMCLASS = @LEECHDOMCLASS AND C.TRADENAME = @TRADENAME AND C.SPECS = @SPECS AND " +
                    "A.PHARMACYID= @PHARMACYID GROUP BY A.LEECHDOMNO,C.TRADENAME,C.SPECS,C.PACK,C.UNIT," +
                    "C.RETAILPRICE,C.CHANGERATIO " +
                    " ORDER BY C.TRADENAME";
                // Name, class and specs must all match exactly. AMOUNT is summed per drug over the
                // storeroom's T_MEDIC_STORAGE rows.
                qpc.Add("@TRADENAME", TradeName);
                qpc.Add("@LEECHDOMCLASS", leechdomClass);
                qpc.Add("@SPECS", specs);
                qpc.Add("@PHARMACYID", pharmacyId);
                data.ExecuteDataset(sqlString, qpc, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }//方法FindLeechdomByPaharmacyAndDId结束

        /// <summary>
        /// 药库领药单需求量查询
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns>库存不高于下限的药品及其需求量</returns>
        public DataSet FindLeechdomReQuestAmountInfo(string pharmacyId)
        {
            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                //写数据库处理SQL语句
                sqlString = "SELECT TC.DOSAGETYPE,TC.LEECHDOMCLASS,TC.LEECHDOMUSE,TC.TOXICITY,TC.CURRENCYNAME,TD.*,T.AMOUNT,T.DRUGSTOREID, "
                    + "TQ.STORAGELOWERLIMIT,TQ.STORAGEUPERLIMIT,(TQ.STORAGEUPERLIMIT - T.AMOUNT) AS QUESTAMOUNT "
                    + "FROM T_COUNT_STORAGE AS T,T_LEECHDOM_QUOTA AS TQ,T_CODEX AS TC,T_CODEX_DETAIL AS TD " +
                    "WHERE T.LEECHDOMNO = TQ.LEECHDOMNO AND T.DRUGSTOREID = TQ.STOREROOMID AND T.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                    "AND T.AMOUNT <= TQ.STORAGELOWERLIMIT  " +
                    "AND T.DRUGSTOREID = @PHARMACYID ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME";
                // Only drugs with a quota row qualify, because the quota join is inner. Example:
                // upper limit 100, stock 15 and lower limit 20 qualify, since 15 <= 20, and
                // QUESTAMOUNT is 100 - 15 = 85.
                qpc.Add("@PHARMACYID", pharmacyId);
                data.ExecuteDataset(sqlString, qpc, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }//方法FindLeechdomReQuestAmountInfo结束

        /// <summary>
        /// 获取科室虚拟库医材库存
        /// </summary>
        /// <param name="officeID">科室ID，"全部科室"为全部</param>
        /// <param name="isShow0Amount">是否显示库存为0的医材</param>
        /// <returns>数据集，表名：T_COUNT_STORAGE</returns>
        public DataSet GetMeterialOfficeInfo(string officeID, bool isShow0Amount)
        {
            string sqlString = "";
            QueryParameterCollection qpc = new QueryParameterCollection();
            DataSet Set = new DataSet();

            try
            {
                //根据参数，取获取数据集
                if (officeID == "全部科室")//全部科室
                {
                    // The RIGHT JOIN keeps every virtual material, even one with no ledger row,
                    // which then has NULL ledger and office columns. STOPFLAG values 1 and -1 are
                    // excluded.
                    sqlString = " SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,"
                        + "A.DRUGSTOREID,B.BUYPRICE,"
                        + "B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,A.AMOUNTLOWERLIMIT,B.STOPFLAG,A.OFFICEID "
                        + " ,B.BATCHCALCULATE,B.SPELLNO,B.CUSTOMNO,B.CODENO,B.ALIASNO,B.STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE,"
                        + " B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY,A.STORAGEUPERLIMIT,B.LEECHDOMUSE,A.OFFICE"
                        + " FROM (SELECT A.*,TF.OFFICE,TF.OFFICEID FROM T_COUNT_STORAGE A LEFT JOIN T_OFFICE AS TF ON  A.DRUGSTOREID=TF.OFFICEID) AS A "
                        + "RIGHT JOIN ("
                        + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + "LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " AND LEECHDOMCLASS = '医材' AND ISSETVIRTUAL='是' "
                        + " ) AS B ON A.LEECHDOMNO=B.LEECHDOMNO " + " WHERE  B.STOPFLAG<>-1 AND B.STOPFLAG<>1 ORDER BY A.OFFICE, B.LEECHDOMNAME,A.AMOUNT ";
                    // No parameters in this branch, so the overload without a parameter collection
                    // is used.
                    data.ExecuteDataset(sqlString, Set, "T_COUNT_STORAGE");
                }
                else
                {
                    // The WHERE test on A.DRUGSTOREID removes rows the RIGHT JOIN kept without a
                    // ledger match, so this branch lists only materials with a ledger row in the
                    // given office.
                    sqlString = " SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,"
                        + "A.DRUGSTOREID,B.BUYPRICE,"
                        + "B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,A.AMOUNTLOWERLIMIT,B.STOPFLAG,A.OFFICEID "
                        + " ,B.BATCHCALCULATE,B.SPELLNO,B.CUSTOMNO,B.CODENO,B.ALIASNO,B.STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE,"
                        + " B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY,A.STORAGEUPERLIMIT,B.LEECHDOMUSE,A.OFFICE"
                        + " FROM (SELECT A.*,TF.OFFICE,TF.OFFICEID FROM T_COUNT_STORAGE A LEFT JOIN T_OFFICE AS TF ON  A.DRUGSTOREID=TF.OFFICEID) AS A "
                        + "RIGHT JOIN ("
                        + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + "LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " AND LEECHDOMCLASS = '医材' AND ISSETVIRTUAL='是'"
                        + " ) AS B ON A.LEECHDOMNO=B.LEECHDOMNO " + " WHERE  B.STOPFLAG<>-1 AND B.STOPFLAG<>1 AND A.DRUGSTOREID=:DRUGSTOREID "
                        + " ORDER BY A.OFFICE, B.LEECHDOMNAME,A.AMOUNT ";

                    // officeID is the only parameter and filters on the ledger's DRUGSTOREID.
                    qpc.Add(":DRUGSTOREID", officeID);
                    data.ExecuteDataset(sqlString, qpc, Set, "T_COUNT_STORAGE");
                }

                // Both branches fill Set under the table name T_COUNT_STORAGE.
                return Set;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #region 虚拟库

        //添加虚拟库存
        public void InsertVirtualEntity(DataSet entityData)
        {
            SqlStruct struStruct = new SqlStruct();

            try
            {
                // One INSERT text serves every row. The values come from the DataRow through the
                // field map.
                struStruct.SqlString = "INSERT INTO T_VIRTUAL_STORAGE (VIRTUALNO,DRUGSTOREID,LEECHDOMNO,AMOUNT,CREATETIME,OPERATORID) VALUES(:VIRTUALNO,:DRUGSTOREID,:LEECHDOMNO,:AMOUNT,:CREATETIME,:OPERATORID) ";
                int i;

                foreach (DataRow r in entityData.Tables[0].Rows)
                {
                    // The field array is rebuilt for each row but holds the same mapping every
                    // time.
                    struStruct.ParamFields = new ParamField[6]{new ParamField(":VIRTUALNO","VIRTUALNO"),
                                                            new ParamField(":DRUGSTOREID","DRUGSTOREID"),                                 
                                                            new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                            new ParamField(":AMOUNT","STORAGEUPERLIMIT"),
                                                            new ParamField(":CREATETIME","CREATETIME"),
                                                            new ParamField(":OPERATORID","OPERATORID")};
                    // The AMOUNT column is fed from the row's STORAGEUPERLIMIT column, not from an
                    // AMOUNT column.
                    i = data.ExecuteNonQuery(r, struStruct);
                    if (0 == i)
                    {
                        // Stops at the first row that inserts nothing. Rows inserted before it
                        // stay written.
                        throw new Exception("数据插入失败！");
                    }

                }
            }
            catch (Exception e)
            {
                // The insert-failed message and any database error both keep their text when
                // rewrapped.
                throw new LogonException(e.Message, e);
            }
        }//方法InsertVirtualEntity结束

        //更新虚拟库存
        public void UpdateEntity(DataSet entityData,out DataSet outds)
        {
            int i = 0;
            // Cloned before the try, so outds is empty, not null, if the method throws.
            outds = entityData.Clone();

            try
            {
                // Reads current ledger stock to check the row before any write.
                string sqlAdd = "select AMOUNT from T_COUNT_STORAGE where LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID";
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                // Adds MINUSVALUE as a delta and overwrites STORAGEUPERLIMIT with the row's value.
                // Stock 4 with MINUSVALUE 3 leaves 7.
                string sqlExe = "UPDATE T_COUNT_STORAGE SET AMOUNT=AMOUNT+@MINUSVALUE, " +
                                "STORAGEUPERLIMIT=@VIRTUALAMOUNT " +
                                "WHERE LEECHDOMNO=@LEECHDOMNO AND DRUGSTOREID=@DRUGSTOREID ";

                foreach (DataRow r in entityData.Tables[0].Rows)
                {
                    qpc.Clear();
                    qpc.Add("@VIRTUALAMOUNT", r["STORAGEUPERLIMIT"]);
                    qpc.Add("@LEECHDOMNO", r["LEECHDOMNO"]);
                    qpc.Add("@DRUGSTOREID", r["DRUGSTOREID"]);
                    // MINUSVALUE must be convertible to int for the check below. A DBNull value
                    // makes Convert.ToInt32 throw.
                    qpc.Add("@MINUSVALUE", r["MINUSVALUE"]);

                    // A missing ledger row reads as 0. Example: stock 4 with MINUSVALUE -6 gives
                    // -2, so the row goes to outds and nothing is written.
                    if((Convert.ToInt32(data.ExecuteScalar(sqlAdd,qpc)) + Convert.ToInt32(r["MINUSVALUE"])) < 0)
                    {
                        outds.Tables[0].ImportRow(r);
                        continue;
                    }
                    
                    // Runs only for rows that passed the stock check.
                    i = data.ExecuteNonQuery(sqlExe, qpc);
                    // With no ledger row, the fallback insert starts the new ledger row at
                    // MINUSVALUE and stores the virtual limit.
                    if (i == 0)//执行修改失败，使用添加
                    {
                        data.ExecuteNonQuery("INSERT INTO T_COUNT_STORAGE (LEECHDOMNO,DRUGSTOREID,AMOUNT,STORAGEUPERLIMIT) VALUES (@LEECHDOMNO,@DRUGSTOREID,@MINUSVALUE,@VIRTUALAMOUNT)", qpc);
                    }
                    // Cleared so that the next row binds its own four values.
                    qpc.Clear();
                }
            }
            catch (Exception e)
            {
                // A failing row stops the loop. outds keeps the rows rejected so far, and earlier
                // writes stay in place.
                throw new LogonException(e.Message, e);
            }
        }//方法UpdateEntity虚拟库存:结束

        /// <summary>
        /// Lists ledger rows joined to catalogue details, filtered by the material flag, an
        /// optional zero-stock filter, an optional store and optional search text. The result table
        /// is named T_COUNT_STORAGE in every branch.
        /// </summary>
        public DataSet FindCountSorageOfficeInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            // Opens its own connection instead of the shared one. The finally block closes it on
            // every path.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            // The connection opens before the try, so an Open failure is not rewrapped and the
            // finally does not run.
            da.Open();

            try
            {
                string sqlString = "";
                string temp = "";
                string temp1 = "";
                QueryParameterCollection qpc = new QueryParameterCollection();
                // A plain DataSet is used here, where FindPharmacyOfficeInfo uses the typed list.
                DataSet ds = new DataSet();

                if (isMaterial == true)
                {
                    // The class filter goes inside subquery B, as in FindPharmacyOfficeInfo.
                    temp1 = " AND LEECHDOMCLASS = '医材'";
                }
                else
                {
                    temp1 = " AND LEECHDOMCLASS <> '医材'";
                }
                if (isShow0Amount == false)
                {
                    // Left empty when zero-stock rows are wanted.
                    temp = " AND AMOUNT > 0";
                }
                // A non-empty ykID limits the list to that store. String.Empty lists every store.
                // A null ykID also takes this first branch.
                if (ykID != String.Empty)
                {
                    // Null and empty text both list every ledger row for the store.
                    if (strValue == null || "" == strValue)
                    {
                       // AMOUNT and the first STORAGEUPERLIMIT come from the ledger row itself. No
                       // batch table is joined, so there is one row per ledger row.
                       sqlString=" SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,A.STORAGEUPERLIMIT,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,"
                           + "A.DRUGSTOREID,B.BUYPRICE,"
                           + "B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL, "
                           + "A.PUTPLACE,B.BATCHCALCULATE,SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, "
                           + "B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG "
                           + " FROM " +
                           " T_COUNT_STORAGE " +
                           " AS A LEFT JOIN T_LEECHDOM_QUOTA AS C ON " +
                           " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, ("
                                                + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,ISSETVIRTUAL, "
                                                + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                                                + " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, "
                                                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                                                + "LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                                                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                                                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                                + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                                                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
                                                + " FROM T_CODEX ,T_CODEX_DETAIL "
						                        + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
						                        + temp1 + " ) as B "
                                                + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID "
												+ temp +
                                                " ORDER BY B.LEECHDOMNAME,A.AMOUNT";
                    }
                    else
                    {
 // Search matches the drug code exactly in either case and the other codes by prefix in either
 // case.
 sqlString=" SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,A.STORAGEUPERLIMIT,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,"
                           + "A.DRUGSTOREID,B.BUYPRICE,"
                           + "B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL, "
                           + "A.PUTPLACE,B.BATCHCALCULATE,SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, "
                           + "B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG "
                           + " FROM " +
                           " T_COUNT_STORAGE " +
                           " AS A LEFT JOIN T_LEECHDOM_QUOTA AS C ON " +
                           " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, ("
                                                + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,ISSETVIRTUAL, "
                                                + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                                                + " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, "
                                                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                                                + "LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                                                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                                                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                                + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                                                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
                                                + " FROM T_CODEX ,T_CODEX_DETAIL "
						                        + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
						                        + temp1 + " ) as B "
                                                + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID AND " +
                            "(A.LEECHDOMNO = :SEARCHUPPER" +
                            " OR A.LEECHDOMNO = :SEARCHLOWER" +
                            " OR B.CODENO LIKE :LIKEUPPER" +
                            " OR B.CODENO LIKE :LIKELOWER" +
                            " OR B.SPELLNO LIKE :LIKEUPPER" +
                            " OR B.SPELLNO LIKE :LIKELOWER" +
                            " OR B.CUSTOMNO LIKE :LIKEUPPER" +
                            " OR B.CUSTOMNO LIKE :LIKELOWER" +
                            " OR B.STROKENO LIKE :LIKEUPPER" +
                            " OR B.STROKENO LIKE :LIKELOWER" +
                            " OR B.ALIASNO LIKE :LIKEUPPER" +//助记码查询为多音字
                            " OR B.ALIASNO LIKE :LIKELOWER" +
                            " OR B.BARCODE LIKE :LIKEUPPER" +
                            " OR B.BARCODE LIKE :LIKELOWER)" +
                            temp + " ORDER BY B.LEECHDOMNAME,A.AMOUNT";

                        // The four search parameters are added before :DRUGSTOREID, as in
                        // FindPharmacyOfficeInfo.
                        qpc.Add(":SEARCHUPPER", strValue.ToUpper());
                        qpc.Add(":SEARCHLOWER", strValue.ToLower());
                        qpc.Add(":LIKEUPPER", strValue.ToUpper() + "%");
                        qpc.Add(":LIKELOWER", strValue.ToLower() + "%");
                    }
                    // Added last in this branch because the store filter exists only here.
                    qpc.Add(":DRUGSTOREID", ykID);
                    // Runs on the method's own connection, not on the shared data field.
                    da.ExecuteDataset(sqlString, qpc, ds, "T_COUNT_STORAGE");
                }
                else if (ykID == String.Empty)
                {
                    if (strValue == null || "" == strValue)
                    {
                        // No store condition here, so ledger rows from every store are listed, and
                        // the same drug can appear once per store.
                        sqlString = " SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,A.STORAGEUPERLIMIT,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,"
                            + "A.DRUGSTOREID,B.BUYPRICE,"
                            + "B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL, "
                            + "A.PUTPLACE,B.BATCHCALCULATE,SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, "
                            + "B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG "
                            + " FROM " +
                            " T_COUNT_STORAGE " +
                            " AS A LEFT JOIN T_LEECHDOM_QUOTA AS C ON " +
                            " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, ("
                                                 + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,ISSETVIRTUAL, "
                                                 + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                                                 + " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, "
                                                 + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                                                 + "LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                                 + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                                                 + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                                                 + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                                 + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                                                 + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
                                                 + " FROM T_CODEX ,T_CODEX_DETAIL "
                                                 + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                                                 + temp1 + " ) as B "
                                                 + " WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                                                 + temp +
                                                 " ORDER BY B.LEECHDOMNAME,A.AMOUNT";
                    }
                    else
                    {
                        // Same search clause as the single-store branch, without the store
                        // condition.
                        sqlString = " SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,A.STORAGEUPERLIMIT,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,"
                            + "A.DRUGSTOREID,B.BUYPRICE,"
                            + "B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL, "
                            + "A.PUTPLACE,B.BATCHCALCULATE,SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, "
                            + "B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG "
                            + " FROM " +
                            " T_COUNT_STORAGE " +
                            " AS A LEFT JOIN T_LEECHDOM_QUOTA AS C ON " +
                            " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, ("
                                                 + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,ISSETVIRTUAL, "
                                                 + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                                                 + " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, "
                                                 + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                                                 + "LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                                 + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                                                 + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                                                 + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                                 + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                                                 + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
                                                 + " FROM T_CODEX ,T_CODEX_DETAIL "
                                                 + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                                                 + temp1 + " ) as B "
                                                 + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND  " +
                                 "(A.LEECHDOMNO = :SEARCHUPPER" +
                                 " OR A.LEECHDOMNO = :SEARCHLOWER" +
                                 " OR B.CODENO LIKE :LIKEUPPER" +
                                 " OR B.CODENO LIKE :LIKELOWER" +
                                 " OR B.SPELLNO LIKE :LIKEUPPER" +
                                 " OR B.SPELLNO LIKE :LIKELOWER" +
                                 " OR B.CUSTOMNO LIKE :LIKEUPPER" +
                                 " OR B.CUSTOMNO LIKE :LIKELOWER" +
                                 " OR B.STROKENO LIKE :LIKEUPPER" +
                                 " OR B.STROKENO LIKE :LIKELOWER" +
                                 " OR B.ALIASNO LIKE :LIKEUPPER" +//助记码查询为多音字
                                 " OR B.ALIASNO LIKE :LIKELOWER" +
                                 " OR B.BARCODE LIKE :LIKEUPPER" +
                                 " OR B.BARCODE LIKE :LIKELOWER)" +
                                 temp + " ORDER BY B.LEECHDOMNAME,A.AMOUNT";

                        // Only the four search parameters are bound, since the statement names no
                        // store.
                        qpc.Add(":SEARCHUPPER", strValue.ToUpper());
                        qpc.Add(":SEARCHLOWER", strValue.ToLower());
                        qpc.Add(":LIKEUPPER", strValue.ToUpper() + "%");
                        qpc.Add(":LIKELOWER", strValue.ToLower() + "%");
                    }
                    // No store parameter here. The query matches ledger rows from all stores.
                    da.ExecuteDataset(sqlString, qpc, ds, "T_COUNT_STORAGE");
                }
                // Both store branches fill ds under T_COUNT_STORAGE.
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the method's own connection after success or failure. The shared data
                // field is not touched.
                da.Close();
            }
        }
        #endregion
    }
}
