/*
 * Reads outbound storeroom bills and applies their audit. The finders load a bill's header into
 * table T_OUT_STOREROOM and its lines, joined to the drug catalogue and to a unit's stock, into
 * T_OUTLIST_STOREROOM of one OutStoreRoomData set. The update methods take a set with header rows
 * in Tables[0] and line rows in Tables[1]. They write the audit state onto each header, then check
 * each line's amount against the stock of the unit named by the first header's OUTUNITID and
 * subtract it. FillTwoStorageData turns the same lines into stock rows for the receiving unit, and
 * InsertOutStoreRoomId stamps one bill number on headers and lines so they stay linked by
 * OUTSTORAGENO; every public method rewraps failures as LogonException.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.Storeroom
{
    /// <summary>Business Object
    ///</summary>
    ///
    public partial class OutStoreRoomDAO:IEntityDAO
    {
		#region  外部方法   Find FindByOutUnitId
         /// <summary>
         /// Fills one OutStoreRoomData with a bill's header and its lines, pairing each line with
         /// the stock row of the same drug and batch at storeroomId. officeType picks the stock
         /// table: exactly "药库" reads T_MEDIC_STORAGE by PHARMACYID, and any other value, null
         /// included, reads T_TWO_STORAGE by DRUGSTOREID. The stock join is inner, so a line whose
         /// batch has no stock row at that unit is left out of the result.
         /// </summary>
         public DataSet FindBySmallstorageno(string Condition,string officeType, string storeroomId)
        {
            // Inner joins mean a bill whose TABLEMAKERID has no T_OPERATOR row, or whose OUTUNITID
            // has no T_OFFICE row, returns no header at all. TABLEMAKER and OUTOFFICETYPE are
            // added beside all bill columns.
            string SQL = @"SELECT A.* ,C.OPERATORNAME  TABLEMAKER,T_OFFICE.OFFICETYPE  OUTOFFICETYPE FROM T_OUT_STOREROOM A ,T_OPERATOR C,T_OFFICE WHERE  A.TABLEMAKERID=C.OPERATORID AND OUTSTORAGENO=@OUTSTORAGENO AND A.OUTUNITID = T_OFFICE.OFFICEID";
            string DetailSQL;

            if ("药库" == officeType)
            {
                // PACKRETAILPRICE is the unit retail price times CHANGERATIO, so 2.5 at ratio 10
                // gives 25. APPENDMONEY is line AMOUNT times APPENDPRICE, so 4 at 1.5 gives 6.
                // STOREROOMAMOUNT is the batch's current stock. Subquery B exposes
                // LEECHDOMDETAILNO as LEECHDOMNO, so lines match on the detail-level drug number.
                DetailSQL = @"SELECT A.SMALLSTORAGENO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.AMOUNT,A.MONEY,A.VALIDITY,A.OUTSTORAGENO  ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.BARCODE,B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,C.AMOUNT  STOREROOMAMOUNT,B.APPENDPRICE,A.AMOUNT*B.APPENDPRICE  APPENDMONEY,B.LEECHDOMUSE FROM T_OUTLIST_STOREROOM A, (  " +
                 "SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                            "EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                           "FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                           "LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                           "CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                           "OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                           "RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                           "BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                           " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,APPENDPRICE " +
                            "FROM T_CODEX ,T_CODEX_DETAIL " +
                           "WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  " +
                  ")  B,T_MEDIC_STORAGE C " +
           " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND " +
            @"A.OUTSTORAGENO=@OUTSTORAGENO AND A.LEECHDOMNO = C.LEECHDOMNO AND A.BATCHSERIAL = C.BATCHSERIAL AND C.PHARMACYID = @PHARMACYID ORDER BY A.SMALLSTORAGENO";
            }
            else
            {
                // Same columns and ordering as the branch above; only the stock table and its unit
                // column differ.
                DetailSQL = @"SELECT A.SMALLSTORAGENO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.AMOUNT,A.MONEY,A.VALIDITY,A.OUTSTORAGENO  ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.BARCODE,B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,c.AMOUNT  STOREROOMAMOUNT,B.APPENDPRICE,A.AMOUNT*B.APPENDPRICE  APPENDMONEY,B.LEECHDOMUSE FROM T_OUTLIST_STOREROOM A, (  " +
                " select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                            " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                           "FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                           "LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                           "CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                           "OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                           "RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                           "BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                           " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,APPENDPRICE " +
                           "FROM T_CODEX ,T_CODEX_DETAIL " +
                          " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  " +
                 " )  B,T_TWO_STORAGE  c " +
           " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND " +
            @"A.OUTSTORAGENO=@OUTSTORAGENO and a.LEECHDOMNO = c.LEECHDOMNO and a.BATCHSERIAL = c.BATCHSERIAL and c.DRUGSTOREID = @PHARMACYID ORDER BY A.SMALLSTORAGENO";
            }
            
 
			// Both queries fill this one set, each into its own named table.
			EntityData.His.Storeroom.OutStoreRoomData outStoreRoomData=new EntityData.His.Storeroom.OutStoreRoomData();

            try
            {
				// A null Condition loads every bill header without the added columns and fills no
				// line table; storeroomId and the chosen detail query are then unused.
				if(Condition==null)
					data.ExecuteDataset("SELECT * FROM T_OUT_STOREROOM ",outStoreRoomData,"T_OUT_STOREROOM" );
				else
                {
                    //执行主表数据查询
					QueryParameterCollection ParaCol=new QueryParameterCollection( 1);
					ParaCol.Add("@OUTSTORAGENO",Condition);
				    data.ExecuteDataset(SQL,ParaCol,outStoreRoomData,"T_OUT_STOREROOM");

                    //执行细表数据查询
                    QueryParameterCollection ParaCol2 = new QueryParameterCollection(2);
                    ParaCol2.Add("@OUTSTORAGENO", Condition);
                    // storeroomId is always bound as @PHARMACYID, even in the branch where it is
                    // matched against DRUGSTOREID.
                    ParaCol2.Add("@PHARMACYID", storeroomId);
                    data.ExecuteDataset(DetailSQL, ParaCol2, outStoreRoomData, "T_OUTLIST_STOREROOM");
                }
            }
            catch(Exception e)
            {
                // The original exception travels as the inner exception, and its message is kept.
                throw new Sylatro.ExceptionManagement.LogonException  ( e.Message, e );
            }
           
           
            return outStoreRoomData;
        }

         //让根据单据查询的药品能都将批次汇总到药品
         public DataSet FindBySmallstoragenoFull(string Condition, string officeType, string storeroomId)
         {
             // Variant of FindBySmallstorageno that totals stock over all batches of a drug
             // instead of pairing each line with its own batch. The stock join uses only
             // LEECHDOMNO and the unit, and GROUP BY folds the joined stock rows back to one row
             // per line. STOREROOMAMOUNT is therefore a sum: batches holding 30 and 20 give 50 on
             // each line of that drug. BATCHSERIAL comes back as an empty string, since no single
             // batch applies; a line with no stock row of its drug is still dropped.
             string SQL = @"SELECT A.* ,C.OPERATORNAME AS TABLEMAKER,T_OFFICE.OFFICETYPE AS OUTOFFICETYPE FROM T_OUT_STOREROOM A ,T_OPERATOR C,T_OFFICE WHERE  A.TABLEMAKERID=C.OPERATORID AND OUTSTORAGENO=@OUTSTORAGENO AND A.OUTUNITID = T_OFFICE.OFFICEID";
             string DetailSQL;

             if ("药库" == officeType)
             {
                 // GROUP BY repeats every non-aggregated selected expression, including both
                 // products; a column added to the select list must also be added here, or Oracle
                 // rejects the query.
                 DetailSQL = @"SELECT A.SMALLSTORAGENO,A.LEECHDOMNO,'' AS BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.AMOUNT,A.MONEY,A.VALIDITY,A.OUTSTORAGENO  ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.BARCODE,B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,Sum( C.AMOUNT)  STOREROOMAMOUNT,B.APPENDPRICE,A.AMOUNT*B.APPENDPRICE  APPENDMONEY,B.LEECHDOMUSE FROM T_OUTLIST_STOREROOM A, (  " +
                  "SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                             "EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                            "FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                            "LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                            "CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                            "OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                            "RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                            "BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                            " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,APPENDPRICE " +
                             "FROM T_CODEX ,T_CODEX_DETAIL " +
                            "WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  " +
                   ")  B,T_MEDIC_STORAGE C " +
            " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND " +
             @"A.OUTSTORAGENO=@OUTSTORAGENO AND A.LEECHDOMNO = C.LEECHDOMNO  AND C.PHARMACYID = @PHARMACYID  GROUP BY A.SMALLSTORAGENO,A.LEECHDOMNO,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.AMOUNT,A.MONEY,A.VALIDITY,A.OUTSTORAGENO  ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.BARCODE,B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE, A.RETAILPRICE*B.CHANGERATIO ,B.APPENDPRICE, A.AMOUNT*B.APPENDPRICE,B.LEECHDOMUSE   ORDER BY A.SMALLSTORAGENO";
             }
             else
             {
                 // T_TWO_STORAGE version; its GROUP BY is split over two string pieces and must
                 // keep the same columns as the select list.
                 DetailSQL = @"SELECT A.SMALLSTORAGENO,A.LEECHDOMNO,'' AS BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.AMOUNT,A.MONEY,A.VALIDITY,A.OUTSTORAGENO  ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.BARCODE,B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,Sum( c.AMOUNT)  STOREROOMAMOUNT,B.APPENDPRICE,A.AMOUNT*B.APPENDPRICE  APPENDMONEY,B.LEECHDOMUSE FROM T_OUTLIST_STOREROOM A, (  " +
                 " select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                             " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                            "FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                            "LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                            "CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                            "OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                            "RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                            "BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                            " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,APPENDPRICE " +
                            "FROM T_CODEX ,T_CODEX_DETAIL " +
                           " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  " +
                  " )  B,T_TWO_STORAGE  c " +
            " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND " +
             @"A.OUTSTORAGENO=@OUTSTORAGENO and a.LEECHDOMNO = c.LEECHDOMNO  and c.DRUGSTOREID = @PHARMACYID  GROUP BY  A.SMALLSTORAGENO,A.LEECHDOMNO ,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE ,A.RETAILPRICE,A.AMOUNT,A.MONEY,A.VALIDITY,A.OUTSTORAGENO  ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.BARCODE, B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO , " +
                " B.APPENDPRICE,A.AMOUNT*B.APPENDPRICE ,B.LEECHDOMUSE　　 ORDER BY A.SMALLSTORAGENO";
             }


             EntityData.His.Storeroom.OutStoreRoomData outStoreRoomData = new EntityData.His.Storeroom.OutStoreRoomData();

             try
             {
                 // Same null-Condition shortcut as in FindBySmallstorageno.
                 if (Condition == null)
                     data.ExecuteDataset("SELECT * FROM T_OUT_STOREROOM ", outStoreRoomData, "T_OUT_STOREROOM");
                 else
                 {
                     //执行主表数据查询
                     QueryParameterCollection ParaCol = new QueryParameterCollection(1);
                     ParaCol.Add("@OUTSTORAGENO", Condition);
                     data.ExecuteDataset(SQL, ParaCol, outStoreRoomData, "T_OUT_STOREROOM");

                     //执行细表数据查询
                     QueryParameterCollection ParaCol2 = new QueryParameterCollection(2);
                     ParaCol2.Add("@OUTSTORAGENO", Condition);
                     ParaCol2.Add("@PHARMACYID", storeroomId);
                     data.ExecuteDataset(DetailSQL, ParaCol2, outStoreRoomData, "T_OUTLIST_STOREROOM");
                 }
             }
             catch (Exception e)
             {
                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }


             return outStoreRoomData;
         }
		#endregion
         //update
         public void UpdateOutStorageRoomData(DataSet entityData)
         {
           
             try
             {
                 // Audits a bill issued from T_MEDIC_STORAGE in two passes. Every header in
                 // Tables[0] gets state, auditor and time by OUTSTORAGENO, and only after that
                 // each line in Tables[1] is checked and subtracted. A header matching no bill, a
                 // short stock or a stock update touching no row throws and stops the remaining
                 // rows. para is shared by both loops and emptied after each successful statement,
                 // so the next one starts with no parameters.
                 QueryParameterCollection para = new QueryParameterCollection(4);
                 string strSql1 = "UPDATE T_OUT_STOREROOM SET OUTSTORAGESTATE=@OUTSTORAGESTATE,AUDITINGPERSONID=@AUDITINGPERSONID, " +
                   "AUDITINGTIME=@AUDITINGTIME  WHERE OUTSTORAGENO=@OUTSTORAGENO ";
                 // The subtraction is done in SQL, so the new amount is computed from the row's
                 // value at update time rather than from the amount read earlier.
                 string strSql2 = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT-@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID ";
                 //based on the record which is in the selected datasheet to update the relative regist status in different table
                  
                 foreach (DataRow dr in entityData.Tables[0].Rows)
                 {
                     para.Add("@OUTSTORAGESTATE", dr["OUTSTORAGESTATE"]);
                     para.Add("@AUDITINGPERSONID", dr["AUDITINGPERSONID"]);
                     para.Add("@AUDITINGTIME", dr["AUDITINGTIME"]);
                     para.Add("@OUTSTORAGENO", dr["OUTSTORAGENO"]);
                     
                     int count=data.ExecuteNonQuery(strSql1, para);
                     // Zero rows means no bill has that OUTSTORAGENO; since all headers run first,
                     // no stock has been changed yet when this throws.
                     if (count == 0)
                     {
                         throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                     }
                     para.Clear();
                 }

                 foreach (DataRow dr in entityData.Tables[1].Rows)
                 {
                     string amountSql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID";
                     QueryParameterCollection paraAmount = new QueryParameterCollection(3);
                     paraAmount.Add("@LEECHDOMNO", dr["LEECHDOMNO"]);
                     paraAmount.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                     // Every line is charged against the first header's OUTUNITID, even if
                     // Tables[0] holds several headers; an empty Tables[0] throws here.
                     paraAmount.Add("@PHARMACYID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                     int storageamount = Convert.ToInt32(data.ExecuteScalar(amountSql, paraAmount));
                     // Thrown as a plain Exception; the catch below rewraps it as LogonException
                     // with the same message.
                     if (storageamount < Convert.ToInt32(dr["AMOUNT"])) throw new Exception("该业务将导致库存为负数!");


                     para.Add("@AMOUNT", dr["AMOUNT"]);
                     para.Add("@LEECHDOMNO", dr["LEECHDOMNO"]);
                     para.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                     para.Add("@PHARMACYID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                     // Zero rows means no stock row for that drug, batch and unit, for instance
                     // when another statement removed it after the read.
                     int count = data.ExecuteNonQuery(strSql2, para);
                     if (count == 0)
                     {
                         throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                     }
                     para.Clear();
                 }

             }
             catch (Exception e)
             {
                 // LogonExceptions thrown inside the try are wrapped once more here, keeping their
                 // message.
                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }
           
         }

         /// <summary>
         /// Runs the same header audit and the same check and subtraction against T_MEDIC_STORAGE
         /// by PHARMACYID as UpdateOutStorageRoomData, step for step. It keeps its own copies of
         /// the statements, so an edit to one method does not carry over to the other.
         /// </summary>
         public void UpdateTowStorageRoomData(DataSet entityData)
         {

             try
             {
                 QueryParameterCollection para = new QueryParameterCollection(4);
                 string strSql1 = "UPDATE T_OUT_STOREROOM SET OUTSTORAGESTATE=@OUTSTORAGESTATE,AUDITINGPERSONID=@AUDITINGPERSONID, " +
                   "AUDITINGTIME=@AUDITINGTIME  WHERE OUTSTORAGENO=@OUTSTORAGENO ";
                 string strSql2 = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT-@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID ";
                 //based on the record which is in the selected datasheet to update the relative regist status in different table

                 foreach (DataRow dr in entityData.Tables[0].Rows)
                 {
                     para.Add("@OUTSTORAGESTATE", dr["OUTSTORAGESTATE"]);
                     para.Add("@AUDITINGPERSONID", dr["AUDITINGPERSONID"]);
                     para.Add("@AUDITINGTIME", dr["AUDITINGTIME"]);
                     para.Add("@OUTSTORAGENO", dr["OUTSTORAGENO"]);

                     int count = data.ExecuteNonQuery(strSql1, para);
                     if (count == 0)
                     {
                         throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                     }
                     para.Clear();
                 }

                 foreach (DataRow dr in entityData.Tables[1].Rows)
                 {
                     string amountSql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID";
                     QueryParameterCollection paraAmount = new QueryParameterCollection(3);
                     paraAmount.Add("@LEECHDOMNO", dr["LEECHDOMNO"]);
                     paraAmount.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                     paraAmount.Add("@PHARMACYID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                     int storageamount = Convert.ToInt32(data.ExecuteScalar(amountSql, paraAmount));
                     if (storageamount < Convert.ToInt32(dr["AMOUNT"])) throw new Exception("该业务将导致库存为负数!");


                     para.Add("@AMOUNT", dr["AMOUNT"]);
                     para.Add("@LEECHDOMNO", dr["LEECHDOMNO"]);
                     para.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                     para.Add("@PHARMACYID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                     int count = data.ExecuteNonQuery(strSql2, para);
                     if (count == 0)
                     {
                         throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                     }
                     para.Clear();
                 }

             }
             catch (Exception e)
             {
                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }

         }

         /// <summary>
         /// Audits a bill issued from T_TWO_STORAGE. After all headers are updated, each line is
         /// checked against the batch row whose DRUGSTOREID is the first header's OUTUNITID and
         /// then subtracted from it. It stops on the first failure under the same rules as
         /// UpdateOutStorageRoomData.
         /// </summary>
         public void UpdateForTwoStorageToPharmacy(DataSet entityData)
         {

             try
             {
                 QueryParameterCollection para = new QueryParameterCollection(4);
                 string strSql1 = "UPDATE T_OUT_STOREROOM SET OUTSTORAGESTATE=@OUTSTORAGESTATE,AUDITINGPERSONID=@AUDITINGPERSONID, " +
                   "AUDITINGTIME=@AUDITINGTIME  WHERE OUTSTORAGENO=@OUTSTORAGENO ";
                 string strSql2 = "UPDATE T_TWO_STORAGE SET AMOUNT=AMOUNT-@AMOUNT  WHERE LEECHDOMNO=@LEECHDOMNO  AND  BATCHSERIAL=@BATCHSERIAL  AND  DRUGSTOREID=@DRUGSTOREID ";
                 //based on the record which is in the selected datasheet to update the relative regist status in different table

                 foreach (DataRow dr in entityData.Tables[0].Rows)
                 {
                     para.Add("@OUTSTORAGESTATE", dr["OUTSTORAGESTATE"]);
                     para.Add("@AUDITINGPERSONID", dr["AUDITINGPERSONID"]);
                     para.Add("@AUDITINGTIME", dr["AUDITINGTIME"]);
                     para.Add("@OUTSTORAGENO", dr["OUTSTORAGENO"]);

                     int count = data.ExecuteNonQuery(strSql1, para);
                     if (count == 0)
                     {
                         throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                     }
                     para.Clear();
                 }
                 foreach (DataRow dr in entityData.Tables[1].Rows)
                 {
                     // The unit parameter is named @DRUGSTOREID here, after the column. A missing
                     // batch row reads as 0 and fails the check.
                     string amountSql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND DRUGSTOREID=@DRUGSTOREID";
                     QueryParameterCollection paraAmount = new QueryParameterCollection(3);
                     paraAmount.Add("@LEECHDOMNO", dr["LEECHDOMNO"]);
                     paraAmount.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                     paraAmount.Add("@DRUGSTOREID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                     int storageamount = Convert.ToInt32(data.ExecuteScalar(amountSql, paraAmount));
                     if (storageamount < Convert.ToInt32(dr["AMOUNT"])) throw new Exception("该业务将导致库存为负数!");

                     para.Add("@AMOUNT", dr["AMOUNT"]);
                     para.Add("@LEECHDOMNO", dr["LEECHDOMNO"]);
                     para.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                     para.Add("@DRUGSTOREID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                     int count = data.ExecuteNonQuery(strSql2, para);
                     if (count == 0)
                     {
                         throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                     }
                     para.Clear();
                 }

             }
             catch (Exception e)
             {
                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }

         }

         /// <summary>
         /// Copies the lines of SourceTable into a new table that has the same schema minus
         /// STORAGEAMOUNT, LEECHDOMNAME and PACKAMOUNT. SourceTable must have all three of those
         /// columns, or Remove throws. Eleven named columns are copied per row, and any other
         /// column of the clone keeps its default value. Clone copies schema and constraints but no
         /// rows.
         /// </summary>
         private DataTable CompareDataTable(DataTable SourceTable)
         {
             DataTable targetTable = SourceTable.Clone();
             targetTable.Columns.Remove("STORAGEAMOUNT");
             targetTable.Columns.Remove("LEECHDOMNAME");
             targetTable.Columns.Remove("PACKAMOUNT");

             foreach (DataRow sourceRow in SourceTable.Rows)
             {
                 DataRow targetRow = targetTable.NewRow();

                 targetRow["AMOUNT"] = sourceRow["AMOUNT"];
                 targetRow["MONEY"] = sourceRow["MONEY"];
                 targetRow["BATCHNO"] = sourceRow["BATCHNO"];
                 targetRow["VALIDITY"] = sourceRow["VALIDITY"];
                 targetRow["BUYPRICE"] = sourceRow["BUYPRICE"];
                 targetRow["WHOLESALEPRICE"] = sourceRow["WHOLESALEPRICE"];
                 targetRow["BATCHSERIAL"] = sourceRow["BATCHSERIAL"];
                 targetRow["RETAILPRICE"] = sourceRow["RETAILPRICE"];
                 targetRow["OUTSTORAGENO"] = sourceRow["OUTSTORAGENO"];
                 targetRow["LEECHDOMNO"] = sourceRow["LEECHDOMNO"];
                 targetRow["SMALLSTORAGENO"] = sourceRow["SMALLSTORAGENO"];

                 targetTable.Rows.Add(targetRow);
             }
             return targetTable;
         }
         /// <summary>
         /// 给出出单添加业务号
         /// </summary>
         /// <param name="entityData"></param>
         private void InsertOutStoreRoomId(DataSet entityData)
         {
             // Draws a new number from OperationNo for the prefix "CK" and writes the same bill
             // number onto every header and line row, which is what links lines to their header
             // through OUTSTORAGENO.
             try
             {
                 string operationNo = OperationNo.GetMaxOperationNo(data, "CK");
                 // Pads to eight digits, so "123" becomes "CK00000123"; a number that already has
                 // eight or more digits is used unchanged.
                 string storagdID = "CK" + operationNo.PadLeft(8, '0');
                 for (int i = 0; i < entityData.Tables[0].Rows.Count; i++)
                 {


                     entityData.Tables[0].Rows[i]["OUTSTORAGENO"] = storagdID;//整单设定唯一流水号


                 }
                 for (int k = 0; k < entityData.Tables[1].Rows.Count; k++)
                 {
                     entityData.Tables[1].Rows[k]["OUTSTORAGENO"] = storagdID;//整单设定唯一流水号
                 }
             }
             catch (Exception e)
             {
                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }

         }
         //判断出库药品数量是否大于库存药品药品数量
         public bool judgeOutStoreDataAmount(DataSet entityData)
         {
             // Returns true when some line asks for more than its batch holds in T_MEDIC_STORAGE,
             // false when all lines fit, and true for an empty line table. Each fitting line sets
             // false, and the first shortfall sets true and leaves the loop. Example: stock 10
             // with amount 10 gives false; amount 11 gives true.
             bool result = true;
             try
             {
                 // The lookup filters only on drug and batch, not on a unit, so when several units
                 // hold that batch the compared amount is whatever single value ExecuteScalar
                 // returns.
                 string storagedrugsql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL";
                 QueryParameterCollection para = new QueryParameterCollection(2);
                 foreach (DataRow dr in entityData.Tables[1].Rows)
                 {
                     // DataRow falls back to case-insensitive column matching, so "LeechdomNo" and
                     // "BatchSerial" find LEECHDOMNO and BATCHSERIAL.
                     para.Add("@LEECHDOMNO", dr["LeechdomNo"]);
                     para.Add("@BATCHSERIAL", dr["BatchSerial"]);
                     // A null scalar converts to 0, so an unknown batch counts as a shortfall for
                     // any positive amount.
                     int outstorageamount = Convert.ToInt32(data.ExecuteScalar(storagedrugsql, para));
                     if (outstorageamount >= Convert.ToInt32(dr["AMOUNT"])) result = false;
                     else { result = true; break; }
                     para.Clear();
                 }
                 return result;
             }
             catch (Exception e)
             {
                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }

         }
         //判断出库药品数量是否大于二次库药品数量
         public bool judgeTwoSatrageDataAmount(DataSet entityData)
         {
             // Returns true when some line asks for more than its batch holds in T_TWO_STORAGE.
             // An equal amount fits, as at the audit: stock 10 with a line amount of 10 returns
             // false. An empty line table returns true.
             bool result = true;
             try
             {
                 // As in the T_MEDIC_STORAGE check, there is no DRUGSTOREID filter, so the amount
                 // may come from any unit holding the batch.
                 string twostoragedrugsql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL ";
                 QueryParameterCollection para = new QueryParameterCollection(2);
                 foreach (DataRow dr in entityData.Tables[1].Rows)
                 {
                     para.Add("@LEECHDOMNO", dr["LEECHDOMNO"]);
                     para.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                     int twoamount = Convert.ToInt32(data.ExecuteScalar(twostoragedrugsql, para));
                     if (twoamount >= Convert.ToInt32(dr["AMOUNT"])) result = false;
                     else { result = true; break; }
                     para.Clear();
                 }
                 return result;
             }
             catch (Exception e)
             {
                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }

         }
         //入二次库
         public void InsertTwoStorageData(DataSet entityData)
         {
             // Builds the receiving unit's rows with FillTwoStorageData and passes them to
             // twoStorageProxy.insertEntity in one call.
             try
             {
                 twoStorageProxy.insertEntity(FillTwoStorageData(entityData));
             }
             catch (Exception e)
             {

                 throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
             }
         }
         //生成二次库数据
         private DataSet FillTwoStorageData(DataSet EntityData)
         {
             // global:: is needed because the parameter named EntityData hides the EntityData
             // namespace inside this method.
             global::EntityData.His.Storeroom.TwoStorageData twoStorageData = new global::EntityData.His.Storeroom.TwoStorageData();
             // MedicStorageDAO shares this DAO's data object, so its lookups use the same database
             // access.
             MedicStorageDAO medicStorageDAO = new MedicStorageDAO(data);

             // Produces one output row per drug, batch and receiving unit, however many lines
             // share them.
             foreach (DataRow outStorageDetailRow in EntityData.Tables[1].Rows)
             {
                 // The stock unit is looked up at the issuing unit (OUTUNITID); a null result
                 // becomes an empty string, so STOCKUNITID is never null.
                 string stockUnit = medicStorageDAO.getStockUnit(outStorageDetailRow["LEECHDOMNO"].ToString(), outStorageDetailRow["BATCHSERIAL"].ToString(), EntityData.Tables[0].Rows[0]["OUTUNITID"].ToString());
                 if (stockUnit == null)
                 {
                     stockUnit = "";
                 }

                 // A new row is allocated on each pass but added only when no matching row exists
                 // yet.
                 DataRow detailRow = twoStorageData.Tables[0].NewRow();

                 // Rows.Find needs the table's primary key to be these three columns in this
                 // order; a table without a primary key throws MissingPrimaryKeyException.
                 DataRow foundRow = twoStorageData.Tables[0].Rows.Find(new object[] { outStorageDetailRow["LEECHDOMNO"], outStorageDetailRow["BATCHSERIAL"], EntityData.Tables[0].Rows[0]["ACCEPTUNITID"] });

                 if (foundRow != null)
                 {
                     // Lines repeating a batch merge: 5 and 3 of the same batch give one row of 8,
                     // and the other fields keep the first line's values.
                     foundRow["AMOUNT"] = Convert.ToDecimal(foundRow["AMOUNT"]) + Convert.ToDecimal(outStorageDetailRow["AMOUNT"]);
                 }
                 else
                 {
                     detailRow["LEECHDOMNO"] = outStorageDetailRow["LEECHDOMNO"];
                     detailRow["BATCHSERIAL"] = outStorageDetailRow["BATCHSERIAL"];
                     // The destination is the first header's ACCEPTUNITID, shared by every line.
                     detailRow["DRUGSTOREID"] = EntityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                     detailRow["BATCHNO"] = outStorageDetailRow["BATCHNO"];
                     detailRow["BUYPRICE"] = outStorageDetailRow["BUYPRICE"];
                     detailRow["WHOLESALEPRICE"] = outStorageDetailRow["WHOLESALEPRICE"];
                     detailRow["RETAILPRICE"] = outStorageDetailRow["RETAILPRICE"];
                     detailRow["AMOUNT"] = outStorageDetailRow["AMOUNT"];
                     detailRow["STOCKUNITID"] = stockUnit;
                     detailRow["VALIDITY"] = outStorageDetailRow["VALIDITY"];
                     detailRow["PUTPLACE"] = "";
                     twoStorageData.Tables[0].Rows.Add(detailRow);
                 }
             }
             // The set is returned without being saved; InsertTwoStorageData is the caller that
             // writes it.
             return twoStorageData;
         }
    }
}
