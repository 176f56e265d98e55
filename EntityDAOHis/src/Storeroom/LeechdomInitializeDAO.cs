/*
 * Stores, reads and summarises drug initialization records in T_LEECHDOM_INITIALIZE, and seeds the
 * stock tables from those records. The constructor builds four proxies that all share one
 * IDataAccess, and every query and write here goes through that object. AddDrugStorage and
 * AddTwoStorage first find a batch serial for each source row with GetBatchSerial. When none
 * exists, they create a zero-amount T_MEDIC_STORAGE row through FillMedicStorageData. They then
 * write the serial back into the caller's row before building the stock rows they insert.
 * UpdataStorageMidst adds each record's opening quantity and money into a per-day business-midst
 * row, and most methods rethrow any failure wrapped in LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// 中药初始化DAO
	/// </summary>
	public class LeechdomInitializeDAO:Sylatro.Framework.IEntityDAO
	{

		#region 字段
		/// <summary>
		/// Writes zero-amount T_MEDIC_STORAGE rows when GetBatchSerial finds no batch serial for a
		/// drug and storeroom.
		/// </summary>
		private MedicStorageProxy proxy = null;
		/// <summary>
		/// Inserts the rows built by FillTwoMedPlusStorageData in AddTwoStorage.
		/// </summary>
		private TwoStorageProxy twoStorageProxy = null;
		/// <summary>
		/// Receives the same ListDrugstorageData that LDSProxy inserts, so both tables get
		/// identical rows.
		/// </summary>
		private CountDrugstoreProxy CDSProxy = null;
		private ListDrugStorageProxy LDSProxy = null;
		/// <summary>
		/// Shared by all queries here and passed to every proxy and helper DAO, so they all work
		/// through one data-access object.
		/// </summary>
		private Sylatro.Data.IDataAccess data = null;
		#endregion 

		#region 构造
		/// <summary>
		/// Leaves data and all four proxies null, and every method below uses one of them, so an
		/// instance built this way must not be used for database work.
		/// </summary>
		public LeechdomInitializeDAO()
		{

		}
		/// <summary>
		/// All proxies are created from the given data-access object here, so this constructor must
		/// be used before any insert, query or stock method.
		/// </summary>
		public LeechdomInitializeDAO(Sylatro.Data.IDataAccess data)
		{
            this.data = data;
            proxy =new MedicStorageProxy(data);
			twoStorageProxy =new TwoStorageProxy(data);
			CDSProxy = new CountDrugstoreProxy(data);
			LDSProxy = new ListDrugStorageProxy(data);
		}
		#endregion

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the T_LEECHDOM_INITIALIZE table in the given DataSet, whatever its
		/// row state, one statement per row.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is built once and reused for every row, because the statement and
				// its parameter mapping do not change between rows.
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "INSERT INTO T_LEECHDOM_INITIALIZE (INITIALIZENO,DRUGSTOREID,STOREROOMID,LEECHDOMNO,BATCHNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,AMOUNT,MONEY,OPERATOR,OPERATETIME,VALIDITYDATE,OUTFACTORYDATE) values (:INITIALIZENO,:DRUGSTOREID,:STOREROOMID,:LEECHDOMNO,:BATCHNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:AMOUNT,:MONEY,:OPERATOR,:OPERATETIME,:VALIDITYDATE,:OUTFACTORYDATE)";
				// Each ParamField pairs a statement placeholder with the same-named column of the
				// row passed to ExecuteNonQuery, so the DataSet table must carry all fifteen
				// columns.
				ss.ParamFields = new ParamField[15]
				{
					new ParamField(":INITIALIZENO", "INITIALIZENO"),
					new ParamField(":DRUGSTOREID", "DRUGSTOREID"),
					new ParamField(":STOREROOMID", "STOREROOMID"),
					new ParamField(":LEECHDOMNO", "LEECHDOMNO"),
					new ParamField(":BATCHNO", "BATCHNO"),
					new ParamField(":BATCHSERIAL", "BATCHSERIAL"),
					new ParamField(":BUYPRICE", "BUYPRICE"),
					new ParamField(":WHOLESALEPRICE", "WHOLESALEPRICE"),
					new ParamField(":RETAILPRICE", "RETAILPRICE"),
					new ParamField(":AMOUNT", "AMOUNT"),
					new ParamField(":MONEY", "MONEY"),
					new ParamField(":OPERATOR", "OPERATOR"),
					new ParamField(":OPERATETIME", "OPERATETIME"),
					new ParamField(":VALIDITYDATE", "VALIDITYDATE"),
					new ParamField(":OUTFACTORYDATE", "OUTFACTORYDATE")
				};

				// The table is looked up by name, so a DataSet without a T_LEECHDOM_INITIALIZE
				// table fails here and surfaces as a LogonException.
				foreach (DataRow dr in entityData.Tables["T_LEECHDOM_INITIALIZE"].Rows)
				{
					int result = data.ExecuteNonQuery(dr, ss);
					// Zero affected rows is treated as failure and stops the loop at this row.
					if (result==0)
					{
						throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
					}
				}
			}
			catch (Exception ex)
			{
				// Catches the failure thrown just above as well as any data-layer error, so
				// callers always receive a LogonException with the original as its inner
				// exception.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);				
			}			
		}

		/// <summary>
		/// Applies only pending changes: added rows become INSERTs, deleted rows DELETEs by
		/// INITIALIZENO, and modified rows UPDATEs of every column except the key.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows, so the
				// row-state changes made below do not touch the caller's DataSet.
				foreach (DataRow dr in entityData.GetChanges().Tables["T_LEECHDOM_INITIALIZE"].Rows)
				{
					// Each case sets both SqlString and ParamFields before executing, so one row's
					// statement never carries over to the next row through the shared SqlStruct.
					switch (dr.RowState)
					{
						// New rows use the same fifteen-column INSERT as insertEntity.
						case DataRowState.Added:
							ss.SqlString = "INSERT INTO T_LEECHDOM_INITIALIZE (INITIALIZENO,DRUGSTOREID,STOREROOMID,LEECHDOMNO,BATCHNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,AMOUNT,MONEY,OPERATOR,OPERATETIME,VALIDITYDATE,OUTFACTORYDATE) values (:INITIALIZENO,:DRUGSTOREID,:STOREROOMID,:LEECHDOMNO,:BATCHNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:AMOUNT,:MONEY,:OPERATOR,:OPERATETIME,:VALIDITYDATE,:OUTFACTORYDATE)";
							ss.ParamFields =  new ParamField[15]
							{
								new ParamField(":INITIALIZENO", "INITIALIZENO"),
								new ParamField(":DRUGSTOREID", "DRUGSTOREID"),
								new ParamField(":STOREROOMID", "STOREROOMID"),
								new ParamField(":LEECHDOMNO", "LEECHDOMNO"),
								new ParamField(":BATCHNO", "BATCHNO"),
								new ParamField(":BATCHSERIAL", "BATCHSERIAL"),
								new ParamField(":BUYPRICE", "BUYPRICE"),
								new ParamField(":WHOLESALEPRICE", "WHOLESALEPRICE"),
								new ParamField(":RETAILPRICE", "RETAILPRICE"),
								new ParamField(":AMOUNT", "AMOUNT"),
								new ParamField(":MONEY", "MONEY"),
								new ParamField(":OPERATOR", "OPERATOR"),
								new ParamField(":OPERATETIME", "OPERATETIME"),
								new ParamField(":VALIDITYDATE", "VALIDITYDATE"),
								new ParamField(":OUTFACTORYDATE", "OUTFACTORYDATE")
							};

							int iCntInsert = data.ExecuteNonQuery(dr, ss);
							if (iCntInsert==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
							}
							break;


						// A deleted row needs only its key, so the statement binds a single
						// parameter.
						case DataRowState.Deleted:
							ss.SqlString = "DELETE FROM T_LEECHDOM_INITIALIZE WHERE INITIALIZENO=:INITIALIZENO";
							ss.ParamFields = new ParamField[1]
							{
								new ParamField(":INITIALIZENO", "INITIALIZENO")
							};
							// A deleted row's current values cannot be read, so RejectChanges
							// restores its values on this copy and lets INITIALIZENO be bound.
							dr.RejectChanges();
							int iCntDelete = data.ExecuteNonQuery(dr, ss);
							if (iCntDelete==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
							}
							break;

						// INITIALIZENO appears only in the WHERE clause, so the key of an existing
						// record cannot be changed through this path.
						case DataRowState.Modified:
							ss.SqlString = "UPDATE T_LEECHDOM_INITIALIZE SET DRUGSTOREID=:DRUGSTOREID,STOREROOMID=:STOREROOMID,LEECHDOMNO=:LEECHDOMNO,BATCHNO=:BATCHNO,BATCHSERIAL=:BATCHSERIAL,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,OPERATOR=:OPERATOR,OPERATETIME=:OPERATETIME,VALIDITYDATE = :VALIDITYDATE,OUTFACTORYDATE = :OUTFACTORYDATE WHERE INITIALIZENO=:INITIALIZENO";
							ss.ParamFields = new ParamField[] {new ParamField(":DRUGSTOREID", "DRUGSTOREID"),
															   new ParamField(":STOREROOMID", "STOREROOMID"),
															   new ParamField(":LEECHDOMNO", "LEECHDOMNO"),
															   new ParamField(":BATCHNO", "BATCHNO"),
															   new ParamField(":BATCHSERIAL", "BATCHSERIAL"),
															   new ParamField(":BUYPRICE", "BUYPRICE"),
															   new ParamField(":WHOLESALEPRICE", "WHOLESALEPRICE"),
															   new ParamField(":RETAILPRICE", "RETAILPRICE"),
															   new ParamField(":AMOUNT", "AMOUNT"),
															   new ParamField(":MONEY", "MONEY"),
															   new ParamField(":OPERATOR", "OPERATOR"),
															   new ParamField(":OPERATETIME", "OPERATETIME"),
															   new ParamField(":INITIALIZENO", "INITIALIZENO"),
															   new ParamField(":VALIDITYDATE", "VALIDITYDATE"),
															   new ParamField(":OUTFACTORYDATE", "OUTFACTORYDATE"),
															  };
							// An UPDATE that matches no row, for example because the record was
							// removed meanwhile, counts as failure.
							int iCntUpdate = data.ExecuteNonQuery(dr, ss);
							if (iCntUpdate==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
							}
							break;
						// Any other row state is skipped without a statement.
						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Deletes by INITIALIZENO every row in the T_LEECHDOM_INITIALIZE table, reading the key
		/// from each row's current values.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "DELETE T_LEECHDOM_INITIALIZE WHERE INITIALIZENO=:INITIALIZENO";
				ss.ParamFields = new ParamField[1]
				{
					new ParamField(":INITIALIZENO", "INITIALIZENO")
				};

				// Unlike updateEntity, this loop ignores row state, so rows marked Deleted in the
				// DataSet would have no current INITIALIZENO to bind.
				foreach (DataRow dr in entityData.Tables["T_LEECHDOM_INITIALIZE"].Rows)
				{
					int result = data.ExecuteNonQuery(dr, ss);
					if (result==0)
					{
						// Zero deleted rows stops the loop, and the exception is rewrapped by the
						// catch below.
						throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
					}
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);				
			}
		}

		/// <summary>
		/// Loads one initialization record by its number, joined to drug-catalogue and office data,
		/// into a typed LeechdomInitializeData.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql = "";
                QueryParameterCollection param;
				EntityData.His.Storeroom.LeechdomInitializeData myDataSet = new EntityData.His.Storeroom.LeechdomInitializeData();
				// The inner select joins T_CODEX to T_CODEX_DETAIL and renames LEECHDOMDETAILNO to
				// LEECHDOMNO and TRADENAME to LEECHDOMNAME. The initialization record's LEECHDOMNO
				// therefore matches a detail number, and the alias T_CODEX refers to this joined
				// set.
				strSql = @" SELECT T_LEECHDOM_INITIALIZE.INITIALIZENO,
					T_LEECHDOM_INITIALIZE.DRUGSTOREID,
					T_LEECHDOM_INITIALIZE.STOREROOMID,
					T_LEECHDOM_INITIALIZE.LEECHDOMNO,
					T_LEECHDOM_INITIALIZE.BATCHNO,
					T_LEECHDOM_INITIALIZE.BATCHSERIAL,
					T_LEECHDOM_INITIALIZE.BUYPRICE,
					T_LEECHDOM_INITIALIZE.WHOLESALEPRICE,
					T_LEECHDOM_INITIALIZE.RETAILPRICE,
					T_LEECHDOM_INITIALIZE.AMOUNT,
					T_LEECHDOM_INITIALIZE.MONEY,
					T_LEECHDOM_INITIALIZE.OPERATOR, 
					T_CODEX.LEECHDOMNAME, 
					T_CODEX.CURRENCYNAME ,
					T_CODEX.PRODUCTAREA ,
					T_CODEX.SPECS,
					T_CODEX.PACK,
					T_CODEX.UNIT,
					T_CODEX.CHANGERATIO,
					T_CODEX.LEECHDOMCLASS,
					T_LEECHDOM_INITIALIZE.OPERATETIME,
					T_OFFICE.OFFICE AS DRUGSTORE 
					from T_LEECHDOM_INITIALIZE, 
					(
						select CURRENCYNAME,
						LEECHDOMCHEMNAME, 
						STROKENO,
						LEECHDOMCLASS,
						LEECHDOMUSE,
						RECIPEHEADSHIP,
						DOSAGETYPE,
						TOXICITY,
						SHARE,
						EXPLAIN,
						ARCHIVESTIME,
						STOPTIME,
						LEECHDOMALIAS,
						CHARACTER, 
						FUNCTIONSORT,
						DRUGTRUTHACTION,
						FITDISEASE,
						TABU,
						ADVERT,
						RECIPROCITY,
						BADNESSFEEDBACK,
						STORAGE,
						LEECHDOMDETAILNO as LEECHDOMNO,
						SPECS,
						PACK,
						UNIT,
						DOSAGEUNIT,
						CHANGERATIO,
						BARCODE,
						GMP,
						PRODUCTAREA,
						RATIFYNO,
						REGISTERBRAND,
						OUTPATIENTUNIT,
						INHOSPITALUNIT,
						WORTH,
						SOURCE,
						BUYPRICE,
						MEDICARETYPE,
						BID,
						RATIO,
						WHOLESALEPRICE,
						USAGEDOSAGE,
						ENHANCERATIO,
						RETAILPRICE, 
						BATCHCALCULATE,
						TRADENAME as LEECHDOMNAME,
						T_CODEX_DETAIL.SPELLNO, 
						T_CODEX_DETAIL.ALIASNO, 
						T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO 
						FROM T_CODEX,T_CODEX_DETAIL 
						where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
					) as T_CODEX,T_OFFICE
					WHERE INITIALIZENO=:INITIALIZENO
					AND T_LEECHDOM_INITIALIZE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_LEECHDOM_INITIALIZE.DRUGSTOREID=T_OFFICE.OFFICEID ";
                
				// The joins are inner joins in the WHERE clause, so a record whose drug or
				// drugstore has no matching catalogue or office row comes back empty.
				param = new QueryParameterCollection(1);
				param.Add(":INITIALIZENO", strKeyValue);

				// Results go into the typed set's T_LEECHDOM_INITIALIZE table, which also receives
				// the catalogue columns and the office name aliased as DRUGSTORE.
				this.data.ExecuteDataset(strSql, param, myDataSet, "T_LEECHDOM_INITIALIZE");
				return myDataSet;
				
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);				
			}
		}

		/// <summary>
		/// Same lookup as the single-key overload, but without the T_OFFICE join, so the result has
		/// no DRUGSTORE column.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql = "";
				QueryParameterCollection param;
				EntityData.His.Storeroom.LeechdomInitializeData myDataSet = new EntityData.His.Storeroom.LeechdomInitializeData();
				strSql = @"SELECT T_LEECHDOM_INITIALIZE.INITIALIZENO,
					T_LEECHDOM_INITIALIZE.DRUGSTOREID,
					T_LEECHDOM_INITIALIZE.STOREROOMID,
					T_LEECHDOM_INITIALIZE.LEECHDOMNO,
					T_LEECHDOM_INITIALIZE.BATCHNO,
					T_LEECHDOM_INITIALIZE.BATCHSERIAL,
					T_LEECHDOM_INITIALIZE.BUYPRICE,
					T_LEECHDOM_INITIALIZE.WHOLESALEPRICE,
					T_LEECHDOM_INITIALIZE.RETAILPRICE,
					T_LEECHDOM_INITIALIZE.AMOUNT,
					T_LEECHDOM_INITIALIZE.MONEY,
					T_LEECHDOM_INITIALIZE.OPERATOR,
					T_CODEX.LEECHDOMNAME, 
					T_CODEX.CURRENCYNAME ,
					T_CODEX.PRODUCTAREA ,
					T_CODEX.SPECS,
					T_CODEX.PACK,
					T_CODEX.UNIT,
					T_CODEX.CHANGERATIO,
					T_CODEX.LEECHDOMCLASS,
					T_LEECHDOM_INITIALIZE.OPERATETIME
					from T_LEECHDOM_INITIALIZE, 
					(
						select CURRENCYNAME,
						LEECHDOMCHEMNAME, 
						STROKENO,
						LEECHDOMCLASS,
						LEECHDOMUSE,
						RECIPEHEADSHIP,
						DOSAGETYPE,
						TOXICITY,
						SHARE,
						EXPLAIN,
						ARCHIVESTIME,
						STOPTIME,
						LEECHDOMALIAS,
						CHARACTER, 
						FUNCTIONSORT,
						DRUGTRUTHACTION,
						FITDISEASE,
						TABU,
						ADVERT,
						RECIPROCITY,
						BADNESSFEEDBACK,
						STORAGE,
						LEECHDOMDETAILNO as LEECHDOMNO,
						SPECS,
						PACK,
						UNIT,
						DOSAGEUNIT,
						CHANGERATIO,
						BARCODE,
						GMP,
						PRODUCTAREA,
						RATIFYNO,
						REGISTERBRAND,
						OUTPATIENTUNIT,
						INHOSPITALUNIT,
						WORTH,
						SOURCE,
						BUYPRICE,
						MEDICARETYPE,
						BID,
						RATIO,
						WHOLESALEPRICE,
						USAGEDOSAGE,
						ENHANCERATIO,
						RETAILPRICE, 
						BATCHCALCULATE,
						TRADENAME as LEECHDOMNAME,
						T_CODEX_DETAIL.SPELLNO, 
						T_CODEX_DETAIL.ALIASNO, 
						T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO 
						FROM T_CODEX,T_CODEX_DETAIL 
						where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
					) as T_CODEX 
					WHERE INITIALIZENO=:INITIALIZENO
					AND T_LEECHDOM_INITIALIZE.LEECHDOMNO=T_CODEX.LEECHDOMNO";

				param = new QueryParameterCollection(1);
				// Only the first element is used as the key; an empty list throws here and is
				// wrapped in LogonException.
				param.Add(":INITIALIZENO", KeyValue[0]);

				this.data.ExecuteDataset(strSql, param, myDataSet, "T_LEECHDOM_INITIALIZE");
				return myDataSet;
				
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);				
			}
		}
		#endregion

        #region IEntityDAO 成员
        /// <summary>
        /// Lists every initialization record of one drugstore with catalogue details, newest
        /// initialization number first.
        /// </summary>
        public DataSet FindByDrugstoreID(string DrugstoreID)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection param;
                EntityData.His.Storeroom.LeechdomInitializeData myDataSet = new EntityData.His.Storeroom.LeechdomInitializeData();
                // Unlike the key lookups, this selects VALIDITYDATE, OUTFACTORYDATE, LEECHDOMALIAS
                // and DOSAGETYPE, and it includes CHANGERATIO, which UpdataStorageMidst needs from
                // its input rows.
                strSql = @"SELECT T_LEECHDOM_INITIALIZE.INITIALIZENO,
					
					T_LEECHDOM_INITIALIZE.DRUGSTOREID,
					T_LEECHDOM_INITIALIZE.STOREROOMID,
                    T_LEECHDOM_INITIALIZE.LEECHDOMNO,
					T_LEECHDOM_INITIALIZE.BATCHNO,
					T_LEECHDOM_INITIALIZE.BATCHSERIAL,
					T_LEECHDOM_INITIALIZE.BUYPRICE,
					T_LEECHDOM_INITIALIZE.WHOLESALEPRICE,
					 T_LEECHDOM_INITIALIZE.RETAILPRICE,
					T_LEECHDOM_INITIALIZE.AMOUNT,
					T_LEECHDOM_INITIALIZE.MONEY,
					T_LEECHDOM_INITIALIZE.OPERATOR,VALIDITYDATE,OUTFACTORYDATE,
					T_CODEX.LEECHDOMNAME,
					T_CODEX.CURRENCYNAME,
					T_CODEX.PRODUCTAREA ,
					T_CODEX.SPECS,
					T_CODEX.PACK,T_CODEX.UNIT,
					T_CODEX.CHANGERATIO,
					T_CODEX.LEECHDOMCLASS,
					T_LEECHDOM_INITIALIZE.OPERATETIME,
					 T_OFFICE.OFFICE AS DRUGSTORE,
					T_CODEX.LEECHDOMALIAS,
					T_CODEX.DOSAGETYPE from T_LEECHDOM_INITIALIZE, 
					(
						select CURRENCYNAME, 
						LEECHDOMCHEMNAME, 
						STROKENO,
						LEECHDOMCLASS,
						LEECHDOMUSE,
						RECIPEHEADSHIP,
						DOSAGETYPE,
						TOXICITY,
						EXPLAIN,
						ARCHIVESTIME,
						STOPTIME,
						LEECHDOMALIAS,
						CHARACTER, 
						FUNCTIONSORT,
						DRUGTRUTHACTION,
						FITDISEASE,
						TABU,
						ADVERT,
						RECIPROCITY,
						BADNESSFEEDBACK,
						STORAGE,
						LEECHDOMDETAILNO as LEECHDOMNO,
						SPECS,
						PACK,
						UNIT,
						DOSAGEUNIT,
						CHANGERATIO,
						BARCODE,
						GMP,
						PRODUCTAREA,
						RATIFYNO,
						REGISTERBRAND,
						OUTPATIENTUNIT,
						INHOSPITALUNIT,
						WORTH,
						SOURCE,
						BUYPRICE,
						MEDICARETYPE,
						BID,
						RATIO,
						WHOLESALEPRICE,
						USAGEDOSAGE,
						ENHANCERATIO,
						RETAILPRICE, 
						BATCHCALCULATE,
						TRADENAME as LEECHDOMNAME,
						T_CODEX_DETAIL.SPELLNO, 
						T_CODEX_DETAIL.ALIASNO, 
						T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO 
						FROM T_CODEX ,T_CODEX_DETAIL 
						where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
					) T_CODEX 
					 ,T_OFFICE
					WHERE DRUGSTOREID=:DRUGSTOREID
					AND T_LEECHDOM_INITIALIZE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_LEECHDOM_INITIALIZE.DRUGSTOREID=T_OFFICE.OFFICEID ORDER BY INITIALIZENO DESC";
                
                param = new QueryParameterCollection(1);
                param.Add(":DRUGSTOREID", DrugstoreID);

                // The drugstore id is bound as a parameter, not concatenated into the SQL text.
                this.data.ExecuteDataset(strSql, param, myDataSet, "T_LEECHDOM_INITIALIZE");
                return myDataSet;

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
       
        }

        #endregion



        #region 药兰库存的Add方法重载
        /// <summary>
        /// 添加药品库管的库存
        /// </summary>
        /// <param name="entityData"></param>
        public void AddDrugStorage(DataSet entityData)
        {
            // FillLDStoragePlusData must run before the inserts: it resolves or creates a batch
            // serial for each source row and writes it back into the caller's rows.
            EntityData.His.Storeroom.ListDrugstorageData tmpDataSet = (EntityData.His.Storeroom.ListDrugstorageData)FillLDStoragePlusData(entityData);
            // The same DataSet goes to both proxies, so each target table receives the same rows
            // in the same order.
            LDSProxy.insertEntity(tmpDataSet);
            CDSProxy.insertEntity(tmpDataSet);
        }

        /// <summary>
        /// 填充药品库存需要的数据
        /// </summary>
        /// <param name="entityData">源数据</param>
        /// <returns>药品入库限表需要的数据</returns>
        private DataSet FillLDStoragePlusData(DataSet entityData)
        {
            // Holds the serial for the current row, either found by GetBatchSerial or taken from
            // the newly created T_MEDIC_STORAGE row.
            string batchSerial = "";
            DataRow myRow = null;
            try
            {
                // FindStockunitIdByInit takes no per-row input, so every built row gets a value
                // from the same lookup.
                EntityDAO.His.Common.StockUnitDAO myDAO = new EntityDAO.His.Common.StockUnitDAO(this.data);
                EntityData.His.Storeroom.ListDrugstorageData ListDrugstorageInfoTmp = new EntityData.His.Storeroom.ListDrugstorageData();


                // Only the first table of the source DataSet is read, so callers must put the
                // initialization rows there with LEECHDOMNO, STOREROOMID, BATCHNO, prices, AMOUNT,
                // VALIDITYDATE and DRUGSTOREID columns.
                foreach (DataRow tmpRow in entityData.Tables[0].Rows)
                {
                    //在T_MEDIC_STORAGE查询出批号，如果没有，就插入一条，返回插入的批号
                    batchSerial = GetBatchSerial(tmpRow["LEECHDOMNO"].ToString().Trim(), tmpRow["STOREROOMID"].ToString().Trim());
                    // "-1" is the sentinel GetBatchSerial returns when T_MEDIC_STORAGE has no row
                    // for this drug and storeroom.
                    if (batchSerial == "-1")
                    {
                        // Clone copies only the schema, and ImportRow adds this one row, so
                        // FillMedicStorageData builds exactly one storage row for the missing
                        // drug.
                        DataSet rowSet = entityData.Clone();
                        rowSet.Tables[0].ImportRow(tmpRow);
                        // That storage row carries the source row's BATCHSERIAL and AMOUNT 0, so
                        // it records the batch without adding quantity.
                        EntityData.His.Storeroom.MedicStorageData myStorageMedicInfoTmp = (EntityData.His.Storeroom.MedicStorageData)FillMedicStorageData(rowSet);
                        proxy.insertEntity(myStorageMedicInfoTmp);
                        // The serial is read back from the row handed to proxy.insertEntity, so it
                        // is the value the storage row was inserted with.
                        batchSerial = myStorageMedicInfoTmp.Tables[0].Rows[0]["BATCHSERIAL"].ToString().Trim();
                    }

                    //修改T_LEECHDOM_INITIALIZE批号信息
                    tmpRow.BeginEdit();
                    // Writing the serial into the source row changes the caller's DataSet, so a
                    // later save of these rows carries the same serial as the stock rows.
                    tmpRow["BATCHSERIAL"] = batchSerial;
                    tmpRow.EndEdit();


                    // Each source row yields exactly one stock row, copied column by column after
                    // the serial is settled.
                    myRow = ListDrugstorageInfoTmp.Tables[0].NewRow();
                    myRow["LEECHDOMNO"] = tmpRow["LEECHDOMNO"];
                    myRow["BATCHSERIAL"] = tmpRow["BATCHSERIAL"];
                    myRow["DRUGSTOREID"] = tmpRow["DRUGSTOREID"];
                    myRow["BATCHNO"] = tmpRow["BATCHNO"];
                    myRow["BUYPRICE"] = tmpRow["BUYPRICE"];
                    myRow["WHOLESALEPRICE"] = tmpRow["WHOLESALEPRICE"];
                    myRow["AMOUNT"] = tmpRow["AMOUNT"];
                    myRow["STOCKUNITID"] = myDAO.FindStockunitIdByInit();
                    // VALIDITY is taken from the source VALIDITYDATE; PUTPLACE and BANSELL start
                    // as empty strings.
                    myRow["VALIDITY"] = tmpRow["VALIDITYDATE"];
                    myRow["PUTPLACE"] = "";
                    myRow["BANSELL"] = "";
                    ListDrugstorageInfoTmp.Tables[0].Rows.Add(myRow);
                }

                return ListDrugstorageInfoTmp;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        #endregion


        #region 药房库存的Add方法重载
        /// <summary>
        /// 添加药房库存
        /// </summary>
        /// <param name="entityData"></param>
        public void AddTwoStorage(DataSet entityData)
        {
            // Same flow as AddDrugStorage, but the built rows go only into the two-storage table.
            EntityData.His.Storeroom.TwoStorageData tmpDataSet = (EntityData.His.Storeroom.TwoStorageData)FillTwoMedPlusStorageData(entityData);
            twoStorageProxy.insertEntity(tmpDataSet);
        }

        /// <summary>
        /// 填充药房库存需要的数据
        /// </summary>
        /// <param name="entityData">源数据</param>
        /// <returns>药房库存需要的数据</returns>
        private DataSet FillTwoMedPlusStorageData(DataSet entityData)
        {
            // Same per-row sequence as FillLDStoragePlusData: resolve or create the serial, write
            // it back into the source row, then build one target row.
            string batchSerial = "";
            try
            {
                EntityDAO.His.Common.StockUnitDAO myDataAccess = new EntityDAO.His.Common.StockUnitDAO(this.data);
                EntityData.His.Storeroom.TwoStorageData TwoStorageDataTmp = new EntityData.His.Storeroom.TwoStorageData();
                // Reads the first table of the source DataSet, so it needs the same input columns
                // as FillLDStoragePlusData, plus RETAILPRICE.
                foreach (DataRow tmpRow in entityData.Tables[0].Rows)
                {
                    //在药品保管帐限表中查询出批号，如果没有，就调用药品保管账限表插入批号信息，来返回批号信息
                    batchSerial = GetBatchSerial(tmpRow["LEECHDOMNO"].ToString().Trim(), tmpRow["STOREROOMID"].ToString().Trim());
                    // The "-1" sentinel means no T_MEDIC_STORAGE row exists, so a zero-amount one
                    // is created from a one-row clone of the source.
                    if (batchSerial == "-1")
                    {
                        DataSet rowSet = entityData.Clone();
                        rowSet.Tables[0].ImportRow(tmpRow);
                        EntityData.His.Storeroom.MedicStorageData myMedicStorageDataTmp = (EntityData.His.Storeroom.MedicStorageData)FillMedicStorageData(rowSet);
                        proxy.insertEntity(myMedicStorageDataTmp);
                        batchSerial = myMedicStorageDataTmp.Tables[0].Rows[0]["BATCHSERIAL"].ToString().Trim();
                    }

                    //修改T_LEECHDOM_INITIALIZE批号信息
                    tmpRow.BeginEdit();
                    // Writing the serial back into the caller's row keeps the initialization
                    // record and the stock row on the same batch.
                    tmpRow["BATCHSERIAL"] = batchSerial;
                    tmpRow.EndEdit();

                    // Unlike the stock rows built for AddDrugStorage, these rows carry RETAILPRICE
                    // and have no VALIDITY or BANSELL.
                    DataRow myRow = TwoStorageDataTmp.Tables[0].NewRow();
                    myRow["LEECHDOMNO"] = tmpRow["LEECHDOMNO"];
                    myRow["BATCHSERIAL"] = tmpRow["BATCHSERIAL"];
                    myRow["DRUGSTOREID"] = tmpRow["DRUGSTOREID"];
                    myRow["BATCHNO"] = tmpRow["BATCHNO"];
                    myRow["BUYPRICE"] = tmpRow["BUYPRICE"];
                    myRow["WHOLESALEPRICE"] = tmpRow["WHOLESALEPRICE"];
                    myRow["AMOUNT"] = tmpRow["AMOUNT"];
                    myRow["STOCKUNITID"] = myDataAccess.FindStockunitIdByInit();
                    myRow["PUTPLACE"] = "";
                    myRow["RETAILPRICE"] = tmpRow["RETAILPRICE"];
                    TwoStorageDataTmp.Tables[0].Rows.Add(myRow);


                }
                return TwoStorageDataTmp;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region 药品保管账限的Add方法重载
        /// <summary>
        /// 根据药品ID和药库ID得到批号
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <param name="pharmacyid"></param>
        /// <returns>批号</returns>
        private string GetBatchSerial(string leechdomNo, string pharmacyid)
        {
            // Looks up the batch serial of a drug in one storeroom; the second argument is
            // compared against PHARMACYID in T_MEDIC_STORAGE.
            try
            {
                string strSql = "";
                // This stays the result when no row matches, and callers test for exactly this
                // string.
                string tmpReturnString = "-1";
                QueryParameterCollection qpc;
                DataSet myDataSet = new DataSet();
                // Sorting by BATCHSERIAL and taking the first row means the lowest serial wins
                // when the drug has several batches in the same storeroom.
                strSql = "SELECT BATCHSERIAL FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:PHARMACYID ORDER BY BATCHSERIAL";
                qpc = new QueryParameterCollection(2);
                qpc.Add(":LEECHDOMNO", leechdomNo);
                qpc.Add(":PHARMACYID", pharmacyid);
                this.data.ExecuteDataset(strSql, qpc, myDataSet);
                // With no matching row, the default "-1" is returned unchanged.
                if (myDataSet.Tables[0].Rows.Count > 0)
                    tmpReturnString = myDataSet.Tables[0].Rows[0]["BATCHSERIAL"].ToString();

                // Trimming lets callers compare the result directly with "-1" and store it without
                // padding from a fixed-width column.
                return tmpReturnString.Trim();

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }

        }
        /// <summary>
        /// 填充药品保管账需要的数据信息
        /// </summary>
        /// <param name="entityData">源数据</param>
        /// <returns>药品保管账表需要的数据信息</returns>
        public DataSet FillMedicStorageData(DataSet entityData)
        {
            // Builds one T_MEDIC_STORAGE row per source row, placing STOREROOMID into PHARMACYID
            // so the new row matches the keys GetBatchSerial searches on.
            try
            {
                EntityData.His.Storeroom.MedicStorageData myStorageMedicInfoTmp = new EntityData.His.Storeroom.MedicStorageData();
                EntityDAO.His.Common.StockUnitDAO myDataAccess = new EntityDAO.His.Common.StockUnitDAO(this.data);
                DataRow myRow;
                foreach(DataRow tmpRow in entityData.Tables[0].Rows)
                {
                    // Rows come from the typed MedicStorageData table, so any column it requires
                    // but that is not set here keeps its default.
                    myRow = myStorageMedicInfoTmp.Tables[0].NewRow();
                    myRow["LEECHDOMNO"] = tmpRow["LEECHDOMNO"];
                    myRow["BATCHSERIAL"] = tmpRow["BATCHSERIAL"];
                    myRow["PHARMACYID"] = tmpRow["STOREROOMID"];
                    myRow["BATCHNO"] = tmpRow["BATCHNO"];
                    myRow["BUYPRICE"] = tmpRow["BUYPRICE"];
                    myRow["WHOLESALEPRICE"] = tmpRow["WHOLESALEPRICE"];
                    // Quantity starts at zero: the row records the batch for the storeroom, while
                    // the stock quantity goes to the other stock tables.
                    myRow["AMOUNT"] = 0;
                    // The stock-unit lookup runs once per row, with no input taken from the row.
                    myRow["STOCKUNITID"] = myDataAccess.FindStockunitIdByInit();
                    myRow["PUTPLACE"] = "";
                    myStorageMedicInfoTmp.Tables[0].Rows.Add(myRow);
                }
                return myStorageMedicInfoTmp;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 修正药品月结余方法
        /// <summary>
        /// 插入一条帐目发生
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdataStorageMidst(DataSet entityData)
        {
            // Holds today's date as "yyyy-MM-dd"; it keys the lookup and fills PERIOD on new rows.
            string strYear;
            // Captured once before the loop, so every row touched in one call gets the same
            // ENDTIME and, for new rows, the same UPTIME.
            DateTime myDate = DateTime.Now;
            QueryParameterCollection qpc = null;
            try
            {
                strYear = DateTime.Today.ToString("yyyy-MM-dd");
                qpc = new QueryParameterCollection();
                EntityDAO.His.Common.BusinessMidstDAO myBusinessMidstProxy = new EntityDAO.His.Common.BusinessMidstDAO(this.data);
                EntityData.His.Common.BusinessMidstData myBusinessMidstData = new EntityData.His.Common.BusinessMidstData();
                DataRow myRow = null;

                // Source rows need DRUGSTOREID, LEECHDOMNO, BATCHSERIAL, AMOUNT, CHANGERATIO and
                // all three prices; rows from FindByDrugstoreID carry these once BATCHSERIAL is
                // set.
                foreach (DataRow tmpRow in entityData.Tables[0].Rows)
                {
                    myBusinessMidstData.Tables[0].Clear();
                    // The lookup replaces the DataSet, so each row checks for an existing midst
                    // record keyed by period, office, drug and batch serial.
                    myBusinessMidstData = (EntityData.His.Common.BusinessMidstData)myBusinessMidstProxy.FindBusinessMidst(strYear, tmpRow["DRUGSTOREID"].ToString().Trim(), tmpRow["LEECHDOMNO"].ToString().Trim(), tmpRow["BATCHSERIAL"].ToString().Trim());
                    // An existing record has this row's opening values added on top; otherwise a
                    // new record is created with these values as its opening figures.
                    if (myBusinessMidstData.Tables[0].Rows.Count > 0)
                    {
                        myRow = myBusinessMidstData.Tables[0].Rows[0];
                        myRow.BeginEdit();
                        // Quantities are added unconverted, while buy and wholesale money divide
                        // AMOUNT by CHANGERATIO before multiplying by the price.
                        myRow["UPAMOUNT"] = Convert.ToDecimal(myRow["UPAMOUNT"]) + Convert.ToDecimal(tmpRow["AMOUNT"]);
                        // Example: AMOUNT 20, CHANGERATIO 10, BUYPRICE 5 adds 20 / 10 * 5 = 10 to
                        // UPBUYMONEY; a CHANGERATIO of 0 throws and is wrapped by the catch.
                        myRow["UPBUYMONEY"] = Convert.ToDecimal(myRow["UPBUYMONEY"]) + Convert.ToDecimal(tmpRow["AMOUNT"]) / Convert.ToDecimal(tmpRow["CHANGERATIO"]) * Convert.ToDecimal(tmpRow["BUYPRICE"]);
                        myRow["UPWHOLESALEMONEY"] = Convert.ToDecimal(myRow["UPWHOLESALEMONEY"]) + Convert.ToDecimal(tmpRow["AMOUNT"]) / Convert.ToDecimal(tmpRow["CHANGERATIO"]) * Convert.ToDecimal(tmpRow["WHOLESALEPRICE"]);
                        // Retail money is not divided by CHANGERATIO: AMOUNT 20 with RETAILPRICE
                        // 0.6 adds 12.
                        myRow["UPRETAILMONEY"] = Convert.ToDecimal(myRow["UPRETAILMONEY"]) + Convert.ToDecimal(tmpRow["AMOUNT"]) * Convert.ToDecimal(tmpRow["RETAILPRICE"]);
                        // Only ENDTIME is moved forward on an existing record; UPTIME keeps its
                        // first value.
                        myRow["ENDTIME"] = myDate;
                        myRow.EndEdit();
                        myBusinessMidstProxy.updateEntity(myBusinessMidstData);
                    }
                    else
                    {
                        // Clearing makes sure the DataSet handed to insertEntity holds only the
                        // new row.
                        myBusinessMidstData.Tables[0].Clear();
                        // New records start with the opening values computed by the same formulas
                        // as the update branch.
                        myRow = myBusinessMidstData.Tables[0].NewRow();
                        myRow["PERIOD"] = strYear;
                        myRow["OFFICEID"] = tmpRow["DRUGSTOREID"];
                        myRow["LEECHDOMNO"] = tmpRow["LEECHDOMNO"];
                        myRow["BATCHSERIAL"] = tmpRow["BATCHSERIAL"];
                        myRow["BUYPRICE"] = tmpRow["BUYPRICE"];
                        myRow["WHOLESALEPRICE"] = tmpRow["WHOLESALEPRICE"];
                        myRow["RETAILPRICE"] = tmpRow["RETAILPRICE"];
                        myRow["UPAMOUNT"] = tmpRow["AMOUNT"];
                        myRow["UPBUYMONEY"] = Convert.ToDecimal(tmpRow["AMOUNT"]) / Convert.ToDecimal(tmpRow["CHANGERATIO"]) * Convert.ToDecimal(tmpRow["BUYPRICE"]);
                        myRow["UPWHOLESALEMONEY"] = Convert.ToDecimal(tmpRow["AMOUNT"]) / Convert.ToDecimal(tmpRow["CHANGERATIO"]) * Convert.ToDecimal(tmpRow["WHOLESALEPRICE"]);
                        myRow["UPRETAILMONEY"] = Convert.ToDecimal(tmpRow["AMOUNT"]) * Convert.ToDecimal(tmpRow["RETAILPRICE"]);
                        // All movement counters (in, out, discard, withdraw, move, adjust and
                        // down) start at zero, so the record opens holding only the opening
                        // balance.
                        myRow["INAMOUNT"] = 0;
                        myRow["INBUYMONEY"] = 0;
                        myRow["INWHOLESALEMONEY"] = 0;
                        myRow["INRETAILMONEY"] = 0;
                        myRow["OUTAMOUNT"] = 0;
                        myRow["OUTBUYMONEY"] = 0;
                        myRow["OUTWHOLESALEMONEY"] = 0;
                        myRow["OUTRETAILMONEY"] = 0;
                        myRow["DISCARDAMOUNT"] = 0;
                        myRow["DISCARDBUYMONEY"] = 0;
                        myRow["DISCARDWHOLESALEMONEY"] = 0;
                        myRow["DISCARDRETAILMONEY"] = 0;
                        myRow["WITHDRAWINAMOUNT"] = 0;
                        myRow["WITHDRAWINBUYMONEY"] = 0;
                        myRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                        myRow["WITHDRAWINRETAILMONEY"] = 0;
                        myRow["WITHDRAWOUTAMOUNT"] = 0;
                        myRow["WITHDRAWOUTBUYMONEY"] = 0;
                        myRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        myRow["WITHDRAWOUTRETAILMONEY"] = 0;
                        myRow["MOVEINAMOUNT"] = 0;
                        myRow["MOVEINBUYMONEY"] = 0;
                        myRow["MOVEINWHOLESALEMONEY"] = 0;
                        myRow["MOVEINRETAILMONEY"] = 0;
                        myRow["MOVEOUTAMOUNT"] = 0;
                        myRow["MOVEOUTBUYMONEY"] = 0;
                        myRow["MOVEOUTWHOLESALEMONEY"] = 0;
                        myRow["MOVEOUTRETAILMONEY"] = 0;
                        myRow["ADJUSTAMOUNT"] = 0;
                        myRow["ADJUSTBUYMONEY"] = 0;
                        myRow["ADJUSTWHOLESALEMONEY"] = 0;
                        myRow["ADJUSTRETAILMONEY"] = 0;
                        myRow["ADJUSTPRICEAMOUNT"] = 0;
                        myRow["ADJUSTPRICEBUYMONEY"] = 0;
                        myRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        myRow["ADJUSTPRICERETAILMONEY"] = 0;
                        myRow["DOWMAMOUNT"] = 0;
                        myRow["DOWMBUYMONEY"] = 0;
                        myRow["DOWNWHOLESALEMONEY"] = 0;
                        myRow["DOWNRETAILMONEY"] = 0;
                        // UPTIME and ENDTIME both get the timestamp taken before the loop.
                        myRow["UPTIME"] = myDate;
                        myRow["ENDTIME"] = myDate;
                        myBusinessMidstData.Tables[0].Rows.Add(myRow);
                        myBusinessMidstProxy.insertEntity(myBusinessMidstData);

                    }

                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        #endregion


        #region 药剂科年初数
        /// <summary>
        /// 得到药剂科年初数
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public decimal GetFirstSum(string year, string pharmacyid)
        {
            // Sums MONEY over one drugstore's initialization records made in the given year; with
            // no matching records, COALESCE makes the result 0, not null.
            try
            {
                string strSql = "";
                // Only the year part of the parameter is compared, so the month, day and time in
                // the built string do not narrow the range.
                strSql = "select COALESCE(sum(T_LEECHDOM_INITIALIZE.Money),0) as 金额 from T_LEECHDOM_INITIALIZE where  year(OperateTime) = year(CAST(:YEARSTART AS VARCHAR(26))) and DrugstoreID=:PHARMACYID";
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                // For a year argument "Y", the bound value is "Y-01-01-00.00.00", which the SQL
                // casts and reduces to year Y.
                qpc.Add(":YEARSTART", year + "-01-01-00.00.00");
                qpc.Add(":PHARMACYID", pharmacyid);
                // ExecuteScalar returns the single summed value, and Convert.ToDecimal turns it
                // into the method's result.
                return Convert.ToDecimal(this.data.ExecuteScalar(strSql, qpc));
            }
            catch (Exception ex)
            {

                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region 统计药剂科药剂类型信息
        /// <summary>
        /// 统计药剂科药剂类型信息
        /// </summary>
        /// <param name="PharmacyID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetInOutPharmacyGather(string PharmacyID, DateTime StartTime, DateTime EndTime)
        {
            // Totals one drugstore's initialization records in a time window, grouped by dosage
            // type and drug class, as buy, wholesale and retail value.
            try
            {
                string strSql;
                DataSet tmpDataSet = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Clear();


                // Buy and wholesale totals divide each record's AMOUNT by CHANGERATIO, while
                // retail does not. Example: AMOUNT 20, CHANGERATIO 10, BUYPRICE 5, RETAILPRICE 0.6
                // add 10 to the buy total and 12 to the retail total. The outer joins keep records
                // without catalogue rows, but their null CHANGERATIO makes their buy and wholesale
                // products null, which SUM skips.
                strSql = "SELECT T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,SUM(T_LEECHDOM_INITIALIZE.AMOUNT*T_LEECHDOM_INITIALIZE.BUYPRICE/CHANGERATIO) AS 购入价,SUM(T_LEECHDOM_INITIALIZE.AMOUNT*T_LEECHDOM_INITIALIZE.WHOLESALEPRICE/CHANGERATIO) AS 批发价,SUM(T_LEECHDOM_INITIALIZE.AMOUNT*T_LEECHDOM_INITIALIZE.RETAILPRICE) AS 零售价 FROM T_LEECHDOM_INITIALIZE " +
                         " LEFT OUTER JOIN T_CODEX_DETAIL ON T_LEECHDOM_INITIALIZE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                         " LEFT OUTER JOIN T_CODEX  ON T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO " +
                         " WHERE  DRUGSTOREID=:DRUGSTOREID and OPERATETIME >=:StartTime and OPERATETIME <:EndTime " +
                         " GROUP BY T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS ";
                qpc.Add(":DRUGSTOREID", PharmacyID);
                // OPERATETIME is compared with >= start and < end, so the window includes
                // StartTime and excludes EndTime.
                qpc.Add(":StartTime", StartTime);
                qpc.Add(":EndTime", EndTime);

                this.data.ExecuteDataset(strSql, qpc, tmpDataSet, "INOUTSTOREROOMGATHER");
                return tmpDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 统计药剂科药剂类型信息
        /// <summary>
        /// 统计药剂科药剂类型信息
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
        {
            // Same grouping and totals as the per-drugstore overload, but summed across every
            // office whose OFFICETYPE matches the literal in the query.
            try
            {
                string strSql;
                DataSet tmpDataSet = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Clear();

                // T_OFFICE is joined through DRUGSTOREID to keep only records whose drugstore has
                // the wanted office type; records without catalogue rows still pass through the
                // outer joins.
                strSql = "SELECT T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,SUM(T_LEECHDOM_INITIALIZE.AMOUNT*T_LEECHDOM_INITIALIZE.BUYPRICE/CHANGERATIO) AS 购入价,SUM(T_LEECHDOM_INITIALIZE.AMOUNT*T_LEECHDOM_INITIALIZE.WHOLESALEPRICE/CHANGERATIO) AS 批发价,SUM(T_LEECHDOM_INITIALIZE.AMOUNT*T_LEECHDOM_INITIALIZE.RETAILPRICE) AS 零售价 "
                         + " FROM T_OFFICE,T_LEECHDOM_INITIALIZE "
                         + " LEFT OUTER JOIN T_CODEX_DETAIL ON T_LEECHDOM_INITIALIZE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " 
                         + " LEFT OUTER JOIN T_CODEX  ON T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO "
                         + " WHERE OPERATETIME >=:STARTTIME AND OPERATETIME <:ENDTIME "
                         + " AND DRUGSTOREID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE = '药房' ";
                
            
                // GROUP BY is appended after the WHERE clause, so any extra filter has to be added
                // to strSql before this line.
                strSql += " GROUP BY T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS ";
                qpc.Add(":StartTime", StartTime);
                qpc.Add(":EndTime", EndTime);

                this.data.ExecuteDataset(strSql, qpc, tmpDataSet, "INOUTSTOREROOMGATHER");
                return tmpDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region T_LEECHDOM_INITIALIZE 获取入库详细信息
        /// <summary>
		/// 通过科室，药品，时间获取入库详细信息(入库定价明细表)
        /// </summary>
        /// <param name="officeId">科室Id</param>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
		/// <returns>入库定价明细表</returns>
        public DataSet FindInitializeInfo(string officeId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsTmp = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Groups by initialization number, office, prices and time, so several rows of one
                // initialization with the same prices collapse into one line with summed AMOUNT
                // and MONEY.
                strSql = "SELECT A.INITIALIZENO,T.OFFICE,A.DRUGSTOREID,SUM(A.AMOUNT) AS AMOUNT,SUM(A.MONEY) AS MONEY,A.BUYPRICE,A.RETAILPRICE,A.OPERATETIME "
                         + "FROM T_LEECHDOM_INITIALIZE A,T_OFFICE T "
                         + "WHERE A.DRUGSTOREID = T.OFFICEID "
                         + "AND A.OPERATETIME >= @STARTTIME AND A.OPERATETIME < @ENDTIME "
                         + "AND A.DRUGSTOREID = @OFFICEID "
                         + "AND A.LEECHDOMNO = @LEECHDOMNO "
                         + "GROUP BY A.INITIALIZENO,T.OFFICE,A.DRUGSTOREID,A.BUYPRICE,A.RETAILPRICE,A.OPERATETIME "
                         + "ORDER BY A.INITIALIZENO";

                // The four values are bound as given; the time strings are not parsed here, so
                // their format is whatever the caller passes.
                qpc.Add("@OFFICEID", officeId);
                qpc.Add("@LEECHDOMNO", leechdomNo);
                qpc.Add("@STARTTIME", startTime);
                qpc.Add("@ENDTIME", endTime);

                // No table name is passed, so the result lands in the DataSet's default first
                // table, unlike the typed lookups above.
                this.data.ExecuteDataset(strSql, qpc, dsTmp);

                return dsTmp;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
