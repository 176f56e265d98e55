/*
 * Runs queries and reports over outbound slips, plus one write path that posts outbound quantities
 * into the business-midst records kept per day, office, drug and batch. Each method builds SQL
 * with named parameters, passes it with a QueryParameterCollection to the class's data helper, and
 * returns a scalar or a DataSet. Slip headers in T_OUT_STOREROOM join their lines in
 * T_OUTLIST_STOREROOM on OUTSTORAGENO, and lines join the catalog through T_CODEX_DETAIL. Several
 * reports net outbound quantities against withdrawal slips by adding negated withdrawal rows in a
 * UNION ALL before an outer GROUP BY.
 */
namespace EntityDAO.His.Storeroom
{
    using System;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System.Data;
    using System.Data.OleDb;

    public partial class OutStoreRoomDAO : IEntityDAO
    {
        /// <summary>
        /// 查询出库单审核状态
        /// </summary>
        /// <param name="OutStorageNo"></param>
        /// <returns></returns>
        public string FindAuditStateMark(string OutStorageNo)
        {
            try
            {
                string strState = string.Empty;

                string strSql;
                QueryParameterCollection sqlParams = new QueryParameterCollection();
                sqlParams.Clear();
                strSql = "SELECT OUTSTORAGESTATE FROM T_OUT_STOREROOM  WHERE OUTSTORAGENO=@OUTSTORAGENO";
                sqlParams.Add("@OUTSTORAGENO", OutStorageNo);
                // Returns the OUTSTORAGESTATE value as text for one slip; if the scalar comes back
                // null, ToString throws and the catch below rewraps it.
                strState = data.ExecuteScalar(strSql, sqlParams).ToString();
                return strState;
            }
            catch (Exception err)
            {
                // Every method in this class rethrows failures as LogonException, keeping the
                // original message and the original exception as the inner one, so callers see one
                // exception type.
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet FindOutStoreroom(string StartTime, string EndTime)
        {
            string _strSql;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection();
                // The inner first half sums outbound money per sending office, receiving office
                // and LEECHDOMCLASS; the second half takes withdrawal slips, puts WITHDRAWUNITID
                // in the sending slot and DEPARTMENTID in the receiving slot, and negates their
                // sums. Rows with WITHDRAWMODE '库房退货' are left out. The outer query adds both
                // halves, so 100 sent and 20 withdrawn for the same pair and class yields 80.
                // PFJMONEY is quantity times wholesale price divided by CHANGERATIO; both halves
                // filter AUDITINGTIME inclusively at each end.
                _strSql = @" SELECT OUTUNITID,OUTUNITNAME,ACCEPTUNITID,ACCEPTUNIT,LEECHDOMCLASS,SUM(MONEY)  MONEY  ,SUM(PFJMONEY)  PFJMONEY  FROM (  SELECT OUTUNITID,T1.OFFICE  OUTUNITNAME,ACCEPTUNITID,T2.OFFICE  ACCEPTUNIT,T_CODEX.LEECHDOMCLASS  ,SUM(MONEY)  MONEY,SUM(DOUBLE(AMOUNT*T_OUTLIST_STOREROOM.WHOLESALEPRICE/1/CHANGERATIO))   PFJMONEY  FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE  T1,T_OFFICE   T2  WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO AND T_OUTLIST_STOREROOM.LEECHDOMNO  =T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND  T_OUT_STOREROOM.OUTUNITID=T1.OFFICEID AND T_OUT_STOREROOM.ACCEPTUNITID=T2.OFFICEID AND  AUDITINGTIME>=@STARTTIME AND AUDITINGTIME<=@ENDTIME GROUP BY OUTUNITID,T1.OFFICE,ACCEPTUNITID  ,T2.OFFICE,T_CODEX.LEECHDOMCLASS  UNION ALL  SELECT WITHDRAWUNITID  OUTUNITID,T2.OFFICE  OUTUNITNAME,DEPARTMENTID  ACCEPTUNITID  ,T1.OFFICE  ACCEPTUNIT,T_CODEX.LEECHDOMCLASS,(-1)*SUM(MONEY)  MONEY,-1*(SUM(DOUBLE(WITHDRAWAMOUNT*T_LISTWITH_LEECHDOM.WHOLESALEPRICE/1/CHANGERATIO)))   PFJMONEY  FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_OFFICE T1,T_OFFICE T2,T_CODEX,T_CODEX_DETAIL  WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO AND T_WITHDRAW_LEECHDOM.DEPARTMENTID  =T1.OFFICEID AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID=T2.OFFICEID AND T_LISTWITH_LEECHDOM.LEECHDOMNO  =T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND  WITHDRAWMODE!='库房退货' AND AUDITINGTIME>=@STARTTIME AND AUDITINGTIME<=@ENDTIME GROUP BY WITHDRAWUNITID  ,T2.OFFICE,DEPARTMENTID,T1.OFFICE,T_CODEX.LEECHDOMCLASS )T GROUP BY OUTUNITID,OUTUNITNAME  ,ACCEPTUNITID,ACCEPTUNIT,LEECHDOMCLASS  ORDER BY OUTUNITID,ACCEPTUNITID,LEECHDOMCLASS ";
                sqlParams.Add("@STARTTIME", StartTime);
                sqlParams.Add("@ENDTIME", EndTime);
                // The result is filled into the DataSet created above and returned as is.
                data.ExecuteDataset(_strSql, sqlParams, ds);
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet GetOfficeLeechdomInfo(string StartTime, string EndTime, string office)
        {
            string _strSql;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(3);
                // The literal '全科' chooses the unfiltered query over all receiving offices; any
                // other value is matched against the receiving office's name.
                if ("全科" == office)
                {
                    // Rows of LEECHDOMCLASS '医材' are excluded, and the date range is on
                    // OUTSTORAGEDATE with BETWEEN, so both ends are inclusive. AMOUNT and
                    // RETAILPRICE are in the GROUP BY, so lines with different quantity or price
                    // stay in separate rows rather than summing together.
                    _strSql = @" SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,LEECHDOMCLASS,DOSAGETYPE,CURRENCYNAME,  SUM(MONEY)  MONEY ,T.OFFICE  OUTOFFICE,T_OUTLIST_STOREROOM.AMOUNT,T_OUTLIST_STOREROOM.RETAILPRICE FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,T_OFFICE T  WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO  AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND  T_CODEX_DETAIL.LEECHDOMDETAILNO = T_OUTLIST_STOREROOM.LEECHDOMNO  AND T_OFFICE.OFFICEID=T_OUT_STOREROOM.ACCEPTUNITID AND T.OFFICEID = T_OUT_STOREROOM.OUTUNITID  AND T_CODEX.LEECHDOMCLASS <> '医材'  AND T_OUT_STOREROOM.OUTSTORAGEDATE BETWEEN @STARTTIME  AND @ENDTIME  GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE ,T.OFFICE,LEECHDOMCLASS,DOSAGETYPE,CURRENCYNAME,T_OUTLIST_STOREROOM.AMOUNT,T_OUTLIST_STOREROOM.RETAILPRICE ";
                }
                else
                {
                    _strSql = @" SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,LEECHDOMCLASS,DOSAGETYPE,CURRENCYNAME,  SUM(MONEY)  MONEY ,T.OFFICE  OUTOFFICE,T_OUTLIST_STOREROOM.AMOUNT,T_OUTLIST_STOREROOM.RETAILPRICE FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,T_OFFICE T  WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO  AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND  T_CODEX_DETAIL.LEECHDOMDETAILNO = T_OUTLIST_STOREROOM.LEECHDOMNO  AND T_OFFICE.OFFICEID=T_OUT_STOREROOM.ACCEPTUNITID AND T.OFFICEID = T_OUT_STOREROOM.OUTUNITID  AND T_CODEX.LEECHDOMCLASS <> '医材'  AND T_OUT_STOREROOM.OUTSTORAGEDATE BETWEEN @STARTTIME  AND @ENDTIME  AND T_OFFICE.OFFICEID=T_OUT_STOREROOM.ACCEPTUNITID AND T_OFFICE.OFFICE = :OFFICE GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE ,T.OFFICE,LEECHDOMCLASS,DOSAGETYPE,CURRENCYNAME,T_OUTLIST_STOREROOM.AMOUNT,T_OUTLIST_STOREROOM.RETAILPRICE ";
                }
                sqlParams.Add("@OFFICE", office);
                sqlParams.Add("@STARTTIME", StartTime);
                sqlParams.Add("@ENDTIME", EndTime);
                // The rows land in a table named T_OUT_STOREROOM inside the DataSet.
                data.ExecuteDataset(_strSql, sqlParams, ds, "T_OUT_STOREROOM");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet FindOutReportInfo(string outStorageNo)
        {
            string _strSql0 = string.Empty;
            string _strSql1 = string.Empty;
            // The typed OutStoreRoomData is filled with two named tables, so callers get the slip
            // header and its lines in one object.
            EntityData.His.Storeroom.OutStoreRoomData outStoreRoomData = new EntityData.His.Storeroom.OutStoreRoomData();
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(1);
                // Header query: the slip row plus the maker's operator name and the names of the
                // sending and receiving offices, each resolved through its own alias of T_OFFICE.
                _strSql0 = @"SELECT A.* ,C.OPERATORNAME  TABLEMAKER,d.OFFICE  OUTUNIT , b.OFFICE  ACCEPTUNIT  FROM T_OUT_STOREROOM A ,T_OPERATOR C,T_OFFICE d , T_OFFICE b WHERE  A.TABLEMAKERID=C.OPERATORID AND OUTSTORAGENO=@OUTSTORAGENO AND A.OUTUNITID = d.OFFICEID and  A.ACCEPTUNITID = b.OFFICEID";

                // Line query: BUYMONEY is BUYPRICE divided by CHANGERATIO times AMOUNT, rounded to
                // 2 places, and PACKRETAILPRICE is RETAILPRICE times CHANGERATIO. For example,
                // BUYPRICE 12, CHANGERATIO 10 and AMOUNT 25 give 30.00. Lines come back ordered by
                // SMALLSTORAGENO.
                _strSql1 = @"SELECT A.* ,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX.LEECHDOMALIAS,CURRENCYNAME,PRODUCTAREA,CHANGERATIO,SPECS, PACK,UNIT,DOSAGETYPE,T_CODEX_DETAIL.WHOLESALEPRICE, Round(A.BUYPRICE/CHANGERATIO*A.AMOUNT,2)  BUYMONEY  ,A.RETAILPRICE*CHANGERATIO  PACKRETAILPRICE,PRODUCTAREA,LEECHDOMCLASS,LEECHDOMUSE,  T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,RECIPROCITY,T_CODEX_DETAIL.BARCODE  FROM T_OUTLIST_STOREROOM A,T_CODEX,T_CODEX_DETAIL WHERE A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND A.OUTSTORAGENO = @OUTSTORAGENO ORDER BY A.SMALLSTORAGENO";
                sqlParams.Add("@OUTSTORAGENO", outStorageNo);
                // Both queries reuse the same parameter collection, which works because each needs
                // only @OUTSTORAGENO.
                data.ExecuteDataset(_strSql0, sqlParams, outStoreRoomData, "T_OUT_STOREROOM");
                data.ExecuteDataset(_strSql1, sqlParams, outStoreRoomData, "T_OUTLIST_STOREROOM");
                return outStoreRoomData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 出库(销售)更新中间表 包可能有同价格不同生产批次
        /// </summary>
        /// <param name="entityData"></param>
        public void OutSaleUpdataStorageMidst(DataSet entityData)
        {
            string _strSql;
            int upAmount;
            string _period;
            // One timestamp is taken up front so every row touched in this call gets the same
            // UPTIME and ENDTIME.
            DateTime _time = DateTime.Now;
            QueryParameterCollection sqlParams = null;
            try
            {
                // The period key has day granularity, so all outbound slips posted on the same day
                // accumulate into one record per office, drug and batch.
                _period = DateTime.Today.ToString("yyyy-MM-dd");
                sqlParams = new QueryParameterCollection();
                DataSet dsOffice = new DataSet();
                EntityDAO.His.Common.OfficeDAO _bllOffice = new EntityDAO.His.Common.OfficeDAO(this.data);
                Common.BusinessMidstDAO _dalBusinessMidst = new Common.BusinessMidstDAO(this.data);
                EntityData.His.Common.BusinessMidstData _edBusinessMidst = new EntityData.His.Common.BusinessMidstData();
                DataRow _drw = null;
                dsOffice = _bllOffice.FindByOfficeID(entityData.Tables[0].Rows[0]["OUTUNITID"].ToString().Trim());
                // Posting happens only when the sending office's OFFICETYPE is '药库'; for any other
                // type the method returns without writing anything.
                if (dsOffice.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "药库")
                {
                    // Each line is matched by drug and BATCHSERIAL, so two lines with the same
                    // price but different batches land in separate records.
                    foreach (DataRow _drwprch in entityData.Tables[1].Rows)
                    {
                        // The table is emptied before the lookup, and the variable is then
                        // replaced by the object FindBusinessMidst returns.
                        _edBusinessMidst.Tables[0].Clear();
                        _edBusinessMidst = (EntityData.His.Common.BusinessMidstData)_dalBusinessMidst.FindBusinessMidst(_period, entityData.Tables[0].Rows[0]["OUTUNITID"].ToString(), _drwprch["LEECHDOMNO"].ToString(), _drwprch["BATCHSERIAL"].ToString());
                        if (_edBusinessMidst.Tables[0].Rows.Count > 0)
                        {
                            _drw = _edBusinessMidst.Tables[0].Rows[0];
                            _drw.BeginEdit();
                            // Existing record: the line's amounts are added onto the running OUT
                            // totals. Buy and wholesale money divide AMOUNT by CHANGERATIO before
                            // multiplying, while retail money multiplies AMOUNT directly. For
                            // example, AMOUNT 30, CHANGERATIO 10, BUYPRICE 5 and RETAILPRICE 0.6
                            // add 15 to OUTBUYMONEY and 18 to OUTRETAILMONEY.
                            _drw["OUTAMOUNT"] = Convert.ToDecimal(_drw["OUTAMOUNT"]) + Convert.ToDecimal(_drwprch["AMOUNT"]);
                            _drw["OUTBUYMONEY"] = Convert.ToDecimal(_drw["OUTBUYMONEY"]) + (Convert.ToDecimal(_drwprch["AMOUNT"]) / Convert.ToDecimal(_drwprch["CHANGERATIO"])) * Convert.ToDecimal(_drwprch["BUYPRICE"]);
                            _drw["OUTWHOLESALEMONEY"] = Convert.ToDecimal(_drw["OUTWHOLESALEMONEY"]) + (Convert.ToDecimal(_drwprch["AMOUNT"]) / Convert.ToDecimal(_drwprch["CHANGERATIO"])) * Convert.ToDecimal(_drwprch["WHOLESALEPRICE"]);
                            _drw["OUTRETAILMONEY"] = Convert.ToDecimal(_drw["OUTRETAILMONEY"]) + Convert.ToDecimal(_drwprch["AMOUNT"]) * Convert.ToDecimal(_drwprch["RETAILPRICE"]);
                            _drw["ENDTIME"] = _time;
                            _drw.EndEdit();
                            // Each matched record is written back immediately, so the next line
                            // can find it again even when it repeats the same drug and batch.
                            _dalBusinessMidst.updateEntity(_edBusinessMidst);
                        }
                        else
                        {
                            // No record yet for today: the current stock of this drug and batch at
                            // the sending office becomes the opening UP amount.
                            _strSql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            // The parameter collection is shared across loop passes, so it is
                            // cleared before each stock lookup.
                            sqlParams.Clear();
                            sqlParams.Add(":OFFICEID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                            sqlParams.Add(":LEECHDOMNO", _drwprch["LEECHDOMNO"]);
                            sqlParams.Add(":BATCHSERIAL", _drwprch["BATCHSERIAL"]);
                            // If the scalar is null, Convert.ToInt32 yields 0, so the opening
                            // amount becomes zero.
                            upAmount = Convert.ToInt32(data.ExecuteScalar(_strSql, sqlParams));
                            // The table is cleared so that the insert below writes only the single
                            // new row.
                            _edBusinessMidst.Tables[0].Clear();
                            _drw = _edBusinessMidst.Tables[0].NewRow();
                            _drw["PERIOD"] = _period;
                            _drw["OFFICEID"] = entityData.Tables[0].Rows[0]["OUTUNITID"];
                            _drw["LEECHDOMNO"] = _drwprch["LEECHDOMNO"];
                            _drw["BATCHSERIAL"] = _drwprch["BATCHSERIAL"];
                            _drw["BUYPRICE"] = _drwprch["BUYPRICE"];
                            _drw["WHOLESALEPRICE"] = _drwprch["WHOLESALEPRICE"];
                            _drw["RETAILPRICE"] = _drwprch["RETAILPRICE"];
                            _drw["UPAMOUNT"] = upAmount;
                            // Opening money uses the same rules as the OUT totals: for example,
                            // upAmount 200, CHANGERATIO 10 and BUYPRICE 5 give UPBUYMONEY 100.
                            _drw["UPBUYMONEY"] = (decimal)upAmount / Convert.ToDecimal(_drwprch["CHANGERATIO"]) * Convert.ToDecimal(_drwprch["BUYPRICE"]);
                            _drw["UPWHOLESALEMONEY"] = (decimal)upAmount / Convert.ToDecimal(_drwprch["CHANGERATIO"]) * Convert.ToDecimal(_drwprch["WHOLESALEPRICE"]);
                            _drw["UPRETAILMONEY"] = (decimal)upAmount * Convert.ToDecimal(_drwprch["RETAILPRICE"]);
                            // Every movement bucket other than OUT starts at zero, because this
                            // slip is the first activity recorded for the key today.
                            _drw["INAMOUNT"] = 0;
                            _drw["INBUYMONEY"] = 0;
                            _drw["INWHOLESALEMONEY"] = 0;
                            _drw["INRETAILMONEY"] = 0;
                            _drw["OUTAMOUNT"] = _drwprch["AMOUNT"];
                            _drw["OUTBUYMONEY"] = Convert.ToDecimal(_drwprch["AMOUNT"]) / Convert.ToDecimal(_drwprch["CHANGERATIO"]) * Convert.ToDecimal(_drwprch["BUYPRICE"]);
                            _drw["OUTWHOLESALEMONEY"] = Convert.ToDecimal(_drwprch["AMOUNT"]) / Convert.ToDecimal(_drwprch["CHANGERATIO"]) * Convert.ToDecimal(_drwprch["WHOLESALEPRICE"]);
                            _drw["OUTRETAILMONEY"] = Convert.ToDecimal(_drwprch["AMOUNT"]) * Convert.ToDecimal(_drwprch["RETAILPRICE"]);
                            _drw["DISCARDAMOUNT"] = 0;
                            _drw["DISCARDBUYMONEY"] = 0;
                            _drw["DISCARDWHOLESALEMONEY"] = 0;
                            _drw["DISCARDRETAILMONEY"] = 0;
                            _drw["WITHDRAWINAMOUNT"] = 0;
                            _drw["WITHDRAWINBUYMONEY"] = 0;
                            _drw["WITHDRAWINWHOLESALEMONEY"] = 0;
                            _drw["WITHDRAWINRETAILMONEY"] = 0;
                            _drw["WITHDRAWOUTAMOUNT"] = 0;
                            _drw["WITHDRAWOUTBUYMONEY"] = 0;
                            _drw["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            _drw["WITHDRAWOUTRETAILMONEY"] = 0;
                            _drw["MOVEINAMOUNT"] = 0;
                            _drw["MOVEINBUYMONEY"] = 0;
                            _drw["MOVEINWHOLESALEMONEY"] = 0;
                            _drw["MOVEINRETAILMONEY"] = 0;
                            _drw["MOVEOUTAMOUNT"] = 0;
                            _drw["MOVEOUTBUYMONEY"] = 0;
                            _drw["MOVEOUTWHOLESALEMONEY"] = 0;
                            _drw["MOVEOUTRETAILMONEY"] = 0;
                            _drw["ADJUSTAMOUNT"] = 0;
                            _drw["ADJUSTBUYMONEY"] = 0;
                            _drw["ADJUSTWHOLESALEMONEY"] = 0;
                            _drw["ADJUSTRETAILMONEY"] = 0;
                            _drw["ADJUSTPRICEAMOUNT"] = 0;
                            _drw["ADJUSTPRICEBUYMONEY"] = 0;
                            _drw["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            _drw["ADJUSTPRICERETAILMONEY"] = 0;
                            _drw["DOWMAMOUNT"] = 0;
                            _drw["DOWMBUYMONEY"] = 0;
                            _drw["DOWNWHOLESALEMONEY"] = 0;
                            _drw["DOWNRETAILMONEY"] = 0;
                            // UPTIME and ENDTIME both take the shared timestamp; later lines for
                            // the same key only move ENDTIME forward.
                            _drw["UPTIME"] = _time;
                            _drw["ENDTIME"] = _time;
                            _edBusinessMidst.Tables[0].Rows.Add(_drw);
                            _dalBusinessMidst.insertEntity(_edBusinessMidst);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public decimal GetOutDrugAmount(string leechdomno, string officeid)
        {
            string _strSql = string.Empty;
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);
                // Totals a drug's quantity sent from the given office on slips with
                // OUTSTORAGESTATE 1 to offices whose type is not '药房', '药库' or '二级库'. COALESCE
                // makes the result 0 when no lines match.
                _strSql = @"SELECT COALESCE(sum(amount),0) FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_OFFICE where T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO  and ACCEPTUNITID=T_OFFICE.officeid and T_OFFICE.OFFICEtype <>'药房' and T_OFFICE.OFFICEtype<>'药库' and T_OFFICE.OFFICEtype<>'二级库'  and leechdomno=@LEECHDOMNO and OUTUNITID=@OFFICEID and OUTSTORAGESTATE=1";
                sqlParams.Add("@LEECHDOMNO", leechdomno);
                sqlParams.Add("@OFFICEID", officeid);
                decimal amount = Convert.ToDecimal(data.ExecuteScalar(_strSql, sqlParams));
                return amount;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet GetOutOfficeAmount(string officeid)
        {
            string _strSql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);
                // Per drug, outbound quantity to offices not of types '药房', '药库' or '二级库' (state
                // 1) is netted against negated '科室退货' withdrawals with WITHDRAWSTATE 1 whose
                // WITHDRAWUNITID is this office. For example, 50 sent and 8 returned give 42. A
                // drug that has only withdrawals comes out negative.
                _strSql = @"SELECT LEECHDOMNO,SUM(AMOUNT)  AMOUNT FROM (  SELECT LEECHDOMNO,COALESCE(SUM(AMOUNT),0)  AMOUNT FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_OFFICE  WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO  AND ACCEPTUNITID=T_OFFICE.OFFICEID  AND T_OFFICE.OFFICETYPE <>'药房' AND T_OFFICE.OFFICETYPE<>'药库' AND T_OFFICE.OFFICETYPE<>'二级库'  AND OUTUNITID=@OFFICEID AND OUTSTORAGESTATE=1 GROUP BY LEECHDOMNO  UNION ALL  SELECT LEECHDOMNO,COALESCE(SUM(WITHDRAWAMOUNT*(-1)),0)  AMOUNT FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM  WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO AND WITHDRAWSTATE =1  AND WITHDRAWMODE='科室退货' AND WITHDRAWUNITID =@OFFICEID  GROUP BY LEECHDOMNO )T GROUP BY LEECHDOMNO ";
                sqlParams.Add("@OFFICEID", officeid);
                return data.ExecuteDataset(_strSql, sqlParams, ds);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet GetOfficeUse(string outunitid, string starttime, string endtime)
        {
            string _strSql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);
                // Lists only LEECHDOMCLASS '医材' lines sent by one office, with Chinese column
                // aliases for the report. Rows are grouped by item name, spec, pack, the three
                // prices and the price gap, and ordered by receiving office. AUDITINGTIME is
                // inclusive at both ends.
                _strSql = @" SELECT TOF.OFFICE  库房,TOU.OFFICE  科室, TD.TRADENAME  物品名称,TD.SPECS  规格,TD.PACK  单位,T.BUYPRICE  购入价 , T.WHOLESALEPRICE  批发价,TD.RETAILPRICE  零售价,(T.RETAILPRICE-T.BUYPRICE)  购销差价, sum(T.AMOUNT)  数量,sum(T.MONEY)  金额 FROM t_OUTLIST_STOREROOM T, T_CODEX_DETAIL  TD ,T_CODEX  TC , T_OUT_STOREROOM  TOS ,T_OFFICE  TOF ,T_OFFICE  TOU   WHERE T.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TOS.OUTUNITID = TOF.OFFICEID AND T.OUTSTORAGENO = TOS.OUTSTORAGENO AND TOU.OFFICEID = TOS.ACCEPTUNITID AND TOS.OUTUNITID=@OUTUTILID  AND  TOS.AUDITINGTIME>=@STARTTIME AND  TOS.AUDITINGTIME<=@ENDTIME group by TD.TRADENAME ,TD.SPECS ,TD.PACK,T.BUYPRICE, T.WHOLESALEPRICE ,TD.RETAILPRICE,(T.RETAILPRICE-T.BUYPRICE),TOF.OFFICE,TOU.OFFICE order by TOU.OFFICE";
                sqlParams.Add("@OUTUTILID", outunitid);
                sqlParams.Add("@STARTTIME", starttime);
                sqlParams.Add("@ENDTIME", endtime);
                return data.ExecuteDataset(_strSql, sqlParams, ds);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet GetOfficeUseGether(string outunitid, string starttime, string endtime)
        {
            string _strSql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);
                // Sums the same '医材' lines per sending office, receiving office and class. Buy and
                // wholesale money divide AMOUNT by CHANGERATIO first, while retail money and the
                // price gap multiply AMOUNT directly. Unlike GetOfficeUse, the end time here is
                // exclusive (AUDITINGTIME < @ENDTIME).
                _strSql = @" SELECT TOF.OFFICE  库房,TOU.OFFICE  科室,TC.LEECHDOMCLASS 物品分类,SUM((T.AMOUNT/TD.CHANGERATIO)*T.BUYPRICE)  购入金额 , SUM((T.AMOUNT/TD.CHANGERATIO)*T.WHOLESALEPRICE)  批发金额,SUM(TD.RETAILPRICE*T.AMOUNT)  零售金额,SUM((T.RETAILPRICE*T.AMOUNT-T.BUYPRICE*T.AMOUNT))  购销差价 FROM T_OUTLIST_STOREROOM T, T_CODEX_DETAIL  TD ,T_CODEX  TC , T_OUT_STOREROOM  TOS ,T_OFFICE  TOF ,T_OFFICE  TOU   WHERE T.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TOS.OUTUNITID = TOF.OFFICEID AND T.OUTSTORAGENO = TOS.OUTSTORAGENO AND TOU.OFFICEID = TOS.ACCEPTUNITID AND TOS.OUTUNITID=@OUTUTILID  AND  TOS.AUDITINGTIME>=@STARTTIME AND  TOS.AUDITINGTIME<@ENDTIME GROUP BY TOF.OFFICE,TOU.OFFICE,TC.LEECHDOMCLASS  ORDER BY TOF.OFFICE,TC.LEECHDOMCLASS DESC";
                sqlParams.Add("@OUTUTILID", outunitid);
                sqlParams.Add("@STARTTIME", starttime);
                sqlParams.Add("@ENDTIME", endtime);
                return data.ExecuteDataset(_strSql, sqlParams, ds);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
