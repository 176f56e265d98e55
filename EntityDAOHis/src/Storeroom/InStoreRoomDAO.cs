/*
 * Reads and writes drug receipt records. Each receipt is a header row in T_IN_STOREROOM with
 * detail lines in T_INLIST_STOREROOM, passed around as a DataSet whose table 0 holds the single
 * header and table 1 its lines. All SQL runs through the IDataAccess held in data, and most
 * methods wrap any failure in LogonException. The write path is insertEntity or updateEntity to
 * store a receipt, then InStoreRoomAuditing. Auditing marks the receipt audited, pushes its lines
 * into stock through MedicStorageProxy, writes back the batch serials the proxy settled on, and
 * only then calls UpdataStorageMidst to add the lines to the daily per-batch summary.
 */
namespace EntityDAO.His.Storeroom
{
	using System;
	using System.Data;
	using Sylatro.Data;
	using Sylatro.Framework;
	using Sylatro.Framework.Common;
	using Sylatro.ExceptionManagement;

    using EntityData.His.Storeroom;
	using EntityData.His.Common;
    using EntityDAO.His.Common;

	/// <summary>
	/// 数据层，供业务层通过工厂调用,实现IEntityDAO接口
	/// </summary>
	public class InStoreRoomDAO:IEntityDAO
	{
		/// <summary>
		/// Stock writer, used only by InStoreRoomAuditing. Each constructor builds its own proxy
		/// and hands it the same IDataAccess instance as data when one is given, so stock writes
		/// and receipt writes go through one object.
		/// </summary>
		private MedicStorageProxy proxy;
        /// <summary>
        /// Every query and statement in the class runs through this field. The parameterless
        /// constructor never sets it, so every method here except FillMedicStorageData needs an
        /// instance made by one of the other two constructors.
        /// </summary>
        private IDataAccess data;

		#region 构造方法
		/// <summary>
		/// Leaves data null, and the proxy is built without a data access object either.
		/// </summary>
		public InStoreRoomDAO()
		{
			proxy = new MedicStorageProxy();
		}
        /// <summary>
        /// Shares the caller's data access object with the proxy, so receipt and stock statements
        /// run through one IDataAccess.
        /// </summary>
        public InStoreRoomDAO(IDataAccess Data)
        {
            data = Data;
            proxy = new MedicStorageProxy(data);
        }
        /// <summary>
        /// Same as the one-argument form, but also passes NewBatchSerial straight to
        /// MedicStorageProxy; this class never reads the flag itself.
        /// </summary>
        public InStoreRoomDAO(IDataAccess Data,bool NewBatchSerial)
        {
            data = Data;
            proxy = new MedicStorageProxy(data, NewBatchSerial);
        }
		#endregion

		#region IEntityDAO 成员接口实现

		/// <summary>
		///主键查询
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns>返回查询结果</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            //实例化数据集

			InStoreRoomData entityData=new InStoreRoomData ();

			try
			{  
            	//定义主键查询的Sql语句

                string strSql;
                // One slot is enough because each query binds only :INSTORAGENO. The collection is
                // cleared between the two queries, so the second one does not see a duplicate
                // entry.
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                //查询医院药品入库单据主表
                strSql = "SELECT T_OFFICE.OFFICE  STOREROOM,A.*,B.UNITNAME FROM "
					   + " T_IN_STOREROOM A,T_STOCK_UNIT B,T_OFFICE "
					   + " WHERE A.STOCKUNITID = B.STOCKUNITID "
					   + " AND A.STOREROOMID = T_OFFICE.OFFICEID "
					   + " AND A.INSTORAGENO = :INSTORAGENO";
                
                
                // strKeyValue is turned into text here, so a null key throws before any query runs
                // and ends up in the catch below as a LogonException.
                parameters.Add(":INSTORAGENO", strKeyValue.ToString());
                // Fills the typed table T_IN_STOREROOM with the header plus two display columns:
                // the office name aliased STOREROOM and the supplier's UNITNAME. These are inner
                // joins, so a receipt whose STOCKUNITID or STOREROOMID has no matching row comes
                // back empty.
                data.ExecuteDataset(strSql, parameters, entityData, "T_IN_STOREROOM");

                // Clearing is required because the detail query binds the same :INSTORAGENO name
                // again.
                parameters.Clear();
                
                // The line-level select is wrapped in N, and T_IN_STOREROOM is joined again only
                // to attach the header's INSTORAGEMODE to each line. The derived table B flattens
                // T_CODEX with T_CODEX_DETAIL and renames LEECHDOMDETAILNO to LEECHDOMNO and
                // TRADENAME to LEECHDOMNAME, so lines match on the detail-level drug code. Money
                // columns are computed, not stored: WHOLESALEMONEY and BUYMONEY are price × AMOUNT
                // ÷ CHANGERATIO rounded to two places, PACKRETAILPRICE is RETAILPRICE ×
                // CHANGERATIO, and PAYMENT is a constant 0.
                strSql = 
                    "  select " + 
                   " N.INSTORAGENO," +
					" N.SMALLSTORAGENO," +
					" N.LEECHDOMNO," +
                    " N.LEECHDOMNAME, N.CURRENCYNAME, N.PRODUCTAREA ,N.SPECS,N.PACK,N.UNIT,N.DOSAGETYPE,N.BATCHCALCULATE " +
                    " ,N.SPELLNO , " +
					" N.ALIASNO," +
					" N.CUSTOMNO," +
					" N.LEAVEFACTORYDATE," +
					" N.INVALIDATIONDATE," +
		            " N.BATCHSERIAL," +
					" N.BATCHNO," +
					" N.AMOUNT," +
					" N.BUYPRICE," +
					" N.RATIO," +
					" N.WHOLESALEPRICE " +
                    " ,N.RETAILPRICE," +
					" N.MONEY," +
					" N.CHANGERATIO," +
					" N.PLCODE," +
					" N.ETRADEMARK," +
                    " N.WHOLESALEMONEY " +
                    " ,N.PACKRETAILPRICE," +
					" N.BARCODE," +
					" N.RATIFYNO," +
					" N.REGISTERBRAND," +
					" N.LEECHDOMALIAS " +
                    " ,N.LEECHDOMUSE," +
					" N.BUYMONEY," +
					" N.LEECHDOMCLASS," +
					" N.PAYMENT," +
					" N.ENHANCERATIO," +
					" N.INSPECTIONCERNO," +
					" N.RECIPROCITY , " +
					" N.BID, " +

					" D.INSTORAGEMODE " +
					
					" from (" +
					" SELECT A.INSTORAGENO,A.SMALLSTORAGENO,A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME, B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.BATCHCALCULATE," +
					" B.SPELLNO , " +
					" B.ALIASNO," +
					" B.CUSTOMNO,  " +
					" A.LEAVEFACTORYDATE,A.INVALIDATIONDATE,A.BATCHSERIAL,A.BATCHNO,A.AMOUNT, A.BUYPRICE,A.RATIO,A.WHOLESALEPRICE,A.RETAILPRICE,A.MONEY,B.CHANGERATIO, "+
					" A.PLCODE,A.ETRADEMARK,Round(A.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO,2) " +
                    " WHOLESALEMONEY,Round(A.RETAILPRICE*B.CHANGERATIO,2) " +
                    " PACKRETAILPRICE, B.BARCODE,B.RATIFYNO,B.REGISTERBRAND,B.LEECHDOMALIAS,B.LEECHDOMUSE," +
					" Round(A.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2) " +
                    " BUYMONEY,B.LEECHDOMCLASS,0 " +
                    " PAYMENT,B.ENHANCERATIO,A.INSPECTIONCERNO,B.RECIPROCITY , B.BID " +
					" FROM T_INLIST_STOREROOM A, " +
					" (  "+
					"	select CURRENCYNAME, LEECHDOMCHEMNAME, " +
					" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
					" \"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,\"CHARACTER\"," +
					" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK," +
                    "\"STORAGE\", " +
                    " LEECHDOMDETAILNO " +
                    " LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
					" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
					" OUTPATIENTUNIT, INHOSPITALUNIT, WORTH,\"SOURCE\", BUYPRICE, MEDICARETYPE, BID ," +
					" \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
					" BATCHCALCULATE, TRADENAME " +
                    " LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO" +
                    " CODENO " +
					" FROM T_CODEX ,T_CODEX_DETAIL " + 
					" where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
					" ) B " +
					" WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.INSTORAGENO=:INSTORAGENO" +
					" order by A.INSTORAGENO,B.CUSTOMNO) N,T_IN_STOREROOM D where N.INSTORAGENO =D.INSTORAGENO ";
                
                
                // Worked figures: WHOLESALEPRICE 12.00, AMOUNT 30 and CHANGERATIO 10 give
                // WHOLESALEMONEY 12.00 × 30 ÷ 10 = 36.00. A RETAILPRICE of 1.50 gives
                // PACKRETAILPRICE 15.00. So AMOUNT counts small units, buy and wholesale prices
                // are per pack of CHANGERATIO units, and RETAILPRICE is per small unit.
                parameters.Add(":INSTORAGENO", strKeyValue.ToString());
                // Lines land in T_INLIST_STOREROOM of the same typed DataSet, ordered inside N by
                // receipt number and CUSTOMNO. The other methods here read the header from
                // Tables[0] and the lines from Tables[1] of the DataSet they are given.
                data.ExecuteDataset(strSql, parameters, entityData, "T_INLIST_STOREROOM");
                
                // A receipt number with no match returns the DataSet with both tables empty, not
                // null.
                return entityData;
			}
			catch (Exception objException) 
			{
				//发生异常，需要抛出一层。
				DataRow[] Errors;
                Errors = entityData.Tables[0].GetErrors();
				// Any failure, a null key included, is rethrown as LogonException with the
				// original exception kept as the inner one.
				throw new LogonException(objException.Message,objException);;
			}
			
		}

		/// <summary>
		/// 插入入库单据及明细
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity (DataSet entityData)
		{
            //定义Sql语句字符串。

			string strInsertSql=string.Empty;
			
			try 
			{  
                int intResult;
                DataRow RowCurrent;

                // One SqlStruct is reused: it serves the header insert first, then its SqlString
                // and ParamFields are swapped for the line insert.
                SqlStruct structInsert = new SqlStruct();

                // Twenty-two pairs, one per column in the INSERT below. Each pairs an @
                // placeholder with the DataRow column that ExecuteNonQuery is given along with the
                // row.
                ParamField[] pfInsert = new ParamField[22];
                strInsertSql = "INSERT INTO T_IN_STOREROOM" +
                    "(INSTORAGENO,INSTORAGEMODE,STOREROOMID, " +
                    "CONSIGNMENTNO,INVOICENO,INVOICEDATE,INVOICEMONEY,INSTORAGEDATE,STOCKPERSON, " +
                    "ACCOUNTANT,PROVEPERSON,TABLEMAKERID,INSTORAGETIME,AUDITINGPERSONID,AUDITINGTIME, " +
                    "INSTORAGESTATE,COMMENTARY,STOCKUNITID,PAYMENT,LEECHDOMSOURCE,HANGINSTORAGENO,DUTYPERSON) " +
                    "VALUES " +
                    "(@INSTORAGENO,@INSTORAGEMODE,@STOREROOMID, " +
                    "@CONSIGNMENTNO,@INVOICENO,@INVOICEDATE,@INVOICEMONEY,@INSTORAGEDATE,@STOCKPERSON, " +
                    "@ACCOUNTANT,@PROVEPERSON,@TABLEMAKERID,@INSTORAGETIME,@AUDITINGPERSONID,@AUDITINGTIME, " +
                    "@INSTORAGESTATE,@COMMENTARY,@STOCKUNITID,@PAYMENT,@LEECHDOMSOURCE,@HANGINSTORAGENO,@DUTYPERSON)";
                
                pfInsert[0] = new ParamField("@INSTORAGENO",InStoreRoomData.INSTORAGENO_FIELD);
				pfInsert[1] = new ParamField("@INSTORAGEMODE",InStoreRoomData.INSTORAGEMODE_FIELD);
				pfInsert[2] = new ParamField("@STOREROOMID",InStoreRoomData.STOREROOMID_FIELD);
				pfInsert[3] = new ParamField("@CONSIGNMENTNO",InStoreRoomData.CONSIGNMENTNO_FIELD);
				pfInsert[4] = new ParamField("@INVOICENO",InStoreRoomData.INVOICENO_FIELD);
                pfInsert[5] = new ParamField("@INVOICEDATE", InStoreRoomData.INVOICEDATE_FIELD);
				pfInsert[6] = new ParamField("@INVOICEMONEY",InStoreRoomData.INVOICEMONEY_FIELD);
                pfInsert[7] = new ParamField("@INSTORAGEDATE", InStoreRoomData.INSTORAGEDATE_FIELD);
				pfInsert[8] = new ParamField("@STOCKPERSON",InStoreRoomData.STOCKPERSON_FIELD);
				pfInsert[9] = new ParamField("@ACCOUNTANT",InStoreRoomData.ACCOUNTANT_FIELD);
				pfInsert[10] = new ParamField("@PROVEPERSON",InStoreRoomData.PROVEPERSON_FIELD);
				pfInsert[11] = new ParamField("@TABLEMAKERID",InStoreRoomData.TABLEMAKERID_FIELD);
                pfInsert[12] = new ParamField("@INSTORAGETIME", InStoreRoomData.INSTORAGETIME_FIELD);
				pfInsert[13] = new ParamField("@AUDITINGPERSONID",InStoreRoomData.AUDITINGPERSONID_FIELD);
				pfInsert[14] = new ParamField("@AUDITINGTIME",InStoreRoomData.AUDITINGTIME_FIELD);
				pfInsert[15] = new ParamField("@INSTORAGESTATE",InStoreRoomData.INSTORAGESTATE_FIELD);
				pfInsert[16] = new ParamField("@COMMENTARY",InStoreRoomData.COMMENTARY_FIELD);
				pfInsert[17] = new ParamField("@STOCKUNITID",InStoreRoomData.STOCKUNITID_FIELD);
                pfInsert[18] = new ParamField("@PAYMENT", InStoreRoomData.PAYMENT_FIELD);
                pfInsert[19] = new ParamField("@LEECHDOMSOURCE", InStoreRoomData.LEECHDOMSOURCE_FIELD);
                pfInsert[20] = new ParamField("@HANGINSTORAGENO", InStoreRoomData.HANGINSTORAGENO_FIELD);
                pfInsert[21] = new ParamField("@DUTYPERSON", InStoreRoomData.DUTYPERSON_FIELD);				
				
				structInsert.SqlString = strInsertSql;
				structInsert.ParamFields = pfInsert;

				//执行操作

                RowCurrent = entityData.Tables[0].Rows[0];
                // INSTORAGETIME and AUDITINGTIME are both stamped with the current time before the
                // insert, so a freshly saved receipt already carries an audit time.
                // InStoreRoomAuditing overwrites AUDITINGTIME later. Queries that sort or filter
                // on AUDITINGTIME without checking INSTORAGESTATE therefore also see unaudited
                // receipts, dated at their save time.
                RowCurrent.BeginEdit();
                RowCurrent[InStoreRoomData.INSTORAGETIME_FIELD] = DateTime.Now;
                RowCurrent[InStoreRoomData.AUDITINGTIME_FIELD] = DateTime.Now;
                RowCurrent.EndEdit();
                // A zero row count becomes an exception, which the catch wraps, and the line
                // inserts are never attempted.
                intResult = data.ExecuteNonQuery(RowCurrent, structInsert);
                if (0 == intResult)
                {
                    throw new Exception("数据插入失败！");   
                }

                // The mode text decides which block builds the line insert. Both blocks use the
                // same sixteen-column statement and the same placeholder pairs.
                if (RowCurrent[InStoreRoomData.INSTORAGEMODE_FIELD].Equals("正式入库"))
                {
                    strInsertSql = "INSERT INTO T_INLIST_STOREROOM (INSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,LEAVEFACTORYDATE,INVALIDATIONDATE,BATCHSERIAL,BATCHNO,AMOUNT,BUYPRICE,RATIO,WHOLESALEPRICE,RETAILPRICE,MONEY,PLCODE,ETRADEMARK,INSPECTIONCERNO) " +
                                    "VALUES (@INSTORAGENO,@SMALLSTORAGENO,@LEECHDOMNO,@LEAVEFACTORYDATE,@INVALIDATIONDATE,@BATCHSERIAL,@BATCHNO,@AMOUNT,@BUYPRICE,@RATIO,@WHOLESALEPRICE,@RETAILPRICE,@MONEY,@PLCODE,@ETRADEMARK,@INSPECTIONCERNO)";
                    structInsert.SqlString = strInsertSql ;

                    ParamField[] pfInsert1 = new ParamField[16];
                
                    pfInsert1[0] = new ParamField("@INSTORAGENO",InListStoreRoomData.INSTORAGENO_FIELD);
                    pfInsert1[1] = new ParamField("@SMALLSTORAGENO",InListStoreRoomData.SMALLSTORAGENO_FIELD);
                    pfInsert1[2] = new ParamField("@LEECHDOMNO",InListStoreRoomData.LEECHDOMNO_FIELD);
                    pfInsert1[3] = new ParamField("@LEAVEFACTORYDATE",InListStoreRoomData.LEAVEFACTORYDATE_FIELD);
                    pfInsert1[4] = new ParamField("@INVALIDATIONDATE",InListStoreRoomData.INVALIDATIONDATE_FIELD);
                    pfInsert1[5] = new ParamField("@BATCHSERIAL",InListStoreRoomData.BATCHSERIAL_FIELD);
                    pfInsert1[6] = new ParamField("@BATCHNO",InListStoreRoomData.BATCHNO_FIELD);
                    pfInsert1[7] = new ParamField("@AMOUNT",InListStoreRoomData.AMOUNT_FIELD);
                    pfInsert1[8] = new ParamField("@BUYPRICE",InListStoreRoomData.BUYPRICE_FIELD);
                    pfInsert1[9] = new ParamField("@RATIO",InListStoreRoomData.RATIO_FIELD);
                    pfInsert1[10] = new ParamField("@WHOLESALEPRICE",InListStoreRoomData.WHOLESALEPRICE_FIELD);
                    pfInsert1[11] = new ParamField("@RETAILPRICE",InListStoreRoomData.RETAILPRICE_FIELD);
                    pfInsert1[12] = new ParamField("@MONEY",InListStoreRoomData.MONEY_FIELD);
                    pfInsert1[13] = new ParamField("@PLCODE",InListStoreRoomData.PLCODE_FIELD);
                    pfInsert1[14] = new ParamField("@ETRADEMARK",InListStoreRoomData.ETRADEMARK_FIELD);
                    pfInsert1[15] = new ParamField("@INSPECTIONCERNO", InStoreRoomData.INSPECTIONCERNO_FIELD);
				
                    structInsert.ParamFields = pfInsert1;
					//执行操作
                    if (!RowCurrent["INSTORAGEMODE"].Equals("正式入库"))
                    {
                        foreach (DataRow row in entityData.Tables[1].Rows)
                        {
                            if (row["INSTORAGEMODE"].ToString().Equals("正式入库"))
                            {

                                row.BeginEdit();
                                row["INSTORAGENO"] = entityData.Tables[0].Rows[0]["INSTORAGENO"];
                                row["MONEY"] = DecimalRound.Round(Convert.ToDecimal(row["RETAILPRICE"]) * Convert.ToInt32(row["AMOUNT"]), 2);

                                row.EndEdit();
                                intResult = data.ExecuteNonQuery(row, structInsert);
                                if (0 == intResult)
                                {
                                    throw new Exception("数据插入失败！");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Each line gets the header's INSTORAGENO before its insert, so lines
                        // built before the receipt number was known still land under the right
                        // receipt.
                        foreach (DataRow row in entityData.Tables[1].Rows)
                        {

                            row.BeginEdit();
                            row["INSTORAGENO"] = entityData.Tables[0].Rows[0]["INSTORAGENO"];
                            // MONEY is recomputed as RETAILPRICE × AMOUNT rather than taken from
                            // the caller, for example 2.35 × 4 = 9.40, and then passed through
                            // DecimalRound.Round with 2. AMOUNT goes through Convert.ToInt32, so a
                            // fractional amount becomes a whole number first (ties to even). A
                            // DBNull price or amount throws.
                            row["MONEY"] = DecimalRound.Round(Convert.ToDecimal(row["RETAILPRICE"]) * Convert.ToInt32(row["AMOUNT"]), 2);

                            row.EndEdit();
                            // Lines are inserted one at a time. A zero count on any line throws,
                            // and neither the header nor the lines already inserted are removed by
                            // this method.
                            intResult = data.ExecuteNonQuery(row, structInsert);
                            if (0 == intResult)
                            {
                                throw new Exception("数据插入失败！");
                            }
                        }
                    }

                }
                else
                {
                    strInsertSql = "INSERT INTO T_INLIST_STOREROOM (INSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,LEAVEFACTORYDATE,INVALIDATIONDATE,BATCHSERIAL,BATCHNO,AMOUNT,BUYPRICE,RATIO,WHOLESALEPRICE,RETAILPRICE,MONEY,PLCODE,ETRADEMARK,INSPECTIONCERNO) " +
                                "VALUES (@INSTORAGENO,@SMALLSTORAGENO,@LEECHDOMNO,@LEAVEFACTORYDATE,@INVALIDATIONDATE,@BATCHSERIAL,@BATCHNO,@AMOUNT,@BUYPRICE,@RATIO,@WHOLESALEPRICE,@RETAILPRICE,@MONEY,@PLCODE,@ETRADEMARK,@INSPECTIONCERNO)";
                    structInsert.SqlString = strInsertSql;

                    // Non-formal receipts take this path, which inserts every line in table 1 with
                    // the same stamping and MONEY recomputation as above.
                    ParamField[] pfInsert1 = new ParamField[16];

                    pfInsert1[0] = new ParamField("@INSTORAGENO", InListStoreRoomData.INSTORAGENO_FIELD);
                    pfInsert1[1] = new ParamField("@SMALLSTORAGENO", InListStoreRoomData.SMALLSTORAGENO_FIELD);
                    pfInsert1[2] = new ParamField("@LEECHDOMNO", InListStoreRoomData.LEECHDOMNO_FIELD);
                    pfInsert1[3] = new ParamField("@LEAVEFACTORYDATE", InListStoreRoomData.LEAVEFACTORYDATE_FIELD);
                    pfInsert1[4] = new ParamField("@INVALIDATIONDATE", InListStoreRoomData.INVALIDATIONDATE_FIELD);
                    pfInsert1[5] = new ParamField("@BATCHSERIAL", InListStoreRoomData.BATCHSERIAL_FIELD);
                    pfInsert1[6] = new ParamField("@BATCHNO", InListStoreRoomData.BATCHNO_FIELD);
                    pfInsert1[7] = new ParamField("@AMOUNT", InListStoreRoomData.AMOUNT_FIELD);
                    pfInsert1[8] = new ParamField("@BUYPRICE", InListStoreRoomData.BUYPRICE_FIELD);
                    pfInsert1[9] = new ParamField("@RATIO", InListStoreRoomData.RATIO_FIELD);
                    pfInsert1[10] = new ParamField("@WHOLESALEPRICE", InListStoreRoomData.WHOLESALEPRICE_FIELD);
                    pfInsert1[11] = new ParamField("@RETAILPRICE", InListStoreRoomData.RETAILPRICE_FIELD);
                    pfInsert1[12] = new ParamField("@MONEY", InListStoreRoomData.MONEY_FIELD);
                    pfInsert1[13] = new ParamField("@PLCODE", InListStoreRoomData.PLCODE_FIELD);
                    pfInsert1[14] = new ParamField("@ETRADEMARK", InListStoreRoomData.ETRADEMARK_FIELD);
                    pfInsert1[15] = new ParamField("@INSPECTIONCERNO", InStoreRoomData.INSPECTIONCERNO_FIELD);

                    structInsert.ParamFields = pfInsert1;
                    //执行操作
                    foreach (DataRow row in entityData.Tables[1].Rows)
                    {

                        row.BeginEdit();
                        row["INSTORAGENO"] = entityData.Tables[0].Rows[0]["INSTORAGENO"];
                        // Same MONEY rule as the formal path: for example, RETAILPRICE 0.80 and
                        // AMOUNT 25 give 20.00 before insert.
                        row["MONEY"] = DecimalRound.Round(Convert.ToDecimal(row["RETAILPRICE"]) * Convert.ToInt32(row["AMOUNT"]), 2);

                        row.EndEdit();
                        intResult = data.ExecuteNonQuery(row, structInsert);
                        if (0 == intResult)
                        {
                            throw new Exception("数据插入失败！");
                        }
                    }
                }
			}
			catch (Exception objException) 
			{
				//发生异常，需要抛出一层。
				throw new LogonException(objException.Message,objException);
			}
		}

		/// <summary>
		/// 更新入库单据及明细
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity (DataSet entityData)
		{
			//定义Sql语句字符串。
			string strInsertSql;

			try 
			{
				// The generator is only used for deleted lines; every other statement in this
				// method is written out by hand.
				SqlGenerator builder=SqlGenerator.Instance();
				SqlStruct sqlouStruct=new SqlStruct();

				// Only the first header row is examined, so table 0 is expected to hold a single
				// receipt.
				DataRow Row = entityData.Tables[0].Rows[0] ;

				//对主表进行更新操作

                if (Row.RowState == DataRowState.Modified)
                {
                    // A Modified header gets a full rewrite of its 21 non-key columns, with the
                    // INSTORAGENO key as the 22nd pair. Added or Unchanged headers skip this
                    // block, so this method never inserts a new header.
                    ParamField[] pfupdate = new ParamField[22];
                    sqlouStruct.SqlString = "UPDATE T_IN_STOREROOM SET"
                        + " INSTORAGEMODE = @INSTORAGEMODE, "
                        + "STOREROOMID = @STOREROOMID,"
                        + "CONSIGNMENTNO = @CONSIGNMENTNO,"
                        + "INVOICENO = @INVOICENO, "
                        + "INVOICEDATE = @INVOICEDATE,"
                        + "INVOICEMONEY = @INVOICEMONEY,"
                        + "INSTORAGEDATE = @INSTORAGEDATE, "
                        + "STOCKPERSON = @STOCKPERSON,"
                        + "ACCOUNTANT = @ACCOUNTANT,"
                        + "PROVEPERSON = @PROVEPERSON, "
                        + "TABLEMAKERID = @TABLEMAKERID,"
                        + "INSTORAGETIME = @INSTORAGETIME,"
                        + "AUDITINGPERSONID = @AUDITINGPERSONID, "
                        + "AUDITINGTIME = @AUDITINGTIME,"
                        + "INSTORAGESTATE = @INSTORAGESTATE,"
                        + "COMMENTARY = @COMMENTARY, "
                        + "STOCKUNITID = @STOCKUNITID,"
                        + "PAYMENT = @PAYMENT,"
                        + "LEECHDOMSOURCE = @LEECHDOMSOURCE, "
                        + "HANGINSTORAGENO = @HANGINSTORAGENO,"
                        + "DUTYPERSON = @DUTYPERSON" 
                        + " WHERE INSTORAGENO = @INSTORAGENO";
                
                    pfupdate[0] = new ParamField("@INSTORAGEMODE",InStoreRoomData.INSTORAGEMODE_FIELD);
                    pfupdate[1] = new ParamField("@STOREROOMID",InStoreRoomData.STOREROOMID_FIELD);
                    pfupdate[2] = new ParamField("@CONSIGNMENTNO",InStoreRoomData.CONSIGNMENTNO_FIELD);
                    pfupdate[3] = new ParamField("@INVOICENO",InStoreRoomData.INVOICENO_FIELD);
                    pfupdate[4] = new ParamField("@INVOICEDATE", InStoreRoomData.INVOICEDATE_FIELD);
                    pfupdate[5] = new ParamField("@INVOICEMONEY",InStoreRoomData.INVOICEMONEY_FIELD);
                    pfupdate[6] = new ParamField("@INSTORAGEDATE", InStoreRoomData.INSTORAGEDATE_FIELD);
                    pfupdate[7] = new ParamField("@STOCKPERSON",InStoreRoomData.STOCKPERSON_FIELD);
                    pfupdate[8] = new ParamField("@ACCOUNTANT",InStoreRoomData.ACCOUNTANT_FIELD);
                    pfupdate[9] = new ParamField("@PROVEPERSON",InStoreRoomData.PROVEPERSON_FIELD);
                    pfupdate[10] = new ParamField("@TABLEMAKERID",InStoreRoomData.TABLEMAKERID_FIELD);
                    pfupdate[11] = new ParamField("@INSTORAGETIME", InStoreRoomData.INSTORAGETIME_FIELD);
                    pfupdate[12] = new ParamField("@AUDITINGPERSONID",InStoreRoomData.AUDITINGPERSONID_FIELD);
                    pfupdate[13] = new ParamField("@AUDITINGTIME",InStoreRoomData.AUDITINGTIME_FIELD);
                    pfupdate[14] = new ParamField("@INSTORAGESTATE",InStoreRoomData.INSTORAGESTATE_FIELD);
                    pfupdate[15] = new ParamField("@COMMENTARY",InStoreRoomData.COMMENTARY_FIELD);
                    pfupdate[16] = new ParamField("@STOCKUNITID",InStoreRoomData.STOCKUNITID_FIELD);
                    pfupdate[17] = new ParamField("@PAYMENT", InStoreRoomData.PAYMENT_FIELD);
                    pfupdate[18] = new ParamField("@LEECHDOMSOURCE", InStoreRoomData.LEECHDOMSOURCE_FIELD);
                    pfupdate[19] = new ParamField("@HANGINSTORAGENO", InStoreRoomData.HANGINSTORAGENO_FIELD);
                    pfupdate[20] = new ParamField("@DUTYPERSON", InStoreRoomData.DUTYPERSON_FIELD);
                    pfupdate[21] = new ParamField("@INSTORAGENO",InStoreRoomData.INSTORAGENO_FIELD);
                    

                    sqlouStruct.ParamFields = pfupdate;
				
                    //执行操作
                    int intResult = data.ExecuteNonQuery(Row,sqlouStruct);
                    // Zero rows means no header with that INSTORAGENO is stored. It is reported as
                    // a failure instead of passing silently.
                    if (0 == intResult)
                    {
                        throw new Exception("数据更新失败！");   
                    }
                }

				// A Deleted header is removed by its key. A row cannot be both Modified and
				// Deleted, so at most one of these two header blocks runs.
				if (Row.RowState == DataRowState.Deleted ) 
				{
                    sqlouStruct.SqlString = "DELETE FROM T_IN_STOREROOM WHERE INSTORAGENO = @_INSTORAGENO";
                    ParamField[] pfDelete = new ParamField[1];
                    pfDelete[0] = new ParamField("@_INSTORAGENO", InStoreRoomData.INSTORAGENO_FIELD);
                    
                    sqlouStruct.ParamFields = pfDelete;
                    
                    //执行操作
                    int intResult = data.ExecuteNonQuery(Row,sqlouStruct);
                    if (0 == intResult)
                    {
                        throw new Exception("数据删除失败！");   
                    }
				}

				//对明细表进行更新操作

                if (Row["INSTORAGESTATE", Row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString() == "0")
                {
                    // Lines are only touched while the header's INSTORAGESTATE is "0". For a
                    // deleted header the Original version is read, because reading Current on a
                    // Deleted row throws. An audited receipt (state 1) therefore keeps its stored
                    // lines even if the DataSet carries line edits, and AcceptChanges at the end
                    // marks those edits as saved.
                    foreach (DataRow row in entityData.Tables[1].Rows)
                    {
                        // EndEdit first commits any edit still open on the row, so the RowState
                        // tests below see it. A row with a pending BeginEdit would otherwise still
                        // report its old state.
                        row.EndEdit();
                        // Added lines use the same sixteen-column insert as insertEntity. Here,
                        // though, the line's INSTORAGENO and MONEY are written as they stand,
                        // without stamping or recomputation.
                        if (row.RowState == DataRowState.Added)
                        {
                            strInsertSql = "INSERT INTO T_INLIST_STOREROOM (INSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,LEAVEFACTORYDATE,INVALIDATIONDATE,BATCHSERIAL,BATCHNO,AMOUNT,BUYPRICE,RATIO,WHOLESALEPRICE,RETAILPRICE,MONEY,PLCODE,ETRADEMARK,INSPECTIONCERNO) " +
                                            "VALUES (@INSTORAGENO,@SMALLSTORAGENO,@LEECHDOMNO,@LEAVEFACTORYDATE,@INVALIDATIONDATE,@BATCHSERIAL,@BATCHNO,@AMOUNT,@BUYPRICE,@RATIO,@WHOLESALEPRICE,@RETAILPRICE,@MONEY,@PLCODE,@ETRADEMARK,@INSPECTIONCERNO)";
                            sqlouStruct.SqlString = strInsertSql;

                            ParamField[] pfInsert = new ParamField[16];

                            pfInsert[0] = new ParamField("@INSTORAGENO", InListStoreRoomData.INSTORAGENO_FIELD);
                            pfInsert[1] = new ParamField("@SMALLSTORAGENO", InListStoreRoomData.SMALLSTORAGENO_FIELD);
                            pfInsert[2] = new ParamField("@LEECHDOMNO", InListStoreRoomData.LEECHDOMNO_FIELD);
                            pfInsert[3] = new ParamField("@LEAVEFACTORYDATE", InListStoreRoomData.LEAVEFACTORYDATE_FIELD);
                            pfInsert[4] = new ParamField("@INVALIDATIONDATE", InListStoreRoomData.INVALIDATIONDATE_FIELD);
                            pfInsert[5] = new ParamField("@BATCHSERIAL", InListStoreRoomData.BATCHSERIAL_FIELD);
                            pfInsert[6] = new ParamField("@BATCHNO", InListStoreRoomData.BATCHNO_FIELD);
                            pfInsert[7] = new ParamField("@AMOUNT", InListStoreRoomData.AMOUNT_FIELD);
                            pfInsert[8] = new ParamField("@BUYPRICE", InListStoreRoomData.BUYPRICE_FIELD);
                            pfInsert[9] = new ParamField("@RATIO", InListStoreRoomData.RATIO_FIELD);
                            pfInsert[10] = new ParamField("@WHOLESALEPRICE", InListStoreRoomData.WHOLESALEPRICE_FIELD);
                            pfInsert[11] = new ParamField("@RETAILPRICE", InListStoreRoomData.RETAILPRICE_FIELD);
                            pfInsert[12] = new ParamField("@MONEY", InListStoreRoomData.MONEY_FIELD);
                            pfInsert[13] = new ParamField("@PLCODE", InListStoreRoomData.PLCODE_FIELD);
                            pfInsert[14] = new ParamField("@ETRADEMARK", InListStoreRoomData.ETRADEMARK_FIELD);
                            pfInsert[15] = new ParamField("@INSPECTIONCERNO", InStoreRoomData.INSPECTIONCERNO_FIELD);

                            sqlouStruct.ParamFields = pfInsert;
                            int intResult = data.ExecuteNonQuery(row, sqlouStruct);
                            if (intResult == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                        }
                        else if (row.RowState == DataRowState.Deleted)
                        {
                            // The generator builds a delete for table 1 from the DataSet.
                            // RejectChanges then brings the row back to its Unchanged original
                            // values so ExecuteNonQuery can read its columns, which a Deleted row
                            // would not allow. The row stays in the DataSet after the final
                            // AcceptChanges even though its database row is gone.
                            sqlouStruct = builder.GenerateSql(entityData, 1, SqlOperationType.Delete);
                            row.RejectChanges();
                            int intResult = data.ExecuteNonQuery(row, sqlouStruct);
                            if (intResult == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            // A fresh SqlStruct is made here because the variable may still hold
                            // the generator's output from a deleted line.
                            sqlouStruct = new SqlStruct();
                            // A line is located by INSTORAGENO plus SMALLSTORAGENO; those two act
                            // as its key and are not themselves updated.
                            sqlouStruct.SqlString = "UPDATE T_INLIST_STOREROOM SET "
                                + "LEECHDOMNO=@LEECHDOMNO,"
                                + "LEAVEFACTORYDATE=@LEAVEFACTORYDATE,"
                                + "INVALIDATIONDATE=@INVALIDATIONDATE,"
                                + "BATCHSERIAL=@BATCHSERIAL,"
                                + "BATCHNO=@BATCHNO,"
                                + "AMOUNT=@AMOUNT,"
                                + "BUYPRICE=@BUYPRICE,"
                                + "RATIO=@RATIO,"
                                + "WHOLESALEPRICE=@WHOLESALEPRICE,"
                                + "RETAILPRICE=@RETAILPRICE,"
                                + "MONEY=@MONEY,"
                                + "PLCODE=@PLCODE,"
                                + "ETRADEMARK=@ETRADEMARK,INSPECTIONCERNO=@INSPECTIONCERNO" 
                                + " WHERE INSTORAGENO=@INSTORAGENO AND SMALLSTORAGENO=@SMALLSTORAGENO";

                            ParamField[] pfUpdate = new ParamField[16];

                            pfUpdate[0] = new ParamField("@LEECHDOMNO", InListStoreRoomData.LEECHDOMNO_FIELD);
                            pfUpdate[1] = new ParamField("@LEAVEFACTORYDATE", InListStoreRoomData.LEAVEFACTORYDATE_FIELD);
                            pfUpdate[2] = new ParamField("@INVALIDATIONDATE", InListStoreRoomData.INVALIDATIONDATE_FIELD);
                            pfUpdate[3] = new ParamField("@BATCHSERIAL", InListStoreRoomData.BATCHSERIAL_FIELD);
                            pfUpdate[4] = new ParamField("@BATCHNO", InListStoreRoomData.BATCHNO_FIELD);
                            pfUpdate[5] = new ParamField("@AMOUNT", InListStoreRoomData.AMOUNT_FIELD);
                            pfUpdate[6] = new ParamField("@BUYPRICE", InListStoreRoomData.BUYPRICE_FIELD);
                            pfUpdate[7] = new ParamField("@RATIO", InListStoreRoomData.RATIO_FIELD);
                            pfUpdate[8] = new ParamField("@WHOLESALEPRICE", InListStoreRoomData.WHOLESALEPRICE_FIELD);
                            pfUpdate[9] = new ParamField("@RETAILPRICE", InListStoreRoomData.RETAILPRICE_FIELD);
                            pfUpdate[10] = new ParamField("@MONEY", InListStoreRoomData.MONEY_FIELD);
                            pfUpdate[11] = new ParamField("@PLCODE", InListStoreRoomData.PLCODE_FIELD);
                            pfUpdate[12] = new ParamField("@ETRADEMARK", InListStoreRoomData.ETRADEMARK_FIELD);
                            pfUpdate[13] = new ParamField("@INSPECTIONCERNO", InStoreRoomData.INSPECTIONCERNO_FIELD);
                            pfUpdate[14] = new ParamField("@INSTORAGENO", InListStoreRoomData.INSTORAGENO_FIELD);
                            pfUpdate[15] = new ParamField("@SMALLSTORAGENO", InListStoreRoomData.SMALLSTORAGENO_FIELD);

                            row.BeginEdit();
                            // MONEY is recomputed as RETAILPRICE × AMOUNT without the
                            // DecimalRound.Round step used on insert. For example, 1.255 × 3 is
                            // written as 3.765 here.
                            row["MONEY"] = Convert.ToDecimal(row["RETAILPRICE"]) * Convert.ToInt32(row["AMOUNT"]);
                            row.EndEdit();
                            sqlouStruct.ParamFields = pfUpdate;

                            int intResult = data.ExecuteNonQuery(row, sqlouStruct);
                            if (intResult == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                        }
                    }
                }
				// AcceptChanges marks the whole DataSet as saved, so calling updateEntity again
				// with the same object sends nothing. If a statement above throws, this line is
				// skipped and row states stay as they were, though statements that already ran are
				// not undone here.
				entityData.AcceptChanges();
			}
			catch (Exception objException) 
			{
				//发生异常，需要抛出一层。
				throw new LogonException(objException.Message,objException);
			}
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity (DataSet entityData)
		{
			try
			{
				// RejectChanges runs first. It undoes pending edits, brings back rows marked
				// Deleted and drops rows Added since the last AcceptChanges, so the statements
				// below use stored values and Rows[0] of each table can be read.
				entityData.RejectChanges();

				//使用Sql生成器生成Sql语句
				SqlGenerator builder=SqlGenerator.Instance();
				// Lines go before the header. The generator builds a delete keyed on table 1's
				// foreign key, executed with the first line's values, so no line is left pointing
				// at a header that is gone. An empty line table makes Rows[0] throw, and then the
				// header is not deleted either.
				SqlStruct structDelete=builder.GenerateSql(entityData,1,SqlOperationType.DeleteByForeignKey);

				//执行操作
				int intResult = data.ExecuteNonQuery(entityData.Tables[1].Rows[0],structDelete);

				// The header delete uses the generator's default table. Neither row count is
				// checked, so a receipt that is already gone ends without an exception.
				structDelete=builder.GenerateSql(entityData,SqlOperationType.Delete);
				
				//执行操作
				intResult = data.ExecuteNonQuery(entityData.Tables[0].Rows[0],structDelete);
			}

			catch (Exception objException) 
			{
				//发生异常，需要抛出一层。
				throw new LogonException(objException.Message,objException);
			}
		}
        #endregion

        #region 对业务公用方法实现
        /// <summary>
        /// Turns the receipt's lines into stock rows for MedicStorageProxy, one new
        /// MedicStorageData row per line; nothing is written to the database here. Storeroom and
        /// supplier come from the header, and the rest comes from each line.
        /// </summary>
        public DataSet FillMedicStorageData(DataSet entityData)
        {
            try
            {
                MedicStorageData storeData = new MedicStorageData();
                DataRow row = null;

                foreach (DataRow dataRow in entityData.Tables[1].Rows)
                {
                    row = storeData.Tables[0].NewRow();
                    row["LEECHDOMNO"] = dataRow["LEECHDOMNO"];
                    row["BATCHSERIAL"] = dataRow["BATCHSERIAL"];
                    // The receipt's STOREROOMID becomes the stock row's PHARMACYID, so the stock
                    // is filed under the receiving storeroom.
                    row["PHARMACYID"] = entityData.Tables[0].Rows[0]
                        ["STOREROOMID"];
                    row["BATCHNO"] = dataRow["BATCHNO"];
                    row["BUYPRICE"] = dataRow["BUYPRICE"];
                    row["WHOLESALEPRICE"] = dataRow["WHOLESALEPRICE"];
                    row["AMOUNT"] = dataRow["AMOUNT"];

                    row["STOCKUNITID"] = entityData.Tables[0].Rows[0]
                        ["STOCKUNITID"];

                    // The line's INVALIDATIONDATE is carried over as PERIODVALIDITY, and PUTPLACE
                    // starts as an empty string.
                    row["PERIODVALIDITY"] = dataRow["INVALIDATIONDATE"];

                    row["PUTPLACE"] = "";
                    row["BATCHCALCULATE"] = dataRow["BATCHCALCULATE"];
                    // CUSTOMNO deliberately receives the line's BATCHSERIAL. After the proxy has
                    // run, InStoreRoomAuditing reads it back as the old serial to find which
                    // receipt lines each stock row came from, even when BATCHSERIAL on the stock
                    // row has changed.
                    row["CUSTOMNO"] = dataRow["BATCHSERIAL"];

                    storeData.Tables[0].Rows.Add(row);
                }
                // An empty line table yields a MedicStorageData with no rows.
                return storeData;
            }
            catch (Exception objException)
            {
                // A LogonException keeps the original exception as its inner one, so callers only
                // need to catch that one type.
                throw new LogonException(objException.Message, objException);
            }
        }

        /// <summary>
        /// Builds one payable row for the receipt's supplier in a new LeechdomCopeData, without
        /// saving it. There is no try block, so failures surface as the original exception rather
        /// than LogonException.
        /// </summary>
        public DataSet FillLeechdomCope(DataSet entityData)
        {
            LeechdomCopeData copeData = new LeechdomCopeData();

            DataRow Row = copeData.Tables[0].NewRow();
            // The id is fetched now through data, so this method needs an instance built with a
            // data access object.
            Row["COPEID"] = MaxSerialNo.GetMaxSerialNo(data, "T_LEECHDOM_COPE");
            Row["STOCKUNITID"] = entityData.Tables[0]
                .Rows[0]["STOCKUNITID"];
            Row["INVOICENO"] = entityData.Tables[0]
                .Rows[0]["INVOICENO"];
            Row["INVOICEDATE"] = entityData.Tables[0]
                .Rows[0]["INVOICEDATE"];
            Row["INVOICEMONEY"] = entityData.Tables[0]
                .Rows[0]["INVOICEMONEY"];
            // PAYMONEY starts at 0 and MONEY is the header's PAYMENT. A DBNull PAYMENT makes
            // Convert.ToDecimal throw.
            Row["PAYMONEY"] = 0;
            Row["MONEY"] = Convert.ToDecimal(entityData.Tables[0]
                .Rows[0]["PAYMENT"]);

            copeData.Tables[0].Rows.Add(Row);

            return copeData;
        }

        /// <summary>
        /// Audits a receipt and applies it to stock. The order matters: set the header to state 1,
        /// push lines to stock through the proxy, copy the resulting serials back to the receipt
        /// lines, and only then update the daily summary, which reads those serials and
        /// NEWBATCHSERIAL flags.
        /// </summary>
        public void InStoreRoomAuditing(DataSet entityData)
        {
            try
            {
                // INSTORAGESTATE becomes 1, with the auditor taken from the header row and the
                // time taken now, overriding whatever AUDITINGTIME the row holds. The WHERE has no
                // state test, so auditing an already audited receipt runs the whole sequence
                // again.
                String sqlString = "UPDATE T_IN_STOREROOM SET INSTORAGESTATE=1,AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME WHERE INSTORAGENO=@INSTORAGENO";
                QueryParameterCollection parameterCollection = new QueryParameterCollection(3);
                parameterCollection.Add("@AUDITINGPERSONID", entityData.Tables[0].Rows[0]["AUDITINGPERSONID"]);
                parameterCollection.Add("@AUDITINGTIME", System.DateTime.Now);
                parameterCollection.Add("@INSTORAGENO", entityData.Tables[0].Rows[0]["INSTORAGENO"]);
                int result = data.ExecuteNonQuery(sqlString, parameterCollection);
                // Zero rows means the receipt number is not stored. The exception stops the
                // sequence before any stock is touched.
                if (result == 0)
                {
                    throw new LogonException("更新没有成功");
                }

                // The stock rows carry the original serial in CUSTOMNO. After proxy.insertEntity,
                // the loop below reads BATCHSERIAL and NEWBATCHSERIAL from these same rows, so it
                // relies on the proxy writing its results back into storeData.
                MedicStorageData storeData = (MedicStorageData)FillMedicStorageData(entityData);
                proxy.insertEntity(storeData);

                String updataSql;
                int count;
                // For each stock row, the receipt lines with that drug and old serial are given,
                // in the database, the serial the stock row now holds.
                foreach (DataRow row in storeData.Tables[0].Rows)
                {
                    parameterCollection.Clear();
                    // Lines are matched by drug, receipt and old serial (CUSTOMNO). For example,
                    // drug A received under S1 that the proxy now holds as S7 turns every matching
                    // S1 line into S7. If the proxy kept S1, the statement still matches and
                    // simply sets S1 again.
                    updataSql = "UPDATE T_INLIST_STOREROOM SET "
                        + "BATCHSERIAL=:BATCHSERIAL "
                        + "WHERE LEECHDOMNO=:LEECHDOMNO and INSTORAGENO=:INSTORAGENO and BATCHSERIAL=:BATCHSERIALOLD";

                    parameterCollection.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());
                    parameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());
                    parameterCollection.Add(":INSTORAGENO", entityData.Tables[0].Rows[0]["INSTORAGENO"].ToString());
                    parameterCollection.Add(":BATCHSERIALOLD", row["CUSTOMNO"].ToString());
                    
                    count = data.ExecuteNonQuery(updataSql,parameterCollection);
                    // A zero count, meaning no line matched the old serial, is treated as a
                    // failure. The header is already at state 1 and stock has been written by
                    // then, and this method does not undo either.
                    if (count == 0)
                    {
                        throw new LogonException("更新没有成功");
                    }
                    foreach (DataRow dataRow in entityData.Tables[1].Rows)
                    {
                        // A stock row whose NEWBATCHSERIAL gives empty text, as DBNull does, is
                        // skipped for every line. Those in-memory lines keep their serial and flag
                        // as they were.
                        if (row["NEWBATCHSERIAL"].ToString() == "")
                        {
                            continue;
                        }
                        // Matching is on drug number and the line's original batch serial (kept
                        // in CUSTOMNO), trimmed on both sides, so each receipt line receives the
                        // serial and flag of its own stock row.
                        if (row["LEECHDOMNO"].ToString().Trim() == dataRow["LEECHDOMNO"].ToString().Trim()
                            && row["CUSTOMNO"].ToString().Trim() == dataRow["BATCHSERIAL"].ToString().Trim())
                        {
                            dataRow.BeginEdit();
                            // Convert.ToBoolean accepts a boolean, a number, or the text
                            // true/false in any case; other text throws.
                            if (Convert.ToBoolean(row["NEWBATCHSERIAL"]))
                            {
                                dataRow["NEWBATCHSERIAL"] = true;
                            }
                            else
                            {
                                dataRow["NEWBATCHSERIAL"] = false;
                            }
                            // The in-memory line now holds the stock's serial, so
                            // UpdataStorageMidst files it under that serial.
                            dataRow["BATCHSERIAL"] = row["BATCHSERIAL"];
                            dataRow.EndEdit();
                        }
                    }
                }
                // Runs last and reads each line's BATCHSERIAL and NEWBATCHSERIAL as the loop above
                // left them. A line that reaches the new-summary branch there with a DBNull flag
                // makes Convert.ToBoolean throw.
                UpdataStorageMidst(entityData);
            }
            catch (Exception ex)
            {
                // A LogonException thrown inside the try is wrapped again here, so callers always
                // see LogonException with the message preserved.
                throw new LogonException(ex.Message, ex);
            }

        }
        #region 查询入库单编号

        /// <summary>
        /// Returns two lists of receipts for all storerooms, newest INSTORAGETIME first.
        /// T_StorageNo0 holds state 0, not yet audited, and T_StorageNo1 holds state 1, set by
        /// InStoreRoomAuditing. Both inner-join T_OFFICE, so a receipt whose storeroom has no
        /// office row is left out.
        /// </summary>
        public DataSet FindInStorageNo()
        {
            try
            {
                string strSql1,strSql2;
                DataSet ds = new DataSet();
                strSql1 = "SELECT INSTORAGENO,INSTORAGEMODE,INSTORAGESTATE,STOREROOMID,T_OFFICE.OFFICE FROM T_IN_STOREROOM,T_OFFICE " +
                    " WHERE T_IN_STOREROOM.STOREROOMID = T_OFFICE.OFFICEID AND INSTORAGESTATE=0 " +
                    " ORDER BY INSTORAGETIME DESC" ;
                strSql2 = "SELECT INSTORAGENO,INSTORAGEMODE,INSTORAGESTATE,STOREROOMID,T_OFFICE.OFFICE FROM T_IN_STOREROOM,T_OFFICE " +
                    " WHERE T_IN_STOREROOM.STOREROOMID = T_OFFICE.OFFICEID AND INSTORAGESTATE=1 " +
                    " ORDER BY INSTORAGETIME DESC";
                data.ExecuteDataset(strSql1, ds, "T_StorageNo0");
                data.ExecuteDataset(strSql2, ds, "T_StorageNo1");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new LogonException(objException.Message, objException);
            }
        }

        /// <summary>
        /// Same split for one storeroom, with one parameter collection shared by both queries. The
        /// two tables differ in columns: the state-0 list has STOREROOMID but no INSTORAGESTATE,
        /// and the state-1 list the reverse. Both include INSTORAGETIME.
        /// </summary>
        public DataSet FindInStorageNo(String OfficeID)
        {
            try
            {
                string strSql1,strSql2;
                DataSet ds = new DataSet();
                strSql1 = "SELECT INSTORAGENO,INSTORAGEMODE,STOREROOMID,T_OFFICE.OFFICE,T_IN_STOREROOM.INSTORAGETIME FROM T_IN_STOREROOM,T_OFFICE " +
                    " WHERE STOREROOMID=:STOREROOMID AND T_IN_STOREROOM.STOREROOMID = T_OFFICE.OFFICEID AND INSTORAGESTATE=0" +
                    " ORDER BY INSTORAGETIME DESC";
                strSql2 = " SELECT a.INSTORAGENO,a.INSTORAGEMODE,a.INSTORAGESTATE,b.office,a.INSTORAGETIME FROM T_IN_STOREROOM a,t_office " +
                    " b WHERE a.STOREROOMID = b.officeid and a.STOREROOMID=:STOREROOMID AND a.INSTORAGESTATE=1" +
                    " ORDER BY a.INSTORAGETIME DESC";
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add(":STOREROOMID", OfficeID);
                data.ExecuteDataset(strSql1, p, ds, "T_StorageNo0");
                data.ExecuteDataset(strSql2, p, ds, "T_StorageNo1");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 通过小入库单编号查询
        /// <summary>
        /// Loads a receipt by its INSTORAGENO, header and lines, like FindByPrimaryKey. Here the
        /// lines are ordered by SMALLSTORAGENO and the money columns are not rounded. The lines
        /// also add PACKAMOUNT = AMOUNT ÷ CHANGERATIO, so 25 units at ratio 10 give 2.5.
        /// </summary>
        public DataSet FindBySmallstorageno(object strKeyValue)
        {
            //实例化数据集
            try
            {
                string strSql;
                InStoreRoomData entityData = new InStoreRoomData();
                QueryParameterCollection p = new QueryParameterCollection(1);
                //查询医院药品入库单据主表
                strSql = "SELECT T_OFFICE.OFFICE  STOREROOM,A.*,B.UNITNAME FROM " +
                    " T_IN_STOREROOM A,T_STOCK_UNIT  B,T_OFFICE " +
                    " WHERE A.STOCKUNITID = B.STOCKUNITID " +
                    " AND A.STOREROOMID = T_OFFICE.OFFICEID " +
                    " AND A.INSTORAGENO = :INSTORAGENO";
                p.Add(":INSTORAGENO", strKeyValue.ToString());
                data.ExecuteDataset(strSql,p, entityData, "T_IN_STOREROOM");

                p.Clear();

                // These lines carry no header INSTORAGEMODE and no BUYMONEY or PAYMENT column.
                // Code written against FindByPrimaryKey's result cannot read those from this one.
                strSql = "SELECT A.INSTORAGENO,A.SMALLSTORAGENO,A.LEECHDOMNO," +
                    "B.LEECHDOMNAME, B.CURRENCYNAME, B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.PRODUCTAREA,B.BATCHCALCULATE," +
                    " A.LEAVEFACTORYDATE,A.INVALIDATIONDATE,A.BATCHSERIAL,A.BATCHNO,A.AMOUNT,A.BUYPRICE, " +
                    "A.BUYPRICE,A.RATIO,A.WHOLESALEPRICE,A.RETAILPRICE,A.MONEY,B.CHANGERATIO, " +
                    "A.PLCODE,A.ETRADEMARK,A.AMOUNT/B.CHANGERATIO " +
                    " PACKAMOUNT, A.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO " +
                    " WHOLESALEMONEY,A.RETAILPRICE*B.CHANGERATIO " +
                    " PACKRETAILPRICE,A.INSPECTIONCERNO, B.BARCODE,B.RATIFYNO,B.REGISTERBRAND,B.LEECHDOMUSE,B.RECIPROCITY " +
                    "  FROM T_INLIST_STOREROOM A, " +
                    " (  " +
                    "	select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                    " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                    " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                    " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                    " LEECHDOMDETAILNO " +
                    " LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                    " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                    " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                    " BATCHCALCULATE, TRADENAME " +
                    " LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO " +
                    " CODENO " +
                    " FROM T_CODEX ,T_CODEX_DETAIL " +
                    " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                    " ) B " +
                    " WHERE A.LEECHDOMNO=B.LEECHDOMNO" +
                    " AND A.INSTORAGENO= " + ":INSTORAGENO order by A.SMALLSTORAGENO";

                p.Add(":INSTORAGENO", strKeyValue.ToString());
                data.ExecuteDataset(strSql, p, entityData, "T_INLIST_STOREROOM");

                return entityData;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 更新医院卫生材料出入库信息汇总表
        /// <summary>
        /// Adds each receipt line to today's summary row for its storeroom, drug and batch serial,
        /// through BusinessMidstDAO on the same data access object. If the row exists, the line's
        /// figures are added onto it. Otherwise a new row is created with an opening figure, and
        /// all movement columns other than the receipt's own start at zero.
        /// </summary>
        private void UpdataStorageMidst(DataSet entityData)
        {
            string strSql;
            string batchSerial;
            int intResult;
            string period;
            // One timestamp is used for the whole call, so every summary row touched in this run
            // gets the same ENDTIME, and the same UPTIME when new.
            DateTime preTime = DateTime.Now;
            QueryParameterCollection parameterCollection = null;
            DataRow nRow=null;
            try
            {
                // The period key is today's date as yyyy-MM-dd text, so a receipt audited just
                // after midnight goes into the new day's row.
                period = DateTime.Today.ToString("yyyy-MM-dd");
                parameterCollection = new QueryParameterCollection();
                //初始化医院药品物资出入库临时表
                BusinessMidstDAO midstDAO = new BusinessMidstDAO(data);
                BusinessMidstData midstData = new BusinessMidstData();

                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    batchSerial = row["BATCHSERIAL"].ToString();
                    // The next statement replaces midstData with whatever FindBusinessMidst
                    // returns; this Clear only empties the object left from the previous pass.
                    midstData.Tables[0].Clear();
                    //查询该药品该批次是否有数据、
                    midstData = (BusinessMidstData)midstDAO.FindBusinessMidst(period,
                        entityData.Tables[0].Rows[0]["STOREROOMID"].ToString()
                        , row["LEECHDOMNO"].ToString(), batchSerial);

                    //如有则统计加上该批次的数据
                    if (midstData.Tables[0].Rows.Count > 0)
                    {
                        nRow = midstData.Tables[0].Rows[0];
                        nRow.BeginEdit();
                        // The mode text "初始录入" routes amounts into the UP columns. Any other mode,
                        // after trimming, adds to the IN columns.
                        if (entityData.Tables[0].Rows[0]["INSTORAGEMODE"].ToString().Trim() == "初始录入")
                        {
                            nRow[BusinessMidstData.UPAMOUNT_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.UPAMOUNT_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]);
                            // Buy and wholesale money divide by CHANGERATIO before multiplying by
                            // price; retail money does not. For example, AMOUNT 30, CHANGERATIO 10
                            // and BUYPRICE 12 add 30 ÷ 10 × 12 = 36, and RETAILPRICE 1.5 adds 30 ×
                            // 1.5 = 45. A CHANGERATIO of 0 throws DivideByZeroException.
                            nRow[BusinessMidstData.UPBUYMONEY_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.UPBUYMONEY_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["BUYPRICE"]);
                            nRow[BusinessMidstData.UPWHOLESALEMONEY_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.UPWHOLESALEMONEY_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            nRow[BusinessMidstData.UPRETAILMONEY_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.UPRETAILMONEY_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                        }
                        else
                        {
                            nRow[BusinessMidstData.INAMOUNT_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.INAMOUNT_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]);
                            nRow[BusinessMidstData.INBUYMONEY_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.INBUYMONEY_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["BUYPRICE"]);
                            nRow[BusinessMidstData.INWHOLESALEMONEY_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.INWHOLESALEMONEY_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            nRow[BusinessMidstData.INRETAILMONEY_FIELD] = Convert.ToDecimal(nRow[BusinessMidstData.INRETAILMONEY_FIELD])
                                + Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                        }

                        // Only ENDTIME moves on an existing row; UPTIME keeps the value it was
                        // created with.
                        nRow[BusinessMidstData.ENDTIME_FIELD] = preTime;
                        nRow.EndEdit();
                        // Each line's summary is saved at once. Two lines with the same drug and
                        // serial in one receipt are therefore both counted, the second one finding
                        // and adding onto the row the first just saved.
                        midstDAO.updateEntity(midstData);
                    }
                    //否则生成该批次的记录
                    else
                    {
                        // A serial the proxy flagged as new has no earlier stock, so its opening
                        // amount is 0.
                        if (Convert.ToBoolean(row["NEWBATCHSERIAL"]))
                        {
                            intResult = 0;
                        }
                        else
                        {
                            // Otherwise the opening amount is this batch's stock figure in the
                            // storeroom minus this line's AMOUNT, which backs the receipt out of
                            // the current stock. Example: stock 130 and a line of 30 give an
                            // opening of 100.
                            strSql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO  " +
                                 " AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL ";
                            parameterCollection.Clear();
                            parameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["STOREROOMID"]);
                            parameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                            parameterCollection.Add(":BATCHSERIAL", batchSerial);
                            // The scalar goes through Convert.ToInt32, so a fractional stock
                            // figure becomes a whole number, and a DBNull value throws.
                            intResult = Convert.ToInt32(data.ExecuteScalar(strSql, parameterCollection));
                            intResult -= Convert.ToInt32(row["AMOUNT"]);
                        }
                        // The table is cleared again so the insert below carries only the one new
                        // row.
                        midstData.Tables[0].Clear();
                        nRow = midstData.Tables[0].NewRow();
                        nRow[BusinessMidstData.PERIOD_FIELD] = period;
                        nRow[BusinessMidstData.OFFICEID_FIELD] = entityData.Tables[0].Rows[0]["STOREROOMID"];
                        nRow[BusinessMidstData.LEECHDOMNO_FIELD] = row["LEECHDOMNO"];
                        nRow[BusinessMidstData.BATCHSERIAL_FIELD] = batchSerial;
                        nRow[BusinessMidstData.BUYPRICE_FIELD] = row["BUYPRICE"];
                        nRow[BusinessMidstData.WHOLESALEPRICE_FIELD] = row["WHOLESALEPRICE"];
                        nRow[BusinessMidstData.RETAILPRICE_FIELD] = row["RETAILPRICE"];
                        // For "初始录入" the line itself is the opening balance: the UP columns get
                        // the line's figures and the IN columns get 0. Other modes put the
                        // computed opening into UP and the line into IN, so with the figures
                        // above, UPAMOUNT is 100 and INAMOUNT is 30.
                        if (entityData.Tables[0].Rows[0]["INSTORAGEMODE"].ToString().Trim() == "初始录入")
                        {
                            nRow[BusinessMidstData.UPAMOUNT_FIELD] = row["AMOUNT"];
                            nRow[BusinessMidstData.UPBUYMONEY_FIELD] = Convert.ToDecimal(row["AMOUNT"])
                                / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["BUYPRICE"]);
                            nRow[BusinessMidstData.UPWHOLESALEMONEY_FIELD] = Convert.ToDecimal(row["AMOUNT"])
                                / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            nRow[BusinessMidstData.UPRETAILMONEY_FIELD] = Convert.ToDecimal(row["AMOUNT"])
                                * Convert.ToDecimal(row["RETAILPRICE"]);
                            nRow[BusinessMidstData.INAMOUNT_FIELD] = 0;

                            nRow[BusinessMidstData.INBUYMONEY_FIELD] = 0;
                            nRow[BusinessMidstData.INWHOLESALEMONEY_FIELD] = 0;
                            nRow[BusinessMidstData.INRETAILMONEY_FIELD] = 0;
                        }
                        else
                        {
                            nRow[BusinessMidstData.UPAMOUNT_FIELD] = intResult;
                            // Opening money applies this line's own prices to the opening amount,
                            // for example 100 ÷ 10 × 12 = 120 buy money. No earlier prices for the
                            // batch are consulted.
                            nRow[BusinessMidstData.UPBUYMONEY_FIELD] = Convert.ToDecimal(intResult)
                                / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["BUYPRICE"]);
                            nRow[BusinessMidstData.UPWHOLESALEMONEY_FIELD] = Convert.ToDecimal(intResult)
                                / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            nRow[BusinessMidstData.UPRETAILMONEY_FIELD] = Convert.ToDecimal(intResult)
                                * Convert.ToDecimal(row["RETAILPRICE"]);
                            nRow[BusinessMidstData.INAMOUNT_FIELD] = row["AMOUNT"];
                            nRow[BusinessMidstData.INBUYMONEY_FIELD] = Convert.ToDecimal(row["AMOUNT"])
                                / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["BUYPRICE"]);
                            nRow[BusinessMidstData.INWHOLESALEMONEY_FIELD] = Convert.ToDecimal(row["AMOUNT"])
                                / Convert.ToDecimal(row["CHANGERATIO"])
                                * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            nRow[BusinessMidstData.INRETAILMONEY_FIELD] = Convert.ToDecimal(row["AMOUNT"])
                                * Convert.ToDecimal(row["RETAILPRICE"]);
                        }
                        // Every other movement kind starts at zero on a new row; only the receipt
                        // figures are written here.
                        nRow[BusinessMidstData.OUTAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.OUTBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.OUTWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.OUTRETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.DISCARDAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.DISCARDBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.DISCARDWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.DISCARDRETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWINAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWINBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWINWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWINRETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWOUTAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWOUTBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWOUTWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.WITHDRAWOUTRETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEINAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEINBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEINWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEINRETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEOUTAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEOUTBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEOUTWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.MOVEOUTRETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTRETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTPRICEAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTPRICEBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTPRICEWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.ADJUSTPRICERETAILMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.DOWMAMOUNT_FIELD] = 0;
                        nRow[BusinessMidstData.DOWMBUYMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.DOWNWHOLESALEMONEY_FIELD] = 0;
                        nRow[BusinessMidstData.DOWNRETAILMONEY_FIELD] = 0;
                        // UPTIME and ENDTIME both start at this run's timestamp.
                        nRow[BusinessMidstData.UPTIME_FIELD] = preTime;
                        nRow[BusinessMidstData.ENDTIME_FIELD] = preTime;
                        midstData.Tables[0].Rows.Add(nRow);
                        // insertEntity receives a DataSet holding just the row built above.
                        midstDAO.insertEntity(midstData);
                    }
                }
            }
            catch (Exception objException)
            {
                // Summary rows saved for earlier lines stay saved when a later line fails; the
                // failure is only wrapped.
                throw new LogonException(objException.Message, objException);
            }

        }
        #endregion
        #region 查询药品入库单据的审核状态标志

        /// <summary>
        /// Returns one receipt's INSTORAGESTATE as text. This class writes 1 when auditing and
        /// compares with "0" for editable receipts.
        /// </summary>
        public String FindAuditStateMark(String instorageNo)
        {
            try
            {
                string mark = string.Empty;
                string strSql;
                QueryParameterCollection p=new QueryParameterCollection();
                p.Clear();
                //查询医院药品入库单据主表
                strSql = "SELECT INSTORAGESTATE FROM T_IN_STOREROOM "
                       + " WHERE INSTORAGENO=@INSTORAGENO";
                p.Add("@INSTORAGENO", instorageNo);
                // A DBNull state comes back as an empty string through ToString.
                mark = data.ExecuteScalar(strSql, p).ToString();                   
                return mark;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品单价信息
        /// <summary>
        /// Lists the distinct buy, wholesale and retail prices each batch of a drug was received
        /// at, with supplier and audit time, newest AUDITINGTIME first. There is no state filter,
        /// so unaudited receipts appear too, dated by the AUDITINGTIME insertEntity stamped at
        /// save.
        /// </summary>
        public DataSet FindPriceByLeechdomNo(String leechdomNo)
        {
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                QueryParameterCollection p=new QueryParameterCollection();
                //查询医院药品入库单据主表
                p.Clear();	

                // The derived table takes the name T_CODEX while mapping LEECHDOMDETAILNO to
                // LEECHDOMNO, so receipt lines match on the detail-level code, not the master
                // code.
                strSql = "select distinct T_INLIST_STOREROOM.LEECHDOMNO,"+
		                " T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME "+
		                ",T_CODEX.PRODUCTAREA "+ 
		                ",T_INLIST_STOREROOM.BATCHSERIAL,T_INLIST_STOREROOM.BATCHNO, "+
		                " T_CODEX.SPECS,T_CODEX.DOSAGETYPE,T_INLIST_STOREROOM.BUYPRICE,"+
		                "T_INLIST_STOREROOM.WHOLESALEPRICE,T_INLIST_STOREROOM.RETAILPRICE,"+
		                "T_IN_STOREROOM.STOCKUNITID,T_IN_STOREROOM.AUDITINGTIME "+
                        " from T_INLIST_STOREROOM,T_IN_STOREROOM, " +
                        " ( " +
                        " select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                        " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                        " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                        " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                        " LEECHDOMDETAILNO " +
                        " LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                        " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                        " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                        " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                        " BATCHCALCULATE, TRADENAME " +
                        " LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                        " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO " +
                        " CODENO " +
                        " FROM T_CODEX ,T_CODEX_DETAIL " +
                        " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                        " ) T_CODEX " +
                        " where T_INLIST_STOREROOM.INSTORAGENO=T_IN_STOREROOM.INSTORAGENO and T_CODEX.LEECHDOMNO=T_INLIST_STOREROOM.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = @LEECHDOMNO" +
		                " ORDER BY T_IN_STOREROOM.AUDITINGTIME DESC " ;
                p.Add("@LEECHDOMNO", leechdomNo);

                // DISTINCT collapses lines that repeat the same batch, prices, supplier and audit
                // time into one row.
                data.ExecuteDataset(strSql, p, ds, "T_IN_STOREROOM");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new LogonException(objException.Message, objException);
            }
        }

        #endregion

        #region 查询挂帐入库单位
        /// <summary>
        /// Distinct suppliers with audited '挂账入库' receipts whose HANGINSTORAGENO is still NULL,
        /// ordered by STOCKUNITID. FindStockunitIDByStockUnit lists those receipts for one
        /// supplier.
        /// </summary>
        public DataSet FindDisStockUnit()
        {
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                strSql = " select distinct T_IN_STOREROOM.STOCKUNITID ,T_STOCK_UNIT.UNITNAME from T_IN_STOREROOM,T_STOCK_UNIT " +
                " where T_STOCK_UNIT.STOCKUNITID=T_IN_STOREROOM.STOCKUNITID " +
                " and T_IN_STOREROOM.INSTORAGEMODE = '挂账入库' " +
                " and T_IN_STOREROOM.INSTORAGESTATE = 1 " +
                " AND T_IN_STOREROOM.HANGINSTORAGENO IS NULL  ORDER BY T_IN_STOREROOM.STOCKUNITID ";
                data.ExecuteDataset(strSql, ds, "T_IN_STOREROOM");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 根据单位ID查询药品入库单号
        /// <summary>
        /// For one supplier, returns the audited '挂账入库' receipts that have no HANGINSTORAGENO yet,
        /// with invoice numbers, ordered by receipt number. The filter requires HANGINSTORAGENO IS
        /// NULL, so that column always comes back NULL.
        /// </summary>
        public DataSet FindStockunitIDByStockUnit(String STOCKUNITID)
        {
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                QueryParameterCollection p=new QueryParameterCollection();
                p.Clear();

                strSql = "select distinct INSTORAGENO,HANGINSTORAGENO,INVOICENO from T_IN_STOREROOM " +
                    "where STOCKUNITID =:STOCKUNITID AND INSTORAGEMODE = '挂账入库' " +
                    "AND INSTORAGESTATE = 1 AND T_IN_STOREROOM.HANGINSTORAGENO IS NULL  ORDER BY INSTORAGENO ";

                p.Add("@STOCKUNITID", STOCKUNITID);
                data.ExecuteDataset(strSql, p, ds, "T_IN_STOREROOM");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new LogonException(objException.Message, objException);
            }
        }

        #endregion


        #region 根据药品编码查询某药品入库信息
        /// <summary>
        /// 根据药品编码查询某药品入库信息
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns>dataset</returns>
        public DataSet FindByLeechdomNo(string leechdomNo)
        {
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                p.Clear();

                // The EXISTS tests do not depend on the outer row, so the result is either empty
                // or one row of 1 for each row of T_INLIST_STOREROOM. Callers should only test
                // whether any row came back. A non-empty result means the code appears on a
                // receipt line or in T_LEECHDOM_INITIALIZE.
                strSql = "select 1 from T_INLIST_STOREROOM where exists (SELECT LEECHDOMNO FROM T_INLIST_STOREROOM where LEECHDOMNO=@LEECHDOMNO )"
                    + "  or exists (SELECT LEECHDOMNO FROM T_LEECHDOM_INITIALIZE where LEECHDOMNO=@LEECHDOMNO )";

                p.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, p, ds, "T_IN_STOREROOM");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 根据库房ID、药剂科室ID、SUMMARK查询某单位的入库药品信息
        /// <summary>
        /// 根据库房ID、科室ID、SUMMARK查询某单位的入库药品信息
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="stockUnitID">药剂科室ID</param>
        /// <param name="sumMark">库房汇总药品库存标记</param>
        /// <returns>dataset</returns>
        public DataSet FindInStoreroomInfo(string storeroomId, string stockUnitID, int sumMark)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // Nets received against returned amounts per drug and price for one storeroom,
                // supplier and SUMMARK. The first half takes positive lines from audited receipts
                // spelled '挂账入库' or '挂帐入库'. The second takes audited '库房退货' returns from the same
                // department to the same supplier as negative amounts and money.
                strSql = "SELECT LEECHDOMNO,LEECHDOMNAME,SPECS,PRODUCTAREA,BUYPRICE,WHOLESALEPRICE,RETAILPRICE," +
                         "SUM(AMOUNT) AMOUNT, SUM(MONEY) MONEY,UNITNAME,STOCKUNITID,STOREROOMID," +
                         "SPELLNO,CHANGERATIO,'' PACKAMOUNT,LEECHDOMALIAS,DOSAGETYPE " +
                         "FROM (" +
                         "SELECT T1.LEECHDOMNO,TD.TRADENAME LEECHDOMNAME,TD.SPECS,TD.PRODUCTAREA,T1.BUYPRICE,T1.WHOLESALEPRICE, " +
                         "T1.RETAILPRICE,T1.AMOUNT,ROUND(T1.BUYPRICE/TD.CHANGERATIO*T1.AMOUNT,2) MONEY,TS.UNITNAME,TS.STOCKUNITID," +
                         "T.STOREROOMID,TD.SPELLNO,TD.CHANGERATIO, tc.LEECHDOMALIAS,tc.DOSAGETYPE FROM T_IN_STOREROOM T,T_INLIST_STOREROOM T1,T_CODEX_DETAIL  TD,T_STOCK_UNIT  TS,T_Codex  tc " +
                         "WHERE (T.INSTORAGEMODE = '挂账入库' OR T.INSTORAGEMODE = '挂帐入库') AND T.STOREROOMID = :STOREROOMID " +
                         "AND T.STOCKUNITID = :STOCKUNITID AND T.SUMMARK = :SUMMARK " +
                         "AND T.INSTORAGENO = T1.INSTORAGENO AND T1.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
                         "AND T.STOCKUNITID = TS.STOCKUNITID AND T.INSTORAGESTATE = 1 and tc.LeechdomNo = td.LeechdomNo" +
                         " AND T1.AMOUNT > 0" +
                         " UNION ALL " +
                         "SELECT T1.LEECHDOMNO,TD.TRADENAME LEECHDOMNAME,TD.SPECS,TD.PRODUCTAREA,T1.BUYPRICE,T1.WHOLESALEPRICE," +
                         "T1.RETAILPRICE,(-1*T1.WITHDRAWAMOUNT) AMOUNT,(-1*ROUND(T1.BUYPRICE/TD.CHANGERATIO*T1.WITHDRAWAMOUNT,2)) MONEY," +
                         "TS.UNITNAME,TS.STOCKUNITID,T.DEPARTMENTID STOREROOMID,TD.SPELLNO,TD.CHANGERATIO, tc.LEECHDOMALIAS,tc.DOSAGETYPE " +
                         "FROM T_WITHDRAW_LEECHDOM T,T_LISTWITH_LEECHDOM T1,T_CODEX_DETAIL TD,T_STOCK_UNIT TS,T_Codex  tc " +
                         "WHERE T.WITHDRAWMODE = '库房退货' AND T.DEPARTMENTID = :STOREROOMID AND T.WITHDRAWUNITID = :STOCKUNITID " +
                         "AND T.SUMMARK = :SUMMARK AND T.WITHDRAWNO = T1.WITHDRAWNO AND T1.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
                         "AND T.WITHDRAWUNITID = TS.STOCKUNITID AND T.WITHDRAWSTATE = 1 and tc.LeechdomNo = td.LeechdomNo" +
                         ")T GROUP BY LEECHDOMNO,LEECHDOMNAME,SPECS,PRODUCTAREA,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,UNITNAME," +
                         "STOCKUNITID,STOREROOMID,SPELLNO,CHANGERATIO,LEECHDOMALIAS,DOSAGETYPE ORDER BY LEECHDOMNAME";

                // Example: 30 received and 5 returned at BUYPRICE 12 and CHANGERATIO 10 group into
                // AMOUNT 25 and MONEY 36.00 − 6.00 = 30.00, each line's money being BUYPRICE ÷
                // CHANGERATIO × amount rounded to two places. Different prices form separate rows.
                // PACKAMOUNT is an empty placeholder column.
                p.Add("@STOREROOMID", storeroomId);
                p.Add("@STOCKUNITID", stockUnitID);
                p.Add("@SUMMARK", sumMark);

                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 更改药品入库单的库房结账汇总药品库存标记SUMMARK
        /// <summary>
        /// 更改药品入库单的库房结账汇总药品库存标记SUMMARK
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="stockUnitID">药剂科室ID</param>
        /// <param name="inStorageMode">入库模式</param>
        /// <returns>一个整数，表明该更改药品入库单的库房结账汇总药品库存标记SUMMARK影响了几个数据行</returns>
        public int UpdateInStoreSumMark(string storeroomId, string stockUnitID, string inStorageMode)
        {
            try
            {
                int OutNum;
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // Changes SUMMARK from 0 to 1 on matching receipts and returns how many changed. A
                // second call with the same arguments returns 0 because those rows already hold 1.
                // Returns are not marked, INSTORAGESTATE is not checked, and the mode must match
                // exactly as passed.
                strSql = "UPDATE T_IN_STOREROOM SET SUMMARK = 1 WHERE STOREROOMID = :STOREROOMID " +
                         "AND STOCKUNITID = :STOCKUNITID AND INSTORAGEMODE = :INSTORAGEMODE AND SUMMARK = 0";

                p.Add("@STOREROOMID", storeroomId);
                p.Add("@STOCKUNITID", stockUnitID);
                p.Add("@INSTORAGEMODE", inStorageMode);

                OutNum = data.ExecuteNonQuery(strSql, p);
                return OutNum;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 获取库房药品汇总表数据表T_INOUTSTOREROOMGATHER
        /// <summary>
        /// 查询某个药剂科室在某段时间内入库金额的统计，结果装入DataSet中。
        /// </summary>
        /// <param name="Mode">入库模式。0-入库模式不作为筛选条件；1-初始入库；2-正式入库；3-挂账入库</param>
        /// <param name="MaterialFlag">卫生材料标志，Ture-院内制剂/卫生材料；False-中西药品. None</param>
        /// <returns></returns>
        public DataSet GetInStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, int Mode, bool MaterialFlag)
        {
            // The grouping column is chosen from two fixed names and aliased LEECHDOMCLASS either
            // way. Callers read one column name whether grouping is by class or, for materials, by
            // use.
            string leechdomItem = "LEECHDOMCLASS";
            if (MaterialFlag)
                leechdomItem = "LEECHDOMUSE";
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                parameterCollection.Clear();
                // Sums each group's lines unrounded: AMOUNT × BUYPRICE ÷ CHANGERATIO, the same
                // with WHOLESALEPRICE, and AMOUNT × RETAILPRICE, over audits from StartTime up to
                // but not including EndTime. The WHERE tests header columns, so lines without a
                // header or audit time drop out despite the left joins.
                strSql = "SELECT T_CODEX.DOSAGETYPE," + leechdomItem + " LEECHDOMCLASS,"
                    + "SUM(T_INLIST_STOREROOM.AMOUNT*T_INLIST_STOREROOM.BUYPRICE/CHANGERATIO) 购入价,"
                    + "SUM(T_INLIST_STOREROOM.AMOUNT*T_INLIST_STOREROOM.WHOLESALEPRICE/CHANGERATIO) 批发价,"
                    + "SUM(T_INLIST_STOREROOM.AMOUNT*T_INLIST_STOREROOM.RETAILPRICE) 零售价 "
                    + "FROM T_INLIST_STOREROOM left outer join T_CODEX_DETAIL on T_INLIST_STOREROOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                    + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                    + "left outer join T_IN_STOREROOM on T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO "
                    + "WHERE  STOREROOMID=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime ";
                
                // Modes 1 to 3 add a fixed INSTORAGEMODE filter. Mode 0 and any other value add
                // none, so every mode is summed.
                switch (Mode)
                {
                    case 0:
                        break;
                    case 1:
                        strSql = strSql + " and INSTORAGEMODE='初始入库'";
                        break;
                    case 2:
                        strSql = strSql + " and INSTORAGEMODE='正式入库'";
                        break;
                    case 3:
                        strSql = strSql + " and INSTORAGEMODE='挂账入库'";
                        break;
                    default:
                        break;
                }
                // Only audited receipts count, and lines whose grouping column is NULL are left
                // out rather than forming a NULL group.
                strSql = strSql + " AND INSTORAGESTATE=1 "
                + " and " + leechdomItem + " is not  null " +
                " GROUP BY  T_CODEX.DOSAGETYPE," + leechdomItem;
                parameterCollection.Add(":STOREROOMID", StoreRoomID);
                parameterCollection.Add(":StartTime", StartTime);
                parameterCollection.Add(":EndTime", EndTime);

                data.ExecuteDataset(strSql,parameterCollection , ds, "T_INOUTSTOREROOMGATHER");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        /// <summary>
        /// 查询某个药剂科室在某段时间内入库金额的统计，结果装入DataSet中。
        /// </summary>
        /// <param name="Mode">入库模式</param>
        /// <param name="MaterialFlag">卫生材料标志，Ture-院内制剂/卫生材料；False-中西药品. None</param>
        /// <returns></returns>
        public DataSet GetInStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, string Mode, bool MaterialFlag)
        {
            // For drugs the grouping also splits by DOSAGETYPE. For materials it uses LEECHDOMUSE
            // alone, and DOSAGETYPE is absent from the result.
            string strLea = "";
            string leechdomItem = "";
            if (MaterialFlag)
            {
                leechdomItem = "LEECHDOMUSE";//卫生材料
            }
            else
            {
                leechdomItem = "LEECHDOMCLASS";
                strLea = "DOSAGETYPE,";//西药
            }

            try
            {
                string strSql;
                DataSet ds = new DataSet();
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                parameterCollection.Clear();

                // Each line is rounded to two places before summing, unlike the int overload: two
                // lines of 0.333 sum to 0.66 here but 0.666 there. The mode is bound as a
                // parameter and must equal INSTORAGEMODE exactly; no value stands for all modes.
                strSql = "SELECT " + strLea + leechdomItem + "  LEECHDOMCLASS,"
                    + "SUM(ROUND(T_INLIST_STOREROOM.AMOUNT*T_INLIST_STOREROOM.BUYPRICE/CHANGERATIO,2)) 购入价,"
                    + "SUM(ROUND(T_INLIST_STOREROOM.AMOUNT*T_INLIST_STOREROOM.WHOLESALEPRICE/CHANGERATIO,2)) 批发价,"
                    + "SUM(ROUND(T_INLIST_STOREROOM.AMOUNT*T_INLIST_STOREROOM.RETAILPRICE,2)) 零售价 "
                    + "FROM T_INLIST_STOREROOM left outer join T_CODEX_DETAIL on T_INLIST_STOREROOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                    + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                    + "left outer join T_IN_STOREROOM on T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO "
                    + "WHERE  STOREROOMID=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime "
                    + " and INSTORAGEMODE=:INSTORAGEMODE";

                strSql = strSql + " AND INSTORAGESTATE=1 "
                + " and " + leechdomItem + " is not  null " +
                " GROUP BY " + strLea + leechdomItem;

                parameterCollection.Add(":STOREROOMID", StoreRoomID);
                parameterCollection.Add(":StartTime", StartTime);
                parameterCollection.Add(":EndTime", EndTime);
                parameterCollection.Add(":INSTORAGEMODE", Mode);

                data.ExecuteDataset(strSql, parameterCollection, ds, "T_INOUTSTOREROOMGATHER");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 获取药品汇总表数据表T_INOUTLEECHDOMGATHER
        /// <summary>
        /// 查询某段时间各类药品的入库信息汇总，并装入DataSet中
        /// </summary>
        /// <param name="Mode">入库模式。0-入库模式不作为筛选条件；1-初始入库；2-正式入库；3-挂账入库</param>
        /// <returns>DataSet，统计结果</returns>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, int Mode)
        {
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                parameterCollection.Clear();
                // Per-drug totals for audited receipts in one storeroom and audit window, each
                // line rounded to two places before summing. These are inner joins, so a line
                // whose drug code has no T_CODEX_DETAIL row is left out, unlike the left joins in
                // GetInStoreRoomDataGather.
                strSql = "SELECT T_INLIST_STOREROOM.LEECHDOMNO,"
                    + "SUM(ROUND(T_INLIST_STOREROOM.AMOUNT*(T_INLIST_STOREROOM.BUYPRICE/TD.CHANGERATIO),2)) 购入价,"
                    + "SUM(ROUND(T_INLIST_STOREROOM.AMOUNT*(T_INLIST_STOREROOM.WHOLESALEPRICE/TD.CHANGERATIO),2)) 批发价,"
                    + "SUM(ROUND(T_INLIST_STOREROOM.AMOUNT*T_INLIST_STOREROOM.RETAILPRICE,2)) 零售价 "
                    + "FROM T_INLIST_STOREROOM,T_IN_STOREROOM,T_CODEX_DETAIL  TD "
                    + "WHERE T_IN_STOREROOM.INSTORAGENO = T_INLIST_STOREROOM.INSTORAGENO AND T_INLIST_STOREROOM.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                    + "AND STOREROOMID=:STOREROOMID AND AUDITINGTIME>=:STARTTIME AND AUDITINGTIME<:ENdTime ";

                // Mode works as in the int GetInStoreRoomDataGather: 1 to 3 pick one fixed mode,
                // and anything else sums all modes.
                switch (Mode)
                {
                    case 0:
                        break;
                    case 1:
                        strSql = strSql + " and INSTORAGEMODE='初始入库'";
                        break;
                    case 2:
                        strSql = strSql + " and INSTORAGEMODE='正式入库'";
                        break;
                    case 3:
                        strSql = strSql + " and INSTORAGEMODE='挂账入库'";
                        break;
                    default:
                        break;
                }
                strSql = strSql + " AND INSTORAGESTATE=1 "
                + " GROUP BY T_INLIST_STOREROOM.LEECHDOMNO";

                parameterCollection.Add(":STOREROOMID", StoreRoomID);
                parameterCollection.Add(":StartTime", StartTime); 
                parameterCollection.Add(":EndTime", EndTime);

                data.ExecuteDataset(strSql, parameterCollection, ds, "T_INOUTLEECHDOMGATHER");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品批次查询信息
        /// <summary>
        /// 根据库房ID、单位ID、药品编码查询药品批次查询信息
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">终止时间</param>
        /// <returns>药品批次查询信息</returns>
        public DataSet FindInStoreroomInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // One row per receipt, supplier, retail price and audit time that holds the drug
                // in this storeroom, with AMOUNT and MONEY summed over its lines, ordered by
                // supplier name. There is no state filter, so unaudited receipts count, dated by
                // the time insertEntity stamped.
                strSql = "SELECT A.INSTORAGENO,C.STOCKUNITID,C.UNITNAME,SUM(B.AMOUNT) AMOUNT,SUM(B.MONEY) MONEY," +
                         "B.RETAILPRICE,A.AUDITINGTIME " +
                         "FROM T_IN_STOREROOM A,T_INLIST_STOREROOM B,T_STOCK_UNIT C WHERE A.INSTORAGENO = B.INSTORAGENO " +
                         "AND A.STOCKUNITID = C.STOCKUNITID AND A.AUDITINGTIME >= @STARTTIME AND A.AUDITINGTIME < @ENDTIME " +
                         "AND A.STOREROOMID = @STOREROOMID AND B.LEECHDOMNO = @LEECHDOMNO GROUP BY A.INSTORAGENO,C.STOCKUNITID,C.UNITNAME," +
                         "B.RETAILPRICE,A.AUDITINGTIME ORDER BY C.UNITNAME";

                // The dates arrive as text and are parsed by Convert.ToDateTime under the current
                // culture. Text that does not parse throws FormatException, which is returned as
                // LogonException. The window includes startTime and excludes endTime.
                p.Add("@STARTTIME", Convert.ToDateTime(startTime));
                p.Add("@ENDTIME", Convert.ToDateTime(endTime));
                p.Add("@STOREROOMID", storeroomId);
                p.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion


        #region 查询库存单位
        /// <summary>
        /// 根据库房ID、药品编码查询库存单位
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns>库存单位</returns>
        public DataSet FindInStoreroomStockUnit(string storeroomId, string leechdomNo)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                
                // Returns the supplier of the latest receipt, by INSTORAGETIME, that holds the
                // drug in this storeroom. The supplier row repeats once per matching line, and
                // receipts sharing that exact time all appear, so callers should read the first
                // row.
                strSql = "SELECT ts.* FROM T_IN_STOREROOM t,T_INLIST_STOREROOM tl,T_STOCK_UNIT ts where t.INSTORAGENO = tl.INSTORAGENO " +
                         "and t.STOCKUNITID = ts.STOCKUNITID and t.STOREROOMID = @STOREROOMID and tl.LEECHDOMNO = @LEECHDOMNO " +
                         "and t.INSTORAGETIME = (select max(INSTORAGETIME) from T_IN_STOREROOM a,T_INLIST_STOREROOM b where " +
                         "a.STOREROOMID = @STOREROOMID and a.INSTORAGENO = b.INSTORAGENO and  b.LEECHDOMNO = @LEECHDOMNO)";

                p.Add("@STOREROOMID", storeroomId);
                p.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 药品三级批次查询
        /// <summary>
        /// 查询最近5条卫生材料药品入库信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByLeechdomNO(string LeechdomNO)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Two result tables share one parameter set. T_INSTOREROOM holds the five most
                // recently audited receipt lines of the drug in any storeroom, and
                // T_WITHDRAWSTOREROOM the five most recent audited '库房退货' returns. Both are sorted
                // newest first and cut with FETCH FIRST.
                strSql = " SELECT TS.UNITNAME,TS.STOCKUNITID,TL.BATCHSERIAL,TL.AMOUNT,TL.BUYPRICE,TL.RETAILPRICE," +
                         "T.INSTORAGENO,T.STOREROOMID,O.OFFICE,O.OFFICEID,T.AUDITINGTIME " +
                         " FROM T_IN_STOREROOM AS T,T_INLIST_STOREROOM AS TL,T_STOCK_UNIT AS TS, T_OFFICE AS O" +
                         " WHERE T.INSTORAGENO = TL.INSTORAGENO AND T.STOCKUNITID = TS.STOCKUNITID " +
                         " AND O.OFFICEID = T.STOREROOMID AND TL.LEECHDOMNO = @LEECHDOMNO " +
                         " AND INSTORAGESTATE = 1 " +
                         " ORDER BY T.AUDITINGTIME DESC " +
                         " FETCH FIRST 5 ROWS ONLY ";

                p.Add("@LEECHDOMNO", LeechdomNO);
                data.ExecuteDataset(strSql, p, ds, "T_INSTOREROOM");

                // Return columns are aliased to match the receipt table where they overlap
                // (OFFICEID, AMOUNT, STOCKUNITID), but the supplier name is called STOCKUNIT here
                // against UNITNAME there.
                strSql = " SELECT T_OFFICE.OFFICE,T.DEPARTMENTID AS OFFICEID,TL.WITHDRAWAMOUNT AS AMOUNT,TL.BUYPRICE,TL.RETAILPRICE," +
                         " T.WITHDRAWNO,T.WITHDRAWUNITID AS STOCKUNITID,TSU.UNITNAME AS STOCKUNIT,T.AUDITINGTIME " +
                         " FROM T_WITHDRAW_LEECHDOM AS T,T_LISTWITH_LEECHDOM AS TL, T_STOCK_UNIT AS TSU,T_OFFICE " +
                         " WHERE T.WITHDRAWNO = TL.WITHDRAWNO AND T.DEPARTMENTID=T_OFFICE.OFFICEID" +
                         " AND TSU.STOCKUNITID = T.WITHDRAWUNITID AND TL.LEECHDOMNO = @LEECHDOMNO " +
                         " AND T.WITHDRAWSTATE = 1 AND T.WITHDRAWMODE='库房退货' " +
                         " ORDER BY T.AUDITINGTIME DESC " +
                         " FETCH FIRST 5 ROWS ONLY ";

                data.ExecuteDataset(strSql, p, ds, "T_WITHDRAWSTOREROOM");

                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 药库入库信息查询
        /// <summary>
        /// 药品入库信息查询
        /// </summary>
        /// <param name="leechdomDetailNo">药品编码</param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoByLeechdomDetailNo(string leechdomDetailNo)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Every receipt line for one detail-level drug code. There is no header join, so
                // audit state and storeroom play no part.
                strSql = "SELECT * FROM T_INLIST_STOREROOM WHERE LEECHDOMNO = @LEECHDOMNO";
                p.Add("@LEECHDOMNO", leechdomDetailNo);

                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 药库药品入库信息查询
        /// <summary>
        /// 药品入库信息查询
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoByLeechdomNo(string leechdomNo)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Takes a master drug code and returns the receipt lines of all its detail codes
                // through T_CODEX_DETAIL. SELECT * over three tables returns columns that share
                // names, such as LEECHDOMNO.
                strSql = "SELECT * FROM T_INLIST_STOREROOM T,T_CODEX TC,T_CODEX_DETAIL TD "
                        + "WHERE TC.LEECHDOMNO = @LEECHDOMNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = T.LEECHDOMNO";
                p.Add("@LEECHDOMNO", leechdomNo);

                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 药品最近入库信息查询
        /// <summary>
        /// 药品入库信息查询
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns></returns>
        public DataSet FindInstoreInfo(string leechdomNo)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Returns at most one row. The inner query sorts the drug's audited receipt lines
                // newest audit first, and ROWNUM = 1 keeps the first, giving the latest supplier,
                // buy price and CHANGERATIO.
                strSql = "SELECT * FROM ("+
                       "SELECT A.STOCKUNITID,D.BUYPRICE,A.AUDITINGTIME,CD.CHANGERATIO,D.LEECHDOMNO,TS.UNITNAME"+
		               " FROM T_IN_STOREROOM A,T_INLIST_STOREROOM D,T_CODEX_DETAIL CD,T_STOCK_UNIT TS "+
		               " WHERE A.INSTORAGENO = D.INSTORAGENO AND A.INSTORAGESTATE = 1"+
		               " AND D.LEECHDOMNO = @LEECHDOMNO AND CD.LEECHDOMDETAILNO = D.LEECHDOMNO AND A.STOCKUNITID = TS.STOCKUNITID"+
		               " ORDER BY A.AUDITINGTIME DESC)"+
                       " WHERE ROWNUM = 1";
                p.Add("@LEECHDOMNO", leechdomNo);

                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品库存信息数据集
        /// <summary>
        /// 查询药品库存信息数据集
        /// </summary>
        /// <param name="leechdomNO">药品编码</param>
        /// <returns></returns>
        public DataSet FindStockWithApplyOffice(string leechdomNO)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection(1);

              // Combines two stock sources in one list. Clinical offices' stock comes from
              // T_LISTDRUG_STORAGE, and stock in offices whose name contains '供应' comes from
              // T_MEDIC_STORAGE, each summed per office and buy price.
              strSql= " SELECT TL.LEECHDOMNO,TF.OFFICE,TL.BUYPRICE,SUM(TL.AMOUNT) AS AMOUNT"+
                      " FROM T_LISTDRUG_STORAGE AS TL,T_OFFICE AS TF"+
                      " WHERE TL.DRUGSTOREID=TF.OFFICEID AND TF.OFFICETYPE='临床' AND TL.LEECHDOMNO=@LEECHDOMNO"+
                      " GROUP BY TL.LEECHDOMNO,TF.OFFICE,TL.BUYPRICE"+
                      " UNION ALL"+
                      " SELECT TM.LEECHDOMNO,TF.OFFICE,TM.BUYPRICE,SUM(TM.AMOUNT) AS AMOUNT"+
                      " FROM T_MEDIC_STORAGE AS TM,T_OFFICE AS TF"+
                      " WHERE TM.PHARMACYID=TF.OFFICEID AND TF.OFFICE LIKE '%供应%'"+
                      " AND TM.LEECHDOMNO=@LEECHDOMNO"+
                      " GROUP BY TM.LEECHDOMNO,TF.OFFICE,TM.BUYPRICE";
              p.Add("@LEECHDOMNO", leechdomNO);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }

        #endregion

        #region 查询药品挂账入库信息数据集
        /// <summary>
        /// 查询药品挂账入库信息数据集
        /// </summary>
        /// <param name="hangInStorageNo">药品入库单号</param>
        /// <returns></returns>
        public DataSet FindHangInStorageInfo(string hangInStorageNo)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // Returns receipts that point at the given HANGINSTORAGENO but are not that
                // receipt itself. A receipt whose HANGINSTORAGENO equals its own number is what
                // the parameterless overload lists; this returns the others that reference it.
                strSql = " SELECT t.* FROM T_IN_STOREROOM as t where t.INSTORAGENO <> t.HANGINSTORAGENO and t.HANGINSTORAGENO = @HANGINSTORAGENO" ;
                  p.Add("@HANGINSTORAGENO", hangInStorageNo);
                  data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }

        #endregion

        #region 卫生材料挂账入库
        /// <summary>
        /// 卫生材料挂账入库
        /// </summary>
        public DataSet FindMaterialInStoreInfo()
        {

            try
            {
                string strSql;
                DataSet ds = new DataSet();
                // Same as FindDisStockUnit but limited to suppliers whose CUSTOMNO is '04', and
                // ordered by name instead of id.
                strSql = "SELECT DISTINCT T_IN_STOREROOM.STOCKUNITID ,T_STOCK_UNIT.UNITNAME FROM T_IN_STOREROOM,T_STOCK_UNIT " +
                " WHERE T_STOCK_UNIT.STOCKUNITID=T_IN_STOREROOM.STOCKUNITID " +
                " AND T_IN_STOREROOM.INSTORAGEMODE = '挂账入库' " +
                " AND T_IN_STOREROOM.INSTORAGESTATE = 1 " +
                " AND T_IN_STOREROOM.HANGINSTORAGENO IS NULL " +
                " AND T_STOCK_UNIT.CUSTOMNO = '04' " +
                " ORDER BY T_STOCK_UNIT.UNITNAME ";
                data.ExecuteDataset(strSql, ds, "T_IN_STOREROOM");
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region  挂账入库修改

        /// <summary>
        /// Saves only the header row, found by the table name "T_IN_STOREROOM" rather than by
        /// position, and only when its RowState is Modified; any other state does nothing. Lines
        /// are untouched and AcceptChanges is not called, so the row stays Modified and a second
        /// call rewrites it again.
        /// </summary>
        public void UpdateHangInstoreRoomData(DataSet ds)
        {
            try
            {
                SqlGenerator builder = SqlGenerator.Instance();
                SqlStruct sqlouStruct = new SqlStruct();
                DataRow Row = ds.Tables["T_IN_STOREROOM"].Rows[0];
                if (Row.RowState == DataRowState.Modified)
                {
                    ParamField[] pfupdate = new ParamField[22];
                    // Compared with the header update in updateEntity, this writes CHECKNO and
                    // leaves DUTYPERSON out.
                    sqlouStruct.SqlString = "UPDATE T_IN_STOREROOM SET"
                        + " INSTORAGEMODE = @INSTORAGEMODE, "
                        + "STOREROOMID = @STOREROOMID,"
                        + "CONSIGNMENTNO = @CONSIGNMENTNO,"
                        + "INVOICENO = @INVOICENO, "
                        + "INVOICEDATE = @INVOICEDATE,"
                        + "INVOICEMONEY = @INVOICEMONEY,"
                        + "INSTORAGEDATE = @INSTORAGEDATE, "
                        + "STOCKPERSON = @STOCKPERSON,"
                        + "ACCOUNTANT = @ACCOUNTANT,"
                        + "PROVEPERSON = @PROVEPERSON, "
                        + "TABLEMAKERID = @TABLEMAKERID,"
                        + "INSTORAGETIME = @INSTORAGETIME,"
                        + "AUDITINGPERSONID = @AUDITINGPERSONID, "
                        + "AUDITINGTIME = @AUDITINGTIME,"
                        + "INSTORAGESTATE = @INSTORAGESTATE,"
                        + "COMMENTARY = @COMMENTARY, "
                        + "STOCKUNITID = @STOCKUNITID,"
                        + "PAYMENT = @PAYMENT,"
                        + "LEECHDOMSOURCE = @LEECHDOMSOURCE, "
                        + "HANGINSTORAGENO = @HANGINSTORAGENO, "
                         + "CHECKNO = @CHECKNO "
                        + " WHERE INSTORAGENO = @INSTORAGENO";

                    pfupdate[0] = new ParamField("@INSTORAGENO", InStoreRoomData.INSTORAGENO_FIELD);
                    pfupdate[1] = new ParamField("@INSTORAGEMODE", InStoreRoomData.INSTORAGEMODE_FIELD);
                    pfupdate[2] = new ParamField("@STOREROOMID", InStoreRoomData.STOREROOMID_FIELD);
                    pfupdate[3] = new ParamField("@CONSIGNMENTNO", InStoreRoomData.CONSIGNMENTNO_FIELD);
                    pfupdate[4] = new ParamField("@INVOICENO", InStoreRoomData.INVOICENO_FIELD);
                    pfupdate[5] = new ParamField("@INVOICEDATE", InStoreRoomData.INVOICEDATE_FIELD);
                    pfupdate[6] = new ParamField("@INVOICEMONEY", InStoreRoomData.INVOICEMONEY_FIELD);
                    pfupdate[7] = new ParamField("@INSTORAGEDATE", InStoreRoomData.INSTORAGEDATE_FIELD);
                    pfupdate[8] = new ParamField("@STOCKPERSON", InStoreRoomData.STOCKPERSON_FIELD);
                    pfupdate[9] = new ParamField("@ACCOUNTANT", InStoreRoomData.ACCOUNTANT_FIELD);
                    pfupdate[10] = new ParamField("@PROVEPERSON", InStoreRoomData.PROVEPERSON_FIELD);
                    pfupdate[11] = new ParamField("@TABLEMAKERID", InStoreRoomData.TABLEMAKERID_FIELD);
                    pfupdate[12] = new ParamField("@INSTORAGETIME", InStoreRoomData.INSTORAGETIME_FIELD);
                    pfupdate[13] = new ParamField("@AUDITINGPERSONID", InStoreRoomData.AUDITINGPERSONID_FIELD);
                    pfupdate[14] = new ParamField("@AUDITINGTIME", InStoreRoomData.AUDITINGTIME_FIELD);
                    pfupdate[15] = new ParamField("@INSTORAGESTATE", InStoreRoomData.INSTORAGESTATE_FIELD);
                    pfupdate[16] = new ParamField("@COMMENTARY", InStoreRoomData.COMMENTARY_FIELD);
                    pfupdate[17] = new ParamField("@STOCKUNITID", InStoreRoomData.STOCKUNITID_FIELD);
                    pfupdate[18] = new ParamField("@PAYMENT", InStoreRoomData.PAYMENT_FIELD);
                    pfupdate[19] = new ParamField("@LEECHDOMSOURCE", InStoreRoomData.LEECHDOMSOURCE_FIELD);
                    pfupdate[20] = new ParamField("@HANGINSTORAGENO", InStoreRoomData.HANGINSTORAGENO_FIELD);
                    pfupdate[21] = new ParamField("@CHECKNO", InStoreRoomData.CHECKNO_FIELD);

                    sqlouStruct.ParamFields = pfupdate;

                    //执行操作
                    int intResult = data.ExecuteNonQuery(Row, sqlouStruct);
                    // Zero rows, meaning no header with this INSTORAGENO, throws and is wrapped
                    // like the others.
                    if (0 == intResult)
                    {
                        throw new Exception("数据更新失败！");
                    }
                }
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品挂账入库信息数据集
        /// <summary>
        /// 查询药品挂账入库信息数据集
        /// </summary>
        /// <returns></returns>
        public DataSet FindHangInStorageInfo()
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Lists receipts whose HANGINSTORAGENO is non-empty and equals their own
                // INSTORAGENO, highest number first. The LEFT JOIN keeps its CUSTOMNO test in the
                // ON clause and no TS column is selected, so it cannot remove receipts from the
                // list.
                strSql = " SELECT TI.INSTORAGENO,TI.INSTORAGEMODE,TI.AUDITINGTIME " +
                         " FROM T_IN_STOREROOM AS TI LEFT JOIN T_STOCK_UNIT AS TS ON TI.STOCKUNITID=TS.STOCKUNITID AND TS.CUSTOMNO='04' " +
                         " WHERE TI.HANGINSTORAGENO <> '' AND TI.INSTORAGENO = TI.HANGINSTORAGENO  " +
                         " ORDER BY TI.INSTORAGENO DESC ";

                data.ExecuteDataset(strSql, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }

        #endregion        

        #region 查询药品挂帐转入账信息数据集
        /// <summary>
        /// 挂帐转入账
        /// </summary>
        /// <param name="LEECHDOMNO">药品编码</param>
        /// <param name="DRUGSTOREID">库房ID</param>
        /// <returns></returns>
        public DataSet FindZCToGZInfo(string LEECHDOMNO, string DRUGSTOREID)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // Returns lines of one drug whose batch appears in H_INHOSLEECHDOM_DETAIL for the
                // given storeroom and whose PLCODE is on no receipt line of that drug in a mode
                // other than '暂存入库'. Only codes received solely as '暂存入库' come back.
                strSql = " SELECT l.LEECHDOMNO,l.BATCHSERIAL,l.PLCODE,d.CURRENCYNAME,t.SPECS,t.UNIT,l.BUYPRICE\r\n                            ,l.RETAILPRICE,i.INSTORAGEDATE,i.STOCKUNITID,i.instoragemode,i.instorageno\r\n                             FROM T_INLIST_STOREROOM l,T_IN_STOREROOM i,t_codex_detail t,t_codex d where i.instorageno\r\n                            =l.INSTORAGENO and t.LEECHDOMDETAILNO=l.LEECHDOMNO and d.LEECHDOMNO=t.LEECHDOMNO \r\n                            and exists\r\n                             (select * from H_INHOSLEECHDOM_DETAIL hd where hd.LEECHDOMNO=l.LEECHDOMNO and hd.LEECHDOMBATCH\r\n                            =l.BATCHSERIAL and hd.STOREROOMID=@DRUGSTOREID ) and l.LEECHDOMNO\r\n                            =@LEECHDOMNO and l.plcode not in(select plcode from T_INLIST_STOREROOM l,T_IN_STOREROOM i where \r\n                            i.instorageno=l.INSTORAGENO and i.instoragemode<>'暂存入库' and l.LEECHDOMNO\r\n                            =@LEECHDOMNO) ";
                p.Add("@DRUGSTOREID", DRUGSTOREID);
                p.Add("@LEECHDOMNO", LEECHDOMNO);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品挂帐转入账信息数据集   
        /// <summary>
        /// 挂帐转入账
        /// </summary>
        /// <param name="LEECHDOMNO">药品编码</param>
        /// <returns></returns>
        public DataSet FindZCToGZInfo(string LEECHDOMNO)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Returns '挂账入库' lines of one detail drug code, each paired with every drugstore
                // that has D_ECIPE_DETAIL rows for any received batch of that drug.
                strSql = "SELECT l.LEECHDOMNO,l.PLCODE,d.CURRENCYNAME,t.SPECS,t.DOSAGEUNIT,l.BUYPRICE,l.RETAILPRICE,i.INSTORAGEDATE,i.STOCKUNITID,b.DRUGSTOREID\r\n                        FROM T_INLIST_STOREROOM l,T_IN_STOREROOM i,t_codex_detail t,t_codex d,\r\n                        (select e.LEECHDOMNO,e.DRUGSTOREID from T_INLIST_STOREROOM l\r\n                        , D_ECIPE_DETAIL e where e.LEECHDOMNO=l.leechdomno and e.BATCHSERIAL=l.BATCHSERIAL\r\n                            group by e.LEECHDOMNO,e.DRUGSTOREID) b\r\n                    where i.instorageno=l.INSTORAGENO and b.LEECHDOMNO=l.LEECHDOMNO and t.LEECHDOMDETAILNO=@LEECHDOMNO\r\n                    and i.instoragemode='挂账入库' and t.LEECHDOMNO=l.LEECHDOMNO and d.LEECHDOMNO=t.LEECHDOMNO";
               
                p.Add("@LEECHDOMNO", LEECHDOMNO);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion        
        #region 查询药品批次信息
        /// <summary>
        /// 根据药品编码批次查询药品批次信息
        /// </summary>
        /// <param name="barcode">药品条码</param>
        /// <returns></returns>
        public DataSet FindInfoByBarcode(string barcode, string OPERATORTYPE, string officeID)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                var kucunsql = string.Empty;
                var officesql = string.Empty;
                // OPERATORTYPE "报增" keeps stock rows with AMOUNT of 0 or more; any other value
                // keeps only rows with non-zero stock.
                if (OPERATORTYPE == "报增")
                {
                    kucunsql = " and  ms.AMOUNT>=0 ";
                }
                else
                {
                    kucunsql = "  and  ms.AMOUNT<>0 ";
                }
                QueryParameterCollection p = new QueryParameterCollection();
                // An empty officeID searches all pharmacies. Any other value, null included, adds
                // the PHARMACYID filter and binds it.
                if (officeID != "")
                {
                    officesql = " and ms.PHARMACYID =@officeID";
                    p.Add("@officeID", officeID);
                }
                // Only the two fixed fragments above are spliced into the text, and the barcode
                // and office id are bound as parameters. PLCODE is matched on receipt lines, and
                // T_MEDIC_STORAGE is joined by drug and serial, giving one row per line and stock
                // row pair. The supplier join is LEFT, so a receipt with no known supplier still
                // appears with a NULL UNITNAME.
                strSql = "SELECT s.LEECHDOMNO,c. currencyname LEECHDOMNAME,c.LEECHDOMCLASS,c.LEECHDOMUSE,cd.SPECS,c.LEECHDOMALIAS ,cd.CHANGERATIO,cd.PACK,cd.BARCODE,c.MANAGETYPE,cd.RATIFYNO,\r\n                        cd.REGISTERBRAND,s.BUYPRICE,s.WHOLESALEPRICE,s.RETAILPRICE,ms.AMOUNT,cd.PRODUCTAREA,cd.UNIT,cd.SPELLNO,s.BATCHNO,ts.UNITNAME,\r\n                        s.BATCHSERIAL,i.STOCKUNITID,cd.CUSTOMNO,cd.BATCHCALCULATE,cd.PACKRETAILPRICE,\r\n                        c.CURRENCYNAME,c.RECIPROCITY,'' AMOUNT,ms.PERIODVALIDITY\r\n                        from T_INLIST_STOREROOM s,t_codex_detail cd,t_codex c,T_IN_STOREROOM  i   LEFT JOIN   T_STOCK_UNIT  ts  ON  i.STOCKUNITID =ts.STOCKUNITID ,T_MEDIC_STORAGE ms \r\n                        where s.LEECHDOMNO=cd.LEECHDOMDETAILNO and cd.LEECHDOMNO=c.LEECHDOMNO and i.INSTORAGENO=s.INSTORAGENO\r\n                        and ms.LEECHDOMNO=s.LEECHDOMNO and ms.BATCHSERIAL=s.BATCHSERIAL  " + kucunsql + officesql + "\r\n                        and  s.plcode=@barcode ";
                p.Add("@barcode", barcode);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品批次信息
        /// <summary>
        /// 根据药品编码批次查询药品批次信息 水药库（草药库）专用
        /// </summary>
        /// <param name="barcode">药品条码</param>
        /// <returns></returns>
        public DataSet FindInfoByTwoBarcode(string barcode, string OPERATORTYPE, string officeID)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                var kucunsql = string.Empty;
                var officesql = string.Empty;
                if (OPERATORTYPE == "报增")
                {
                    kucunsql = " and  ms.AMOUNT>=0 ";
                }
                else
                {
                    kucunsql = "  and  ms.AMOUNT<>0 ";
                }
                QueryParameterCollection p = new QueryParameterCollection();
                if (officeID != "")
                {
                    // Filters by DRUGSTOREID because this lookup runs against T_TWO_STORAGE
                    // instead of T_MEDIC_STORAGE.
                    officesql = " and ms.DRUGSTOREID =@officeID";
                    p.Add("@officeID", officeID);
                }
                // Same lookup as FindInfoByBarcode against T_TWO_STORAGE. VALIDITY is also
                // returned as PERIODVALIDITY, so the result has the same column name as the
                // T_MEDIC_STORAGE version.
                strSql = "SELECT s.LEECHDOMNO,c. currencyname LEECHDOMNAME,c.LEECHDOMCLASS,c.LEECHDOMUSE,cd.SPECS,c.LEECHDOMALIAS ,cd.CHANGERATIO,cd.PACK,cd.BARCODE,c.MANAGETYPE,cd.RATIFYNO,\r\n                        cd.REGISTERBRAND,s.BUYPRICE,s.WHOLESALEPRICE,s.RETAILPRICE,ms.AMOUNT,cd.PRODUCTAREA,cd.UNIT,cd.SPELLNO,s.BATCHNO,ts.UNITNAME,\r\n                        s.BATCHSERIAL,i.STOCKUNITID,cd.CUSTOMNO,cd.BATCHCALCULATE,cd.PACKRETAILPRICE,\r\n                        c.CURRENCYNAME,c.RECIPROCITY,'' AMOUNT, ms.VALIDITY ,ms.VALIDITY  PERIODVALIDITY\r\n                        from T_INLIST_STOREROOM s,t_codex_detail cd,t_codex c,T_IN_STOREROOM  i   LEFT JOIN   T_STOCK_UNIT  ts  ON  i.STOCKUNITID =ts.STOCKUNITID ,T_TWO_STORAGE ms \r\n                        where s.LEECHDOMNO=cd.LEECHDOMDETAILNO and cd.LEECHDOMNO=c.LEECHDOMNO and i.INSTORAGENO=s.INSTORAGENO\r\n                        and ms.LEECHDOMNO=s.LEECHDOMNO and ms.BATCHSERIAL=s.BATCHSERIAL  " + kucunsql + officesql + "\r\n                        and  s.plcode=@barcode ";
                p.Add("@barcode", barcode);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品批次信息
        /// <summary>
        /// 根据药品编码批次查询药品批次信息水药库（草药库）专用
        /// </summary>
        /// <param name="barcode">药品条码</param>
        /// <returns></returns>
        public DataSet FindInfoByKsBarcode(string barcode, string OPERATORTYPE, string officeID)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                var kucunsql = string.Empty;
                var officesql = string.Empty;
                if (OPERATORTYPE == "报增")
                {
                    kucunsql = " and  ms.AMOUNT>=0 ";
                }
                else
                {
                    kucunsql = "  and  ms.AMOUNT<>0 ";
                }
                QueryParameterCollection p = new QueryParameterCollection();
                if (officeID != "")
                {
                    // Filters by DRUGSTOREID because this lookup runs against T_LISTDRUG_STORAGE.
                    officesql = " and ms.DRUGSTOREID =@officeID";
                    p.Add("@officeID", officeID);
                }
                // Same lookup against T_LISTDRUG_STORAGE, with VALIDITY also returned as
                // PERIODVALIDITY.
                strSql = "SELECT s.LEECHDOMNO,c. currencyname LEECHDOMNAME,c.LEECHDOMCLASS,c.LEECHDOMUSE,cd.SPECS,c.LEECHDOMALIAS ,cd.CHANGERATIO,cd.PACK,cd.BARCODE,c.MANAGETYPE,cd.RATIFYNO,\r\n                        cd.REGISTERBRAND,s.BUYPRICE,s.WHOLESALEPRICE,s.RETAILPRICE,ms.AMOUNT,cd.PRODUCTAREA,cd.UNIT,cd.SPELLNO,s.BATCHNO,ts.UNITNAME,\r\n                        s.BATCHSERIAL,i.STOCKUNITID,cd.CUSTOMNO,cd.BATCHCALCULATE,cd.PACKRETAILPRICE,\r\n                        c.CURRENCYNAME,c.RECIPROCITY,'' AMOUNT, ms.VALIDITY ,ms.VALIDITY  PERIODVALIDITY\r\n                        from T_INLIST_STOREROOM s,t_codex_detail cd,t_codex c,T_IN_STOREROOM  i   LEFT JOIN   T_STOCK_UNIT  ts  ON  i.STOCKUNITID =ts.STOCKUNITID ,T_LISTDRUG_STORAGE ms \r\n                        where s.LEECHDOMNO=cd.LEECHDOMDETAILNO and cd.LEECHDOMNO=c.LEECHDOMNO and i.INSTORAGENO=s.INSTORAGENO\r\n                        and ms.LEECHDOMNO=s.LEECHDOMNO and ms.BATCHSERIAL=s.BATCHSERIAL  " + kucunsql + officesql + "\r\n                        and  s.plcode=@barcode ";
                p.Add("@barcode", barcode);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品批次信息
        /// <summary>
        /// 根据药品编码批次查询药品批次信息
        /// </summary>
        /// <param name="LEECHDOMNO">药品编码</param>
        /// <param name="BATCHSERIAL">批次</param>
        /// <returns></returns>
        public DataSet FindInfoByLeechdomnoAndPiCi(string LEECHDOMNO, string BATCHSERIAL)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // Returns every receipt line of one drug and batch serial, in any storeroom and
                // audit state, with catalogue display fields plus the header's supplier, source
                // and SUMMARK.
                strSql = "SELECT  l.leechdomno,d.CURRENCYNAME leechdomname,l.PLCODE barcode,t.specs,t.PACK,t.UNIT,PRODUCTAREA,BATCHCALCULATE,LEAVEFACTORYDATE,INVALIDATIONDATE,\r\n                            BATCHSERIAL,BATCHNO,l.BUYPRICE,l.RATIO,l.WHOLESALEPRICE,l.RETAILPRICE,CHANGERATIO,l.AMOUNT,t.RATIFYNO,l.ETRADEMARK,l.INSPECTIONCERNO,i.STOCKUNITID,i.LEECHDOMSOURCE,i.SUMMARK\r\n                             FROM T_INLIST_STOREROOM l,T_IN_STOREROOM i,t_codex_detail t,t_codex d\r\n                            where i.instorageno=l.INSTORAGENO and t.LEECHDOMDETAILNO=l.LEECHDOMNO and d.LEECHDOMNO=t.LEECHDOMNO\r\n                            and l.LEECHDOMNO=@LEECHDOMNO and l.BATCHSERIAL=@BATCHSERIAL";
                p.Add("@LEECHDOMNO", LEECHDOMNO);
                p.Add("@BATCHSERIAL", BATCHSERIAL);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询医生站药品批次信息
        /// <summary>
        /// 根据药品编码批次查询药品批次信息
        /// </summary>
        /// <param name="LEECHDOMNO">药品编码</param>
        /// <param name="BATCHSERIAL">批次</param>
        /// <returns></returns>
        public DataSet FindKuCunInfoByLeechdomnoAndPiCi(string LEECHDOMNO, string BATCHSERIAL)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // Stock rows for the drug and serial in every pharmacy; there is no storeroom
                // filter.
                strSql = "SELECT  * FROM T_MEDIC_STORAGE where LEECHDOMNO=@LEECHDOMNO and BATCHSERIAL=@BATCHSERIAL";
                p.Add("@LEECHDOMNO", LEECHDOMNO);
                p.Add("@BATCHSERIAL", BATCHSERIAL);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 扫描条码得到入库信息
        public DataSet FindZCToGZInfoByPLCODE(string PLCODE)
        {

            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // Like the two-argument FindZCToGZInfo, but the lookup is by PLCODE and there is
                // no storeroom condition on H_INHOSLEECHDOM_DETAIL.
                strSql = " SELECT l.LEECHDOMNO,l.BATCHSERIAL,l.PLCODE,d.CURRENCYNAME,t.SPECS,t.UNIT,l.BUYPRICE\r\n                            ,l.RETAILPRICE,i.INSTORAGEDATE,i.STOCKUNITID,i.instoragemode,i.instorageno\r\n                             FROM T_INLIST_STOREROOM l,T_IN_STOREROOM i,t_codex_detail t,t_codex d where i.instorageno\r\n                            =l.INSTORAGENO and t.LEECHDOMDETAILNO=l.LEECHDOMNO and d.LEECHDOMNO=t.LEECHDOMNO \r\n                            and exists\r\n                             (select * from H_INHOSLEECHDOM_DETAIL hd where hd.LEECHDOMNO=l.LEECHDOMNO and hd.LEECHDOMBATCH\r\n                            =l.BATCHSERIAL) and l.PLCODE\r\n                            =@PLCODE and l.plcode not in(select plcode from T_INLIST_STOREROOM l,T_IN_STOREROOM i where \r\n                            i.instorageno=l.INSTORAGENO and i.instoragemode<>'暂存入库'and plcode =@PLCODE ) ";
                p.Add("@PLCODE", PLCODE);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 扫描条码得到入库信息
        public DataSet FindInRoomInfoByPlcode(string PLCODE)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();

                // A non-empty result means the code sits on at least one '暂存入库' receipt; one row
                // comes back per such line.
                strSql = "select plcode from T_INLIST_STOREROOM l,T_IN_STOREROOM i where \r\n                            i.instorageno=l.INSTORAGENO and i.instoragemode='暂存入库'and l.plcode =@PLCODE ";
                p.Add("@PLCODE", PLCODE);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion

        #region 查询药品信息--通过流水号
        /// <summary>
        /// 查询药品信息--通过流水号
        /// </summary>
        /// <param name="barcode">流水号</param>
        /// <returns></returns>
        public DataSet GetInStockByMedicalByBarCode(string barcode)
        {
            try
            {
                DataSet ds = new DataSet();
                // Receipt history for one PLCODE: mode, storeroom name, supplier and dates, one
                // row per matching line. Inner joins drop lines whose office or supplier row is
                // missing.
                string strSql = "select INSTORAGEMODE,OFFICE,UNITNAME,INSTORAGEDATE,LEAVEFACTORYDATE,INVALIDATIONDATE from " +
                                " T_IN_STOREROOM,T_STOCK_UNIT,T_INLIST_STOREROOM,T_OFFICE where T_OFFICE.OFFICEID=STOREROOMID and  T_STOCK_UNIT.STOCKUNITID=T_IN_STOREROOM.STOCKUNITID " +
                                "and T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO and T_INLIST_STOREROOM.PLCODE=@BARCODE";
                QueryParameterCollection p = new QueryParameterCollection();
                p.Add("@BARCODE", barcode);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion
        #region 取得此次正式入库和挂帐入库的数据
        /// <summary>
        /// 取得此次正式入库和挂帐入库的数据
        /// </summary>
        /// <param name="INSTORAGENO"></param>
        /// <returns></returns>
        public DataSet GetNoOfficialDataAccessStorage(string INSTORAGENO)
        {
            try
            {
                DataSet ds = new DataSet();
                // Returns drug codes from lines of '正式入库' receipts whose HANGINSTORAGENO is the
                // given number, sorted, with repeats kept when several lines carry the same drug.
                string strSql = " select  LEECHDOMNO from T_INLIST_STOREROOM " +
                                 " where INSTORAGENO in " +
                                 "(select  INSTORAGENO from T_IN_STOREROOM  where HANGINSTORAGENO = :INSTORAGENO  and INSTORAGEMODE='正式入库') " +
                                 "order by LEECHDOMNO";
                QueryParameterCollection p = new QueryParameterCollection();
                p.Add(":INSTORAGENO", INSTORAGENO);
                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion
        #region 根据批次查询信息
        public DataSet GetStoreRoomData(String BATCHNO)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Matches on the BATCHNO column, not BATCHSERIAL, and returns each line's receipt,
                // amount, buy price, receipt date and supplier name.
                strSql = " select a.INSTORAGENO,a.AMOUNT,a.BUYPRICE,b.INSTORAGEDATE,c.UNITNAME from T_INLIST_STOREROOM a,T_IN_STOREROOM b,T_STOCK_UNIT c where a.INSTORAGENO=b.INSTORAGENO and b.STOCKUNITID=c.STOCKUNITID and a.BATCHNO=@BATCHNO";
                p.Add("@BATCHNO", BATCHNO);

                data.ExecuteDataset(strSql, p, ds);
                return ds;
            }
            catch (Exception objException)
            {
                //发生异常，需要抛出一层。
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
        }
        #endregion
        #endregion
    }
}
