/*
 * Reads and writes outbound stock documents, each a header row in T_OUT_STOREROOM with detail
 * lines in T_OUTLIST_STOREROOM. insertEntity writes every header row before any detail row.
 * updateEntity and deleteEntity work from each DataRow's RowState, running either fixed SQL or
 * statements from SqlGenerator, and then call AcceptChanges on the DataSet. GetOutStoreData and
 * FindByCustom fill DataSets from parameterized joins. All database work goes through the shared
 * IDataAccess field, and every caught exception is rethrown as a LogonException that keeps the
 * original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data.OleDb;
using EntityData.His.Storeroom;
using Sylatro.Framework;
using Sylatro.Framework.Common;


namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 功能：出库单数据库访问
    /// </summary>
    public partial class OutStoreRoomDAO : IEntityDAO
    {
        /// <summary>
        /// 药库库存保存操作对象
        /// </summary>
        TwoStorageProxy twoStorageProxy;
        /// <summary>
        /// 药库帐薄保存操作对象
        /// </summary>
        ListDrugStorageProxy listDrugStorageProxy;
        /// <summary>
        /// 药剂科库存保存操作对象
        /// </summary>
        CountDrugstoreProxy countDrugstoreProxy;
        /// <summary>
        /// 科室库存保存操作
        /// </summary>
        OfficeDrugStorageProxy officeDrugStoreProxy;
        /// <summary>
        /// 科室汇总库存保存操作
        /// </summary>
        OfficeCountStorageProxy officeCountStorageProxy;

        /// <summary>
        /// Only the IDataAccess constructor sets this field. Every method below dereferences it, so
        /// an instance built with the parameterless constructor needs it set before any of them is
        /// called.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Builds the five proxies with their own parameterless constructors and leaves the data
        /// field unset.
        /// </summary>
        public OutStoreRoomDAO()
        {
            twoStorageProxy = new TwoStorageProxy();
            countDrugstoreProxy = new CountDrugstoreProxy();
            listDrugStorageProxy = new ListDrugStorageProxy();
            this.officeDrugStoreProxy = new OfficeDrugStorageProxy();
            this.officeCountStorageProxy = new OfficeCountStorageProxy();
        }

        /// <summary>
        /// Hands the same IDataAccess to all five proxies and keeps it, so the proxies and this
        /// class's own SQL work through one access object.
        /// </summary>
        public OutStoreRoomDAO(IDataAccess DataAccess)
        {
            twoStorageProxy = new TwoStorageProxy(DataAccess);
            countDrugstoreProxy = new CountDrugstoreProxy(DataAccess);
            listDrugStorageProxy = new ListDrugStorageProxy(DataAccess);
            this.officeDrugStoreProxy = new OfficeDrugStorageProxy(DataAccess);
            this.officeCountStorageProxy = new OfficeCountStorageProxy(DataAccess);
            data = DataAccess;
        }

        /// <summary>
        /// Expects tables named T_OUT_STOREROOM and T_OUTLIST_STOREROOM in the DataSet. It writes
        /// all header rows first, then all detail rows, and does not change row states afterwards.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss1 = new SqlStruct();
                
                // Each ParamField pairs a colon placeholder with a column name of the same
                // spelling, so the header row must carry all fourteen columns listed here.
                ss1.SqlString = "INSERT INTO T_OUT_STOREROOM(OUTSTORAGENO,OUTUNITID, ACCEPTUNITID,OUTSTORAGEDATE,ACCEPTPERSON,ACCOUNTANT,OUTSTORAGEPERSON,TABLEMAKERID, OUTSTORAGETIME,AUDITINGPERSONID,AUDITINGTIME,OUTSTORAGESTATE,COMMENTARY,OUTSTORAGEMODE) VALUES(:OUTSTORAGENO,:OUTUNITID,:ACCEPTUNITID,:OUTSTORAGEDATE,:ACCEPTPERSON, :ACCOUNTANT,:OUTSTORAGEPERSON,:TABLEMAKERID,:OUTSTORAGETIME,:AUDITINGPERSONID, :AUDITINGTIME,:OUTSTORAGESTATE,:COMMENTARY,:OUTSTORAGEMODE)";
                ss1.ParamFields = new ParamField[]{
                    new ParamField(":OUTSTORAGENO", "OUTSTORAGENO"),
                    new ParamField(":OUTUNITID", "OUTUNITID"),
                    new ParamField(":ACCEPTUNITID", "ACCEPTUNITID"),
                    new ParamField(":OUTSTORAGEDATE", "OUTSTORAGEDATE"),
                    new ParamField(":ACCEPTPERSON", "ACCEPTPERSON"),
                    new ParamField(":ACCOUNTANT", "ACCOUNTANT"),
                    new ParamField(":OUTSTORAGEPERSON", "OUTSTORAGEPERSON"),
                    new ParamField(":TABLEMAKERID", "TABLEMAKERID"),
                    new ParamField(":OUTSTORAGETIME", "OUTSTORAGETIME"),
                    new ParamField(":AUDITINGPERSONID", "AUDITINGPERSONID"),
                    new ParamField(":AUDITINGTIME", "AUDITINGTIME"),
                    new ParamField(":OUTSTORAGESTATE", "OUTSTORAGESTATE"),
                    new ParamField(":COMMENTARY", "COMMENTARY"),
                    new ParamField(":OUTSTORAGEMODE", "OUTSTORAGEMODE")
                };
                //插入T_OUT_STOREROOM表中

                foreach (DataRow dr in entityData.Tables["T_OUT_STOREROOM"].Rows)
                {
                    // Zero affected rows counts as failure. The catch below wraps this
                    // LogonException in another one, so the caller's exception has it as its inner
                    // exception.
                    int k = data.ExecuteNonQuery(dr, ss1);
                    if (k == 0)
                    {
                        throw new LogonException("插入没有成功");
                    }
                }
                //插入T_OUTLIST_STOREROOM表中
                SqlStruct ss2 = new SqlStruct();
                // The detail insert has twelve parameters. MONEY is among them, but its value
                // comes from the recalculation below rather than from the caller.
                ss2.SqlString = "INSERT INTO T_OUTLIST_STOREROOM (OUTSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,BATCHSERIAL, BATCHNO, BUYPRICE, WHOLESALEPRICE, RETAILPRICE, AMOUNT, MONEY,VALIDITY,APPENDPRICE)  values (:OUTSTORAGENO,:SMALLSTORAGENO,:LEECHDOMNO,:BATCHSERIAL,:BATCHNO,:BUYPRICE, :WHOLESALEPRICE, :RETAILPRICE,:AMOUNT,:MONEY,:VALIDITY,:APPENDPRICE)";
                ss2.ParamFields = new ParamField[] {
                    new ParamField(":OUTSTORAGENO","OUTSTORAGENO"),
                    new ParamField(":SMALLSTORAGENO","SMALLSTORAGENO"),
                    new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                    new ParamField(":BATCHSERIAL","BATCHSERIAL"),
                    new ParamField(":BATCHNO","BATCHNO"),
                    new ParamField(":BUYPRICE","BUYPRICE"),
                    new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
                    new ParamField(":RETAILPRICE","RETAILPRICE"),
                    new ParamField(":AMOUNT","AMOUNT"),
                    new ParamField(":MONEY","MONEY"),
                    new ParamField(":VALIDITY","VALIDITY"),
                    new ParamField(":APPENDPRICE","APPENDPRICE"),
                };
                foreach (DataRow dr in entityData.Tables["T_OUTLIST_STOREROOM"].Rows)
                {
                    // MONEY is overwritten before each insert as RETAILPRICE times AMOUNT, passed
                    // to DecimalRound.Round with 2. For example, RETAILPRICE 12.5 and AMOUNT 4
                    // give 50.0. Convert.ToInt32 rounds a fractional AMOUNT to the nearest integer
                    // with ties to even, so 2.5 becomes 2.
                    dr.BeginEdit();
                    dr["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["RETAILPRICE"])
                                * Convert.ToInt32(dr["AMOUNT"]), 2);
                    dr.EndEdit();
                    int k = data.ExecuteNonQuery(dr, ss2);
                    if (k == 0)
                    {
                        throw new LogonException("插入没有成功");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            return null;
        }

        /// <summary>
        /// Removes only rows whose RowState is Deleted. Table index 1 (details) is handled before
        /// table index 0 (headers), so detail rows are deleted ahead of their header.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator sg = SqlGenerator.Instance();
                SqlStruct ss = new SqlStruct();

                foreach (DataRow curRow in entityData.Tables[1].Rows)
                {
                    if (curRow.RowState == DataRowState.Deleted)
                    {
                        // The delete statement is generated again for each deleted row, from the
                        // table's schema.
                        ss = sg.GenerateSql(entityData.Tables[1], SqlOperationType.Delete);
                        // A Deleted row's values cannot be read, so RejectChanges first restores
                        // the row to Unchanged with its original values. That lets the key columns
                        // feed the DELETE.
                        curRow.RejectChanges();
                        // Affected-row counts are not checked in this method, so a delete that
                        // matches nothing raises no error.
                        data.ExecuteNonQuery(curRow, ss);
                    }
                }
                foreach (DataRow curRow in entityData.Tables[0].Rows)
                {
                    if (curRow.RowState == DataRowState.Deleted)
                    {
                        ss = sg.GenerateSql(entityData.Tables[0], SqlOperationType.Delete);
                        curRow.RejectChanges();
                        data.ExecuteNonQuery(curRow, ss);
                    }
                }
                // The rows restored by RejectChanges are now Unchanged, so AcceptChanges leaves
                // them in the DataSet even though the database rows are gone.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only the first row of table 0 is treated as the header, so that table must hold at least
        /// one row. The header is written before any detail row is looked at.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                SqlStruct ss2 = new SqlStruct();
                SqlGenerator sg = SqlGenerator.Instance();
                // EndEdit commits any pending edit on the header row so that its RowState below
                // reflects the edit.
                entityData.Tables[0].Rows[0].EndEdit();
                DataRow dr = entityData.Tables[0].Rows[0];

                if (dr.RowState == DataRowState.Modified)
                {
                    // Only the editable header columns are in the SET list, keyed on OUTSTORAGENO.
                    // Changes to OUTSTORAGESTATE, TABLEMAKERID, OUTSTORAGETIME or the auditing
                    // columns are not written by this statement.
                    ss.SqlString = "UPDATE T_OUT_STOREROOM SET OUTUNITID=:OUTUNITID,ACCEPTUNITID=:ACCEPTUNITID,ACCEPTPERSON=:ACCEPTPERSON,ACCOUNTANT=:ACCOUNTANT,OUTSTORAGEPERSON=:OUTSTORAGEPERSON,OUTSTORAGEDATE=:OUTSTORAGEDATE,COMMENTARY=:COMMENTARY,OUTSTORAGEMODE=:OUTSTORAGEMODE WHERE OUTSTORAGENO = :OUTSTORAGENO";
                    ss.ParamFields = new ParamField[] {
                    new ParamField(":OUTUNITID","OUTUNITID"),
                    new ParamField(":ACCEPTUNITID","ACCEPTUNITID"),
                    new ParamField(":ACCEPTPERSON","ACCEPTPERSON"),
                    new ParamField(":ACCOUNTANT","ACCOUNTANT"),
                    new ParamField(":OUTSTORAGEPERSON","OUTSTORAGEPERSON"),
                    new ParamField(":OUTSTORAGEDATE","OUTSTORAGEDATE"),
                    new ParamField(":COMMENTARY","COMMENTARY"),
                    new ParamField(":OUTSTORAGEMODE", "OUTSTORAGEMODE"),
                    new ParamField(":OUTSTORAGENO","OUTSTORAGENO")
                     };
                    int k = data.ExecuteNonQuery(dr, ss);
                    if (k == 0)
                        throw new LogonException("更新没有成功");
                }

                // A deleted header is removed with generated SQL after RejectChanges restores its
                // key values. The detail loop below still runs afterwards.
                if (dr.RowState == DataRowState.Deleted)
                {
                    ss2 = sg.GenerateSql(entityData, 0, SqlOperationType.Delete);
                    dr.RejectChanges();
                    data.ExecuteNonQuery(dr, ss2);
                }
                // ss2 is reused across the cases. Each Added or Modified branch assigns a new
                // SqlString and ParamFields before executing, so nothing left from an earlier row
                // or from the header delete is carried over.
                foreach (DataRow curRow in entityData.Tables[1].Rows)
                {
                    switch (curRow.RowState)
                    {
                        // Added detail rows are inserted with MONEY exactly as the caller set it.
                        // Unlike insertEntity, this path does not recalculate MONEY.
                        case DataRowState.Added:
                            ss2.SqlString = "INSERT INTO T_OUTLIST_STOREROOM (OUTSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,BATCHSERIAL, BATCHNO, BUYPRICE, WHOLESALEPRICE, RETAILPRICE, AMOUNT, MONEY,VALIDITY,APPENDPRICE) values (:OUTSTORAGENO,:SMALLSTORAGENO,:LEECHDOMNO,:BATCHSERIAL,:BATCHNO,:BUYPRICE, :WHOLESALEPRICE, :RETAILPRICE,:AMOUNT,:MONEY,:VALIDITY,:APPENDPRICE)";
                            ss2.ParamFields = new ParamField[] {
				                    new ParamField(":OUTSTORAGENO","OUTSTORAGENO"),
                                    new ParamField(":SMALLSTORAGENO","SMALLSTORAGENO"),
					                new ParamField(":LEECHDOMNO","LEECHDOMNO"),
					                new ParamField(":BATCHSERIAL","BATCHSERIAL"),
					                new ParamField(":BATCHNO","BATCHNO"),
					                new ParamField(":BUYPRICE","BUYPRICE"),
					                new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
					                new ParamField(":RETAILPRICE","RETAILPRICE"),
					                new ParamField(":AMOUNT","AMOUNT"),
					                new ParamField(":MONEY","MONEY"),
                                    new ParamField(":VALIDITY","VALIDITY"),
                                    new ParamField(":APPENDPRICE","APPENDPRICE")
				                    };
                            int k = data.ExecuteNonQuery(curRow, ss2);
                            if (k == 0)
                                throw new LogonException("插入没有成功");
                            break;
                        case DataRowState.Deleted:
                            // Uses the overload that takes the DataSet and a table index. As
                            // above, RejectChanges restores the key values, and zero affected rows
                            // throws.
                            ss = sg.GenerateSql(entityData, 1, SqlOperationType.Delete);
                            curRow.RejectChanges();
                            int h = data.ExecuteNonQuery(curRow, ss);
                            if (h == 0)
                                throw new LogonException("删除没有成功");
                            break;
                        case DataRowState.Modified:
                            // The WHERE clause uses the composite key OUTSTORAGENO plus
                            // SMALLSTORAGENO. Neither column is in the SET list, so a detail line
                            // cannot be moved to another document or sequence number here.
                            ss2.SqlString = "UPDATE T_OUTLIST_STOREROOM SET LEECHDOMNO=:LEECHDOMNO,BATCHSERIAL=:BATCHSERIAL,BATCHNO=:BATCHNO,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,VALIDITY=:VALIDITY,APPENDPRICE = :APPENDPRICE WHERE OUTSTORAGENO=:OUTSTORAGENO and SMALLSTORAGENO=:SMALLSTORAGENO";
                            ss2.ParamFields = new ParamField[] {
					                new ParamField(":LEECHDOMNO","LEECHDOMNO"),
					                new ParamField(":BATCHSERIAL","BATCHSERIAL"),
					                new ParamField(":BATCHNO","BATCHNO"),
					                new ParamField(":BUYPRICE","BUYPRICE"),
					                new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
					                new ParamField(":RETAILPRICE","RETAILPRICE"),
					                new ParamField(":AMOUNT","AMOUNT"),
					                new ParamField(":MONEY","MONEY"),
                                    new ParamField(":VALIDITY","VALIDITY"),
                                    new ParamField(":APPENDPRICE","APPENDPRICE"),
					                new ParamField(":OUTSTORAGENO","OUTSTORAGENO"),
                                    new ParamField(":SMALLSTORAGENO","SMALLSTORAGENO")
					                };
                            // MONEY is recalculated as RETAILPRICE times AMOUNT before the UPDATE
                            // runs, so the new value is what gets written. This product does not
                            // go through DecimalRound.Round, so 3.333 times 3 is stored as 9.999.
                            // The row stays Modified after this edit.
                            curRow.BeginEdit();
                            curRow["MONEY"] = Convert.ToDecimal(curRow["RETAILPRICE"])
                                * Convert.ToInt32(curRow["AMOUNT"]);
                            curRow.EndEdit();
                            int i = data.ExecuteNonQuery(curRow, ss2);
                            if (i == 0)
                                throw new LogonException("更新没有成功");
                            break;
                    }
                }
                // Added and Modified rows become Unchanged. Rows that were deleted through
                // RejectChanges also remain as Unchanged rows.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the outbound documents issued by one unit in two tables. T_OUT_STOREROOM1 holds
        /// rows whose OUTSTORAGESTATE is not 1, and T_OUT_STOREROOM2 holds rows whose state is 1.
        /// Both are ordered by OUTSTORAGENO descending.
        /// </summary>
        public DataSet GetOutStoreData(string officeID)
        {
            string sql1 = string.Empty;
            string sql2 = string.Empty;
            try
            {
                DataSet outStoreData = new DataSet();
                // Each query is a union of two halves. For modes 领用 and 代发, the receiving unit
                // name comes from T_OFFICE. For modes 外售 and 赠送, it comes from
                // T_OUTSALE_UNIT.UNITNAME, aliased OFFICE so both halves have matching columns.
                // Documents with any other mode appear in neither table. The left joins keep a
                // header even when the operator or office lookup finds nothing.
                sql1 = @"select *
                        from (select A.*,B.OFFICE,D.OFFICE  OFFICENAME,C.OPERATORNAME  TABLEMAKER,D.OFFICETYPE OUTOFFICETYPE
                        from T_OUT_STOREROOM A
                        left outer join T_OFFICE B on B.OFFICEID=A.ACCEPTUNITID
                        left outer join T_OPERATOR C on A.TABLEMAKERID=C.OPERATORID
                        left outer join T_OFFICE D on D.OFFICEID=A.OUTUNITID
                        where (outstoragemode='领用' OR outstoragemode='代发') AND OUTSTORAGESTATE<>1 AND A.OUTUNITID = @OUTUNITID
                        union all
                        select A.*,B.UNITNAME  OFFICE,D.OFFICE  OFFICENAME,C.OPERATORNAME  TABLEMAKER,D.OFFICETYPE OUTOFFICETYPE
                        from T_OUT_STOREROOM A
                        left outer join T_OUTSALE_UNIT B on B.OUTSALEUNITID=A.ACCEPTUNITID
                        left outer join T_OPERATOR C on A.TABLEMAKERID=C.OPERATORID
                        left outer join T_OFFICE D on D.OFFICEID=A.OUTUNITID
                        where (outstoragemode='外售' OR outstoragemode='赠送') AND OUTSTORAGESTATE<>1 AND A.OUTUNITID = @OUTUNITID
                        ) a ORDER BY OUTSTORAGENO DESC";


                // Identical to sql1 except for OUTSTORAGESTATE=1. Between them, the two queries
                // split each matching document into exactly one table.
                sql2 = @"select *
                        from (select A.*,B.OFFICE,D.OFFICE  OFFICENAME,C.OPERATORNAME  TABLEMAKER,D.OFFICETYPE OUTOFFICETYPE
                        from T_OUT_STOREROOM A
                        left outer join T_OFFICE B on B.OFFICEID=A.ACCEPTUNITID
                        left outer join T_OPERATOR C on A.TABLEMAKERID=C.OPERATORID
                        left outer join T_OFFICE D on D.OFFICEID=A.OUTUNITID
                        where (outstoragemode='领用' OR outstoragemode='代发') AND OUTSTORAGESTATE=1 AND A.OUTUNITID = @OUTUNITID  
                        union all
                        select A.*,B.UNITNAME  OFFICE,D.OFFICE  OFFICENAME,C.OPERATORNAME   TABLEMAKER,D.OFFICETYPE OUTOFFICETYPE
                        from T_OUT_STOREROOM A
                        left outer join T_OUTSALE_UNIT B on B.OUTSALEUNITID=A.ACCEPTUNITID
                        left outer join T_OPERATOR C on A.TABLEMAKERID=C.OPERATORID
                        left outer join T_OFFICE D on D.OFFICEID=A.OUTUNITID
                        where (outstoragemode='外售' OR outstoragemode='赠送') AND OUTSTORAGESTATE=1 AND A.OUTUNITID = @OUTUNITID  
                        ) a ORDER BY OUTSTORAGENO DESC";

  

                
                // One parameter collection serves both queries, since each uses only @OUTUNITID.
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add("@OUTUNITID", officeID);
                data.ExecuteDataset(sql1, qpc, outStoreData, "T_OUT_STOREROOM1");
                data.ExecuteDataset(sql2, qpc, outStoreData, "T_OUT_STOREROOM2");

                return outStoreData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按自定义条件查询
        /// </summary>
        /// <param name="Condition">出库单号</param>
        /// <param name="officeType">科室类型，药剂科,药库</param>
        /// <param name="storeroomId">药库或药剂科ID</param>
        /// <returns></returns>
        public DataSet FindByCustom(string Condition, string officeType, string storeroomId)
        {
            // The comma joins are inner joins, so a header whose TABLEMAKERID has no operator, or
            // whose OUTUNITID has no office, is not returned.
            string sql = " SELECT A.* ,C.OPERATORNAME  TABLEMAKER,T_OFFICE.OFFICETYPE  OUTOFFICETYPE FROM T_OUT_STOREROOM A ,T_OPERATOR C,T_OFFICE WHERE  A.TABLEMAKERID=C.OPERATORID AND OUTSTORAGENO=@OUTSTORAGENO AND A.OUTUNITID = T_OFFICE.OFFICEID";

            string sqlDetail;
            // The exact string 药库 makes the detail query join the T_MEDIC_STORAGE stock rows for
            // PHARMACYID. Any other value, including null, uses T_TWO_STORAGE filtered on
            // DRUGSTOREID. In both cases the parameter is named @PHARMACYID.
            if ("药库" == officeType)
            {
                // Subquery B renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to LEECHDOMNAME,
                // so details match drugs at the detail-code level. PACKRETAILPRICE is RETAILPRICE
                // times CHANGERATIO; for example, 0.5 and 20 give 10. STOREROOMAMOUNT is the stock
                // quantity for the same drug and batch.
                sqlDetail = "SELECT A.* ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.LEECHDOMALIAS,B.PRODUCTAREA ,"
               + " B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,"
               + "C.AMOUNT  STOREROOMAMOUNT,B.LEECHDOMCLASS,B.APPENDPRICE,B.LEECHDOMUSE"
               + " FROM T_OUTLIST_STOREROOM A,"
               + " (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,"
               + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
               + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
               + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
               + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
               + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
               + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
               + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
               + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
               + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,APPENDPRICE"
               + " FROM T_CODEX ,T_CODEX_DETAIL "
               + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
               + " ) "
               + " B,T_MEDIC_STORAGE C "
               + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
               + " A.OUTSTORAGENO=@OUTSTORAGENO AND A.LEECHDOMNO = C.LEECHDOMNO "
               + " AND A.BATCHSERIAL = C.BATCHSERIAL "
               + " AND C.PHARMACYID = @PHARMACYID "
               + " ORDER BY A.OUTSTORAGENO,B.CUSTOMNO";
            }
            else
            {
                // Same column list as the branch above, but stock is joined from T_TWO_STORAGE. A
                // detail line with no matching stock row for that drug, batch and storeroom is
                // left out of the result.
                sqlDetail = "SELECT A.* ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.LEECHDOMALIAS,B.PRODUCTAREA ,"
               + " B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,"
               + "c.AMOUNT  STOREROOMAMOUNT,B.LEECHDOMCLASS,B.APPENDPRICE,B.LEECHDOMUSE"
               + " FROM T_OUTLIST_STOREROOM A,"
               + " (  select CURRENCYNAME, LEECHDOMCHEMNAME,"
               + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
               + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
               + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
               + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
               + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
               + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
               + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
               + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
               + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,APPENDPRICE"
               + " FROM T_CODEX ,T_CODEX_DETAIL "
               + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
               + " ) "
               + " B,T_TWO_STORAGE  c "
               + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
               + " A.OUTSTORAGENO=@OUTSTORAGENO and a.LEECHDOMNO = c.LEECHDOMNO "
               + " and a.BATCHSERIAL = c.BATCHSERIAL "
               + " and c.DRUGSTOREID = @PHARMACYID "
               + " ORDER BY A.OUTSTORAGENO,B.CUSTOMNO";
            }
            // Both queries fill tables named T_OUT_STOREROOM and T_OUTLIST_STOREROOM. These are
            // the same names insertEntity reads, so the returned set has the table names that
            // method needs.
            OutStoreRoomData outData = new OutStoreRoomData();
            try
            {
                // A null Condition loads every header row with no joins and no details, and it
                // ignores officeType and storeroomId.
                if (Condition == null)
                    data.ExecuteDataset("SELECT * FROM T_OUT_STOREROOM ", outData, "T_OUT_STOREROOM");
                else
                {
                    QueryParameterCollection headerParameters = new QueryParameterCollection(1);
                    headerParameters.Add("@OUTSTORAGENO", Condition);
                    data.ExecuteDataset(sql, headerParameters, outData, "T_OUT_STOREROOM");
                    // The header query binds only the document number. The detail query also binds
                    // the storeroom ID under the same @PHARMACYID name for both stock tables.
                    QueryParameterCollection detailParameters = new QueryParameterCollection(2);
                    detailParameters.Add("@OUTSTORAGENO", Condition);
                    detailParameters.Add("@PHARMACYID", storeroomId);
                    data.ExecuteDataset(sqlDetail, detailParameters, outData, "T_OUTLIST_STOREROOM");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            return outData;
        }

    }
}
