/*
 * Reads and writes price-adjustment documents. Each document has a header row in T_ADJUST_PRICE
 * and detail lines in T_LISTADJUST_PRICE, one per drug batch and department, holding old and new
 * buy, wholesale and retail prices and the stock count affected. The FindByPrimaryKey overloads
 * and FindAll fill an AdjustPriceData in two steps: the header through SqlGenerator, then the
 * detail lines joined to catalog and office data. The write methods address the header and details
 * in a fixed order, and UpdataStorageMidst posts a set of lines into the current-period statistics
 * through BusinessMidstDAO. Every database call goes through the IDataAccess passed to the
 * constructor, and every method rethrows any failure as a LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Framework;
using EntityData.His.Storeroom;
using Sylatro.Data;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// EntityDAO. for Storeroom
	/// </summary>
    public class AdjustPriceDAO : IEntityDAO
	{
		/// <summary>
		/// Access object used by every query and write below; only the IDataAccess constructor
		/// assigns it, so after the default constructor it stays null and the first database call
		/// fails.
		/// </summary>
		private	IDataAccess	data;

		#region Constructor of DAO
		
		/// <summary>
		/// Default Constructor. 
		/// </summary>
		public AdjustPriceDAO()
		{
		}
        
		/// <summary>
		/// Constructor based on database operation object.
		/// </summary>
		/// <param name="IData">Database operation object.</param>
		public AdjustPriceDAO(IDataAccess IData)
		{
			// The same object is handed on to the BusinessMidstDAO and CodexChildDAO created in
			// UpdataStorageMidst, so statistics writes also go through it.
			data	= IData;
		}
		#endregion
        /// <summary>
        /// Returns the header of one adjustment plus its detail lines, each line extended with drug
        /// names, specs, pack, unit, office name and catalog codes. strKeyValue must not be null,
        /// because ToString is called on it for the detail query. A key with no header still runs
        /// the detail query, and both tables can come back empty.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
		    SqlStruct ss=null;
		    try
		    {
                // A typed set that already holds both T_ADJUST_PRICE and T_LISTADJUST_PRICE, so
                // both fills below land in one object returned to the caller.
                AdjustPriceData dsData = new AdjustPriceData();
			    SqlGenerator sg	= SqlGenerator.Instance();
                // GenerateSql builds the primary-key select for T_ADJUST_PRICE from the schema of
                // dsData. Its first ParamField carries the parameter name the generated text
                // expects, so the key is bound under that name instead of a hard-coded one.
                ss = sg.GenerateSql(dsData, "T_ADJUST_PRICE", SqlOperationType.FindByPrimaryKey);
			    QueryParameterCollection qpc	= new QueryParameterCollection();
			    qpc.Add( ss.ParamFields[0].ParamName, strKeyValue );
                // Fills the header table in place; the detail query below adds T_LISTADJUST_PRICE
                // to the same set.
                data.ExecuteDataset(ss.SqlString, qpc, dsData, "T_ADJUST_PRICE");
                // OPACKRETAILPRICE and NPACKRETAILPRICE multiply the unit retail price by
                // CHANGERATIO, and RETAILMONEY is (new retail - old retail) * STORAGE. With an old
                // price of 1.20, a new price of 1.50, a ratio of 10 and 100 in stock, the pack
                // prices are 12 and 15 and RETAILMONEY is 30. Subquery B renames LEECHDOMDETAILNO
                // to LEECHDOMNO and TRADENAME to LEECHDOMNAME, so detail lines join on their own
                // drug number. Lines are ordered by department, then by line number.
                string strSql = " SELECT A.ADJUSTNO,A.SMALLADJUSTNO,B.LEECHDOMNAME,B.CURRENCYNAME,B.PRODUCTAREA,B.SPECS"
                              + "  ,B.PACK,B.UNIT,B.LEECHDOMALIAS,B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,"
                              + "  A.OBUYPRICE,A.OWHOLESALEPRICE,A.ORETAILPRICE,A.ORETAILPRICE * CHANGERATIO AS OPACKRETAILPRICE"
                              + "  ,A.NBUYPRICE"
                              + "  ,A.NWHOLESALEPRICE,A.NRETAILPRICE,A.NRETAILPRICE * CHANGERATIO AS NPACKRETAILPRICE,A.STORAGE,"
                              + "  (A.NRETAILPRICE - A.ORETAILPRICE) * A.STORAGE AS RETAILMONEY,"
                              + "  B.CHANGERATIO,C.OFFICE "
                              + "  ,A.EFFECTDEPARTMENT"
                              + "  ,B.BID,A.NEWADDMARK ,B.SPELLNO,B.ALIASNO,B.CUSTOMNO "
                              + "  FROM T_LISTADJUST_PRICE A,"
                              + "("
                              + "  SELECT CURRENCYNAME,LEECHDOMCHEMNAME,STROKENO,LEECHDOMCLASS,LEECHDOMUSE,RECIPEHEADSHIP"
                              + "  ,DOSAGETYPE,TOXICITY,\"SHARE\",\"EXPLAIN\",ARCHIVESTIME,STOPTIME,LEECHDOMALIAS,\"CHARACTER\","
                              + "  FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY,BADNESSFEEDBACK,\"STORAGE\""
                              + "  ,LEECHDOMDETAILNO AS LEECHDOMNO,SPECS,PACK,UNIT,DOSAGEUNIT,CHANGERATIO,BARCODE,GMP,"
                              + "  PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT,WORTH,\"SOURCE\",BUYPRICE"
                              + "  ,MEDICARETYPE,BID,\"RATIO\",WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO,RETAILPRICE,BATCHCALCULATE"
                              + "  ,TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.CUSTOMNO "
                              + "  ,T_CODEX.SPELLNO AS CODENO "
                              + "  FROM T_CODEX,T_CODEX_DETAIL "
                              + "  WHERE T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO "
                              + "  "
                              + " ) B "
                              + "  ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.EFFECTDEPARTMENT=C.OFFICEID"
                              + "  AND A.ADJUSTNO =@ADJUSTNO ORDER BY A.EFFECTDEPARTMENT,A.SMALLADJUSTNO ";

                // Clearing drops the generated key parameter, so the detail query receives only
                // @ADJUSTNO.
                qpc.Clear();
                // Here the key is bound as a string, while the header query received the raw
                // object.
                qpc.Add("@ADJUSTNO", strKeyValue.ToString());
                data.ExecuteDataset(strSql, qpc, dsData, "T_LISTADJUST_PRICE");
                return dsData;
            }
		    catch(Exception ex)
		    {
                // Any failure, including a LogonException raised inside the try, is wrapped again
                // with the same message and the original kept as inner exception. Callers
                // therefore only need to catch LogonException.
                throw new  Sylatro.ExceptionManagement.LogonException( ex.Message , ex );
		    }
        }

        /// <summary>
        /// Runs the same two-step fill as the single-key FindByPrimaryKey but returns the typed
        /// AdjustPriceData and takes the key as a string. Its outer select has no SPELLNO, ALIASNO
        /// or CUSTOMNO columns, so code that reads those needs the other overload.
        /// </summary>
        public AdjustPriceData FindAll(string adjustNo)
        {
            SqlStruct ss = null;
            try
            {
                AdjustPriceData dsData = new AdjustPriceData();
                SqlGenerator sg = SqlGenerator.Instance();
                // The header select is generated exactly as in FindByPrimaryKey, with the key
                // bound under the generator's own parameter name.
                ss = sg.GenerateSql(dsData, "T_ADJUST_PRICE", SqlOperationType.FindByPrimaryKey);
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add(ss.ParamFields[0].ParamName, adjustNo);
                data.ExecuteDataset(ss.SqlString, qpc, dsData, "T_ADJUST_PRICE");
                // The computed columns OPACKRETAILPRICE, NPACKRETAILPRICE and RETAILMONEY are
                // derived in the same way as in FindByPrimaryKey.
                string strSql = " SELECT A.ADJUSTNO,A.SMALLADJUSTNO,B.LEECHDOMNAME,B.CURRENCYNAME,B.PRODUCTAREA,B.SPECS"
                              + "  ,B.PACK,B.UNIT,B.LEECHDOMALIAS,B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,"
                              + "  A.OBUYPRICE,A.OWHOLESALEPRICE,A.ORETAILPRICE,A.ORETAILPRICE * CHANGERATIO AS OPACKRETAILPRICE"
                              + "  ,A.NBUYPRICE"
                              + "  ,A.NWHOLESALEPRICE,A.NRETAILPRICE,A.NRETAILPRICE * CHANGERATIO AS NPACKRETAILPRICE,A.STORAGE,"
                              + "  (A.NRETAILPRICE - A.ORETAILPRICE) * A.STORAGE AS RETAILMONEY,"
                              + "  B.CHANGERATIO,C.OFFICE "
                              + "  ,A.EFFECTDEPARTMENT"
                              + "  ,B.BID,A.NEWADDMARK "
                              + "  FROM T_LISTADJUST_PRICE A,"
                              + "("
                              + "  SELECT CURRENCYNAME,LEECHDOMCHEMNAME,STROKENO,LEECHDOMCLASS,LEECHDOMUSE,RECIPEHEADSHIP"
                              + "  ,DOSAGETYPE,TOXICITY,\"SHARE\",\"EXPLAIN\",ARCHIVESTIME,STOPTIME,LEECHDOMALIAS,CHARACTER,"
                              + "  FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY,BADNESSFEEDBACK,STORAGE"
                              + "  ,LEECHDOMDETAILNO AS LEECHDOMNO,SPECS,PACK,UNIT,DOSAGEUNIT,CHANGERATIO,BARCODE,GMP,"
                              + "  PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT,WORTH,SOURCE,BUYPRICE"
                              + "  ,MEDICARETYPE,BID,RATIO,WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO,RETAILPRICE,BATCHCALCULATE"
                              + "  ,TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.CUSTOMNO "
                              + "  ,T_CODEX.SPELLNO AS CODENO "
                              + "  FROM T_CODEX,T_CODEX_DETAIL "
                              + "  WHERE T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO "
                              + "  "
                              + " ) B "
                              + "  ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.EFFECTDEPARTMENT=C.OFFICEID"
                              + "  AND A.ADJUSTNO =@ADJUSTNO ORDER BY A.EFFECTDEPARTMENT,A.SMALLADJUSTNO ";

                // The header parameter is removed before @ADJUSTNO is bound, so only the detail
                // key reaches the second query.
                qpc.Clear();
                qpc.Add("@ADJUSTNO", adjustNo);
                data.ExecuteDataset(strSql, qpc, dsData, "T_LISTADJUST_PRICE");
                return dsData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads one adjustment but keeps only the detail lines of the office named officeName
        /// whose STORAGE is above zero, so lines with no stock or negative stock are dropped. The
        /// header is filled whether or not any line matches. BARCODE and RECIPROCITY from the drug
        /// data are added to each line.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue, string officeName)
        {
            SqlStruct ss = null;
            try
            {
                AdjustPriceData dsData = new AdjustPriceData();
                SqlGenerator sg = SqlGenerator.Instance();
                ss = sg.GenerateSql(dsData, "T_ADJUST_PRICE", SqlOperationType.FindByPrimaryKey);
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add(ss.ParamFields[0].ParamName, strKeyValue);
                data.ExecuteDataset(ss.SqlString, qpc, dsData, "T_ADJUST_PRICE");
                qpc.Clear();

                // The office is matched on its name column in T_OFFICE, not on OFFICEID, so
                // officeName must equal the stored name exactly.
                string strSql = "SELECT A.ADJUSTNO,A.SMALLADJUSTNO,B.LEECHDOMNAME,B.CURRENCYNAME,B.PRODUCTAREA,B.SPECS"
                              + "  ,B.PACK,B.UNIT,B.LEECHDOMALIAS,B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,"
                              + "  A.OBUYPRICE,A.OWHOLESALEPRICE,A.ORETAILPRICE,A.ORETAILPRICE * CHANGERATIO AS OPACKRETAILPRICE"
                              + "  ,A.NBUYPRICE"
                              + "  ,A.NWHOLESALEPRICE,A.NRETAILPRICE,A.NRETAILPRICE * CHANGERATIO AS NPACKRETAILPRICE,A.STORAGE,"
                              + "  (A.NRETAILPRICE - A.ORETAILPRICE) * A.STORAGE AS RETAILMONEY,"
                              + "  B.CHANGERATIO,C.OFFICE "
                              + "  ,A.EFFECTDEPARTMENT"
                              + "  ,B.BID,A.NEWADDMARK,B.BARCODE,B.RECIPROCITY "
                              + "  FROM T_LISTADJUST_PRICE A,"
                              + "  ("
                              + "  select CURRENCYNAME, LEECHDOMCHEMNAME,"
                              + "  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                              + "  \"SHARE\", \"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, \"CHARACTER\","
                              + "  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, \"STORAGE\","
                              + "  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                              + "  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                              + "  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID ,"
                              + "  \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                              + "  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                              + "  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO "
                              + "  FROM T_CODEX ,T_CODEX_DETAIL "
                              + "  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                              + "  ) B "
                              + "  ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.EFFECTDEPARTMENT=C.OFFICEID"
                              + "  AND A.ADJUSTNO =@ADJUSTNO AND C.OFFICE =@OFFICE AND A.STORAGE > 0 order by A.EFFECTDEPARTMENT,A.SMALLADJUSTNO";

                // A fresh collection carries the two detail parameters; the cleared qpc is not
                // passed again.
                QueryParameterCollection qpcCopy = new QueryParameterCollection();
                qpcCopy.Add("@ADJUSTNO", strKeyValue.ToString());
                qpcCopy.Add("@OFFICE", officeName);
                data.ExecuteDataset(strSql, qpcCopy, dsData, "T_LISTADJUST_PRICE");
                return dsData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads one adjustment with only the detail lines whose NEWADDMARK equals newAddMark, and
        /// adds ENHANCERATIO from the drug data. The header fill does not depend on newAddMark.
        /// </summary>
        public DataSet FindByPrimaryKey(string adjustNo, int newAddMark)
        {
            SqlStruct ss = null;
            try
            {
                AdjustPriceData dsData = new AdjustPriceData();
                SqlGenerator sg = SqlGenerator.Instance();
                ss = sg.GenerateSql(dsData, "T_ADJUST_PRICE", SqlOperationType.FindByPrimaryKey);
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add(ss.ParamFields[0].ParamName, adjustNo);
                data.ExecuteDataset(ss.SqlString, qpc, dsData, "T_ADJUST_PRICE");
                qpc.Clear();

                // Apart from the NEWADDMARK filter and the ENHANCERATIO column, this select
                // matches the office-filtered overload without its office and stock conditions.
                string strSql = "SELECT A.ADJUSTNO,A.SMALLADJUSTNO,B.LEECHDOMNAME,B.CURRENCYNAME,B.PRODUCTAREA,B.SPECS"
                              + "  ,B.PACK,B.UNIT,B.LEECHDOMALIAS,B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,"
                              + "  A.OBUYPRICE,A.OWHOLESALEPRICE,A.ORETAILPRICE,A.ORETAILPRICE * CHANGERATIO AS OPACKRETAILPRICE"
                              + "  ,A.NBUYPRICE"
                              + "  ,A.NWHOLESALEPRICE,A.NRETAILPRICE,A.NRETAILPRICE * CHANGERATIO AS NPACKRETAILPRICE,A.STORAGE,"
                              + "  (A.NRETAILPRICE - A.ORETAILPRICE) * A.STORAGE AS RETAILMONEY,"
                              + "  B.CHANGERATIO,C.OFFICE "
                              + "  ,A.EFFECTDEPARTMENT"
                              + "  ,B.BID,A.NEWADDMARK,B.ENHANCERATIO "
                              + "  FROM T_LISTADJUST_PRICE A,"
                              + "  ("
                              + "  select CURRENCYNAME, LEECHDOMCHEMNAME,"
                              + "  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                              + "  \"SHARE\",\"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,\"CHARACTER\","
                              + "  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, \"STORAGE\","
                              + "  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                              + "  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                              + "  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID ,"
                              + "  \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                              + "  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                              + "  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO "
                              + "  FROM T_CODEX ,T_CODEX_DETAIL "
                              + "  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                              + "  ) B "
                              + "  ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.EFFECTDEPARTMENT=C.OFFICEID"
                              + "  AND A.ADJUSTNO =@ADJUSTNO AND NEWADDMARK = @NEWADDMARK order by A.EFFECTDEPARTMENT,A.SMALLADJUSTNO";

                QueryParameterCollection qpcCopy = new QueryParameterCollection();
                qpcCopy.Add("@ADJUSTNO", adjustNo);
                // newAddMark is bound as an int, while both keys are bound as strings.
                qpcCopy.Add("@NEWADDMARK", newAddMark);
                data.ExecuteDataset(strSql, qpcCopy, dsData, "T_LISTADJUST_PRICE");
                return dsData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts a new adjustment. First the header from row 0 of T_ADJUST_PRICE is written with
        /// SQL generated for the DataSet, then every row of T_LISTADJUST_PRICE is written with the
        /// INSERT built here. Header rows after the first are not written. Any insert that affects
        /// zero rows stops the method with a LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator sg = SqlGenerator.Instance();
                SqlStruct ss = sg.GenerateSql(entityData, SqlOperationType.Insert);
                // ExecuteNonQuery binds the generated parameters from the columns of this row and
                // returns the affected-row count; zero is treated as failure.
                int i = data.ExecuteNonQuery(entityData.Tables["T_ADJUST_PRICE"].Rows[0], ss);
                if (i == 0) throw new  Sylatro.ExceptionManagement.LogonException("新增没有成功");

                //添加调价明细表
                string strAdjustNo = entityData.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"].ToString();
                // Each detail line's ADJUSTNO is overwritten with the header's number before its
                // insert, so callers may leave it empty on the lines.
                string strInsertSql = "";
                foreach (DataRow dr in entityData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    // The caller's DataSet is changed as well, so after return every detail row
                    // carries the header number.
                    dr["ADJUSTNO"] = strAdjustNo;
                    // Each ParamField pairs a placeholder with the DataRow column its value comes
                    // from, so all 14 columns, EFFECTDEPARTMENT and NEWADDMARK included, must
                    // exist in the detail table.
                    strInsertSql = ""
                                 + "INSERT INTO T_LISTADJUST_PRICE("
                                 + "ADJUSTNO, SMALLADJUSTNO, LEECHDOMNO, BATCHSERIAL, BATCHNO, OBUYPRICE, OWHOLESALEPRICE, "
                                 + "ORETAILPRICE, NBUYPRICE, NWHOLESALEPRICE, NRETAILPRICE, STORAGE,EFFECTDEPARTMENT,NEWADDMARK)"
                                 + "VALUES("
                                 + "@ADJUSTNO, @SMALLADJUSTNO, @LEECHDOMNO, @BATCHSERIAL, @BATCHNO, @OBUYPRICE, @OWHOLESALEPRICE,"
                                 + " @ORETAILPRICE, @NBUYPRICE, @NWHOLESALEPRICE, @NRETAILPRICE, @STORAGE,@EFFECTDEPARTMENT,@NEWADDMARK) ";
                    SqlStruct insListSql=new SqlStruct();
                    insListSql.SqlString=strInsertSql;
                    // Fourteen slots, one for each placeholder in the VALUES list; adding a column
                    // means growing the array and adding a matching ParamField.
                    insListSql.ParamFields = new ParamField[14];
                    insListSql.ParamFields[0]=new ParamField("@ADJUSTNO","ADJUSTNO");
                    insListSql.ParamFields[1]=new ParamField("@SMALLADJUSTNO","SMALLADJUSTNO");
                    insListSql.ParamFields[2]=new ParamField("@LEECHDOMNO","LEECHDOMNO");
                    insListSql.ParamFields[3]=new ParamField("@BATCHSERIAL","BATCHSERIAL");
                    insListSql.ParamFields[4]=new ParamField("@BATCHNO","BATCHNO");
                    insListSql.ParamFields[5]=new ParamField("@OBUYPRICE","OBUYPRICE");
                    insListSql.ParamFields[6]=new ParamField("@OWHOLESALEPRICE","OWHOLESALEPRICE");
                    insListSql.ParamFields[7]=new ParamField("@ORETAILPRICE","ORETAILPRICE");
                    insListSql.ParamFields[8]=new ParamField("@NBUYPRICE","NBUYPRICE");
                    insListSql.ParamFields[9]=new ParamField("@NWHOLESALEPRICE","NWHOLESALEPRICE");
                    insListSql.ParamFields[10]=new ParamField("@NRETAILPRICE","NRETAILPRICE");
                    insListSql.ParamFields[11]=new ParamField("@STORAGE","STORAGE");
                    insListSql.ParamFields[12] = new ParamField("@EFFECTDEPARTMENT", "EFFECTDEPARTMENT");
                    insListSql.ParamFields[13] = new ParamField("@NEWADDMARK", "NEWADDMARK");
                    // Values come from this row's columns; an affected count of zero aborts the
                    // remaining lines.
                    int addInt = data.ExecuteNonQuery(dr, insListSql);
                    if (addInt == 0) throw new Sylatro.ExceptionManagement.LogonException("新增没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates the header, then only the three new prices of each detail line, found by
        /// ADJUSTNO and SMALLADJUSTNO. Old prices, STORAGE, department and NEWADDMARK keep their
        /// stored values. Unlike updateEntity, this method adds and removes no lines, so every row
        /// in T_LISTADJUST_PRICE must match a stored line or the loop throws.
        /// </summary>
        public void UpdateAdjustEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator sg = SqlGenerator.Instance();
                SqlStruct ss = sg.GenerateSql(entityData, SqlOperationType.Update);
                // The generated update is executed for row 0 of the header table only.
                int i = data.ExecuteNonQuery(
                    entityData.Tables["T_ADJUST_PRICE"].Rows[0], ss);
                if (i == 0) throw new Sylatro.ExceptionManagement.LogonException("更新调价主表没有成功");

                //改明细表
                int m = 0;
                // One SqlStruct is built once and reused for every row, since only the bound
                // values change. Placeholders here use the colon prefix, and the ParamField names
                // repeat that prefix exactly.
                SqlStruct sqlStructList = new SqlStruct();
                sqlStructList.SqlString = "UPDATE T_LISTADJUST_PRICE SET NBUYPRICE = :NBUYPRICE,"
                                  + "NWHOLESALEPRICE=:NWHOLESALEPRICE,"
                                  + "NRETAILPRICE=:NRETAILPRICE "
                                  + "WHERE ADJUSTNO=:ADJUSTNO AND SMALLADJUSTNO=:SMALLADJUSTNO";

                sqlStructList.ParamFields = new ParamField[5];
                sqlStructList.ParamFields[0] = new ParamField(":NBUYPRICE", "NBUYPRICE");
                sqlStructList.ParamFields[1] = new ParamField(":NWHOLESALEPRICE", "NWHOLESALEPRICE");
                sqlStructList.ParamFields[2] = new ParamField(":NRETAILPRICE", "NRETAILPRICE");
                sqlStructList.ParamFields[3] = new ParamField(":ADJUSTNO", "ADJUSTNO");
                sqlStructList.ParamFields[4] = new ParamField(":SMALLADJUSTNO", "SMALLADJUSTNO");

                foreach (DataRow dr in entityData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    // The five values come from the row's NBUYPRICE, NWHOLESALEPRICE,
                    // NRETAILPRICE, ADJUSTNO and SMALLADJUSTNO columns. Zero rows affected means
                    // no stored line has that key pair; the plain Exception is then wrapped by the
                    // catch.
                    m = data.ExecuteNonQuery(dr, sqlStructList);
                    if (0 == m)
                    {
                         throw new Exception("数据更新失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Replaces an adjustment: updates the header, deletes every stored detail line with its
        /// ADJUSTNO, then inserts all rows of T_LISTADJUST_PRICE again under the header's number.
        /// The delete must remove at least one row, so an adjustment with no stored lines throws
        /// before any insert. Lines the caller removed from the DataSet are gone from the database
        /// afterwards.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator sg = SqlGenerator.Instance();
                SqlStruct ss = sg.GenerateSql(entityData, SqlOperationType.Update);
                int i = data.ExecuteNonQuery(
                    entityData.Tables["T_ADJUST_PRICE"].Rows[0], ss);
                if (i == 0) throw new  Sylatro.ExceptionManagement.LogonException("更新没有成功");
                
                //删除明细表
                string strSql = "DELETE FROM T_LISTADJUST_PRICE WHERE ADJUSTNO =:ADJUSTNO ";
                QueryParameterCollection qpcIns = new QueryParameterCollection();
                // The number is read from Tables[0] here, while the re-insert below reads it from
                // T_ADJUST_PRICE by name. Both refer to the same table only when the header table
                // comes first in the DataSet.
                qpcIns.Add(":ADJUSTNO", entityData.Tables[0].Rows[0]["ADJUSTNO"]);
                int intListAdPer = data.ExecuteNonQuery(strSql, qpcIns);
                // Zero deleted rows stops the method here, after the header update has already
                // been executed.
                if (intListAdPer == 0) throw new  Sylatro.ExceptionManagement.LogonException("删除没有成功");

                //添加明细表
                string strAdjustNo = entityData.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"].ToString();
                foreach (DataRow dr in entityData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    dr["ADJUSTNO"] = strAdjustNo;
                    // The re-inserted lines also get EFFECTDEPARTMENT and NEWADDMARK, so every row
                    // must have both columns.
                    strSql = ""
                                 +"INSERT INTO T_LISTADJUST_PRICE("
                                 +"ADJUSTNO, SMALLADJUSTNO, LEECHDOMNO, BATCHSERIAL, BATCHNO, OBUYPRICE, OWHOLESALEPRICE, "
                                 +"ORETAILPRICE, NBUYPRICE, NWHOLESALEPRICE, NRETAILPRICE, STORAGE,EFFECTDEPARTMENT,NEWADDMARK)"
                                 +"VALUES("
                                 +"@ADJUSTNO, @SMALLADJUSTNO, @LEECHDOMNO, @BATCHSERIAL, @BATCHNO, @OBUYPRICE, @OWHOLESALEPRICE,"
                                 +" @ORETAILPRICE, @NBUYPRICE, @NWHOLESALEPRICE, @NRETAILPRICE, @STORAGE,@EFFECTDEPARTMENT,@NEWADDMARK) ";
                    SqlStruct insListSql = new SqlStruct();
                    insListSql.SqlString = strSql;
                    insListSql.ParamFields = new ParamField[14];
                    insListSql.ParamFields[0] = new ParamField("@ADJUSTNO", "ADJUSTNO");
                    insListSql.ParamFields[1] = new ParamField("@SMALLADJUSTNO", "SMALLADJUSTNO");
                    insListSql.ParamFields[2] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                    insListSql.ParamFields[3] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                    insListSql.ParamFields[4] = new ParamField("@BATCHNO", "BATCHNO");
                    insListSql.ParamFields[5] = new ParamField("@OBUYPRICE", "OBUYPRICE");
                    insListSql.ParamFields[6] = new ParamField("@OWHOLESALEPRICE", "OWHOLESALEPRICE");
                    insListSql.ParamFields[7] = new ParamField("@ORETAILPRICE", "ORETAILPRICE");
                    insListSql.ParamFields[8] = new ParamField("@NBUYPRICE", "NBUYPRICE");
                    insListSql.ParamFields[9] = new ParamField("@NWHOLESALEPRICE", "NWHOLESALEPRICE");
                    insListSql.ParamFields[10] = new ParamField("@NRETAILPRICE", "NRETAILPRICE");
                    insListSql.ParamFields[11] = new ParamField("@STORAGE", "STORAGE");
                    insListSql.ParamFields[12] = new ParamField("@EFFECTDEPARTMENT", "EFFECTDEPARTMENT");
                    insListSql.ParamFields[13] = new ParamField("@NEWADDMARK", "NEWADDMARK");
                    // Each re-inserted row takes its values from its own columns, with ADJUSTNO
                    // already stamped from the header.
                    int addInt = data.ExecuteNonQuery(dr, insListSql);

                    if (addInt == 0) throw new  Sylatro.ExceptionManagement.LogonException("插入没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Delete entity data from database.
        /// </summary>
        /// <param name="entityData">Entity data that will be deleted.</param>
        public void deleteEntity(DataSet entityData)
        {
			try
			{
                SqlGenerator sg = SqlGenerator.Instance();
                // Detail rows in Tables[1] are deleted before header rows in Tables[0], so
                // Tables[1] must hold the detail lines. Each table gets its own generated delete,
                // bound per row from that row's key columns. A row that matches nothing stops the
                // method with an exception.
                SqlStruct ss = sg.GenerateSql(entityData.Tables[1], SqlOperationType.Delete);
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    int i = data.ExecuteNonQuery(dr, ss);
                    if (i == 0) throw new  Sylatro.ExceptionManagement.LogonException("删除没有成功");
                }
                // A new statement is generated for the header table and replaces the detail
                // statement in ss.
                ss = sg.GenerateSql(entityData.Tables[0], SqlOperationType.Delete);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    int i = data.ExecuteNonQuery(dr, ss);
                    if (i == 0) throw new  Sylatro.ExceptionManagement.LogonException("删除没有成功");
                }
            }
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException( ex.Message , ex );
			}
		}

        #region 自写函数

        /// <summary>
        /// 调价更改当前期库存统计表
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdataStorageMidst(DataSet entityData)
        {

            int nNum;
            decimal decRetailPrice;
            decimal decWholesalePrice;
            decimal decBuyPrice;
            // Holds each line's CHANGERATIO, which is checked to be positive before any division
            // uses it.
            decimal _decTranSCO;
            string _strNowperiod;

            // One timestamp is taken before the loop, so every statistics row touched in this call
            // gets the same ENDTIME and UPTIME.
            DateTime currentDate = System.DateTime.Now;

            QueryParameterCollection qpc = null;
            try
            {

                // The period key is today's date as yyyy-MM-dd. Statistics rows are looked up and
                // created under this string, so a call just after midnight posts into the new
                // day's period.
                _strNowperiod = DateTime.Today.ToString("yyyy-MM-dd");

                qpc = new QueryParameterCollection();
                // Created with this object's data access, so the statistics reads and writes go
                // through the same IDataAccess.
                EntityDAO.His.Common.BusinessMidstDAO dao = new EntityDAO.His.Common.BusinessMidstDAO(data);
                EntityData.His.Common.BusinessMidstData dsData = new EntityData.His.Common.BusinessMidstData();
                EntityDAO.His.Common.CodexChildDAO CCdao = new EntityDAO.His.Common.CodexChildDAO(data);
                DataRow dr = null;


                // Each row of Tables[1] needs CHANGERATIO, LEECHDOMNO, the three old and three new
                // prices, EFFECTDEPARTMENT, BATCHSERIAL and STORAGE; the detail table filled by
                // FindByPrimaryKey carries all of them.
                foreach (DataRow dro in entityData.Tables[1].Rows)//插新的库存表
                {
                    _decTranSCO = System.Convert.ToDecimal(dro["CHANGERATIO"]);
                    // A zero ratio would divide by zero below and a negative one would flip the
                    // sign of buy and wholesale money, so the whole posting stops with that drug's
                    // number in the message.
                    if (_decTranSCO <= 0)
                        throw new Sylatro.ExceptionManagement.LogonException("调价失败，药品（"+dro["LEECHDOMNO"].ToString()+"的转换倍率维护不正确！");

                    // Unit price differences, new minus old; a price cut gives a negative value
                    // and lowers the money columns.
                    decRetailPrice = System.Convert.ToDecimal(dro["NRETAILPRICE"]) - System.Convert.ToDecimal(dro["ORETAILPRICE"]);
                    decWholesalePrice = System.Convert.ToDecimal(dro["NWHOLESALEPRICE"]) - System.Convert.ToDecimal(dro["OWHOLESALEPRICE"]);
                    decBuyPrice = System.Convert.ToDecimal(dro["NBUYPRICE"]) - System.Convert.ToDecimal(dro["OBUYPRICE"]);

                    // Clears the table from the previous line before the variable is replaced by
                    // the DAO's result; the cast requires FindBusinessMidst to return a
                    // BusinessMidstData.
                    dsData.Tables[0].Clear();

                    // Looks up the statistics row for this period, department, drug and batch; the
                    // department id is trimmed, as it is again when a new row is keyed.
                    dsData = (EntityData.His.Common.BusinessMidstData)dao.FindBusinessMidst(_strNowperiod,  //当前期
                        dro["EFFECTDEPARTMENT"].ToString().Trim(),//药房或药库
                        dro["LEECHDOMNO"].ToString(), //药品
                        dro["BATCHSERIAL"].ToString()); //药品批次


                    // A match is updated by adding this line's effect to its ADJUSTPRICE totals;
                    // otherwise a new row is built with opening figures taken from this line.
                    if (dsData.Tables[0].Rows.Count > 0)//如果有数据，更新
                    {
                        dr = dsData.Tables[0].Rows[0];
                        dr.BeginEdit();
                        // Totals accumulate, so posting the same line twice counts it twice. With
                        // STORAGE 20, a ratio of 10, buy up by 3 and retail up by 0.5, this adds
                        // 20 to the amount, 20 / 10 * 3 = 6 to buy money and 20 * 0.5 = 10 to
                        // retail money.
                        dr["ADJUSTPRICEAMOUNT"] = System.Convert.ToDecimal(dr["ADJUSTPRICEAMOUNT"]) + System.Convert.ToDecimal(dro["STORAGE"]);//调价数量
                        dr["ADJUSTPRICEBUYMONEY"] = System.Convert.ToDecimal(dr["ADJUSTPRICEBUYMONEY"]) + System.Convert.ToDecimal(dro["STORAGE"]) / _decTranSCO * decBuyPrice;//调价购入金额
                        dr["ADJUSTPRICEWHOLESALEMONEY"] = System.Convert.ToDecimal(dr["ADJUSTPRICEWHOLESALEMONEY"]) + System.Convert.ToDecimal(dro["STORAGE"]) / _decTranSCO * decWholesalePrice;//调价批发金额
                        dr["ADJUSTPRICERETAILMONEY"] = System.Convert.ToDecimal(dr["ADJUSTPRICERETAILMONEY"]) + System.Convert.ToDecimal(dro["STORAGE"]) * decRetailPrice;//调价零售金额
                        // Only ENDTIME is refreshed on an existing row; UPTIME keeps its stored
                        // value.
                        dr["ENDTIME"] = currentDate;
                        dr.EndEdit();
                        // Writes the edited first row back through BusinessMidstDAO.
                        dao.updateEntity(dsData);
                    }
                    else//如果无数据，插入
                    {
                        // If STORAGE holds a fraction, Convert.ToInt32 rounds it, while the update
                        // branch converts STORAGE to decimal unrounded.
                        nNum = System.Convert.ToInt32(dro["STORAGE"]);//药品数量

                        // Cleared again so the new row is the only one in the table when it goes
                        // to insertEntity.
                        dsData.Tables[0].Clear();
                        dr = dsData.Tables[0].NewRow();
                        dr["PERIOD"] = _strNowperiod;//期
                        dr["OFFICEID"] = dro["EFFECTDEPARTMENT"].ToString().Trim();//药房或药库
                        dr["LEECHDOMNO"] = dro["LEECHDOMNO"];//药品
                        dr["BATCHSERIAL"] = dro["BATCHSERIAL"];//药品批次
                        // The price columns of a new row hold the old prices, and UPBUYMONEY and
                        // the other UP money columns below are valued at the same old prices.
                        dr["BUYPRICE"] = dro["OBUYPRICE"];//药品购入价
                        dr["WHOLESALEPRICE"] = dro["OWHOLESALEPRICE"];//药品批发价
                        dr["RETAILPRICE"] = dro["ORETAILPRICE"];//药品零售价
                        // The opening amount and money are this line's whole stock at the old
                        // prices.
                        dr["UPAMOUNT"] = nNum;//药品数量
                        // Buy and wholesale money are per pack (count / ratio * price) and retail
                        // money is per unit (count * price). With 20 units, ratio 10 and an old buy
                        // price of 15, UPBUYMONEY = 30.
                        dr["UPBUYMONEY"] = (decimal)nNum / System.Convert.ToDecimal(dro["CHANGERATIO"]) * System.Convert.ToDecimal(dro["OBUYPRICE"]);//药品购入金额
                        dr["UPWHOLESALEMONEY"] = (decimal)nNum / System.Convert.ToDecimal(dro["CHANGERATIO"]) * System.Convert.ToDecimal(dro["OWHOLESALEPRICE"]);//药品批发金额
                        dr["UPRETAILMONEY"] = (decimal)nNum * System.Convert.ToDecimal(dro["ORETAILPRICE"]);//药品零售金额
                        // Every in, out, discard, withdraw and move counter starts at zero; a new
                        // row carries values only in the UP and ADJUSTPRICE columns.
                        dr["INAMOUNT"] = 0;//入库数量
                        dr["INBUYMONEY"] = 0;//入库购入金额
                        dr["INWHOLESALEMONEY"] = 0;//入库批发金额
                        dr["INRETAILMONEY"] = 0;//入库零售金额
                        dr["OUTAMOUNT"] = 0;//出库数量
                        dr["OUTBUYMONEY"] = 0;//出库购入金额
                        dr["OUTWHOLESALEMONEY"] = 0; //出库批发金额
                        dr["OUTRETAILMONEY"] = 0; //出库零售金额
                        dr["DISCARDAMOUNT"] = 0; //报损数量
                        dr["DISCARDBUYMONEY"] = 0; //报损购入金额
                        dr["DISCARDWHOLESALEMONEY"] = 0;//报损批发金额
                        dr["DISCARDRETAILMONEY"] = 0; //报损零售金额
                        dr["WITHDRAWINAMOUNT"] = 0;//退库入库数量
                        dr["WITHDRAWINBUYMONEY"] = 0;//退库入库购入金额
                        dr["WITHDRAWINWHOLESALEMONEY"] = 0;//退库入库批发金额
                        dr["WITHDRAWINRETAILMONEY"] = 0;//退库入库零售金额
                        dr["WITHDRAWOUTAMOUNT"] = 0;//退库出库数量
                        dr["WITHDRAWOUTBUYMONEY"] = 0;//退库出库购入金额
                        dr["WITHDRAWOUTWHOLESALEMONEY"] = 0; //退库出库批发金额
                        dr["WITHDRAWOUTRETAILMONEY"] = 0; //退库出库零售金额
                        dr["MOVEINAMOUNT"] = 0;//转储入库数量
                        dr["MOVEINBUYMONEY"] = 0;//转储入库购入金额
                        dr["MOVEINWHOLESALEMONEY"] = 0; //转储入库批发金额
                        dr["MOVEINRETAILMONEY"] = 0; //转储入库零售金额
                        dr["MOVEOUTAMOUNT"] = 0; //转储出库数量
                        dr["MOVEOUTBUYMONEY"] = 0; //转储出库购入金额
                        dr["MOVEOUTWHOLESALEMONEY"] = 0; //转储出库批发金额
                        dr["MOVEOUTRETAILMONEY"] = 0; //转储出库零售金额

                        // The ADJUST columns stay zero; this posting fills only the ADJUSTPRICE
                        // columns.
                        dr["ADJUSTAMOUNT"] = 0;//调价数量
                        dr["ADJUSTBUYMONEY"] = 0;//调价购入金额
                        dr["ADJUSTWHOLESALEMONEY"] = 0;//调价批发金额
                        dr["ADJUSTRETAILMONEY"] = 0;//调价零售金额
                        dr["ADJUSTPRICEAMOUNT"] = nNum;//调价数量
                        // Same formulas as the update branch, starting from zero. With 20 units, a
                        // ratio of 10 and buy up by 3, ADJUSTPRICEBUYMONEY is 6.
                        dr["ADJUSTPRICEBUYMONEY"] = (decimal)nNum / _decTranSCO * decBuyPrice;//调价购入金额
                        dr["ADJUSTPRICEWHOLESALEMONEY"] = (decimal)nNum / _decTranSCO * decWholesalePrice;//调价批发金额
                        dr["ADJUSTPRICERETAILMONEY"] = (decimal)nNum * decRetailPrice;//调价零售金额
                        dr["DOWMAMOUNT"] = 0;//入转储数量
                        dr["DOWMBUYMONEY"] = 0; //入转储购入金额
                        dr["DOWNWHOLESALEMONEY"] = 0;//入转储批发金额
                        dr["DOWNRETAILMONEY"] = 0; //入转储零售金额
                        dr["UPTIME"] = currentDate;//更新时间
                        dr["ENDTIME"] = currentDate;//库存结帐

                        // The row is attached to the table only after every column is set, then
                        // written with BusinessMidstDAO's insert.
                        dsData.Tables[0].Rows.Add(dr);
                        dao.insertEntity(dsData);
                    }

                }

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 调取药品价格数据，自定义SQL语句，特出在需要返回结果集所级的金额
        /// </summary>
        public DataSet GetAdjustPriceRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool MaterialFlag)
        {
            // sDosageType keeps its trailing comma so it can be put in front of the class column
            // in both SELECT and GROUP BY; left empty, no dosage grouping is done.
            string sDosageType = "";
            string sLeechdomClass = "";

            //根据药品类型，确定统计字段
            if (MaterialFlag)
            {
                // With MaterialFlag set, rows are grouped by LEECHDOMUSE alone but still under the
                // alias LEECHDOMCLASS, so the result columns have the same names in both modes.
                sLeechdomClass = "LEECHDOMUSE";
            }
            else
            {
                sLeechdomClass = "LEECHDOMCLASS";
                sDosageType = "DOSAGETYPE,";
            }


            try
            {
                string cmdStr;
                DataSet dsData = new DataSet();

                QueryParameterCollection qpcCopy = new QueryParameterCollection();

                qpcCopy.Clear();

                // Buy and wholesale sums divide by CHANGERATIO and the retail sum does not.
                // STORAGE 20 with buy going from 15 to 18 and a ratio of 10 gives 20 * 3 / 10 = 6.
                // Only audited adjustments (AUDITMARK=1) for the given department count, with
                // AUDITTIME from StartTime inclusive to EndTime exclusive and a non-null grouping
                // column. The column names put into the text come only from the fixed strings
                // above, never from the arguments.
                cmdStr = "SELECT " + sDosageType + sLeechdomClass + " LEECHDOMCLASS,"
                    + "SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NBUYPRICE-T_LISTADJUST_PRICE.OBUYPRICE)/CHANGERATIO) AS 购入价, "
                    + "SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NWHOLESALEPRICE-T_LISTADJUST_PRICE.OWHOLESALEPRICE)/CHANGERATIO) AS 批发价, "
                    + "SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NRETAILPRICE-T_LISTADJUST_PRICE.ORETAILPRICE)) AS 零售价 FROM T_LISTADJUST_PRICE "
                    + "left outer join T_CODEX_DETAIL on T_LISTADJUST_PRICE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                    + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                    + "left outer join T_ADJUST_PRICE on T_ADJUST_PRICE.ADJUSTNO=T_LISTADJUST_PRICE.ADJUSTNO "
                    + "WHERE  EFFECTDEPARTMENT=:STOREROOMID and AUDITTIME >=:StartTime and AUDITTIME <:EndTime "
                    + "AND AUDITMARK=1 and " + sLeechdomClass + " is not  null " 
                    + "GROUP BY " + sDosageType + sLeechdomClass;

                // The three values are bound by name, so each name must match its placeholder in
                // cmdStr.
                qpcCopy.Add(":STOREROOMID", StoreRoomID); 
                qpcCopy.Add(":StartTime", StartTime);
                qpcCopy.Add(":EndTime", EndTime);

                // The result is a fresh DataSet with one table named T_INOUTSTOREROOMGATHER.
                data.ExecuteDataset(cmdStr, qpcCopy, dsData, "T_INOUTSTOREROOMGATHER");
                return dsData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Totals over all pharmacies instead of one department. Detail lines are limited to
        /// departments whose T_Office.OfficeType equals a fixed value, and grouping always includes
        /// T_CODEX.DOSAGETYPE even when MaterialFlag is set; only the class column changes with the
        /// flag.
        /// </summary>
        public DataSet GetAdjustPriceRoomDataGather(DateTime StartTime, DateTime EndTime, bool MaterialFlag)
        {
            string sLeechdomClass = "LEECHDOMCLASS";
            if (MaterialFlag)
                sLeechdomClass = "LEECHDOMUSE";

            try
            {
                string cmdStr;
                DataSet dsData = new DataSet();
                QueryParameterCollection qpcCopy = new QueryParameterCollection();

                qpcCopy.Clear();

                cmdStr = "SELECT T_CODEX.DOSAGETYPE," + sLeechdomClass + " LEECHDOMCLASS,"
                    + "SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NBUYPRICE-T_LISTADJUST_PRICE.OBUYPRICE)/CHANGERATIO) AS 购入价, "
                    + "SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NWHOLESALEPRICE-T_LISTADJUST_PRICE.OWHOLESALEPRICE)/CHANGERATIO) AS 批发价, "
                    + "SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NRETAILPRICE-T_LISTADJUST_PRICE.ORETAILPRICE)) AS 零售价 "
                    + " FROM T_Office,T_LISTADJUST_PRICE "
                    + "left outer join T_CODEX_DETAIL on T_LISTADJUST_PRICE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                    + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                    + "left outer join T_ADJUST_PRICE on T_ADJUST_PRICE.ADJUSTNO=T_LISTADJUST_PRICE.ADJUSTNO "
                    + " WHERE  EFFECTDEPARTMENT=T_Office.OfficeId and T_Office.OfficeType = '药房' and AUDITTIME >=:StartTime and AUDITTIME <:EndTime  "
                    + "AND AUDITMARK=1 and " + sLeechdomClass + " is not  null " 
                    + "GROUP BY T_CODEX.DOSAGETYPE," + sLeechdomClass;

                // Only the time range is bound; no department parameter appears in this query.
                qpcCopy.Add(":StartTime", StartTime);
                qpcCopy.Add(":EndTime", EndTime);

                data.ExecuteDataset(cmdStr, qpcCopy, dsData, "T_INOUTSTOREROOMGATHER");
                return dsData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #region   方便调价查询的若干函数

        /// <summary>
        /// 查询素有没有审核的调价号
        /// </summary>
        public DataSet FindAdjustPriceNo(string operatorid)
        {
            try
            {
                string cmdStr;
                string cmdStr1;
                DataSet dsData = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Adjustments are reached through the offices linked to the operator in
                // T_OFFICEATTACH. DISTINCT merges lines of one department, but an adjustment
                // spanning several departments appears once per office, newest number first.
                cmdStr = "select distinct a.ADJUSTNO,c.office,a.ADJUSTDATE from " +
                    "  T_ADJUST_PRICE a,T_LISTADJUST_PRICE b, t_office c,T_OFFICEATTACH d " +
                    " where a.ADJUSTNO = b.ADJUSTNO and b.EFFECTDEPARTMENT = c.officeid " +
                    " and c.officeid = d.officeid and a.AUDITMARK=1 and d.operatorid = @OPERATORID "
                    + " ORDER BY a.ADJUSTNO DESC";

                cmdStr1 = "select distinct a.ADJUSTNO,c.office,a.ADJUSTDATE from " +
                    "  T_ADJUST_PRICE a,T_LISTADJUST_PRICE b, t_office c,T_OFFICEATTACH d " +
                    " where a.ADJUSTNO = b.ADJUSTNO and b.EFFECTDEPARTMENT = c.officeid " +
                    " and c.officeid = d.officeid and a.AUDITMARK=0 and d.operatorid = @OPERATORID "
                    + " ORDER BY a.ADJUSTNO DESC";
                qpc.Add("@OPERATORID", operatorid);
                // T_ADJUST_PRICE_0 gets audited adjustments (AUDITMARK=1) and T_ADJUST_PRICE_1
                // unaudited ones. The office overload fills the same table names the other way
                // round, so callers must read them by the overload they used.
                data.ExecuteDataset(cmdStr, qpc, dsData, "T_ADJUST_PRICE_0");
                // The same collection serves both queries, since each binds only @OPERATORID.
                data.ExecuteDataset(cmdStr1, qpc, dsData, "T_ADJUST_PRICE_1");
                return dsData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询素有没有审核的调价号
        /// </summary>
        public DataSet FindAdjustPriceNo(string officeID, bool falg)
        {
            try
            {
                string cmdStr;
                string cmdStr1;
                DataSet dsData = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Lists adjustments with lines in one department. T_ADJUST_PRICE_0 gets unaudited
                // ones (AUDITMARK=0) and T_ADJUST_PRICE_1 audited ones, newest first.
                cmdStr = "select distinct(a.ADJUSTNO),c.office,a.ADJUSTDATE from " +
                    "  T_ADJUST_PRICE a,T_LISTADJUST_PRICE b, t_office c " +
                    " where a.ADJUSTNO = b.ADJUSTNO and b.EFFECTDEPARTMENT = c.officeid " +
                    " and a.AUDITMARK=0 and b.EFFECTDEPARTMENT = @OFFICEID "
                    + " ORDER BY a.ADJUSTNO DESC";

                cmdStr1 = "select distinct(a.ADJUSTNO),c.office,a.ADJUSTDATE from " +
                    "  T_ADJUST_PRICE a,T_LISTADJUST_PRICE b, t_office c " +
                    " where a.ADJUSTNO = b.ADJUSTNO and b.EFFECTDEPARTMENT = c.officeid " +
                    " and a.AUDITMARK=1 and b.EFFECTDEPARTMENT = @OFFICEID "
                    + " ORDER BY a.ADJUSTNO DESC";
                qpc.Add("@OFFICEID", officeID);
                data.ExecuteDataset(cmdStr, qpc, dsData, "T_ADJUST_PRICE_0");
                data.ExecuteDataset(cmdStr1, qpc, dsData, "T_ADJUST_PRICE_1");
                return dsData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Writes the header row only if it has pending changes, and touches no detail table.
        /// </summary>
        public void AuditAdjustPriceData(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct;
                SqlGenerator sqlGenerator = SqlGenerator.Instance();

                // EndEdit first commits any edit still open on row 0, so RowState reflects it.
                // Without this an open edit could leave the row unwritten.
                entityData.Tables[0].Rows[0].EndEdit();
                DataRow dr = entityData.Tables[0].Rows[0];

                // An unchanged row writes nothing and the method returns without error.
                if (dr.RowState == DataRowState.Modified)
                {
                    // The update is generated for the whole DataSet but executed only for row 0;
                    // zero affected rows is reported as a failed audit.
                    sqlStruct = sqlGenerator.GenerateSql(entityData, SqlOperationType.Update);
                    int i = data.ExecuteNonQuery(dr, sqlStruct);

                    if (i == 0) throw new Sylatro.ExceptionManagement.LogonException("审核没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 判断该药品原单据是否已经审核
        /// </summary>
        public bool FindUnAduitMedRecord(string leechdomNo)
        {
            try
            {
                string sqlStr;
                DataSet dsData = new DataSet();
                QueryParameterCollection qpcSql = new QueryParameterCollection();

                // The result is true when at least one unaudited adjustment (AUDITMARK=0) has a
                // line for this drug; the selected columns are used only for counting rows.
                sqlStr = "SELECT T_ADJUST_PRICE.ADJUSTNO,ADJUSTDATE FROM T_ADJUST_PRICE, T_LISTADJUST_PRICE "
                       + "WHERE T_ADJUST_PRICE.ADJUSTNO= T_LISTADJUST_PRICE.ADJUSTNO "
                       + "AND T_LISTADJUST_PRICE.LEECHDOMNO=:LEECHDOMNO AND T_ADJUST_PRICE.AUDITMARK=0";

                qpcSql.Add(":LEECHDOMNO", leechdomNo);

                data.ExecuteDataset(sqlStr, qpcSql, dsData, "T_LISTADJUST_PRICE");

                // An empty result means no pending adjustment contains the drug.
                if (dsData.Tables[0].Rows.Count == 0)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns audited adjustments of one drug in one department with AUDITTIME from startTime
        /// inclusive to endTime exclusive. There is one row per adjustment and old/new retail pair,
        /// with STORAGE summed into AMOUNT, ordered by audit time.
        /// </summary>
        public DataSet FindAjustPriceInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsData = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();

                strSql = "SELECT TA.ADJUSTNO,TA.AUDITTIME,TL.NRETAILPRICE,TL.ORETAILPRICE,SUM(TL.STORAGE) AS AMOUNT,TA.AUDITTIME,TA.COMMENTARY "
                    + "FROM T_ADJUST_PRICE TA,T_LISTADJUST_PRICE TL WHERE TA.ADJUSTNO = TL.ADJUSTNO AND TL.EFFECTDEPARTMENT = @STOREROOMID "
                    + "AND TL.LEECHDOMNO = @LEECHDOMNO AND TA.AUDITTIME >= @STARTTIME AND TA.AUDITTIME < @ENDTIME "
                    + "AND TA.AUDITMARK = 1 GROUP BY TA.ADJUSTNO,TA.AUDITTIME,TL.NRETAILPRICE,TL.ORETAILPRICE,TA.AUDITTIME,TA.COMMENTARY "
                    + "ORDER BY TA.AUDITTIME";
                qpc.Add("@STOREROOMID", storeroomId);
                qpc.Add("@LEECHDOMNO", leechdomNo);
                // Convert.ToDateTime turns a null string into DateTime.MinValue and throws on text
                // it cannot parse; that exception is wrapped like any other failure.
                qpc.Add("@STARTTIME", Convert.ToDateTime(startTime));
                qpc.Add("@ENDTIME", Convert.ToDateTime(endTime));

                data.ExecuteDataset(strSql, qpc, dsData);

                return dsData;

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 调价单修改时调用修改明细表的STORAGE
        /// </summary>
        public void UpdateAdjustPriceList(string adjustNo,string adjustSmallNo, int amount)
        {
            try
            {
                int i = 0;
                string sqlStr = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();

                // Sets STORAGE on the single line keyed by ADJUSTNO and SMALLADJUSTNO and leaves
                // its prices as they are, so the RETAILMONEY computed by the queries above follows
                // the new amount. If no line has that pair, the method throws.
                sqlStr = "UPDATE T_LISTADJUST_PRICE SET STORAGE = @AMOUNT WHERE ADJUSTNO = @ADJUSTNO AND SMALLADJUSTNO = @SMALLADJUSTNO";
                qpc.Add("@AMOUNT", amount);
                qpc.Add("@ADJUSTNO", adjustNo);
                qpc.Add("@SMALLADJUSTNO", adjustSmallNo);

                i = data.ExecuteNonQuery(sqlStr, qpc);
                if (0 == i)
                {
                    throw new Exception("数据更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调价单修改时调用删除明细表数据
        /// </summary>
        public void DeleteAdjustPriceList(string adjustNo)
        {
            try
            {
                int i = 0;
                string sqlStr = "";
                QueryParameterCollection qpc = new QueryParameterCollection();

                sqlStr = "DELETE FROM T_LISTADJUST_PRICE WHERE ADJUSTNO = @ADJUSTNO";

                qpc.Add("@ADJUSTNO", adjustNo);

                // Removes every line of the adjustment and keeps the header. Zero deleted rows
                // throws, so an adjustment that has no lines cannot be cleared here without an
                // exception.
                i = data.ExecuteNonQuery(sqlStr, qpc);
                if (0 == i)
                {
                    throw new Exception("调价明细表删除失败!");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调价单修改更新调价表
        /// </summary>
        public void UpdateAdjustPrice(DataSet entityData)
        {
            try
            {
                // Header-only counterpart of UpdateAdjustEntity: detail tables in the DataSet are
                // ignored, and an update touching zero rows throws.
                SqlGenerator sg = SqlGenerator.Instance();
                SqlStruct ss = sg.GenerateSql(entityData, SqlOperationType.Update);
                int i = data.ExecuteNonQuery(entityData.Tables["T_ADJUST_PRICE"].Rows[0], ss);
                if (i == 0) throw new Sylatro.ExceptionManagement.LogonException("更新调价主表没有成功");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 调价单修改 插入调价明细表记录
        /// </summary>
        public void insertAdjustPriceListData(DataSet entityData)
        {
            try
            {
                // Unlike insertEntity, this does not copy ADJUSTNO from a header, so every row
                // must already carry it. The statement is built once and reused for all rows.
                string strInsertSql = "";
                SqlStruct insListSql = new SqlStruct();

                strInsertSql = ""
                    + "INSERT INTO T_LISTADJUST_PRICE("
                    + "ADJUSTNO, SMALLADJUSTNO, LEECHDOMNO, BATCHSERIAL, BATCHNO, OBUYPRICE, OWHOLESALEPRICE, "
                    + "ORETAILPRICE, NBUYPRICE, NWHOLESALEPRICE, NRETAILPRICE, STORAGE,EFFECTDEPARTMENT,NEWADDMARK)"
                    + "VALUES("
                    + "@ADJUSTNO, @SMALLADJUSTNO, @LEECHDOMNO, @BATCHSERIAL, @BATCHNO, @OBUYPRICE, @OWHOLESALEPRICE,"
                    + " @ORETAILPRICE, @NBUYPRICE, @NWHOLESALEPRICE, @NRETAILPRICE, @STORAGE,@EFFECTDEPARTMENT,@NEWADDMARK) ";

                insListSql.SqlString = strInsertSql;
                insListSql.ParamFields = new ParamField[14];

                insListSql.ParamFields[0] = new ParamField("@ADJUSTNO", "ADJUSTNO");
                insListSql.ParamFields[1] = new ParamField("@SMALLADJUSTNO", "SMALLADJUSTNO");
                insListSql.ParamFields[2] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                insListSql.ParamFields[3] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                insListSql.ParamFields[4] = new ParamField("@BATCHNO", "BATCHNO");
                insListSql.ParamFields[5] = new ParamField("@OBUYPRICE", "OBUYPRICE");
                insListSql.ParamFields[6] = new ParamField("@OWHOLESALEPRICE", "OWHOLESALEPRICE");
                insListSql.ParamFields[7] = new ParamField("@ORETAILPRICE", "ORETAILPRICE");
                insListSql.ParamFields[8] = new ParamField("@NBUYPRICE", "NBUYPRICE");
                insListSql.ParamFields[9] = new ParamField("@NWHOLESALEPRICE", "NWHOLESALEPRICE");
                insListSql.ParamFields[10] = new ParamField("@NRETAILPRICE", "NRETAILPRICE");
                insListSql.ParamFields[11] = new ParamField("@STORAGE", "STORAGE");
                insListSql.ParamFields[12] = new ParamField("@EFFECTDEPARTMENT", "EFFECTDEPARTMENT");
                insListSql.ParamFields[13] = new ParamField("@NEWADDMARK", "NEWADDMARK");

                int addInt;
                foreach (DataRow dr in entityData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    // Values are taken from each row's 14 mapped columns; a zero count stops the
                    // loop with the remaining rows not inserted.
                    addInt = data.ExecuteNonQuery(dr, insListSql);

                    if (addInt == 0) throw new Sylatro.ExceptionManagement.LogonException("调价明细表新增没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调价单修改时调用删除调价单主表记录
        /// </summary>
        public void DeleteAdjustPriceData(string adjustNo)
        {
            try
            {
                int i = 0;
                string sqlStr = "";
                string sqlListStr = "";
                QueryParameterCollection qpc = new QueryParameterCollection();

                sqlStr = "DELETE FROM T_ADJUST_PRICE WHERE ADJUSTNO = @ADJUSTNO";
                sqlListStr = "DELETE FROM T_LISTADJUST_PRICE WHERE ADJUSTNO = @ADJUSTNO";

                qpc.Add("@ADJUSTNO", adjustNo);

                // The header is deleted first; if it is missing, the detail delete is never
                // attempted.
                i = data.ExecuteNonQuery(sqlStr, qpc);
                if (0 == i)
                {
                    throw new Exception("调价主表删除失败!");
                }
                // The same collection binds @ADJUSTNO for both deletes. If the header existed but
                // no line does, this throws after the header delete has run.
                i = data.ExecuteNonQuery(sqlListStr, qpc);
                if (0 == i)
                {
                    throw new Exception("调价明细表删除失败!");
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 调价汇总表
        /// </summary>
        public DataSet FindAjustPriceSumInfo(string startTime,string endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsData = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();

                // Covers all departments. There is one row per adjustment, drug, batch, price set,
                // office and department for audited adjustments in the range with positive
                // STORAGE, and STORAGE is summed within each group. Pack prices are rounded to two
                // places: a unit price of 0.1234 with a ratio of 10 gives 1.234, shown as 1.23.
                strSql = "SELECT TJ.ADJUSTNO,TJ.AUDITTIME,TL.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TL.BATCHSERIAL,TL.OBUYPRICE,TL.OWHOLESALEPRICE,TL.ORETAILPRICE,ROUND(TL.ORETAILPRICE*TD.CHANGERATIO,2) AS OPACKRETAILPRICE,TL.NBUYPRICE,TL.NWHOLESALEPRICE,TL.NRETAILPRICE,ROUND(TL.NRETAILPRICE*TD.CHANGERATIO,2) AS NPACKRETAILPRICE,TJ.COMMENTARY,TD.PACK,TD.UNIT,TF.OFFICE,TL.EFFECTDEPARTMENT,SUM(TL.STORAGE) AS STORAGE,TD.CHANGERATIO FROM T_ADJUST_PRICE TJ,T_LISTADJUST_PRICE TL,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF WHERE TJ.ADJUSTNO = TL.ADJUSTNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.EFFECTDEPARTMENT = TF.OFFICEID AND TJ.AUDITMARK = 1 AND TJ.AUDITTIME >= @STARTTIME AND TJ.AUDITTIME < @ENDTIME AND TL.STORAGE > 0 GROUP BY TJ.ADJUSTNO,TJ.AUDITTIME,TL.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TL.BATCHSERIAL,TL.OBUYPRICE,TL.OWHOLESALEPRICE, TL.ORETAILPRICE,TL.ORETAILPRICE*TD.CHANGERATIO,TL.NBUYPRICE,TL.NWHOLESALEPRICE, TL.NRETAILPRICE,TL.NRETAILPRICE*TD.CHANGERATIO,TJ.COMMENTARY,TD.PACK,TD.UNIT, TF.OFFICE,TL.EFFECTDEPARTMENT,TD.CHANGERATIO";

                // The time strings are bound as they are, not converted as in FindAjustPriceInfo,
                // so converting them to the column type is left to the database.
                qpc.Add("@STARTTIME", startTime);
                qpc.Add("@ENDTIME", endTime);

                data.ExecuteDataset(strSql, qpc, dsData);

                return dsData;

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调价汇总表  按药库时多加库存单位
        /// </summary>
        public DataSet FindAjustPriceByStockUnitSumInfo(string startTime, string endTime, string stockUnitId, bool isAllStockUnit)
        {
            try
            {
                string strSql = "";
                string searchSql = string.Empty;
                DataSet dsData = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // strSql is an optional filter appended to both halves of the union. This test and
                // the one guarding @STOCKUNITID below must agree, or a placeholder is sent unbound
                // or a parameter is sent unused.
                if (isAllStockUnit == true)
                {
                    //根据药库查询所有库存单位
                    strSql = "";
                }
                else
                {
                    //查找某个库存单位
                    strSql = " AND TM.STOCKUNITID = @STOCKUNITID";
                }

                // The first half covers storeroom offices matched by fixed names, joining stock
                // records in T_MEDIC_STORAGE on PHARMACYID. The second covers pharmacy offices
                // matched by fixed names through T_LISTDRUG_STORAGE on DRUGSTOREID. A line appears
                // once per matching stock record, STORAGE is not summed, and lines whose office
                // name is in neither list drop out. UNION ALL keeps duplicates, and the ORDER BY
                // sorts the combined rows.
                searchSql = "SELECT TJ.ADJUSTNO,TJ.AUDITTIME,TL.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TL.BATCHSERIAL,TL.OBUYPRICE,TL.OWHOLESALEPRICE,TL.ORETAILPRICE,ROUND(TL.ORETAILPRICE*TD.CHANGERATIO,2) AS OPACKRETAILPRICE,TL.NBUYPRICE,TL.NWHOLESALEPRICE,TL.NRETAILPRICE,ROUND(TL.NRETAILPRICE*TD.CHANGERATIO,2) AS NPACKRETAILPRICE,TJ.COMMENTARY,TD.PACK,TD.UNIT,TF.OFFICE,TL.EFFECTDEPARTMENT,TL.STORAGE,TD.CHANGERATIO,TS.UNITNAME,TS.STOCKUNITID FROM T_ADJUST_PRICE TJ,T_LISTADJUST_PRICE TL,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF, T_MEDIC_STORAGE TM,T_STOCK_UNIT TS WHERE TJ.ADJUSTNO = TL.ADJUSTNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.EFFECTDEPARTMENT = TF.OFFICEID AND TJ.AUDITMARK = 1 AND TJ.AUDITTIME >= @STARTTIME AND TJ.AUDITTIME < @ENDTIME AND (TF.OFFICE = '西药库房' OR TF.OFFICE = '中药库房') AND TL.EFFECTDEPARTMENT = TM.PHARMACYID AND TL.LEECHDOMNO = TM.LEECHDOMNO AND TL.BATCHSERIAL = TM.BATCHSERIAL AND TM.STOCKUNITID = TS.STOCKUNITID AND TL.STORAGE > 0" + strSql + " UNION ALL SELECT TJ.ADJUSTNO,TJ.AUDITTIME,TL.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TL.BATCHSERIAL,TL.OBUYPRICE,TL.OWHOLESALEPRICE,TL.ORETAILPRICE,ROUND(TL.ORETAILPRICE*TD.CHANGERATIO,2) AS OPACKRETAILPRICE,TL.NBUYPRICE,TL.NWHOLESALEPRICE,TL.NRETAILPRICE,ROUND(TL.NRETAILPRICE*TD.CHANGERATIO,2) AS NPACKRETAILPRICE,TJ.COMMENTARY,TD.PACK,TD.UNIT,TF.OFFICE,TL.EFFECTDEPARTMENT,TL.STORAGE,TD.CHANGERATIO,TS.UNITNAME,TS.STOCKUNITID FROM T_ADJUST_PRICE TJ,T_LISTADJUST_PRICE TL,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF, T_LISTDRUG_STORAGE TM,T_STOCK_UNIT TS WHERE TJ.ADJUSTNO = TL.ADJUSTNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.EFFECTDEPARTMENT = TF.OFFICEID AND TJ.AUDITMARK = 1 AND TJ.AUDITTIME >= @STARTTIME AND TJ.AUDITTIME < @ENDTIME AND (TF.OFFICE = '门诊西药房' OR TF.OFFICE = '急诊药房' OR TF.OFFICE = '病区药房' OR TF.OFFICE = '门诊中药房' OR TF.OFFICE = '老干部药房') AND TL.EFFECTDEPARTMENT = TM.DRUGSTOREID AND TL.LEECHDOMNO = TM.LEECHDOMNO AND TL.BATCHSERIAL = TM.BATCHSERIAL AND TM.STOCKUNITID = TS.STOCKUNITID AND TL.STORAGE > 0" + strSql + " ORDER BY UNITNAME,AUDITTIME,TRADENAME,STOCKUNITID";

                // Unlike FindAjustPriceSumInfo, the times are parsed here with Convert.ToDateTime.
                qpc.Add("@STARTTIME", Convert.ToDateTime(startTime));
                qpc.Add("@ENDTIME", Convert.ToDateTime(endTime));
                if (isAllStockUnit != true)
                {
                    qpc.Add("@STOCKUNITID", stockUnitId);
                }

                data.ExecuteDataset(searchSql, qpc, dsData);

                return dsData;

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调价时，判断该药品是否存在未提交(核对)的单据
        /// </summary>
        public bool ExistsUnCheckedLeechdomBuiness(string medNo, int buinessType)
        {
            int nCount;

            try
            {
                #region 声明SQL语句
                string ls_sql = null;
                // Values 0 to 4 pick T_INLIST_STOREROOM, T_OUTLIST_STOREROOM, T_LISTMOVE_LEECHDOM,
                // T_LIST_DISCARD or T_LISTWITH_LEECHDOM. Each query counts lines for the drug
                // whose header document has state 0.
                switch (buinessType)
                {
                    case 0:
                        ls_sql =
                         " SELECT COUNT(*) FROM T_INLIST_STOREROOM  WHERE LEECHDOMNO=@LEECHDOMNO  AND INSTORAGENO IN (SELECT INSTORAGENO FROM T_IN_STOREROOM WHERE INSTORAGESTATE=0) ";
                        break;
                    case 1:
                        ls_sql = "SELECT COUNT(*) FROM T_OUTLIST_STOREROOM WHERE LEECHDOMNO=@LEECHDOMNO AND OUTSTORAGENO IN (SELECT OUTSTORAGENO FROM T_OUT_STOREROOM WHERE OUTSTORAGESTATE=0)";
                        break;
                    case 2:
                        ls_sql = "SELECT COUNT(*) FROM T_LISTMOVE_LEECHDOM WHERE LEECHDOMNO=@LEECHDOMNO AND MOVENO IN (SELECT MOVENO FROM T_MOVE_LEECHDOM WHERE MOVESTATE=0)";
                        break;
                    case 3:
                        ls_sql = "SELECT COUNT(*) FROM T_LIST_DISCARD WHERE LEECHDOMNO=@LEECHDOMNO AND DISCARDNO IN (SELECT DISCARDNO FROM T_DISCARD WHERE DISCARDSTATE=0)";
                        break;
                    case 4:
                        ls_sql = "SELECT COUNT(*) FROM T_LISTWITH_LEECHDOM WHERE LEECHDOMNO=@LEECHDOMNO AND WITHDRAWNO IN (SELECT WITHDRAWNO FROM T_WITHDRAW_LEECHDOM WHERE WITHDRAWSTATE=0)";
                        break;
                    // Any other value leaves ls_sql null, and that null is what is passed to
                    // ExecuteDataset.
                    default:
                        break;
                }
                #endregion

                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@LEECHDOMNO", medNo);
                DataSet dsCount = new DataSet();
                data.ExecuteDataset(ls_sql, qpc, dsCount);

                // COUNT(*) without GROUP BY returns exactly one row, so cell [0][0] is present
                // whenever the query runs.
                object obj = dsCount.Tables[0].Rows[0][0];

                nCount = Convert.ToInt32(obj);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            // Any positive count means true. nCount is assigned on every path that reaches here,
            // because the catch always throws.
            return nCount == 0 ? false : true;
        }

    }
}
