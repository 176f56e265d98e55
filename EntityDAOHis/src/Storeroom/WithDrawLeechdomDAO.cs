using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData;

using EntityData.His;
using EntityData.His.Storeroom;
using EntityData.His.Common;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// WithDrawLeechdomDAO 的摘要说明。
	/// </summary>
	public class WithDrawLeechdomDAO : Sylatro.Framework.IEntityDAO
	{
        /// <summary>
        /// Built once in the constructor on the shared access object. FindbyCustom_MedicStorage,
        /// FindAdjustPricebyCustom_MedicStorage and UpdateMedicStorage all go through this one
        /// instance. The two lookups cast whatever it returns to MedicStorageData before handing it
        /// back.
        /// </summary>
        private MedicStorageProxy proxyMedicStor;
        /// <summary>
        /// Used only by UpdateListDrugStorage. The list-drug lookup FindbyCustom_ListDrugStorage
        /// does not go through it and creates a ListDrugStorageDAO of its own on each call instead.
        /// </summary>
        private ListDrugStorageProxy proxyListDrugStor;
        /// <summary>
        /// Serves only UpdateCountDrugStorage, which passes the caller's DataSet straight to this
        /// proxy's insertEntity.
        /// </summary>
        private CountDrugstoreProxy proxyCountDrugStor;
        /// <summary>
        /// Serves both FindbyCustom_TwoStorage, which casts the proxy's result to TwoStorageData,
        /// and UpdateTwoStorage, which hands a DataSet to the proxy's insertEntity.
        /// </summary>
        private TwoStorageProxy proxyTwoStor;

		/// <summary>
		/// Every SQL statement in this class, the four proxies above, and the helper objects
		/// created inside methods receive this same object. Those helpers are ListDrugStorageDAO,
		/// BusinessMidstDAO, OfficeDAO and the two office proxies. All database work here therefore
		/// goes through one access instance.
		/// </summary>
		private IDataAccess data;

		#region  IEntityDAO 成员

		//实体类构造函数
		public WithDrawLeechdomDAO(IDataAccess IData)
		{
			// The access object is stored before the proxies are built, and the same reference is
			// passed to each of the four proxy constructors that follow.
			this.data= IData;

            this.proxyMedicStor = new MedicStorageProxy(IData);
            this.proxyTwoStor = new TwoStorageProxy(IData);
            this.proxyListDrugStor = new ListDrugStorageProxy(IData);
            this.proxyCountDrugStor = new CountDrugstoreProxy(IData);
		}

		/// <summary>
		/// Returns the typed WithDrawLeechdomData with both tables filled for one slip number.
		/// strKeyValue is bound as-is to the generated header query but as its string form to the
		/// line query. A null key therefore fails at the ToString call, after the header query has
		/// already run, and surfaces as LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			SqlStruct sqlStruct = null;
			try
			{
				WithDrawLeechdomData objWithDrawLeechdomData = new WithDrawLeechdomData();
				SqlGenerator sqlGen = SqlGenerator.Instance();		//根据表明生成查询语句
				// GenerateSql builds the key lookup from the schema of the empty typed set for
				// T_WITHDRAW_LEECHDOM. Only ParamFields[0] is bound below, so the lookup is given
				// a single key value. If the generator reports no fields, the index throws.
				sqlStruct = sqlGen.GenerateSql(objWithDrawLeechdomData, "T_WITHDRAW_LEECHDOM", SqlOperationType.FindByPrimaryKey);
				QueryParameterCollection parameterCollection = new QueryParameterCollection();
				// The header is read by the generated key query, and its lines are then read into
				// a second table of the same DataSet under the name T_LISTWITH_LEECHDOM.
				parameterCollection.Add(sqlStruct.ParamFields[0].ParamName, strKeyValue);
				// If the key matches nothing, the header table stays empty and the line query
				// still runs. It gives an empty line table as well, so callers get two empty
				// tables rather than an exception.
				data.ExecuteDataset(sqlStruct.SqlString, parameterCollection, objWithDrawLeechdomData, "T_WITHDRAW_LEECHDOM");

				// MONEY here is WITHDRAWAMOUNT times the line's RETAILPRICE, computed at read time
				// rather than taken from the stored MONEY column. The CODEX-prefixed prices come
				// from the current catalogue, so they can differ from the prices saved on the
				// line.
				string strSql = @"SELECT A.WITHDRAWNO, 
                                         A.SMALLWITHDRAWNO,B.LEECHDOMNAME,      
                                         B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE ,          
                                         A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.WITHDRAWAMOUNT,A.WITHDRAWAMOUNT*A.RETAILPRICE  MONEY ,           
                                         B.CHANGERATIO,B.BUYPRICE  CODEXBUYPRICE,B.WHOLESALEPRICE  CODEXWHOLESALEPRICE,B.RETAILPRICE  CODEXRETAILPRICE,
                                         B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY  
                                  FROM   T_LISTWITH_LEECHDOM A,  
                                         (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, 
                                                   DOSAGETYPE, TOXICITY , 
                                                   ""SHARE"",""EXPLAIN"", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,""CHARACTER"", 
                                                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK,""STORAGE"", 
                                                   LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                                                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
                                                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, ""SOURCE"", BUYPRICE, MEDICARETYPE, BID , 
                                                   ""RATIO"", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                                                   BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
                                                   T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO 
                                             FROM  T_CODEX ,T_CODEX_DETAIL 
                                             WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
                                          ) B 
                                  WHERE  A.LEECHDOMNO=B.LEECHDOMNO AND A.WITHDRAWNO =@WITHDRAWNO 
                                  ORDER BY A.WITHDRAWNO,B.CUSTOMNO";
				// Clear removes the header's key parameter so the hand-written line query binds
				// only @WITHDRAWNO. Without it, the collection would hold two entries when the
				// second query runs.
				parameterCollection.Clear();
				parameterCollection.Add("@WITHDRAWNO",strKeyValue.ToString());
				// The catalogue subquery B joins T_CODEX to T_CODEX_DETAIL and exposes
				// LEECHDOMDETAILNO as LEECHDOMNO. Because the join to the lines is an inner comma
				// join, a line whose LEECHDOMNO has no catalogue detail row is left out of the
				// result. Lines come back ordered by slip number and then by the detail's
				// CUSTOMNO.
				data.ExecuteDataset(strSql, parameterCollection, objWithDrawLeechdomData, "T_LISTWITH_LEECHDOM");
				return objWithDrawLeechdomData;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// The header must be the first row of table 0, and table 1 must be the line table.
			// Table 1 is renumbered by index, while the insert loop finds the lines by the name
			// T_LISTWITH_LEECHDOM. The new numbers are saved only when both refer to the same
			// table.
			try
			{
                // SMALLWITHDRAWNO is renumbered 1, 2, 3 in table order before saving, so any
                // incoming line numbers are overwritten and the order of table 1 becomes the line
                // order.
                int i = 1;
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    dr["SMALLWITHDRAWNO"] = i;
                    i++;
                }
				//插入退药信息表
				SqlGenerator sqlGen = SqlGenerator.Instance();		//根据表明生成查询语句
				// GenerateSql is given the whole DataSet, but its statement is run only against
				// the header row. The lines are written afterwards by the hand-written INSERT in
				// the loop.
				SqlStruct sqlStruct = sqlGen.GenerateSql(entityData, SqlOperationType.Insert);//biao
				// AcceptChanges runs before the header insert, so every row is marked Unchanged.
				// The row-based ExecuteNonQuery calls that follow are given the rows themselves
				// and do not depend on row state.
				entityData.AcceptChanges();
				// intRow is the affected-row count. Zero means the header was not written, and the
				// exception thrown next means the line loop is not reached.
				int intRow = data.ExecuteNonQuery(entityData.Tables[0].Rows[0],sqlStruct);
				if (intRow == 0)
				{
					throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
				}

				//插入退药明细表
				string strSql = ""; 
				foreach(DataRow dr in entityData.Tables["T_LISTWITH_LEECHDOM"].Rows)
				{
					// The header's WITHDRAWNO is copied into each line before its insert, so the
					// lines always match the header row just written, whatever number they carried
					// before.
					dr["WITHDRAWNO"] = entityData.Tables[0].Rows[0]["WITHDRAWNO"];
					// The ten ParamFields pair each @ name with the line column of the same name.
					// MONEY is therefore saved exactly as the line row carries it and is not
					// recomputed from amount and price here. FindByPrimaryKey, by contrast,
					// derives it on read.
					strSql = @"INSERT INTO T_LISTWITH_LEECHDOM(WITHDRAWNO,SMALLWITHDRAWNO,LEECHDOMNO,BATCHSERIAL,BATCHNO,BUYPRICE,
WHOLESALEPRICE,RETAILPRICE,WITHDRAWAMOUNT,MONEY)  VALUES(@WITHDRAWNO,@SMALLWITHDRAWNO,@LEECHDOMNO,@BATCHSERIAL,@BATCHNO,@BUYPRICE,
@WHOLESALEPRICE,@RETAILPRICE,@WITHDRAWAMOUNT,@MONEY) ";
					// A fresh SqlStruct and ParamField array are built on every pass, with the
					// same text and fields each time. Only the row passed to ExecuteNonQuery
					// differs between lines.
					SqlStruct detailStruct= new SqlStruct();
					detailStruct.SqlString = strSql;
					ParamField[] objParamField = new ParamField[10];
					objParamField[0] = new ParamField("@WITHDRAWNO","WITHDRAWNO");
					objParamField[1] = new ParamField("@SMALLWITHDRAWNO","SMALLWITHDRAWNO");
					objParamField[2] = new ParamField("@LEECHDOMNO","LEECHDOMNO");
					objParamField[3] = new ParamField("@BATCHSERIAL","BATCHSERIAL");
					objParamField[4] = new ParamField("@BATCHNO","BATCHNO");
					objParamField[5] = new ParamField("@BUYPRICE","BUYPRICE");
					objParamField[6] = new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE");
					objParamField[7] = new ParamField("@RETAILPRICE","RETAILPRICE");
					objParamField[8] = new ParamField("@WITHDRAWAMOUNT","WITHDRAWAMOUNT");
					objParamField[9] = new ParamField("@MONEY","MONEY");
					detailStruct.ParamFields = objParamField;
					// A zero count for any line throws at once. Lines after it are not attempted,
					// and this method itself issues no delete for the header or for earlier lines
					// already executed.
					intRow = data.ExecuteNonQuery(dr,detailStruct);
					if (intRow == 0)
					{
						throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
					}
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Replaces the slip in three steps: the header row is updated by generated SQL, every
            // stored line for the slip number is deleted, and then the DataSet's non-deleted lines
            // are inserted again. The lines come out matching the DataSet rather than being merged
            // with what was stored.
            try
            {
                //根据表头类型生成修改语句
                SqlGenerator sqlGen = SqlGenerator.Instance();
                // GenerateSql is given the whole DataSet, and the resulting statement is run
                // against the first row of the table named T_WITHDRAW_LEECHDOM. A zero count there
                // throws before any line is touched.
                SqlStruct sqlStruct = sqlGen.GenerateSql(entityData, SqlOperationType.Update);
                int intRow = data.ExecuteNonQuery(entityData.Tables["T_WITHDRAW_LEECHDOM"].Rows[0], sqlStruct);
                if (intRow == 0)
                {
                    throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                }

                //先把退药明细表(T_LISTWITH_LEECHDOM)中此次退药作废
                string strSql = @"DELETE FROM T_LISTWITH_LEECHDOM WHERE WITHDRAWNO = :WITHDRAWNO";
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                // The delete reads the slip number from table 0, while the header update and the
                // reinsert read it from the table named T_WITHDRAW_LEECHDOM. They agree when that
                // named table is the first table of the set.
                parameterCollection.Add(":WITHDRAWNO", entityData.Tables[0].Rows[0]["WITHDRAWNO"]);
                // A slip with no stored lines gives a delete count of zero and throws here, after
                // the header update has already run. This path therefore needs the slip to have at
                // least one stored line.
                int intRowFlag = data.ExecuteNonQuery(strSql, parameterCollection);
                if (intRowFlag == 0)
                {
                    throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
                }

                // The number is converted to a string once. Each reinserted line gets that string
                // in WITHDRAWNO, whatever number the line carried in the DataSet.
                string StrWithDrawNo = entityData.Tables["T_WITHDRAW_LEECHDOM"].Rows[0]["WITHDRAWNO"].ToString();
                //插入退药明细表(T_LISTWITH_LEECHDOM)
                foreach (DataRow dr in entityData.Tables["T_LISTWITH_LEECHDOM"].Rows)
                {
                    // Rows marked Deleted in the DataSet are skipped, so removing a row
                    // client-side drops that line. The other rows keep the SMALLWITHDRAWNO they
                    // carry, with no renumbering, unlike insertEntity.
                    if (dr.RowState == DataRowState.Deleted) continue;
                    dr["WITHDRAWNO"] = StrWithDrawNo;
                    strSql = @"INSERT INTO T_LISTWITH_LEECHDOM(WITHDRAWNO,SMALLWITHDRAWNO,LEECHDOMNO,BATCHSERIAL,BATCHNO,BUYPRICE,
WHOLESALEPRICE,RETAILPRICE,WITHDRAWAMOUNT,MONEY)  VALUES(@WITHDRAWNO,@SMALLWITHDRAWNO,@LEECHDOMNO,@BATCHSERIAL,@BATCHNO,@BUYPRICE,
@WHOLESALEPRICE,@RETAILPRICE,@WITHDRAWAMOUNT,@MONEY) ";
                    SqlStruct detailStruct = new SqlStruct();
                    detailStruct.SqlString = strSql;
                    ParamField[] objParamField = new ParamField[10];
                    objParamField[0] = new ParamField("@WITHDRAWNO", "WITHDRAWNO");
                    objParamField[1] = new ParamField("@SMALLWITHDRAWNO", "SMALLWITHDRAWNO");
                    objParamField[2] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                    objParamField[3] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                    objParamField[4] = new ParamField("@BATCHNO", "BATCHNO");
                    objParamField[5] = new ParamField("@BUYPRICE", "BUYPRICE");
                    objParamField[6] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                    objParamField[7] = new ParamField("@RETAILPRICE", "RETAILPRICE");
                    objParamField[8] = new ParamField("@WITHDRAWAMOUNT", "WITHDRAWAMOUNT");
                    objParamField[9] = new ParamField("@MONEY", "MONEY");
                    detailStruct.ParamFields = objParamField;
                    // Apart from Deleted, row state is not consulted. Added, Modified and
                    // Unchanged lines are all reinserted in the same way, so every surviving row
                    // becomes a fresh database row.
                    intRow = data.ExecuteNonQuery(dr, detailStruct);
                    if (intRow == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 删除
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			// GenerateSql is handed each DataTable rather than the whole DataSet. Each generated
			// DELETE is reused for every row of that table, so a DataSet with several header rows
			// deletes each of them.
			try
			{
				SqlGenerator sqlGen = SqlGenerator.Instance();
				// Lines in table 1 are deleted before the header in table 0. The affected-row
				// counts are not checked here, so a missing row does not raise an error.
				SqlStruct sqlStruct = sqlGen.GenerateSql(entityData.Tables[1],SqlOperationType.Delete);
				foreach(DataRow dr in entityData.Tables[1].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
				sqlStruct = sqlGen.GenerateSql(entityData.Tables[0],SqlOperationType.Delete);
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 根据条件获得药剂表中指定药剂的库存
        /// </summary>
        /// <param name="strValue">编码，助记符，名称</param>
        /// <param name="ykID">药库Id</param>
        /// <returns></returns>
        public DataSet FindbyCustom_MedicStorage(string strValue, string ykID)
        {
            // The proxy result is cast to MedicStorageData. A result of another DataSet type
            // throws InvalidCastException, which is rethrown as LogonException. A null result
            // passes the cast and is returned as null.
            MedicStorageData objMedicStorageData = new MedicStorageData();

            try
            {
                objMedicStorageData = (MedicStorageData)proxyMedicStor.FindByCustom(strValue, ykID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

            return objMedicStorageData;
        }

        public DataSet FindAdjustPricebyCustom_MedicStorage(string strValue, string ykID)
        {
            MedicStorageData medicStorageData = new MedicStorageData();

            try
            {
                // Same shape as FindbyCustom_MedicStorage. It passes the same two arguments to the
                // proxy's FindAdjustPricebyCustom and casts the result the same way.
                medicStorageData =  (MedicStorageData)this.proxyMedicStor.FindAdjustPricebyCustom(strValue, ykID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

            return medicStorageData;
        }

        /// <summary>
        /// 根据条件获得药剂表中指定药剂的库存
        /// </summary>
        /// <param name="strValue">编码，助记符，名称</param>
        /// <param name="ykID">药库Id</param>
        /// <returns></returns>
        public DataSet FindbyCustom_ListDrugStorage(string strValue, string ykID)
        {
            // A ListDrugStorageDAO is built on the shared access object on each call, and its
            // FindByCustom result is returned without any cast. proxyListDrugStor is not used for
            // this lookup.
            try
            {
                ListDrugStorageDAO ldsdao = new ListDrugStorageDAO(data);
                return ldsdao.FindByCustom(strValue, ykID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// FindbyCustom_TwoStorage,根据条件获得指定药剂的二级库库存
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <returns></returns>
        public DataSet FindbyCustom_TwoStorage(string strValue, string ykID)
        {
            TwoStorageData object2sdata = new TwoStorageData();

            try
            {
                // Mirrors the medic storage lookup for the second-level store. The proxy result is
                // cast to TwoStorageData, so a result of another DataSet type becomes
                // InvalidCastException wrapped in LogonException.
                object2sdata = (TwoStorageData)this.proxyTwoStor.FindByCustom(strValue, ykID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

            return object2sdata;
        }

        /// <summary>
        /// 创建药剂数据集
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet CreateMedicStorData(DataSet entityData, int PlusOrSub)
        {
            // Builds one MedicStorageData row per slip line, copying item, batch, batch number,
            // buy and wholesale price and stock unit. AMOUNT is signed by PlusOrSub. Example:
            // WITHDRAWAMOUNT 5 with PlusOrSub -1 gives AMOUNT -5 and PHARMACYID set to the
            // header's DEPARTMENTID. The same line with 1 gives 5 under WITHDRAWUNITID.
            try
            {
                MedicStorageData medicStorageData = new MedicStorageData();

                DataRow medicStorageDataRow;

                foreach (DataRow drow in entityData.Tables[1].Rows)
                {
                    medicStorageDataRow = medicStorageData.Tables[0].NewRow();

                    medicStorageDataRow["LEECHDOMNO"] = drow["LEECHDOMNO"];
                    medicStorageDataRow["BATCHSERIAL"] = drow["BATCHSERIAL"];

                    // A PlusOrSub other than 1 or -1 leaves PHARMACYID unset, while AMOUNT is
                    // still WITHDRAWAMOUNT times that value, so 0 gives an AMOUNT of 0. The same
                    // rule holds in every Create builder below.
                    if (PlusOrSub == -1)
                    {
                        medicStorageDataRow["PHARMACYID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                    }
                    else if (PlusOrSub == 1)
                    {
                        medicStorageDataRow["PHARMACYID"] = entityData.Tables[0].Rows[0]["WITHDRAWUNITID"];
                    }

                    medicStorageDataRow["BATCHNO"] = drow["BATCHNO"];
                    medicStorageDataRow["BUYPRICE"] = drow["BUYPRICE"];
                    medicStorageDataRow["WHOLESALEPRICE"] = drow["WHOLESALEPRICE"];
                    // WITHDRAWAMOUNT goes through Convert.ToDecimal, so a DBNull amount throws
                    // InvalidCastException, and that is rethrown as LogonException. Any retail
                    // price on the line is not copied into this set.
                    medicStorageDataRow["AMOUNT"] = PlusOrSub * Convert.ToDecimal(drow["WITHDRAWAMOUNT"]);
                    // Each line must carry a STOCKUNITID column. The line query in
                    // FindNotAuditing(string) selects C.STOCKUNITID from the joined stock table,
                    // so lines read that way have it.
                    medicStorageDataRow["STOCKUNITID"] = drow["STOCKUNITID"];

                    // Rows.Add puts each new row in the Added state within the returned set. The
                    // header row is only read for the store id and is not copied.
                    medicStorageData.Tables[0].Rows.Add(medicStorageDataRow);
                }

                return medicStorageData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 创建药剂统领账数据集
        /// </summary>
        /// <returns></returns>
        public DataSet CreateCountDrugStorData(string DepartmentID, string WithdrawUnit, DataRow dr, int PlusOrSub)
        {
            // Works on one line row supplied by the caller rather than on the whole slip, and
            // returns a one-row CountStorageData. The two id strings choose DRUGSTOREID by the
            // same sign rule that CreateMedicStorData uses on the header.
            try
            {
                CountStorageData objCountDrugstoreData = new CountStorageData();

                // NewRow is called twice, and only the second row is filled and added. The first
                // row is never attached to the table.
                DataRow objCountDrugstoreDataRow = objCountDrugstoreData.Tables[0].NewRow();
                objCountDrugstoreDataRow = objCountDrugstoreData.Tables[0].NewRow();

                objCountDrugstoreDataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                // Example: WITHDRAWAMOUNT 12 with PlusOrSub 1 gives AMOUNT 12 with DRUGSTOREID set
                // to WithdrawUnit. With -1 it gives -12 under DepartmentID.
                objCountDrugstoreDataRow["AMOUNT"] = PlusOrSub * Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);

                if (PlusOrSub == -1)
                {
                    objCountDrugstoreDataRow["DRUGSTOREID"] = DepartmentID;
                }
                else if (PlusOrSub == 1)
                {
                    objCountDrugstoreDataRow["DRUGSTOREID"] = WithdrawUnit;
                }

                objCountDrugstoreData.Tables[0].Rows.Add(objCountDrugstoreDataRow);

                return objCountDrugstoreData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 创建药剂明细账数据集
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet CreateListDrugStorData(DataSet entityData, int PlusOrSub)
        {
            // Each row carries only item, batch, signed amount and store. Prices, batch number and
            // stock unit are not copied, unlike CreateMedicStorData and CreateTwoStorData.
            try
            {
                ListDrugstorageData objListDrugstorageData = new ListDrugstorageData();

                DataRow objListDrugstorageDataRow;

                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    objListDrugstorageDataRow = objListDrugstorageData.Tables[0].NewRow();
                    objListDrugstorageDataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    objListDrugstorageDataRow["AMOUNT"] = PlusOrSub * Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                    objListDrugstorageDataRow["BATCHSERIAL"] = dr["BATCHSERIAL"];

                    // The literal is written first in these tests, but the mapping matches the
                    // other builders: 1 stores under WITHDRAWUNITID and -1 stores under
                    // DEPARTMENTID.
                    if (1 == PlusOrSub)
                    {
                        objListDrugstorageDataRow["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["WITHDRAWUNITID"];
                    }
                    else if (-1 == PlusOrSub)
                    {
                        objListDrugstorageDataRow["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                    }

                    objListDrugstorageData.Tables[0].Rows.Add(objListDrugstorageDataRow);
                }

                return objListDrugstorageData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 创建科室药剂统领账数据集
        /// </summary>
        /// <returns></returns>
        public DataSet CreateOfficeCountDrugStorData(string DepartmentID, string WithdrawUnit, DataRow dr, int PlusOrSub)
        {
            // The office form of CreateCountDrugStorData builds one row for one line and writes
            // the store to OFFICEID. The first NewRow result is overwritten here in the same way,
            // and only the second row is added.
            try
            {
                OfficeCountStorageData objCountDrugstoreData = new OfficeCountStorageData();

                DataRow objCountDrugstoreDataRow = objCountDrugstoreData.Tables[0].NewRow();
                objCountDrugstoreDataRow = objCountDrugstoreData.Tables[0].NewRow();

                objCountDrugstoreDataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                // Example: WITHDRAWAMOUNT 3 with PlusOrSub -1 gives AMOUNT -3 and OFFICEID equal
                // to DepartmentID.
                objCountDrugstoreDataRow["AMOUNT"] = PlusOrSub * Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);

                if (PlusOrSub == -1)
                {
                    objCountDrugstoreDataRow["OFFICEID"] = DepartmentID;
                }
                else if (PlusOrSub == 1)
                {
                    objCountDrugstoreDataRow["OFFICEID"] = WithdrawUnit;
                }

                objCountDrugstoreData.Tables[0].Rows.Add(objCountDrugstoreDataRow);

                return objCountDrugstoreData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 创建科室药剂明细账数据集
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet CreateOfficeListDrugStorData(DataSet entityData, int PlusOrSub)
        {
            // Per line this copies batch number, stock unit, buy and wholesale price, and maps
            // PERIODVALIDITY to VALIDITY. Each line must therefore carry a PERIODVALIDITY column,
            // or the indexer throws.
            try
            {
                OfficeDrugStorageData objListDrugstorageData = new OfficeDrugStorageData();

                DataRow objListDrugstorageDataRow;

                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    objListDrugstorageDataRow = objListDrugstorageData.Tables[0].NewRow();
                    objListDrugstorageDataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    objListDrugstorageDataRow["AMOUNT"] = PlusOrSub * Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                    objListDrugstorageDataRow["BATCHSERIAL"] = dr["BATCHSERIAL"];

                    if (1 == PlusOrSub)
                    {
                        objListDrugstorageDataRow["OFFICEID"] = entityData.Tables[0].Rows[0]["WITHDRAWUNITID"];
                    }
                    else if (-1 == PlusOrSub)
                    {
                        objListDrugstorageDataRow["OFFICEID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                    }

                    // PUTPLACE is set to the empty string rather than taken from the line, unlike
                    // CreateTwoStorData, which copies it.
                    objListDrugstorageDataRow["PUTPLACE"] = "";
                    objListDrugstorageDataRow["BATCHNO"] = dr["BATCHNO"];
                    objListDrugstorageDataRow["STOCKUNITID"] = dr["STOCKUNITID"];
                    objListDrugstorageDataRow["BUYPRICE"] = dr["BUYPRICE"];
                    objListDrugstorageDataRow["VALIDITY"] = dr["PERIODVALIDITY"];
                    objListDrugstorageDataRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];

                    objListDrugstorageData.Tables[0].Rows.Add(objListDrugstorageDataRow);
                }

                return objListDrugstorageData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This is the second-level store version. Each line must also carry PUTPLACE and
        /// PERIODVALIDITY, or the column lookup throws.
        /// </summary>
        public DataSet CreateTwoStorData(DataSet entityData, int PlusOrSub)
        {
            try
            {
                TwoStorageData objTwoStoreData = new TwoStorageData();

                DataRow objTwoStoreDataRow;

                // Unlike the office version, the store column here is DRUGSTOREID, under the same
                // sign rule. Lines without PUTPLACE fail at the column lookup, as the summary
                // notes.
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    objTwoStoreDataRow = objTwoStoreData.Tables[0].NewRow();
                    objTwoStoreDataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    objTwoStoreDataRow["AMOUNT"] = PlusOrSub * Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                    objTwoStoreDataRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                    objTwoStoreDataRow["BATCHNO"] = dr["BATCHNO"];
                    objTwoStoreDataRow["BUYPRICE"] = dr["BUYPRICE"];
                    objTwoStoreDataRow["PUTPLACE"] = dr["PUTPLACE"];
                    objTwoStoreDataRow["VALIDITY"] = dr["PERIODVALIDITY"];
                    objTwoStoreDataRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                    objTwoStoreDataRow["STOCKUNITID"] = dr["STOCKUNITID"];
                    if (PlusOrSub == -1)
                    {
                        objTwoStoreDataRow["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                    }
                    else if (PlusOrSub == 1)
                    {
                        objTwoStoreDataRow["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["WITHDRAWUNITID"];
                    }

                    objTwoStoreData.Tables[0].Rows.Add(objTwoStoreDataRow);
                }

                return objTwoStoreData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改药剂表
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateMedicStorage(DataSet entityData)
        {
            try
            {
                // The DataSet is handed unchanged to the proxy's insertInitializeEntity rather
                // than insertEntity. This method only wraps any exception the proxy throws.
                this.proxyMedicStor.insertInitializeEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改药剂明细账表
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateListDrugStorage(DataSet entityData)
        {
            try
            {
                // Passes the set, for example one built by CreateListDrugStorData, unchanged to
                // the list-drug proxy's insertEntity.
                proxyListDrugStor.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改药剂统领账表
        /// </summary>
        /// <returns></returns>
        public void UpdateCountDrugStorage(DataSet entityData)
        {
            try
            {
                // Passes the set unchanged to the count proxy's insertEntity.
                // CreateCountDrugStorData builds one row per call, so a caller posting a whole
                // slip calls that builder once per line.
                proxyCountDrugStor.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void UpdateTwoStorage(DataSet entityData)
        {
            try
            {
                // Passes the set unchanged to the second-level store proxy's insertEntity, the
                // same pattern as the other proxy update methods.
                proxyTwoStor.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This call has no try/catch, so a failure surfaces as the proxy's own exception and is
        /// not wrapped in LogonException like the other Update methods.
        /// </summary>
        public void UpdatekeShiStorage(DataSet entityData)
        {
            // A new office drug storage proxy is created on the shared access object on each call.
            // It is not held as a field like the four proxies above.
            OfficeDrugStorageProxy proxyOfficeDrugStorage = new OfficeDrugStorageProxy(this.data);
            proxyOfficeDrugStorage.insertEntity(entityData);
        }

        public void UpdatekeShiCountStorage(DataSet entityData)
        {
            // Like UpdatekeShiStorage, this builds a fresh proxy on each call and has no try
            // block, so the proxy's exception reaches the caller unwrapped.
            OfficeCountStorageProxy proxyOfficeCountStorage = new OfficeCountStorageProxy(this.data);
            proxyOfficeCountStorage.insertEntity(entityData);
        }


        /// <summary>
        /// 得到没有审核的退药单
        /// </summary>
        /// <returns></returns>
        public DataSet FindNotAuditing()
        {
            // Lists unapproved slips of every mode except 库房退货, newest date first. The name
            // selected as DEPARTMENT is the office matched on WITHDRAWUNITID, that is the return
            // unit. Slips whose WITHDRAWUNITID is not an OFFICEID drop out of the inner join.
            try
            {
                string strSql = "";
                WithDrawLeechdomData objWithDrawLeechdomData = new WithDrawLeechdomData();
                strSql = @"SELECT A.WITHDRAWMODE,A.WITHDRAWNO,A.WITHDRAWDATE,A.DEPARTMENTID,B.OFFICE  DEPARTMENT,A.WITHDRAWUNITID
                                       FROM   T_WITHDRAW_LEECHDOM A, T_OFFICE B
                                       WHERE  WITHDRAWSTATE = 0 AND A.WITHDRAWUNITID = B.OFFICEID  AND WITHDRAWMODE<>'库房退货'
                                       ORDER BY WITHDRAWDATE DESC";
                data.ExecuteDataset(strSql, objWithDrawLeechdomData, "T_WITHDRAW_LEECHDOM");
                return objWithDrawLeechdomData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到没有审核的退药单（药库退货）
        /// </summary>
        /// <returns></returns>
        public DataSet FindNotAuditingOut()
        {
            // Takes only the 库房退货 slips that FindNotAuditing leaves out. Their WITHDRAWUNITID is
            // joined to T_STOCK_UNIT, and that unit's UNITNAME is returned as DEPARTMENT.
            try
            {
                string strSql = "";
                WithDrawLeechdomData objWithDrawLeechdomData = new WithDrawLeechdomData();
                strSql = @"SELECT A.WITHDRAWMODE,A.WITHDRAWNO,A.WITHDRAWDATE,A.DEPARTMENTID,B.UNITNAME  DEPARTMENT,A.WITHDRAWUNITID
                                       FROM   T_WITHDRAW_LEECHDOM A, T_STOCK_UNIT B
                                       WHERE  WITHDRAWSTATE = 0 AND A.WITHDRAWUNITID = B.STOCKUNITID  AND WITHDRAWMODE='库房退货'
                                       ORDER BY WITHDRAWDATE DESC";
                data.ExecuteDataset(strSql, objWithDrawLeechdomData, "T_WITHDRAW_LEECHDOM");
                return objWithDrawLeechdomData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 审核时，得到某一张退药单的数据集
        /// </summary>
        /// <param name="WithdrawNo"></param>
        /// <returns></returns>
        public DataSet FindNotAuditing(string WithdrawNo)
        {
            // The typed set is created outside the try so that it can be returned after the try
            // block. When no unapproved header matches, it is returned with only the empty header
            // table filled.
            WithDrawLeechdomData objWithDrawLeechdomData = new WithDrawLeechdomData();

            try
            {
                string strSql = "";
                // Because of WITHDRAWSTATE = 0, an approved slip yields no header row here, even
                // though its lines still exist in T_LISTWITH_LEECHDOM.
                strSql = "SELECT * FROM T_WITHDRAW_LEECHDOM WHERE WITHDRAWNO=:WITHDRAWNO AND WITHDRAWSTATE = 0";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":WITHDRAWNO", WithdrawNo);
                data.ExecuteDataset(strSql, param, objWithDrawLeechdomData, "T_WITHDRAW_LEECHDOM");
                if (objWithDrawLeechdomData.Tables[0].Rows.Count > 0)
                {
                    // The mode is read from the first header row and compared exactly by the
                    // switch. A WITHDRAWMODE with extra spaces does not match any case and takes
                    // the default path.
                    string strWithDrawMode = objWithDrawLeechdomData.Tables[0].Rows[0]["WITHDRAWMODE"].ToString();
                    string strT_Store_Storage = "";
                    string strT_Store_StoreField ="";
                    // The line query joins the stock row by item, batch and the slip's
                    // DEPARTMENTID, so a line with no stock row for that store and batch is left
                    // out. PACKRETAILPRICE is CHANGERATIO times the line's retail price rounded to
                    // 2 places. Example: ratio 10 and retail price 1.235 gives 12.35.
                    switch (strWithDrawMode)
                    {
                        case "库房退货":
                            // The medic storage table keys its store as PHARMACYID, while the two
                            // other stock tables use DRUGSTOREID. The field name is therefore
                            // chosen together with the table name.
                            strT_Store_Storage = "T_MEDIC_STORAGE";
                            strT_Store_StoreField = "PHARMACYID";
                            break;
                        case "二级库退货":
                            strT_Store_Storage = "T_TWO_STORAGE";
                            strT_Store_StoreField = "DRUGSTOREID";
                            break;
                        case "药房退货":
                        case "科室退货":
                            strT_Store_Storage = "T_LISTDRUG_STORAGE";
                            strT_Store_StoreField = "DRUGSTOREID";
                            break;
                        default:
                            break;
                    }
                    // The stock table joined for the current AMOUNT depends on WITHDRAWMODE, and
                    // 药房退货 and 科室退货 share T_LISTDRUG_STORAGE. An unrecognised mode leaves the
                    // table and field names empty, which produces invalid SQL and throws. BUYMONEY
                    // is rounded to 2 places. Example: buy price 12, 30 returned, CHANGERATIO 10
                    // gives 36.00.
                    strSql = @"SELECT  A.*,ROUND(A.BUYPRICE*A.WITHDRAWAMOUNT/B.CHANGERATIO,2)  BUYMONEY,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,C.AMOUNT,
                                               B.CHANGERATIO,C.STOCKUNITID,B.LEECHDOMALIAS,B.DOSAGETYPE,B.BARCODE,
                                               B.RECIPROCITY,ROUND(B.CHANGERATIO * A.RETAILPRICE,2)  PACKRETAILPRICE 
                            FROM T_WITHDRAW_LEECHDOM D,T_LISTWITH_LEECHDOM A,  
                                               (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, 
                                               DOSAGETYPE, TOXICITY , 
                                                    ""SHARE"",""EXPLAIN"", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,""CHARACTER"", 
                                                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK,""STORAGE"", 
                                                   LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                                                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
                                                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, ""SOURCE"", BUYPRICE, MEDICARETYPE, BID , 
                                                   ""RATIO"", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                                                   BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
                                                   T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO 
                            from T_CODEX ,T_CODEX_DETAIL  
                            where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  
                            ) B," + strT_Store_Storage.ToUpper() + " C " +
                            @" WHERE A.WITHDRAWNO =:WITHDRAWNO
                            AND A.LEECHDOMNO = B.LEECHDOMNO AND A.LEECHDOMNO = C.LEECHDOMNO
                            AND A.BATCHSERIAL = C.BATCHSERIAL AND A.WITHDRAWNO = D.WITHDRAWNO AND D.DEPARTMENTID = C." + strT_Store_StoreField +
                           " order by A.SMALLWITHDRAWNO ASC";

                    // The same parameter collection holding :WITHDRAWNO is reused for the line
                    // query. The lines are read only when an unapproved header was found, so an
                    // approved or unknown slip returns an empty header table and no line table.
                    data.ExecuteDataset(strSql, param, objWithDrawLeechdomData, "T_LISTWITH_LEECHDOM");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            return objWithDrawLeechdomData;
        }


        /// <summary>
        /// 审核退药单
        /// </summary>
        /// <param name="entityData"></param>
        public int WithDrawLeechdomAuditing(DataSet entityData)
        {
            // Marks the slip approved: WITHDRAWSTATE becomes 1, and the auditor is taken from the
            // header row's AUDITINGPERSONID. The method returns 0 whenever it does not throw, so
            // the return value carries no count.
            try
            {
                //修改出库窗口状态
                string strSql = @"UPDATE T_WITHDRAW_LEECHDOM SET WITHDRAWSTATE=1,AUDITINGPERSONID=@AUDITINGPERSONID,AuditingTime=@AuditingTime where WithdrawNo=:WithdrawNo";
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                parameterCollection.Add("@AUDITINGPERSONID", entityData.Tables[0].Rows[0]["AUDITINGPERSONID"].ToString());
                // AuditingTime is the local time of the machine running this code. The report
                // methods here filter on AUDITINGTIME, so the approval moment, not the slip date,
                // decides which range a slip is counted in.
                parameterCollection.Add("@AuditingTime", DateTime.Now);
                parameterCollection.Add(":WithdrawNo", entityData.Tables[0].Rows[0]["WITHDRAWNO"].ToString());
                int intRow = data.ExecuteNonQuery(strSql, parameterCollection);
                // The WHERE clause tests only the slip number. An already approved slip is matched
                // again and takes the new auditor and time, while an unknown number gives zero
                // rows and throws.
                if (intRow == 0)
                {
                    throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            return 0;
        }


        /// <summary>
        /// 根据数据生成科室中间档数据集
        /// 先查询是否已存在中间表中，
        /// 如果不存在就插入新的数据
        /// 如果存在就修改中间表的数据
        /// </summary>
        /// <param name="entityData">WithDrawLeechdomData</param>
        public void UpdataStorageMidst(DataSet entityData)
        {
            string strSql;

            int intRow;
            string wDate; //出库日期
            // Captured once, before any posting. Both the department pass and the return-unit pass
            // use it, and it also goes into ENDTIME on ledger rows that already existed.
            DateTime t = DateTime.Now;
            // One parameter collection serves every opening-stock lookup in both passes. Each
            // lookup clears it and adds its three values again, so no value carries over from an
            // earlier line.
            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            try
            {
                // The ledger period key is today's date as a yyyy-MM-dd string, so all approvals
                // made on one calendar day fold into the same ledger row for each office, item and
                // batch.
                wDate = DateTime.Today.ToString("yyyy-MM-dd");   //获得出库日期
                EntityDAO.His.Common.BusinessMidstDAO mydao;
                 // BusinessMidstDAO gives the daily ledger access. FindBusinessMidst is called
                 // with the period, the office id, the item and the batch, and whether it returns
                 // a row decides between updateEntity and insertEntity.
                 mydao = new EntityDAO.His.Common.BusinessMidstDAO(data);
                 BusinessMidstData s;
                s = new BusinessMidstData();
                DataRow dr1 = null;
                DataSet ds = new DataSet();
              
                EntityDAO.His.Common.OfficeDAO officeDAO = new EntityDAO.His.Common.OfficeDAO(data);
                ds = officeDAO.FindByOfficeID(entityData.Tables[0].Rows[0]["DEPARTMENTID"]); //找出申领部门
                // The office type of DEPARTMENTID picks which stock table gives the opening
                // amount: 药库 reads T_MEDIC_STORAGE by PHARMACYID, 二级库 reads T_TWO_STORAGE, and any
                // other type reads T_LISTDRUG_STORAGE. An unknown DEPARTMENTID leaves ds with no
                // rows, and the Rows[0] index then throws.
                if (ds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "药库") 
                {
                    
                    // Each line is posted on its own. When two lines share an item and batch, the
                    // second lookup can find the row the first line inserted and add its amounts
                    // to it, instead of inserting a second row.
                    foreach (DataRow dr in entityData.Tables[1].Rows)
                    {
                       
                        s.Tables[0].Clear();
                        // s is replaced by the result of FindBusinessMidst on every pass, so the
                        // Clear before it only empties the set from the previous line. The update
                        // or insert below always works on the rows just read.
                        s = (BusinessMidstData)mydao.FindBusinessMidst(wDate, entityData.Tables[0].Rows[0]["DEPARTMENTID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString());
                        if (s.Tables[0].Rows.Count > 0)
                        {
                            dr1 = s.Tables[0].Rows[0];
                            dr1.BeginEdit();
                            // When the day's ledger row already exists, each new return-out
                            // total is that row's earlier return-out figure plus this line.
                            // Example: return-in 5, earlier return-out 3, this line 2 gives a
                            // return-out of 5.
                            dr1["WITHDRAWOUTAMOUNT"] = Convert.ToDecimal(dr1["WITHDRAWOUTAMOUNT"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                            // Money at buy and wholesale price is the quantity divided by
                            // CHANGERATIO times the price, while retail money is the quantity
                            // times the retail price with no division. Example: 20 returned,
                            // CHANGERATIO 10, buy price 8 gives 16. A zero CHANGERATIO makes the
                            // decimal division throw, and the exception is rethrown as
                            // LogonException.
                            dr1["WITHDRAWOUTBUYMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTBUYMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTWHOLESALEMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTRETAILMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["ENDTIME"] = t;
                            dr1.EndEdit();
                            // The whole BusinessMidstData, holding the one edited row, is passed
                            // to updateEntity. ENDTIME on that row has just been moved to t.
                            mydao.updateEntity(s);
                        }
                        else
                        {
                            strSql = @"SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE 
                                            LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            parameterCollection.Clear();
                            parameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["DEPARTMENTID"]);
                            parameterCollection.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                            parameterCollection.Add(":BATCHSERIAL", dr["BATCHSERIAL"]);
                            // The current stock amount for this store, item and batch becomes the
                            // opening figure of a new day's ledger row. ExecuteScalar's result
                            // goes through Convert.ToInt32, so a fractional amount is rounded to a
                            // whole number, and a missing row gives 0 only if the scalar comes
                            // back null.
                            intRow = Convert.ToInt32(data.ExecuteScalar(strSql, parameterCollection));
                            s.Tables[0].Clear();
                            // NewRow gives a row with the ledger table's schema. It is filled
                            // column by column and added only after every column is set, so the
                            // DataSet never holds a half-filled row.
                            dr1 = s.Tables[0].NewRow();

                            // A new ledger row starts with every movement column at zero except
                            // the return-out figures for this line, and the UP opening figures
                            // come from current stock. UPTIME and ENDTIME both take the one
                            // timestamp captured at entry, so every row in this call shares the
                            // same time.
                            dr1["PERIOD"] = wDate;
                            dr1["OFFICEID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                            dr1["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dr1["BATCHSERIAL"] = dr["BATCHSERIAL"];
                            dr1["BUYPRICE"] = dr["BUYPRICE"];
                            dr1["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                            dr1["RETAILPRICE"] = dr["RETAILPRICE"];
                            // UPAMOUNT takes the rounded stock figure, and the UP money columns
                            // use the same formula as the return figures. Example: stock 40,
                            // CHANGERATIO 10, buy price 8, wholesale price 9, retail price 1 gives
                            // 32, 36 and 40.
                            dr1["UPAMOUNT"] = intRow;
                            dr1["UPBUYMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["UPWHOLESALEMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["UPRETAILMONEY"] = Convert.ToDecimal(intRow) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["INAMOUNT"] = 0;
                            dr1["INBUYMONEY"] = 0;
                            dr1["INWHOLESALEMONEY"] = 0;
                            dr1["INRETAILMONEY"] = 0;
                            dr1["OUTAMOUNT"] = 0;
                            dr1["OUTBUYMONEY"] = 0;
                            dr1["OUTWHOLESALEMONEY"] = 0;
                            dr1["OUTRETAILMONEY"] = 0;
                            dr1["DISCARDAMOUNT"] = 0;
                            dr1["DISCARDBUYMONEY"] = 0;
                            dr1["DISCARDWHOLESALEMONEY"] = 0;
                            dr1["DISCARDRETAILMONEY"] = 0;
                            dr1["WITHDRAWINAMOUNT"] = 0;
                            dr1["WITHDRAWINBUYMONEY"] = 0;
                            dr1["WITHDRAWINWHOLESALEMONEY"] = 0;
                            dr1["WITHDRAWINRETAILMONEY"] = 0;
                            // WITHDRAWOUTAMOUNT is assigned the line's cell value directly,
                            // without Convert.ToDecimal, while the three money columns beside it
                            // are computed in decimal.
                            dr1["WITHDRAWOUTAMOUNT"] = dr["WITHDRAWAMOUNT"];
                            dr1["WITHDRAWOUTBUYMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["MOVEINAMOUNT"] = 0;
                            dr1["MOVEINBUYMONEY"] = 0;
                            dr1["MOVEINWHOLESALEMONEY"] = 0;
                            dr1["MOVEINRETAILMONEY"] = 0;
                            dr1["MOVEOUTAMOUNT"] = 0;
                            dr1["MOVEOUTBUYMONEY"] = 0;
                            dr1["MOVEOUTWHOLESALEMONEY"] = 0;
                            dr1["MOVEOUTRETAILMONEY"] = 0;
                            dr1["ADJUSTAMOUNT"] = 0;
                            dr1["ADJUSTBUYMONEY"] = 0;
                            dr1["ADJUSTWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTRETAILMONEY"] = 0;
                            dr1["ADJUSTPRICEAMOUNT"] = 0;
                            dr1["ADJUSTPRICEBUYMONEY"] = 0;
                            dr1["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTPRICERETAILMONEY"] = 0;
                            dr1["DOWMAMOUNT"] = 0;
                            dr1["DOWMBUYMONEY"] = 0;
                            dr1["DOWNWHOLESALEMONEY"] = 0;
                            dr1["DOWNRETAILMONEY"] = 0;
                            dr1["UPTIME"] = t;
                            dr1["ENDTIME"] = t;

                            s.Tables[0].Rows.Add(dr1);

                            // insertEntity receives s, which holds only this new row because its
                            // table was cleared just before the row was made.
                            mydao.insertEntity(s);
                        }
                    }
                }
                else if (ds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "二级库")
                {
                    
                    // This branch repeats the 药库 branch step for step. Only the opening-stock
                    // query differs, reading T_TWO_STORAGE with the store matched on DRUGSTOREID.
                    foreach (DataRow dr in entityData.Tables[1].Rows)
                    {
                       
                        s.Tables[0].Clear();
                        s = (BusinessMidstData)mydao.FindBusinessMidst(wDate, entityData.Tables[0].Rows[0]["DEPARTMENTID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString());
                        if (s.Tables[0].Rows.Count > 0)
                        {
                            dr1 = s.Tables[0].Rows[0];
                            dr1.BeginEdit();
                            dr1["WITHDRAWOUTAMOUNT"] = Convert.ToDecimal(dr1["WITHDRAWOUTAMOUNT"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                            dr1["WITHDRAWOUTBUYMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTBUYMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTWHOLESALEMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTRETAILMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["ENDTIME"] = t;
                            dr1.EndEdit();
                            mydao.updateEntity(s);
                        }
                        else
                        {
                            strSql = @"SELECT AMOUNT FROM T_TWO_STORAGE WHERE 
                                            LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            parameterCollection.Clear();
                            parameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["DEPARTMENTID"]);
                            parameterCollection.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                            parameterCollection.Add(":BATCHSERIAL", dr["BATCHSERIAL"]);
                            intRow = Convert.ToInt32(data.ExecuteScalar(strSql,parameterCollection));

                            s.Tables[0].Clear();
                            dr1 = s.Tables[0].NewRow();

                            dr1["PERIOD"] = wDate;
                            dr1["OFFICEID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                            dr1["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dr1["BATCHSERIAL"] = dr["BATCHSERIAL"];
                            dr1["BUYPRICE"] = dr["BUYPRICE"];
                            dr1["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                            dr1["RETAILPRICE"] = dr["RETAILPRICE"];
                            dr1["UPAMOUNT"] = intRow;
                            dr1["UPBUYMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["UPWHOLESALEMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["UPRETAILMONEY"] = Convert.ToDecimal(intRow) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["INAMOUNT"] = 0;
                            dr1["INBUYMONEY"] = 0;
                            dr1["INWHOLESALEMONEY"] = 0;
                            dr1["INRETAILMONEY"] = 0;
                            dr1["OUTAMOUNT"] = 0;
                            dr1["OUTBUYMONEY"] = 0;
                            dr1["OUTWHOLESALEMONEY"] = 0;
                            dr1["OUTRETAILMONEY"] = 0;
                            dr1["DISCARDAMOUNT"] = 0;
                            dr1["DISCARDBUYMONEY"] = 0;
                            dr1["DISCARDWHOLESALEMONEY"] = 0;
                            dr1["DISCARDRETAILMONEY"] = 0;
                            dr1["WITHDRAWINAMOUNT"] = 0;
                            dr1["WITHDRAWINBUYMONEY"] = 0;
                            dr1["WITHDRAWINWHOLESALEMONEY"] = 0;
                            dr1["WITHDRAWINRETAILMONEY"] = 0;
                            dr1["WITHDRAWOUTAMOUNT"] = dr["WITHDRAWAMOUNT"];
                            dr1["WITHDRAWOUTBUYMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] =Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["MOVEINAMOUNT"] = 0;
                            dr1["MOVEINBUYMONEY"] = 0;
                            dr1["MOVEINWHOLESALEMONEY"] = 0;
                            dr1["MOVEINRETAILMONEY"] = 0;
                            dr1["MOVEOUTAMOUNT"] = 0;
                            dr1["MOVEOUTBUYMONEY"] = 0;
                            dr1["MOVEOUTWHOLESALEMONEY"] = 0;
                            dr1["MOVEOUTRETAILMONEY"] = 0;
                            dr1["ADJUSTAMOUNT"] = 0;
                            dr1["ADJUSTBUYMONEY"] = 0;
                            dr1["ADJUSTWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTRETAILMONEY"] = 0;
                            dr1["ADJUSTPRICEAMOUNT"] = 0;
                            dr1["ADJUSTPRICEBUYMONEY"] = 0;
                            dr1["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTPRICERETAILMONEY"] = 0;
                            dr1["DOWMAMOUNT"] = 0;
                            dr1["DOWMBUYMONEY"] = 0;
                            dr1["DOWNWHOLESALEMONEY"] = 0;
                            dr1["DOWNRETAILMONEY"] = 0;
                            dr1["UPTIME"] = t;
                            dr1["ENDTIME"] = t;

                            s.Tables[0].Rows.Add(dr1);

                            mydao.insertEntity(s);
                        }
                    }
                }
                else
                {
                   
                    // Every office type other than 药库 and 二级库 lands here, and the opening stock is
                    // read from T_LISTDRUG_STORAGE by DRUGSTOREID. The update, insert and money
                    // formulas match the branches above.
                    foreach (DataRow dr in entityData.Tables[1].Rows)
                    {
                        s.Tables[0].Clear();
                        s = (BusinessMidstData)mydao.FindBusinessMidst(wDate, entityData.Tables[0].Rows[0]["DEPARTMENTID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString());
                        if (s.Tables[0].Rows.Count > 0)
                        {
                            dr1 = s.Tables[0].Rows[0];
                            dr1.BeginEdit();
                            dr1["WITHDRAWOUTAMOUNT"] = Convert.ToDecimal(dr1["WITHDRAWOUTAMOUNT"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                            dr1["WITHDRAWOUTBUYMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTBUYMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTWHOLESALEMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(dr1["WITHDRAWOUTRETAILMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["ENDTIME"] = t;
                            dr1.EndEdit();
                            mydao.updateEntity(s);
                        }
                        else
                        {
                            strSql = @"SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE 
                                            LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            parameterCollection.Clear();
                            parameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["DEPARTMENTID"]);
                            parameterCollection.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                            parameterCollection.Add(":BATCHSERIAL", dr["BATCHSERIAL"]);
                            intRow = Convert.ToInt32(data.ExecuteScalar(strSql, parameterCollection));

                            s.Tables[0].Clear();
                            dr1 = s.Tables[0].NewRow();

                            dr1["PERIOD"] = wDate;
                            dr1["OFFICEID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                            dr1["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dr1["BATCHSERIAL"] = dr["BATCHSERIAL"];
                            dr1["BUYPRICE"] = dr["BUYPRICE"];
                            dr1["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                            dr1["RETAILPRICE"] = dr["RETAILPRICE"];
                            dr1["UPAMOUNT"] = intRow;
                            dr1["UPBUYMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["UPWHOLESALEMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["UPRETAILMONEY"] = Convert.ToDecimal(intRow) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["INAMOUNT"] = 0;
                            dr1["INBUYMONEY"] = 0;
                            dr1["INWHOLESALEMONEY"] = 0;
                            dr1["INRETAILMONEY"] = 0;
                            dr1["OUTAMOUNT"] = 0;
                            dr1["OUTBUYMONEY"] = 0;
                            dr1["OUTWHOLESALEMONEY"] = 0;
                            dr1["OUTRETAILMONEY"] = 0;
                            dr1["DISCARDAMOUNT"] = 0;
                            dr1["DISCARDBUYMONEY"] = 0;
                            dr1["DISCARDWHOLESALEMONEY"] = 0;
                            dr1["DISCARDRETAILMONEY"] = 0;
                            dr1["WITHDRAWINAMOUNT"] = 0;
                            dr1["WITHDRAWINBUYMONEY"] = 0;
                            dr1["WITHDRAWINWHOLESALEMONEY"] = 0;
                            dr1["WITHDRAWINRETAILMONEY"] = 0;
                            dr1["WITHDRAWOUTAMOUNT"] = dr["WITHDRAWAMOUNT"];
                            dr1["WITHDRAWOUTBUYMONEY"] =Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["MOVEINAMOUNT"] = 0;
                            dr1["MOVEINBUYMONEY"] = 0;
                            dr1["MOVEINWHOLESALEMONEY"] = 0;
                            dr1["MOVEINRETAILMONEY"] = 0;
                            dr1["MOVEOUTAMOUNT"] = 0;
                            dr1["MOVEOUTBUYMONEY"] = 0;
                            dr1["MOVEOUTWHOLESALEMONEY"] = 0;
                            dr1["MOVEOUTRETAILMONEY"] = 0;
                            dr1["ADJUSTAMOUNT"] = 0;
                            dr1["ADJUSTBUYMONEY"] = 0;
                            dr1["ADJUSTWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTRETAILMONEY"] = 0;
                            dr1["ADJUSTPRICEAMOUNT"] = 0;
                            dr1["ADJUSTPRICEBUYMONEY"] = 0;
                            dr1["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTPRICERETAILMONEY"] = 0;
                            dr1["DOWMAMOUNT"] = 0;
                            dr1["DOWMBUYMONEY"] = 0;
                            dr1["DOWNWHOLESALEMONEY"] = 0;
                            dr1["DOWNRETAILMONEY"] = 0;
                            dr1["UPTIME"] = t;
                            dr1["ENDTIME"] = t;

                            s.Tables[0].Rows.Add(dr1);

                            mydao.insertEntity(s);
                        }
                    }

                }

                // DEPARTMENTID's side is always posted as a return-out. The WITHDRAWUNITID side is
                // posted as a return-in only when the mode is not 库房退货, because in that mode
                // WITHDRAWUNITID is a stock unit and not an office.
                ds.Clear();
                // The mode is compared exactly, without trimming, so only a WITHDRAWMODE equal to
                // 库房退货 ends the method here. Any other text goes on to the return-unit pass.
                string wrdthModle = entityData.Tables[0].Rows[0]["WITHDRAWMODE"].ToString();
                if (wrdthModle == "库房退货")
                    return;
                // WITHDRAWUNITID is trimmed before the office lookup here, but DEPARTMENTID is
                // passed as the raw cell value in the lookup above.
                ds = officeDAO.FindByOfficeID(entityData.Tables[0].Rows[0]["WITHDRAWUNITID"].ToString().Trim());//找出退药部门
                // Only 药库 and 二级库 return units get a return-in posting. A return unit of any other
                // office type is left out of the ledger on this side.
                if (ds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "药库")
                {
                    
                    foreach (DataRow dr in entityData.Tables[1].Rows)
                    {
                        
                        s.Tables[0].Clear();
                        // The return unit's ledger row is looked up with the untrimmed
                        // WITHDRAWUNITID string, while the office type lookup just above used the
                        // trimmed value.
                        s = (BusinessMidstData)mydao.FindBusinessMidst(wDate, entityData.Tables[0].Rows[0]["WITHDRAWUNITID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString());
                        if (s.Tables[0].Rows.Count > 0)
                        {
                            dr1 = s.Tables[0].Rows[0];
                            dr1.BeginEdit();
                            // When the day's ledger row already exists, each new return-in total
                            // is that row's earlier return-in figure plus this line. Example:
                            // return-out 4, earlier return-in 6, this line 1 gives a return-in of 7.
                            dr1["WITHDRAWINAMOUNT"] = Convert.ToDecimal(dr1["WITHDRAWINAMOUNT"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                            dr1["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(dr1["WITHDRAWINBUYMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWINWHOLESALEMONEY"] = Convert.ToDecimal(dr1["WITHDRAWINWHOLESALEMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(dr1["WITHDRAWINRETAILMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["ENDTIME"] = t;
                            dr1.EndEdit();
                            mydao.updateEntity(s);
                        }
                        else
                        {
                            strSql = @"SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE 
                                            LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            parameterCollection.Clear();
                            parameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["WITHDRAWUNITID"]);
                            parameterCollection.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                            parameterCollection.Add(":BATCHSERIAL", dr["BATCHSERIAL"]);
                            intRow = Convert.ToInt32(data.ExecuteScalar(strSql,parameterCollection));

                            s.Tables[0].Clear();
                            dr1 = s.Tables[0].NewRow();

                            dr1["PERIOD"] = wDate;
                            // The ledger's OFFICEID is the raw WITHDRAWUNITID cell, the same value
                            // bound for the opening-stock query, so the new row and its opening
                            // figure refer to one store.
                            dr1["OFFICEID"] = entityData.Tables[0].Rows[0]["WITHDRAWUNITID"];
                            dr1["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dr1["BATCHSERIAL"] = dr["BATCHSERIAL"];
                            dr1["BUYPRICE"] = dr["BUYPRICE"];
                            dr1["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                            dr1["RETAILPRICE"] = dr["RETAILPRICE"];
                            dr1["UPAMOUNT"] = intRow;
                            dr1["UPBUYMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["UPWHOLESALEMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["UPRETAILMONEY"] = Convert.ToDecimal(intRow) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["INAMOUNT"] = 0;
                            dr1["INBUYMONEY"] = 0;
                            dr1["INWHOLESALEMONEY"] = 0;
                            dr1["INRETAILMONEY"] = 0;
                            dr1["OUTAMOUNT"] = 0;
                            dr1["OUTBUYMONEY"] = 0;
                            dr1["OUTWHOLESALEMONEY"] = 0;
                            dr1["OUTRETAILMONEY"] = 0;
                            dr1["DISCARDAMOUNT"] = 0;
                            dr1["DISCARDBUYMONEY"] = 0;
                            dr1["DISCARDWHOLESALEMONEY"] = 0;
                            dr1["DISCARDRETAILMONEY"] = 0;
                            // On the return unit's side the new row carries the line as return-in,
                            // and the return-out figures are zero, mirroring the department side
                            // above.
                            dr1["WITHDRAWINAMOUNT"] = dr["WITHDRAWAMOUNT"];
                            dr1["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWINWHOLESALEMONEY"] =Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["WITHDRAWOUTAMOUNT"] = 0;
                            dr1["WITHDRAWOUTBUYMONEY"] = 0;
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            dr1["WITHDRAWOUTRETAILMONEY"] = 0;
                            dr1["MOVEINAMOUNT"] = 0;
                            dr1["MOVEINBUYMONEY"] = 0;
                            dr1["MOVEINWHOLESALEMONEY"] = 0;
                            dr1["MOVEINRETAILMONEY"] = 0;
                            dr1["MOVEOUTAMOUNT"] = 0;
                            dr1["MOVEOUTBUYMONEY"] = 0;
                            dr1["MOVEOUTWHOLESALEMONEY"] = 0;
                            dr1["MOVEOUTRETAILMONEY"] = 0;
                            dr1["ADJUSTAMOUNT"] = 0;
                            dr1["ADJUSTBUYMONEY"] = 0;
                            dr1["ADJUSTWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTRETAILMONEY"] = 0;
                            dr1["ADJUSTPRICEAMOUNT"] = 0;
                            dr1["ADJUSTPRICEBUYMONEY"] = 0;
                            dr1["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTPRICERETAILMONEY"] = 0;
                            dr1["DOWMAMOUNT"] = 0;
                            dr1["DOWMBUYMONEY"] = 0;
                            dr1["DOWNWHOLESALEMONEY"] = 0;
                            dr1["DOWNRETAILMONEY"] = 0;
                            dr1["UPTIME"] = t;
                            dr1["ENDTIME"] = t;

                            s.Tables[0].Rows.Add(dr1);

                            mydao.insertEntity(s);
                        }
                    }
                }
                else if (ds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "二级库")
                {
                    
                    // For a 二级库 return unit the opening stock comes from T_TWO_STORAGE by
                    // DRUGSTOREID. The rest mirrors the 药库 return-in branch, including the zeroed
                    // return-out columns on new rows.
                    foreach (DataRow dr in entityData.Tables[1].Rows)
                    {
                       
                        s.Tables[0].Clear();
                        s = (BusinessMidstData)mydao.FindBusinessMidst(wDate, entityData.Tables[0].Rows[0]["WITHDRAWUNITID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString());
                        if (s.Tables[0].Rows.Count > 0)
                        {
                            dr1 = s.Tables[0].Rows[0];
                            dr1.BeginEdit();
                            dr1["WITHDRAWINAMOUNT"] = Convert.ToDecimal(dr1["WITHDRAWINAMOUNT"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]);
                            dr1["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(dr1["WITHDRAWINBUYMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWINWHOLESALEMONEY"] = Convert.ToDecimal(dr1["WITHDRAWINWHOLESALEMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(dr1["WITHDRAWINRETAILMONEY"]) + Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["ENDTIME"] = t;
                            dr1.EndEdit();
                            mydao.updateEntity(s);
                        }
                        else
                        {
                            strSql = @"SELECT AMOUNT FROM T_TWO_STORAGE WHERE 
                                            LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            parameterCollection.Clear();
                            parameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["WITHDRAWUNITID"]);
                            parameterCollection.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                            parameterCollection.Add(":BATCHSERIAL", dr["BATCHSERIAL"]);
                            intRow = Convert.ToInt32(data.ExecuteScalar(strSql, parameterCollection));

                            s.Tables[0].Clear();
                            dr1 = s.Tables[0].NewRow();

                            dr1["PERIOD"] = wDate;
                            dr1["OFFICEID"] = entityData.Tables[0].Rows[0]["WITHDRAWUNITID"];
                            dr1["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dr1["BATCHSERIAL"] = dr["BATCHSERIAL"];
                            dr1["BUYPRICE"] = dr["BUYPRICE"];
                            dr1["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                            dr1["RETAILPRICE"] = dr["RETAILPRICE"];
                            dr1["UPAMOUNT"] = intRow;
                            dr1["UPBUYMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["UPWHOLESALEMONEY"] = Convert.ToDecimal(intRow) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["UPRETAILMONEY"] = Convert.ToDecimal(intRow) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["INAMOUNT"] = 0;
                            dr1["INBUYMONEY"] = 0;
                            dr1["INWHOLESALEMONEY"] = 0;
                            dr1["INRETAILMONEY"] = 0;
                            dr1["OUTAMOUNT"] = 0;
                            dr1["OUTBUYMONEY"] = 0;
                            dr1["OUTWHOLESALEMONEY"] = 0;
                            dr1["OUTRETAILMONEY"] = 0;
                            dr1["DISCARDAMOUNT"] = 0;
                            dr1["DISCARDBUYMONEY"] = 0;
                            dr1["DISCARDWHOLESALEMONEY"] = 0;
                            dr1["DISCARDRETAILMONEY"] = 0;
                            dr1["WITHDRAWINAMOUNT"] = dr["WITHDRAWAMOUNT"];
                            dr1["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                            dr1["WITHDRAWINWHOLESALEMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                            dr1["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(dr["WITHDRAWAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                            dr1["WITHDRAWOUTAMOUNT"] = 0;
                            dr1["WITHDRAWOUTBUYMONEY"] = 0;
                            dr1["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            dr1["WITHDRAWOUTRETAILMONEY"] = 0;
                            dr1["MOVEINAMOUNT"] = 0;
                            dr1["MOVEINBUYMONEY"] = 0;
                            dr1["MOVEINWHOLESALEMONEY"] = 0;
                            dr1["MOVEINRETAILMONEY"] = 0;
                            dr1["MOVEOUTAMOUNT"] = 0;
                            dr1["MOVEOUTBUYMONEY"] = 0;
                            dr1["MOVEOUTWHOLESALEMONEY"] = 0;
                            dr1["MOVEOUTRETAILMONEY"] = 0;
                            dr1["ADJUSTAMOUNT"] = 0;
                            dr1["ADJUSTBUYMONEY"] = 0;
                            dr1["ADJUSTWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTRETAILMONEY"] = 0;
                            dr1["ADJUSTPRICEAMOUNT"] = 0;
                            dr1["ADJUSTPRICEBUYMONEY"] = 0;
                            dr1["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            dr1["ADJUSTPRICERETAILMONEY"] = 0;
                            dr1["DOWMAMOUNT"] = 0;
                            dr1["DOWMBUYMONEY"] = 0;
                            dr1["DOWNWHOLESALEMONEY"] = 0;
                            dr1["DOWNRETAILMONEY"] = 0;
                            dr1["UPTIME"] = t;
                            dr1["ENDTIME"] = t;

                            s.Tables[0].Rows.Add(dr1);

                            mydao.insertEntity(s);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on any line stops the posting partway. This method has no code that
                // undoes ledger rows already updated or inserted for earlier lines or for the
                // department pass.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 找出退药记录单中状态为未入账的单号与日期形成数据集
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindWithDrawLeechdomNo(string officeID)
        {
            string strSql;
            string strSql1=string.Empty;
            try
            {
                // The first table lists every unapproved slip in all departments, because officeID
                // does not filter it. The second table lists approved slips for the office,
                // joining WITHDRAWUNITID to stock units when the office is a 药库 and to offices
                // otherwise.
                strSql = @"SELECT  WITHDRAWNO, WITHDRAWDATE  FROM T_WITHDRAW_LEECHDOM
                           WHERE WITHDRAWSTATE=0 ORDER BY WITHDRAWDATE  DESC";
                DataSet ds = new DataSet();
                DataSet dsOffice = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":OFFICEID", officeID);
                strSql1 = "select * from t_office where officeid =:OFFICEID";
               // The office row is read first because its OFFICETYPE decides which table names the
               // return unit in the approved-slip query.
               this.data.ExecuteDataset(strSql1, param, dsOffice, "T_OFFICE");
                // The office type is compared without trimming here, while other methods trim it
                // first. An unknown officeID leaves no rows, and the Rows[0] index throws.
                if (dsOffice.Tables["T_OFFICE"].Rows[0]["OFFICETYPE"].ToString().Equals("药库"))
                {
                   // For a 药库, WITHDRAWUNITID is joined to T_STOCK_UNIT. The department's name is
                   // returned as tuihuo and the unit's UNITNAME as tuihai, ordered by newest date.
                   strSql1 = @"SELECT  WITHDRAWNO, WITHDRAWDATE,WITHDRAWMODE,c.office  tuihuo,b.UNITNAME  tuihai FROM T_WITHDRAW_LEECHDOM a,T_STOCK_UNIT b,T_OFFICE c
                           WHERE a.DEPARTMENTID = c.officeid and a.DEPARTMENTID = :OFFICEID"
                             + " and a.WITHDRAWUNITID = b.STOCKUNITID and WITHDRAWSTATE=1 ORDER BY WITHDRAWDATE  DESC";
                }
                else
                {
                    strSql1 = @"SELECT  WITHDRAWNO, WITHDRAWDATE,WITHDRAWMODE,c.office  tuihuo,b.OFFICE  tuihai FROM T_WITHDRAW_LEECHDOM a,T_OFFICE b,T_OFFICE c
                           WHERE a.DEPARTMENTID = c.officeid and a.DEPARTMENTID = :OFFICEID"
                            + " and a.WITHDRAWUNITID = b.OFFICEID and WITHDRAWSTATE=1 ORDER BY WITHDRAWDATE  DESC";
                }
                this.data.ExecuteDataset(strSql, ds, "T_WITHDRAW_LEECHDOM");
                // Both result sets land in the one DataSet: the unapproved list as
                // T_WITHDRAW_LEECHDOM and the office's approved list as T_WITHDRAW_LEECHDOM1. The
                // first query runs without parameters.
                this.data.ExecuteDataset(strSql1, param, ds, "T_WITHDRAW_LEECHDOM1");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        //根据退药单号，找到退药记录单的状态（未入账、已入账）
        public string FindAuditStateMark(string WithDrawNo)
        {
            try
            {
                String auditStateMark = string.Empty;
                string strSql;
                QueryParameterCollection param = new QueryParameterCollection();
                param.Clear();
                strSql = "SELECT WITHDRAWSTATE FROM T_WITHDRAW_LEECHDOM  WHERE WITHDRAWNO=@WITHDRAWNO";
                param.Add("@WITHDRAWNO", WithDrawNo);
                // If the slip does not exist, ExecuteScalar gives null and the ToString call
                // throws, which is rethrown as LogonException.
                auditStateMark = data.ExecuteScalar(strSql, param).ToString();
                // The value comes back as text. The queries in this class treat 0 as not yet
                // approved, and WithDrawLeechdomAuditing writes 1.
                return auditStateMark;

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新退药汇总标志
        /// </summary>
        public void UpdateWithdrawSumMark(string storeroomId, string stockUnitID, string withdrawMode)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();

                // Only rows with SUMMARK 0 are set to 1, so running this again for the same store,
                // unit and mode changes nothing.
                strSql = "UPDATE T_WITHDRAW_LEECHDOM SET SUMMARK = 1 " +
                         "WHERE DEPARTMENTID = :STOREROOMID AND WITHDRAWUNITID = :STOCKUNITID " +
                         "AND WITHDRAWMODE = :WITHDRAWMODE AND SUMMARK = 0";
                param.Add("@STOREROOMID", storeroomId);
                param.Add("@STOCKUNITID", stockUnitID);
                param.Add("@WITHDRAWMODE", withdrawMode);
                // WITHDRAWSTATE is not tested, so matching unapproved slips are marked as well.
                // The affected-row count is ignored, and no match is not an error.
                data.ExecuteNonQuery(strSql, param);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询退药单号、退药日期、申请部门、退药部门
        /// </summary>
        public DataSet FindAuditWithDrawInfo()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // The UNION removes the duplicates that the per-line join to T_LISTWITH_LEECHDOM
                // would produce, so each slip appears once, and only if it has at least one 医材
                // line. 库房退货 slips name their return unit from T_STOCK_UNIT, and all other modes
                // use T_OFFICE.
                strSql = @" SELECT * FROM 
                                 (
                                     SELECT A.WITHDRAWMODE,A.WITHDRAWNO, WITHDRAWDATE,C.OFFICE  DEPARTMENT,B.UNITNAME  WITHDRAWUNIT, DEPARTMENTID,WITHDRAWUNITID  FROM T_WITHDRAW_LEECHDOM A,T_STOCK_UNIT B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC, T_LISTWITH_LEECHDOM TL
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE ='库房退货'
                                     AND A.WITHDRAWUNITID = B.STOCKUNITID AND WITHDRAWSTATE = 1 
                                UNION 
                                     SELECT  A.WITHDRAWMODE, A.WITHDRAWNO, WITHDRAWDATE,C.OFFICE  DEPARTMENT,B.OFFICE  WITHDRAWUNIT, DEPARTMENTID,WITHDRAWUNITID FROM T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC, T_LISTWITH_LEECHDOM TL
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE <>'库房退货'
                                     AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE = 1 
                                 ) T
                            ORDER BY WITHDRAWDATE  DESC";

                // The result table is T_WITHDRAW_LEECHDOM, holding approved slips only and newest
                // first. Because the whole UNION is wrapped as T, the ORDER BY applies across both
                // branches.
                data.ExecuteDataset(strSql, ds, "T_WITHDRAW_LEECHDOM");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询退药单号、退药日期、申请部门、退药部门
        /// </summary>
        public DataSet FindWithDrawInfo()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // This is the same query as FindAuditWithDrawInfo() with WITHDRAWSTATE 0, so it
                // lists unapproved slips that have 医材 lines, with the same choice of unit name per
                // mode.
                strSql = @" SELECT * FROM 
                                 (
                                     SELECT A.WITHDRAWMODE,A.WITHDRAWNO, WITHDRAWDATE,C.OFFICE  DEPARTMENT,B.UNITNAME  WITHDRAWUNIT, DEPARTMENTID,WITHDRAWUNITID  FROM T_WITHDRAW_LEECHDOM A,T_STOCK_UNIT B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC, T_LISTWITH_LEECHDOM TL
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE ='库房退货'
                                     AND A.WITHDRAWUNITID = B.STOCKUNITID AND WITHDRAWSTATE = 0 
                                UNION 
                                     SELECT  A.WITHDRAWMODE, A.WITHDRAWNO, WITHDRAWDATE,C.OFFICE  DEPARTMENT,B.OFFICE  WITHDRAWUNIT, DEPARTMENTID,WITHDRAWUNITID FROM T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC, T_LISTWITH_LEECHDOM TL
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE <>'库房退货'
                                     AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE = 0 
                                 ) T
                            ORDER BY WITHDRAWDATE  DESC";

                data.ExecuteDataset(strSql, ds, "T_WITHDRAW_LEECHDOM");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询退药单号、退药日期、申请部门、退药部门
        /// </summary>
        public DataSet FindWithDrawInfo(string officeId)
        {
            // Lists the unapproved slips raised by officeId as department, highest slip number
            // first. A 药库 office names its return units from T_STOCK_UNIT and other types from
            // T_OFFICE. An unknown officeId leaves no office row, and Rows[0] throws.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                DataSet dsOffice = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":OFFICEID", officeId);
                string officeSelect = "select * from t_office where officeid =:OFFICEID";
                this.data.ExecuteDataset(officeSelect, param, dsOffice, "T_OFFICE");

                if ("药库" == dsOffice.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim())
                {
                    strSql = @"SELECT  WITHDRAWNO, WITHDRAWDATE,c.office  DEPARTMENT,b.UNITNAME  WithdrawUnit,DEPARTMENTID,WithdrawUnitID,WITHDRAWMODE FROM T_WITHDRAW_LEECHDOM a,T_STOCK_UNIT b,T_OFFICE c
                           WHERE a.DEPARTMENTID = c.officeid and a.DEPARTMENTID = :OFFICEID"
                             + " and a.WITHDRAWUNITID = b.STOCKUNITID and WITHDRAWSTATE = 0 ORDER BY WITHDRAWNO DESC";
                }
                else
                {
                    strSql = @"SELECT  WITHDRAWNO, WITHDRAWDATE,c.office  DEPARTMENT,b.OFFICE  WithdrawUnit,DEPARTMENTID,WithdrawUnitID,WITHDRAWMODE FROM T_WITHDRAW_LEECHDOM a,T_OFFICE b,T_OFFICE c
                           WHERE a.DEPARTMENTID = c.officeid and a.DEPARTMENTID = :OFFICEID"
                            + " and a.WITHDRAWUNITID = b.OFFICEID and WITHDRAWSTATE = 0 ORDER BY WITHDRAWNO DESC";
                }
                // The same collection holding :OFFICEID is reused for the slip query, since both
                // statements bind only that one value.
                data.ExecuteDataset(strSql, param, ds, "T_WITHDRAW_LEECHDOM");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindWithDrawInfo(string officeId, int state)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                DataSet dsOffice = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":OFFICEID", officeId);
                string officeSelect = "select * from t_office where officeid =:OFFICEID";
                this.data.ExecuteDataset(officeSelect, param, dsOffice, "T_OFFICE");

                if ("药库" == dsOffice.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim())
                {
                    strSql = @"SELECT  WITHDRAWNO, WITHDRAWDATE,c.office  DEPARTMENT,b.UNITNAME  WithdrawUnit,DEPARTMENTID,WithdrawUnitID,WITHDRAWMODE FROM T_WITHDRAW_LEECHDOM a,T_STOCK_UNIT b,T_OFFICE c
                           WHERE a.DEPARTMENTID = c.officeid and a.DEPARTMENTID = :OFFICEID"
                             + " and a.WITHDRAWUNITID = b.STOCKUNITID and WITHDRAWSTATE = " + state + " ORDER BY WITHDRAWNO DESC";
                }
                else
                {
                    strSql = @"SELECT  WITHDRAWNO, WITHDRAWDATE,c.office  DEPARTMENT,b.OFFICE  WithdrawUnit,DEPARTMENTID,WithdrawUnitID,WITHDRAWMODE FROM T_WITHDRAW_LEECHDOM a,T_OFFICE b,T_OFFICE c
                           WHERE a.DEPARTMENTID = c.officeid and a.DEPARTMENTID = :OFFICEID"
                            + " and a.WITHDRAWUNITID = b.OFFICEID and WITHDRAWSTATE = " + state + " ORDER BY WITHDRAWNO DESC";
                }
                data.ExecuteDataset(strSql, param, ds, "T_WITHDRAW_LEECHDOM");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据登录部门获取退药入账方式的退药汇总数据
        /// </summary>
        /// <param name="StoreRoomID">登录药剂科id</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Mode">查询模式</param>
        /// <param name="MaterialFlag">医材药品标记</param>
        /// <returns></returns>
        public DataSet GetWithDrawStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            // dosageColumn ends in a comma so it can stand in front of the group column in both
            // the SELECT and the GROUP BY lists. With MaterialFlag it stays empty, and the
            // grouping is by LEECHDOMUSE alone.
            string dosageColumn = "";
            string groupColumn = "";
            // MaterialFlag groups by LEECHDOMUSE. Otherwise the grouping is by DOSAGETYPE plus
            // LEECHDOMCLASS. Either way the group column is returned under the alias
            // LEECHDOMCLASS, and rows with a null group value are excluded.
            if (MaterialFlag)
            {
                groupColumn = "LEECHDOMUSE";
            }
            else
            {
                groupColumn = "LEECHDOMCLASS";
                dosageColumn = "DOSAGETYPE,";
            }
            try
            {
                string strSql;

                DataSet dsGatherData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                param.Clear();
                // Buy and wholesale sums divide by CHANGERATIO, but the retail sum multiplies
                // directly, as in the ledger posting. Example: 20 returned at buy price 8 with
                // ratio 10 adds 16 to 购入价. Lines without catalogue rows survive the outer joins,
                // but the null test on the group column removes them.
                strSql = "SELECT " + dosageColumn + groupColumn + " LEECHDOMCLASS,SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.BUYPRICE/CHANGERATIO)  购入价,SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.WHOLESALEPRICE/CHANGERATIO)  批发价,SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.RETAILPRICE)  零售价 FROM T_LISTWITH_LEECHDOM left outer join T_CODEX_DETAIL on T_LISTWITH_LEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO left outer join T_WITHDRAW_LEECHDOM on T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO WHERE  ";
                // Mode true totals returns received by STOREROOMID as return unit, in the three
                // listed modes. Mode false totals slips where STOREROOMID is the department. Only
                // approved slips with AUDITINGTIME in [StartTime, EndTime) are counted.
                if (Mode)
                {
                    strSql = strSql + " WITHDRAWUNITID =:STOREROOMID AND (WITHDRAWMODE = '科室退货' OR WITHDRAWMODE = '药房退货' OR WITHDRAWMODE = '二级库退货')";
                }
                else
                {
                    strSql = strSql + " DEPARTMENTID =:STOREROOMID";
                }
                // The range is half-open: an approval exactly at EndTime is left for the next
                // range, so back-to-back ranges do not count it twice.
                strSql = strSql + " and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND WITHDRAWSTATE=1  and " + groupColumn + " is not  null GROUP BY " + dosageColumn + groupColumn;
                param.Add(":STOREROOMID", StoreRoomID);
                param.Add(":StartTime", StartTime);
                param.Add(":EndTime", EndTime);
                // The totals land in a table named T_INOUTSTOREROOMGATHER, the same name the
                // hospital-wide overload uses.
                data.ExecuteDataset(strSql, param, dsGatherData, "T_INOUTSTOREROOMGATHER");

                return dsGatherData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据医院统一退药汇总数据
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Mode">查询模式</param>
        /// <param name="MaterialFlag">医材药品标记</param>
        /// <returns></returns>
        public DataSet GetWithDrawStoreRoomDataGather(DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            // This hospital-wide version always groups by T_CODEX.DOSAGETYPE plus the group
            // column. The LEECHDOMCLASS alias holds LEECHDOMUSE when MaterialFlag is true.
            string groupColumn = "LEECHDOMCLASS";
            if (MaterialFlag)
                groupColumn = "LEECHDOMUSE";
            try
            {
                string strSql;

                DataSet dsGatherData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                param.Clear();
                // This is the hospital-wide total. The comma join to T_Office keeps only slips
                // whose chosen side, WITHDRAWUNITID when Mode is true and DEPARTMENTID otherwise,
                // is an office of type 药房.
                strSql = "SELECT T_CODEX.DOSAGETYPE," + groupColumn + " LEECHDOMCLASS,SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.BUYPRICE/CHANGERATIO)  购入价,SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.WHOLESALEPRICE/CHANGERATIO)  批发价,SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.RETAILPRICE)  零售价 FROM T_Office,T_LISTWITH_LEECHDOM left outer join T_CODEX_DETAIL on T_LISTWITH_LEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO left outer join T_WITHDRAW_LEECHDOM on T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO WHERE  ";
                if (Mode)
                {
                    strSql = strSql + "WITHDRAWUNITID";
                }
                else
                {
                    strSql = strSql + "DEPARTMENTID";
                }
                strSql = strSql + "=T_Office.officeId and T_Office.OfficeType = '药房' and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND WITHDRAWSTATE=1  and " + groupColumn + " is not  null GROUP BY T_CODEX.DOSAGETYPE," + groupColumn;
                // No store parameter is bound here, since the office filter comes from the join,
                // and only the two time bounds are added.
                param.Add(":StartTime", StartTime);
                param.Add(":EndTime", EndTime);
                data.ExecuteDataset(strSql, param, dsGatherData, "T_INOUTSTOREROOMGATHER");

                return dsGatherData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据登录部门获取药品的退药汇总数据
        /// </summary>
        /// <param name="StoreRoomID">登录药剂科id</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Mode">查询模式</param>
        /// <returns></returns>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode)
        {
            // Totals approved returns per item over the half-open AUDITINGTIME range, with Mode
            // choosing WITHDRAWUNITID or DEPARTMENTID as the store side. Example: 30 returned at
            // buy price 6 with the detail's CHANGERATIO 10 adds 18 to 购入价.
            try
            {
                string strSql;

                DataSet dsGatherData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                param.Clear();
                // CHANGERATIO comes from the catalogue detail joined as TD by an inner join, so
                // lines whose item has no detail row are left out of the totals.
                strSql = "SELECT T_LISTWITH_LEECHDOM.LEECHDOMNO,SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*(T_LISTWITH_LEECHDOM.BUYPRICE/TD.CHANGERATIO))  购入价, SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*(T_LISTWITH_LEECHDOM.WHOLESALEPRICE/TD.CHANGERATIO))  批发价, SUM(T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.RETAILPRICE)  零售价 " +
                         "FROM T_LISTWITH_LEECHDOM,T_WITHDRAW_LEECHDOM,T_CODEX_DETAIL  TD " +
                         "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO AND T_LISTWITH_LEECHDOM.LEECHDOMNO = TD.LEECHDOMDETAILNO AND ";
                if (Mode)
                {
                    strSql = strSql + " WITHDRAWUNITID";
                }
                else
                {
                    strSql = strSql + " DEPARTMENTID";
                }
                strSql = strSql + "=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND WITHDRAWSTATE=1  GROUP BY T_LISTWITH_LEECHDOM.LEECHDOMNO ";
                param.Add(":STOREROOMID", StoreRoomID);
                param.Add(":StartTime", StartTime);
                param.Add(":EndTime", EndTime);
                // The totals land in a table named T_INOUTLEECHDOMGATHER, one row per LEECHDOMNO
                // with no item names attached.
                data.ExecuteDataset(strSql, param, dsGatherData, "T_INOUTLEECHDOMGATHER");

                return dsGatherData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  查询退药信息
        /// </summary>
        /// <param name="storeroomId">登录科室id</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindWithdrawInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                string strSql = string.Empty;
                // Rows group by slip and retail price. Example: two lines of the item on one slip
                // at retail prices 2 and 3 give two rows, while two lines both at 2 give one row
                // with summed amount and money.
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                // The first branch lists approved and unapproved 药房退货 and 科室退货 received by the
                // store. The second lists 库房退货 sent out by it, since WITHDRAWSTATE is not filtered
                // in either branch. UNION ALL keeps both branches' rows, and each row is one slip
                // per retail price.
                strSql = "SELECT T.WITHDRAWNO,T.WITHDRAWMODE,T.DEPARTMENTID  WITHDRAWUNITID,TF.OFFICE  WITHDRAWUNIT,SUM(TL.WITHDRAWAMOUNT)  WITHDRAWAMOUNT,SUM(TL.MONEY)  MONEY,TL.RETAILPRICE,T.AUDITINGTIME "
                       + "FROM T_WITHDRAW_LEECHDOM T,T_LISTWITH_LEECHDOM  TL,T_OFFICE  TF "
                       + "WHERE T.WITHDRAWNO = TL.WITHDRAWNO AND T.DEPARTMENTID = TF.OFFICEID "
                       + "AND T.AUDITINGTIME >= @STARTTIME AND T.AUDITINGTIME < @ENDTIME	 "
                       + "AND (T.WITHDRAWMODE = '药房退货' OR  T.WITHDRAWMODE = '科室退货') "
                       + "AND T.WITHDRAWUNITID = @STOREROOMID "
                       + "AND TL.LEECHDOMNO = @LEECHDOMNO "
                       + "GROUP BY T.WITHDRAWNO,T.WITHDRAWMODE,T.DEPARTMENTID,TF.OFFICE,TL.RETAILPRICE,T.AUDITINGTIME "
                       + "UNION ALL "
                       + "SELECT T.WITHDRAWNO,T.WITHDRAWMODE,T.WITHDRAWUNITID,TF.UNITNAME  WITHDRAWUNIT,SUM(TL.WITHDRAWAMOUNT)  WITHDRAWAMOUNT,SUM(TL.MONEY)  MONEY,TL.RETAILPRICE,T.AUDITINGTIME "
                       + "FROM T_WITHDRAW_LEECHDOM T,T_LISTWITH_LEECHDOM  TL,T_STOCK_UNIT  TF "
                       + "WHERE T.WITHDRAWNO = TL.WITHDRAWNO AND T.WITHDRAWUNITID = TF.STOCKUNITID"
                       + "	 AND T.AUDITINGTIME >= @STARTTIME AND T.AUDITINGTIME < @ENDTIME	 "
                       + "AND T.WITHDRAWMODE = '库房退货'  AND T.DEPARTMENTID = @STOREROOMID "
                       + "AND TL.LEECHDOMNO = @LEECHDOMNO "
                       + "GROUP BY T.WITHDRAWNO,T.WITHDRAWMODE,T.WITHDRAWUNITID,TF.UNITNAME,TL.RETAILPRICE,T.AUDITINGTIME "
                       + " ORDER BY WITHDRAWUNIT";

                // The time strings are converted here, so an unparsable value throws
                // FormatException, which is rethrown as LogonException. FindPharmacyWithdrawInfo
                // passes its strings unconverted.
                param.Add("@STARTTIME", Convert.ToDateTime(startTime));
                param.Add("@ENDTIME", Convert.ToDateTime(endTime));
                param.Add("@STOREROOMID", storeroomId);
                param.Add("@LEECHDOMNO", leechdomNo);

                data.ExecuteDataset(strSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  查询药房退药信息
        /// </summary>
        /// <param name="pharmacyId">登录药房科室ID</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindPharmacyWithdrawInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                // Lists approved 药房退货 and 科室退货 slips that pharmacyId sent as department for one
                // item. The return unit's name comes from T_OFFICE, with one row per slip and
                // retail price, ordered by approval time.
                strSql = "SELECT T.WITHDRAWNO,T.WITHDRAWMODE,T.WITHDRAWUNITID,TF.OFFICE  WITHDRAWUNIT,SUM(TL.WITHDRAWAMOUNT)  WITHDRAWAMOUNT,SUM(TL.MONEY)  MONEY,TL.RETAILPRICE,T.AUDITINGTIME "
                       + "FROM T_WITHDRAW_LEECHDOM T,T_LISTWITH_LEECHDOM  TL,T_OFFICE  TF "
                       + "WHERE T.WITHDRAWNO = TL.WITHDRAWNO AND T.DEPARTMENTID = @PHARMACYID  "
                       + "AND T.AUDITINGTIME >= @STARTTIME AND T.AUDITINGTIME < @ENDTIME	 "
                       + "AND (T.WITHDRAWMODE = '药房退货' OR  T.WITHDRAWMODE = '科室退货') AND T.WITHDRAWSTATE = 1 AND T.WITHDRAWUNITID = TF.OFFICEID "
                       + "AND TL.LEECHDOMNO = @LEECHDOMNO "
                       + "GROUP BY T.WITHDRAWNO,T.WITHDRAWMODE,T.WITHDRAWUNITID,TF.OFFICE,TL.RETAILPRICE,T.AUDITINGTIME ORDER BY T.AUDITINGTIME";

                param.Add("@PHARMACYID", pharmacyId);
                param.Add("@LEECHDOMNO", leechdomNo);
                param.Add("@STARTTIME", startTime);
                param.Add("@ENDTIME", endTime);

                data.ExecuteDataset(strSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  查询药房退药总金额信息
        /// </summary>
        /// <param name="storeroomId">登录药剂科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindPharmacyReturnLeeMoneySum(string storeroomId, string startTime, string endTime)
       {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                // One row for each sending office of type 药房, for approved 药房退货 received by
                // storeroomId. BUYPRICEMONEY rounds the summed buy money to 2 places. Example: 25
                // returned at buy price 4 with ratio 10 adds 10.00.
                strSql = "SELECT T.OFFICEID,T.OFFICE,SUM(WITHDRAWAMOUNT)  AMOUNT,SUM(TL.MONEY)  MONEY,ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT),2)  BUYPRICEMONEY "
                       + "FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_OFFICE T,T_CODEX_DETAIL  TD "
                       + "WHERE TW.WITHDRAWNO = TL.WITHDRAWNO AND TW.DEPARTMENTID = T.OFFICEID AND TW.WITHDRAWMODE = '药房退货' AND T.OFFICETYPE = '药房' AND TW.WITHDRAWSTATE = 1 "
                       + "AND TW.WITHDRAWUNITID = @STOREROOMID AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                       + "GROUP BY T.OFFICEID,T.OFFICE ORDER BY T.OFFICE";

                param.Add("@STOREROOMID", storeroomId);
                // The time bounds are bound as the caller's strings without conversion, the same
                // as in FindPharmacyWithdrawInfo.
                param.Add("@STARTTIME", startTime);
                param.Add("@ENDTIME", endTime);

                data.ExecuteDataset(strSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询退药单号、退药日期、申请部门、退药部门
        /// </summary>
        public DataSet FindWithDrawInfoByWithdrawUnitID(string officeId, string officeType)
        {
            try
            {
                string otherSql = "";
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                // 二级库 returns only slips whose department is a 二级库, and any other officeType
                // returns slips from every other department type.
                if ("二级库" == officeType)
                {
                    otherSql = @" AND C.OFFICETYPE = '二级库'";
                }
                else
                {
                    otherSql = @" AND C.OFFICETYPE <> '二级库'";
                }
                // Lists unapproved slips whose return unit is officeId, highest slip number first.
                // Both the department and the return unit are named through T_OFFICE, and the
                // department's OFFICETYPE is the field filtered by otherSql.
                strSql = @"SELECT  WITHDRAWNO, WITHDRAWDATE,C.OFFICE  DEPARTMENT,B.OFFICE  WITHDRAWUNIT,DEPARTMENTID,WITHDRAWUNITID,WITHDRAWMODE FROM T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C
                           WHERE A.DEPARTMENTID = C.OFFICEID AND A.WITHDRAWUNITID = :OFFICEID"
                         + "  AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE = 0" + otherSql + " ORDER BY WITHDRAWNO DESC";
                param.Add(":OFFICEID", officeId);

                data.ExecuteDataset(strSql, param, ds, "T_WITHDRAW_LEECHDOM");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药剂科退药统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomUse">药用标志</param>
        /// <returns></returns>
        public DataSet FindWithdrawDataByLeechdomUse(string startTime, string endTime, string leechdomUse)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                // An empty leechdomUse means every use listed in T_LEECHDOM_PURPOSE under STROKENO
                // '04', and the :LEECHDOMUSE parameter is added only in the other branch.
                // Filtering is on WITHDRAWDATE, not AUDITINGTIME.
                if (leechdomUse == "")
                {
                    // Sums the stored MONEY of approved 医材 lines by the return unit's DISEASEAREA
                    // and name, the sending office and the use. Rows need WITHDRAWUNITID to match
                    // an OFFICEID, and the time filter is on WITHDRAWDATE.
                    strSql =
                            " SELECT E.DISEASEAREA,E.OFFICE  STOREROOM,F.OFFICE,C.LEECHDOMUSE,SUM(A.MONEY)  MONEY  FROM T_LISTWITH_LEECHDOM A,T_CODEX_DETAIL B,T_CODEX C, " +
                            " T_WITHDRAW_LEECHDOM D,T_OFFICE E ,T_OFFICE F,T_LEECHDOM_PURPOSE TP " +
                            " WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND D.DEPARTMENTID = F.OFFICEID  AND B.LEECHDOMNO=C.LEECHDOMNO  AND A.WITHDRAWNO=D.WITHDRAWNO  AND D.WITHDRAWUNITID=E.OFFICEID " +
                            " AND C.LEECHDOMCLASS='医材'  AND C.LEECHDOMUSE =TP.LEECHDOMPURPOSE  AND TP.STROKENO='04'  AND D.WITHDRAWSTATE=1  AND D.WITHDRAWDATE>=:STARTTIME " +
                            " AND D.WITHDRAWDATE<:ENDTIME GROUP BY E.DISEASEAREA,E.OFFICE,F.OFFICE,C.LEECHDOMUSE  ORDER BY E.DISEASEAREA,C.LEECHDOMUSE ";
                }
                else
                {
                    // The single-use form replaces the T_LEECHDOM_PURPOSE join with a direct match
                    // on :LEECHDOMUSE. The other filters and the grouping are the same as in the
                    // first branch.
                    strSql =
                            " SELECT E.DISEASEAREA,E.OFFICE  STOREROOM,F.OFFICE,C.LEECHDOMUSE,SUM(A.MONEY)  MONEY  FROM T_LISTWITH_LEECHDOM A,T_CODEX_DETAIL B,T_CODEX C, " +
                            " T_WITHDRAW_LEECHDOM D,T_OFFICE E ,T_OFFICE F WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND D.DEPARTMENTID = F.OFFICEID  AND B.LEECHDOMNO=C.LEECHDOMNO  AND A.WITHDRAWNO=D.WITHDRAWNO  AND D.WITHDRAWUNITID=E.OFFICEID " +
                            " AND C.LEECHDOMCLASS='医材'  AND C.LEECHDOMUSE =:LEECHDOMUSE  AND D.WITHDRAWSTATE=1  AND D.WITHDRAWDATE>=:STARTTIME " +
                            " AND D.WITHDRAWDATE<:ENDTIME  GROUP BY E.DISEASEAREA,E.OFFICE,F.OFFICE,C.LEECHDOMUSE  ORDER BY E.DISEASEAREA,C.LEECHDOMUSE ";
                }

                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);

                // The parameter is added only in the branch whose SQL names :LEECHDOMUSE, so each
                // statement gets exactly the parameters it uses. The time strings are bound
                // unconverted.
                if (leechdomUse != "")
                {
                    param.Add(":LEECHDOMUSE", leechdomUse);
                }

                data.ExecuteDataset(strSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询退药单号、退药日期
        /// </summary>
        public DataSet FindWithDrawInfoByOfficeid(string officeID)
        {
            // Returns the same two table names as FindWithDrawLeechdomNo: every unapproved slip in
            // T_WITHDRAW_LEECHDOM, and the office's approved slips in T_WITHDRAW_LEECHDOM1.
            string strSql;
            string strSql1 = string.Empty;
            try
            {
                strSql = @"SELECT  WITHDRAWNO, WITHDRAWDATE  FROM T_WITHDRAW_LEECHDOM
                           WHERE WITHDRAWSTATE=0 ORDER BY WITHDRAWDATE  DESC";
                DataSet ds = new DataSet();
                DataSet dsOffice = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":OFFICEID", officeID);
                strSql1 = "select * from t_office where officeid =:OFFICEID";
                this.data.ExecuteDataset(strSql1, param, dsOffice, "T_OFFICE");
                // OFFICETYPE is compared without Trim here, so a padded value matches neither 药库
                // nor 二级库 and takes the last branch.
                if (dsOffice.Tables["T_OFFICE"].Rows[0]["OFFICETYPE"].ToString().Equals("药库"))
                {
                    // For a 药库, approved slips it sent and slips it received are combined. The
                    // first branch names the other side from T_STOCK_UNIT, and the second names it
                    // from T_OFFICE.
                    strSql1 = @" SELECT  WITHDRAWNO, WITHDRAWDATE,TUIHUO,TUIHAI,WITHDRAWMODE  FROM  
                               (  SELECT  WITHDRAWNO, WITHDRAWDATE,C.OFFICE  TUIHUO,B.UNITNAME  TUIHAI,WITHDRAWMODE  FROM T_WITHDRAW_LEECHDOM A,T_STOCK_UNIT B,T_OFFICE C
                                  WHERE A.DEPARTMENTID = C.OFFICEID AND A.DEPARTMENTID = :OFFICEID"
                           + "  AND A.WITHDRAWUNITID = B.STOCKUNITID AND WITHDRAWSTATE=1  UNION ALL " +
                                  " SELECT  WITHDRAWNO, WITHDRAWDATE,C.OFFICE  TUIHUO,B.OFFICE  TUIHAI,WITHDRAWMODE  FROM T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C  WHERE A.DEPARTMENTID = C.OFFICEID AND A.WITHDRAWUNITID = :OFFICEID"
                           + "  AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE=1  ) T " +
                                  " ORDER BY TUIHAI,WITHDRAWDATE DESC ";
                }
                else if (dsOffice.Tables["T_OFFICE"].Rows[0]["OFFICETYPE"].ToString().Equals("二级库"))
                {
                    // For a 二级库, both branches name the other side from T_OFFICE. UNION ALL keeps
                    // a slip twice when the office is both its department and its return unit.
                    strSql1 = @" SELECT  WITHDRAWNO, WITHDRAWDATE,TUIHUO,TUIHAI,WITHDRAWMODE  FROM  
                               (  SELECT  WITHDRAWNO, WITHDRAWDATE,C.OFFICE  TUIHUO,B.OFFICE  TUIHAI,WITHDRAWMODE  FROM T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C
                                  WHERE A.DEPARTMENTID = C.OFFICEID AND A.DEPARTMENTID = :OFFICEID"
                            + "  AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE=1  UNION ALL " +
                                  " SELECT  WITHDRAWNO, WITHDRAWDATE,C.OFFICE  TUIHUO,B.OFFICE  TUIHAI,WITHDRAWMODE  FROM T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C  WHERE A.DEPARTMENTID = C.OFFICEID AND A.WITHDRAWUNITID = :OFFICEID"
                            + "  AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE=1  ) T " +
                                  " ORDER BY TUIHAI,WITHDRAWDATE DESC ";
                }
                else
                {
                    // Other office types get only the approved slips they raised as department,
                    // with the return unit named from T_OFFICE and newest date first.
                    strSql1 = @"SELECT  WITHDRAWNO, WITHDRAWDATE,c.office  tuihuo,b.OFFICE  tuihai,WITHDRAWMODE  FROM T_WITHDRAW_LEECHDOM a,T_OFFICE b,T_OFFICE c
                            WHERE a.DEPARTMENTID = c.officeid  and a.DEPARTMENTID = :OFFICEID"
                            + "  and a.WITHDRAWUNITID = b.OFFICEID and WITHDRAWSTATE=1  ORDER BY WITHDRAWDATE  DESC";
                }

                this.data.ExecuteDataset(strSql, ds, "T_WITHDRAW_LEECHDOM");
                this.data.ExecuteDataset(strSql1, param, ds, "T_WITHDRAW_LEECHDOM1");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询当前操作员关联的科室的退药单
        /// </summary>
        /// <param name="operatorID">操作员ID</param>
        /// <returns></returns>
        public DataSet FindWithDrawInfoByOperatorAttachOffice(string operatorID)
        {
            try
            {
                string strSql = string.Empty;
                // T_OFFICEATTACH links the operator to office ids. The UNION also removes the
                // repeated rows that come from an operator attached to the same office more than
                // once, and the combined rows are ordered by WITHDRAWTIME, newest first.
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                // The operator sees 库房退货 slips through the department they are attached to, and
                // other modes through the return unit they are attached to, limited to unapproved
                // slips that have 医材 lines.
                strSql = "SELECT A.WITHDRAWMODE,A.WITHDRAWNO, WITHDRAWDATE,WITHDRAWTIME,C.OFFICE AS DEPARTMENT,B.UNITNAME AS WITHDRAWUNIT,DEPARTMENTID,WITHDRAWUNITID  " +
              " FROM T_WITHDRAW_LEECHDOM A,T_STOCK_UNIT B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC,T_LISTWITH_LEECHDOM TL,T_OFFICEATTACH as th " +
              " WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID " +
              " AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE ='库房退货' " +
              " AND A.WITHDRAWUNITID = B.STOCKUNITID AND WITHDRAWSTATE = 0 AND A.DEPARTMENTID = TH.OFFICEID AND TH.OPERATORID = :OPERATORID " +
              " UNION " +
              " SELECT  A.WITHDRAWMODE, A.WITHDRAWNO, WITHDRAWDATE,WITHDRAWTIME,C.OFFICE AS DEPARTMENT,B.OFFICE AS WITHDRAWUNIT,DEPARTMENTID,WITHDRAWUNITID FROM T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC,T_LISTWITH_LEECHDOM TL,T_OFFICEATTACH as th" +
              " WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID " +
              " AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE <>'库房退货' " +
              " AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE = 0 AND A.WITHDRAWUNITID = TH.OFFICEID AND TH.OPERATORID = :OPERATORID ORDER BY WITHDRAWTIME DESC";
                param.Add("@OPERATORID", operatorID);

                data.ExecuteDataset(strSql, param, ds, "T_WITHDRAW_LEECHDOM");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询退药单号、退药日期、申请部门、退药部门
        /// </summary>
        public DataSet FindAuditWithDrawInfo(string operatorID)
        {
            try
            {
                string strSql = string.Empty;
                string strSql1 = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                strSql = @"SELECT   A.WITHDRAWMODE,A.WITHDRAWNO, WITHDRAWDATE,WITHDRAWTIME,C.OFFICE AS DEPARTMENT,B.UNITNAME AS WITHDRAWUNIT,DEPARTMENTID,WITHDRAWUNITID  FROM 
                                 T_WITHDRAW_LEECHDOM A,T_STOCK_UNIT B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC, T_LISTWITH_LEECHDOM TL,T_OFFICEATTACH as th
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID 
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE ='库房退货' 
                                     AND A.WITHDRAWUNITID = B.STOCKUNITID AND WITHDRAWSTATE = 1 AND A.DEPARTMENTID = TH.OFFICEID AND TH.OPERATORID = :OPERATORID
                                UNION 
                                     SELECT  A.WITHDRAWMODE, A.WITHDRAWNO, WITHDRAWDATE,WITHDRAWTIME,C.OFFICE AS DEPARTMENT,B.OFFICE AS WITHDRAWUNIT,DEPARTMENTID,WITHDRAWUNITID FROM 
                                 T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC,T_LISTWITH_LEECHDOM TL,T_OFFICEATTACH as th 
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID 
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE <>'库房退货' 
                                     AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE = 1 AND A.WITHDRAWUNITID = TH.OFFICEID AND TH.OPERATORID = :OPERATORID
                            ORDER BY WITHDRAWTIME  DESC";

                // The second table holds the operator's unapproved slips, and the first holds the
                // approved ones, under the same rules.
                strSql1 = @"SELECT   A.WITHDRAWMODE,A.WITHDRAWNO, WITHDRAWDATE,WITHDRAWTIME,C.OFFICE AS DEPARTMENT,B.UNITNAME AS WITHDRAWUNIT,DEPARTMENTID,WITHDRAWUNITID  FROM 
                                 T_WITHDRAW_LEECHDOM A,T_STOCK_UNIT B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC, T_LISTWITH_LEECHDOM TL,T_OFFICEATTACH as th
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID 
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE ='库房退货' 
                                     AND A.WITHDRAWUNITID = B.STOCKUNITID AND WITHDRAWSTATE = 0 AND A.DEPARTMENTID = TH.OFFICEID AND TH.OPERATORID = :OPERATORID
                                UNION 
                                     SELECT  A.WITHDRAWMODE, A.WITHDRAWNO, WITHDRAWDATE,WITHDRAWTIME,C.OFFICE AS DEPARTMENT,B.OFFICE AS WITHDRAWUNIT,DEPARTMENTID,WITHDRAWUNITID FROM 
                                 T_WITHDRAW_LEECHDOM A,T_OFFICE B,T_OFFICE C,T_Codex_Detail TD,T_Codex TC,T_LISTWITH_LEECHDOM TL,T_OFFICEATTACH as th 
                                     WHERE A.WITHDRAWNO = TL.WITHDRAWNO AND A.DEPARTMENTID = C.OFFICEID 
                                     AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS= '医材' AND A.WITHDRAWMODE <>'库房退货' 
                                     AND A.WITHDRAWUNITID = B.OFFICEID AND WITHDRAWSTATE = 0 AND A.WITHDRAWUNITID = TH.OFFICEID AND TH.OPERATORID = :OPERATORID
                            ORDER BY WITHDRAWTIME  DESC";

                param.Add(":OPERATORID", operatorID);

                // Both statements share one parameter collection, and their results go into one
                // DataSet: approved slips under T_WITHDRAW_LEECHDOM and unapproved slips under
                // T_WITHDRAW_LEECHDOM1.
                data.ExecuteDataset(strSql, param,ds, "T_WITHDRAW_LEECHDOM");

                data.ExecuteDataset(strSql1, param,ds, "T_WITHDRAW_LEECHDOM1");

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据退药单中药品的条形码取出退药信息
        /// </summary>
        /// <param name="barcode">当前录入的条形码</param>
        /// <returns>返回退药药品的结果集</returns>
        public DataSet GetWITHDRAWByBarCode(string barcode)
        {
            try
            {
                DataSet dsResult = new DataSet();
                // The barcode is matched on PLCODE of the storeroom inbound lines. The join to
                // inbound and outbound lines is by batch, so one slip can be returned once for
                // each matching inbound and outbound row.
                string strSql = " select WITHDRAWMODE,DEPARTMENTID,WITHDRAWDATE,OPERTSPRINCIPAL,WITHDRAWUNITID,WITHDRAWCAUSE from  " +
                    "T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM, T_INLIST_STOREROOM,T_OUTLIST_STOREROOM " +
                    "where T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO " + 
                    " and T_LISTWITH_LEECHDOM.BATCHSERIAL=T_INLIST_STOREROOM.BATCHSERIAL " + 
                    " and T_OUTLIST_STOREROOM.LEECHDOMNO=T_INLIST_STOREROOM.LEECHDOMNO and T_OUTLIST_STOREROOM.BATCHSERIAL=T_INLIST_STOREROOM.BATCHSERIAL " + 
                    " and T_INLIST_STOREROOM.PLCODE=@BARCODE";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@BARCODE", barcode);
                // Only header fields are selected, so repeated batch matches show as identical
                // rows. A barcode with no match gives an empty result rather than an exception.
                data.ExecuteDataset(strSql, param, dsResult);
                return dsResult;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

    }
}
