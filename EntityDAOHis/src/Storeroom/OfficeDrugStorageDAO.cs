/*
 * Reads and writes department drug stock in table T_OFFICEDRUG_STORAGE, where a row is keyed by
 * drug (LEECHDOMNO), batch (BATCHSERIAL) and department (OFFICEID), through an IDataAccess passed
 * to the constructor. insertEntity adds incoming amounts onto batches already stocked and inserts
 * a full row, using the statement from InsertListStorage, only for batches not found. updateEntity
 * replays a DataSet's pending inserts, deletes and edits, and deleteEntity removes every row it is
 * given. The FindByPrimaryKey overloads fill a typed OfficeDrugStorageData, FindByCustom joins one
 * department's stock with the drug catalogue, and the last two methods change one batch's amount
 * or prices directly. Each public method other than the constructors rethrows any failure as a
 * LogonException that keeps the original as its inner exception.
 */
#region
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
#endregion

namespace EntityDAO.His.Storeroom
{
    public class OfficeDrugStorageDAO: IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor. After the parameterless one it stays null, so any
        /// method that reaches the database fails, and that failure surfaces as a LogonException.
        /// </summary>
        private IDataAccess data;
        public OfficeDrugStorageDAO()
        {
        }
        public OfficeDrugStorageDAO(IDataAccess data)
        {
            this.data=data;
        }
        #region IEntityDAO 成员

        /// <summary>
        /// Works as an add-or-insert over the first table of entityData, whatever that table is
        /// called. Each row first tries to add its AMOUNT onto the matching batch; only when no
        /// stored row matches is the whole row inserted.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            SqlStruct sql;
            string sqlstring="";
            int overRows=0;
            try
            {

                QueryParameterCollection StorageParam=new QueryParameterCollection(4);

                // AMOUNT is added, not assigned. A stored amount of 10 and an incoming row with
                // AMOUNT 5 leave 15. A negative incoming amount lowers the stock.
                sqlstring="UPDATE T_OFFICEDRUG_STORAGE SET AMOUNT=AMOUNT+(:AMOUNT) WHERE LEECHDOMNO=:LEECHDOMNO"
                    +" AND BATCHSERIAL=:BATCHSERIAL AND  OFFICEID=:OFFICEID";

                foreach (DataRow drStorage in entityData.Tables[0].Rows)
                {
                    // The same collection is reused for every row, so it is emptied first;
                    // otherwise the previous row's values would stay bound.
                    StorageParam.Clear();
                    StorageParam.Add(":AMOUNT",drStorage["AMOUNT"]);
                    StorageParam.Add(":LEECHDOMNO",drStorage["LEECHDOMNO"].ToString());
                    StorageParam.Add(":BATCHSERIAL",drStorage["BATCHSERIAL"].ToString());
                    StorageParam.Add(":OFFICEID",drStorage["OFFICEID"].ToString());
                    overRows=data.ExecuteNonQuery(sqlstring,StorageParam);
                    // Zero affected rows means this drug, batch and department has no stock row
                    // yet. The row is then inserted with all ten columns, and its AMOUNT becomes
                    // the starting stock.
                    if (overRows==0)
                    {
                        sql=this.InsertListStorage();
                        data.ExecuteNonQuery(drStorage,sql);
                    }
                }
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Sends only the rows that GetChanges reports in table T_OFFICEDRUG_STORAGE, picking the
        /// INSERT, DELETE or UPDATE by each row's RowState. Unchanged rows are never sent. A
        /// statement that touches no row stops the loop with an exception. This method opens no
        /// transaction itself, so rows handled before the failing one have already been sent.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {

                SqlStruct sql=new SqlStruct();
                // GetChanges returns null when the DataSet has no pending changes, so calling this
                // with nothing changed does nothing.
                if (entityData.GetChanges() == null) return;
                // The table is looked up by name. If the changed set has no T_OFFICEDRUG_STORAGE
                // table, the lookup gives null, and the resulting failure is rethrown as a
                // LogonException.
                foreach(DataRow dr in entityData.GetChanges().Tables["T_OFFICEDRUG_STORAGE"].Rows)
                {
                    switch(dr.RowState)
                    {
                        case DataRowState.Added:
                        {
                            
                            sql.SqlString="INSERT INTO T_OFFICEDRUG_STORAGE"
                                +" (LEECHDOMNO,BATCHSERIAL,OFFICEID,BATCHNO,BUYPRICE,WHOLESALEPRICE,"
                                +"AMOUNT,VALIDITY,PUTPLACE,STOCKUNITID) values (:LEECHDOMNO,:BATCHSERIAL,:OFFICEID,"
                                +":BATCHNO,:BUYPRICE,:WHOLESALEPRICE,:AMOUNT,:VALIDITY,:PUTPLACE,:STOCKUNITID)";
                            // Each ParamField pairs a placeholder with the column of dr whose
                            // value fills it when the statement runs against the row.
                            ParamField[] PParameters=new ParamField[10];
                            PParameters[0]=new ParamField(":LEECHDOMNO","LEECHDOMNO");
                            PParameters[1]=new ParamField(":BATCHSERIAL","BATCHSERIAL");
                            PParameters[2]=new ParamField(":OFFICEID","OFFICEID");
                            PParameters[3]=new ParamField(":BATCHNO","BATCHNO");
                            PParameters[4]=new ParamField(":BUYPRICE","BUYPRICE");
                            PParameters[5]=new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE");
                            PParameters[6]=new ParamField(":AMOUNT","AMOUNT");
                            PParameters[7]=new ParamField(":VALIDITY","VALIDITY");
                            PParameters[8]=new ParamField(":PUTPLACE","PUTPLACE");
                            PParameters[9]=new ParamField(":STOCKUNITID","STOCKUNITID");
                            sql.ParamFields=PParameters;
                            int addRows=data.ExecuteNonQuery(dr,sql);
                            if (addRows==0)
                            {
                                // This exception is caught by the outer catch and wrapped a second
                                // time, so callers receive a LogonException whose inner exception
                                // carries this message.
                                throw new LogonException("插入没有成功");
                            }
                            break;
                        }
                        case DataRowState.Deleted:
                        {
                            sql.SqlString="DELETE T_OFFICEDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND OFFICEID=:OFFICEID";
                            ParamField[] PParameters=new ParamField[3];
                            PParameters[0]=new ParamField(":LEECHDOMNO","LEECHDOMNO");
                            PParameters[1]=new ParamField(":BATCHSERIAL","BATCHSERIAL");
                            PParameters[2]=new ParamField(":OFFICEID","OFFICEID");
                            sql.ParamFields=PParameters;
                            // A row in the Deleted state has no readable current values.
                            // RejectChanges restores its original values, and its state, so the
                            // three key columns can be read for the WHERE clause.
                            dr.RejectChanges();
                            int dltRows=data.ExecuteNonQuery(dr,sql);
                            if (dltRows==0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        }
                        case DataRowState.Modified:
                        {
                            // The three key columns only locate the row and are never set. Every
                            // other stored column is overwritten with the row's values.
                            sql.SqlString="UPDATE T_OFFICEDRUG_STORAGE SET BATCHNO=:BATCHNO,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,"
                                +"AMOUNT=:AMOUNT,VALIDITY=:VALIDITY,PUTPLACE=:PUTPLACE,STOCKUNITID=:STOCKUNITID"
                                +" WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND OFFICEID=:OFFICEID";
                            ParamField[] PParameters=new ParamField[10];
                            PParameters[0]=new ParamField(":BATCHNO","BATCHNO");
                            PParameters[1]=new ParamField(":BUYPRICE","BUYPRICE");
                            PParameters[2]=new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE");
                            PParameters[3]=new ParamField(":AMOUNT","AMOUNT");
                            PParameters[4]=new ParamField(":VALIDITY","VALIDITY");
                            PParameters[5]=new ParamField(":PUTPLACE","PUTPLACE");
                            PParameters[6]=new ParamField(":STOCKUNITID","STOCKUNITID");
                            PParameters[7]=new ParamField(":LEECHDOMNO","LEECHDOMNO");
                            PParameters[8]=new ParamField(":BATCHSERIAL","BATCHSERIAL");
                            PParameters[9]=new ParamField(":OFFICEID","OFFICEID");
                            sql.ParamFields=PParameters;
                            int modRows=data.ExecuteNonQuery(dr,sql);
                            if (modRows==0)
                            {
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
        /// Deletes every row of the T_OFFICEDRUG_STORAGE table in entityData by its three key
        /// columns, whatever the row's RowState. It stops at the first key that matches nothing;
        /// rows deleted before that point stay deleted as far as this method is concerned.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // A single statement and parameter list serve every row, because only the row that
                // supplies the values changes from one call to the next.
                SqlStruct sql=new SqlStruct();
                sql.SqlString="DELETE T_OFFICEDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND OFFICEID=:OFFICEID";
                ParamField[] PParameters=new ParamField[3];
                PParameters[0]=new ParamField(":LEECHDOMNO","LEECHDOMNO");
                PParameters[1]=new ParamField(":BATCHSERIAL","BATCHSERIAL");
                PParameters[2]=new ParamField(":OFFICEID","OFFICEID");
                sql.ParamFields=PParameters;
                foreach(DataRow dr in entityData.Tables["T_OFFICEDRUG_STORAGE"].Rows)
                {
                    int dltRows=data.ExecuteNonQuery(dr,sql);
                    if (dltRows==0)
                    {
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
        /// Takes the one value as LEECHDOMNO, the leading key, so every batch of that drug in
        /// every department is returned. Use the ArrayList overload to look up a real three-part
        /// key.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql=new SqlStruct();
                string SQLSTRING="";
                QueryParameterCollection parameter;
                EntityData.His.Storeroom.OfficeDrugStorageData ds=new EntityData.His.Storeroom.OfficeDrugStorageData();

                SQLSTRING="SELECT T_OFFICEDRUG_STORAGE.LEECHDOMNO,T_OFFICEDRUG_STORAGE.BATCHSERIAL,T_OFFICEDRUG_STORAGE.OFFICEID,"
                            +"T_OFFICEDRUG_STORAGE.BATCHNO,T_OFFICEDRUG_STORAGE.BUYPRICE,T_OFFICEDRUG_STORAGE.WHOLESALEPRICE,"
                            +"T_OFFICEDRUG_STORAGE.AMOUNT,"
                            +"T_OFFICEDRUG_STORAGE.VALIDITY,"
                            +"T_OFFICEDRUG_STORAGE.PUTPLACE,"
                            +"T_OFFICEDRUG_STORAGE.STOCKUNITID from T_OFFICEDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO";

                parameter = new QueryParameterCollection(1);
                parameter.Add(":LEECHDOMNO",strKeyValue);
                // Fills the typed set's T_OFFICEDRUG_STORAGE table. A drug with no stock anywhere
                // leaves that table empty rather than raising an error.
                data.ExecuteDataset(SQLSTRING,parameter,ds,"T_OFFICEDRUG_STORAGE");
                return ds;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// KeyValue must hold at least three items, in the order LEECHDOMNO, BATCHSERIAL, OFFICEID;
        /// any further items are ignored. Fewer than three makes the indexer throw, and that is
        /// rethrown as a LogonException. At most the one batch of one department is returned.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql=new SqlStruct();
                String SQLSTRING="";
                QueryParameterCollection parameter;
                EntityData.His.Storeroom.OfficeDrugStorageData ds=new EntityData.His.Storeroom.OfficeDrugStorageData();

                SQLSTRING="SELECT T_OFFICEDRUG_STORAGE.LEECHDOMNO,T_OFFICEDRUG_STORAGE.BATCHSERIAL,T_OFFICEDRUG_STORAGE.OFFICEID,"
                    +"T_OFFICEDRUG_STORAGE.BATCHNO,T_OFFICEDRUG_STORAGE.BUYPRICE,T_OFFICEDRUG_STORAGE.WHOLESALEPRICE,"
                    +"T_OFFICEDRUG_STORAGE.AMOUNT,"
                    +"T_OFFICEDRUG_STORAGE.VALIDITY,"
                    +"T_OFFICEDRUG_STORAGE.PUTPLACE,"
                    +"T_OFFICEDRUG_STORAGE.STOCKUNITID"
                    +" from T_OFFICEDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO "
                    +"AND BATCHSERIAL=:BATCHSERIAL AND OFFICEID=:OFFICEID";

                parameter=new QueryParameterCollection(3);
                parameter.Add(":LEECHDOMNO",KeyValue[0]);
                parameter.Add(":BATCHSERIAL",KeyValue[1]);
                parameter.Add(":OFFICEID",KeyValue[2]);
                data.ExecuteDataset(SQLSTRING,parameter,ds,"T_OFFICEDRUG_STORAGE");
                return ds;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        #endregion

        /// <summary>
        /// Lists one department's stock (ksID) joined with drug details from the catalogue. With no
        /// search text every drug is listed; otherwise only drugs with a code that starts with the
        /// text are listed. The result is an untyped DataSet, not OfficeDrugStorageData.
        /// </summary>
        public DataSet FindByCustom(string strValue,string ksID)
        {
            try
            {
                SqlStruct sql=new SqlStruct();
                String SQLSTRING="";
                QueryParameterCollection parameter = new QueryParameterCollection();
                DataSet ds = new DataSet();
                // Both null and the empty string count as "no filter".
                if(strValue==null || strValue=="")
                {
                    // Subquery B joins T_CODEX with T_CODEX_DETAIL and renames the detail number
                    // to LEECHDOMNO, so it lines up with stock rows. It also renames TRADENAME to
                    // LEECHDOMNAME and the master SPELLNO to CODENO. PACKRETAILPRICE multiplies
                    // the unit retail price by CHANGERATIO; for example, 0.5 per unit with a ratio
                    // of 20 gives 10 per pack.
                    SQLSTRING = "SELECT A.LEECHDOMNO,"
                        +"B.LEECHDOMNAME,"
                        +"B.CURRENCYNAME,"
                        +"B.PRODUCTAREA,"
                        +"B.SPECS,"
                        +"B.PACK,"
                        +"B.UNIT,"
                        +"A.BATCHSERIAL,"
                        +"A.OFFICEID,"
                        +"A.BATCHNO,"
                        +"A.BUYPRICE,"
                        +"A.WHOLESALEPRICE,"
                        +"B.CHANGERATIO,"
                        +"B.RETAILPRICE,"
                        +"B.RETAILPRICE*B.CHANGERATIO as PACKRETAILPRICE,"
                        +"A.AMOUNT,"
                        +"A.VALIDITY,"
                        +"A.PUTPLACE,"
                        +"A.STOCKUNITID,"
                        +"B.CODENO,"
                        +"B.SPELLNO,"
                        +"B.CUSTOMNO,"
                        +"B.ALIASNO,"
                        +"B.STROKENO,"
                        +"B.LEECHDOMALIAS,"
                        +"B.DOSAGETYPE"
                        +" from T_OFFICEDRUG_STORAGE A,"
                        +" (  "
                        +"select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                        +"STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                        +"SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                        +"FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                        +"LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                        +"CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                        +"OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                        +"RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                        +"BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                        +"T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  "
                        +"FROM T_CODEX ,T_CODEX_DETAIL  "
                        +"where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                        +") B   "
                        +"WHERE A.LEECHDOMNO=B.LEECHDOMNO and a.OFFICEID=@OFFICEID"; 
                    parameter.Clear();
                    parameter.Add("@OFFICEID",ksID);
                    data.ExecuteDataset(SQLSTRING,parameter,ds);
                }
                else
                {
                    // Same columns and join as the branch above, plus an OR over the drug code,
                    // spelling, custom, alias and barcode columns. Each column is tested twice:
                    // once against the text as typed and once against its lowercase form.
                    SQLSTRING = "SELECT A.LEECHDOMNO,"
                        +"B.LEECHDOMNAME,"
                        +"B.CURRENCYNAME,"
                        +"B.PRODUCTAREA,"
                        +"B.SPECS,"
                        +"B.PACK,"
                        +"B.UNIT,"
                        +"A.BATCHSERIAL,"
                        +"A.OFFICEID,"
                        +"A.BATCHNO,"
                        +"A.BUYPRICE,"
                        +"A.WHOLESALEPRICE,"
                        +"B.CHANGERATIO,"
                        +"B.RETAILPRICE,"
                        +"B.RETAILPRICE*B.CHANGERATIO as PACKRETAILPRICE,"
                        +"A.AMOUNT,"
                        +"A.VALIDITY,"
                        +"A.PUTPLACE,"
                        +"A.STOCKUNITID,"
                        +"B.CODENO,"
                        +"B.SPELLNO,"
                        +"B.CUSTOMNO,"
                        +"B.ALIASNO,"
                        +"B.STROKENO,"
                        +"B.LEECHDOMALIAS,"
                        +"B.DOSAGETYPE"
                        +" from T_OFFICEDRUG_STORAGE A,"
                        +" (  "
                        +"select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                        +"STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                        +"SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                        +"FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                        +"LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                        +"CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                        +"OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                        +"RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                        +"BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                        +"T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  "
                        +"FROM T_CODEX ,T_CODEX_DETAIL  "
                        +"where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                        +") B   "
                        +"WHERE  A.LEECHDOMNO=B.LEECHDOMNO and A.OFFICEID=@OFFICEID "
                        +"AND (B.CODENO LIKE @CODENO OR "//药品编号
                        +"B.SPELLNO LIKE @SPELLNO OR "//药品拼音
                        +"B.CUSTOMNO LIKE  @CUSTOMNO OR "//自定义码
                        +"B.BARCODE LIKE @BARCODE or "
                        +"B.CODENO LIKE @CODENO1 OR "//药品编号
                        +"B.ALIASNO LIKE @ALIASNO or "
                        +"B.ALIASNO LIKE @ALIASNO1 OR "//药品助记符
                        +"B.SPELLNO LIKE @SPELLNO1 OR "//药品拼音
                        +"B.CUSTOMNO LIKE @CUSTOMNO1 OR "//自定义码
                        +"B.BARCODE LIKE @BARCODE1)";//药品条码
                    // Appending "%" turns every LIKE into a prefix match, so "ab" becomes "ab%"
                    // and matches codes that begin with "ab". A "%" or "_" typed by the caller
                    // also acts as a wildcard.
                    strValue += "%";
                    parameter.Clear();
                    parameter.Add("@OFFICEID",ksID);
                    parameter.Add("@CODENO",strValue);//药品编码
                    parameter.Add("@SPELLNO",strValue);//药品拼音
                    parameter.Add("@ALIASNO",strValue);//药品助记符
                    parameter.Add("@CUSTOMNO",strValue);//自定义码
                    parameter.Add("@BARCODE",strValue);//药品条码
                    // The lowercase copy is made after "%" is appended. Where comparisons are
                    // case-sensitive, "AB" then matches codes starting with "AB" or "ab", but not
                    // "Ab".
                    parameter.Add("@CODENO1",strValue.ToLower());//药品编码
                    parameter.Add("@SPELLNO1",strValue.ToLower());//药品拼音
                    parameter.Add("@ALIASNO1",strValue.ToLower());//药品助记符
                    parameter.Add("@CUSTOMNO1",strValue.ToLower());//自定义码
                    parameter.Add("@BARCODE1",strValue.ToLower());//药品条码
                    data.ExecuteDataset(SQLSTRING,parameter,ds);
                }
                // Both branches return the DataSet filled above. When nothing matches, its table
                // is empty.
                return ds;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// Builds a new insert statement each time it is called, binding all ten stock columns from
        /// the row it is executed against. It is the same statement as the Added case in
        /// updateEntity.
        /// </summary>
        private SqlStruct InsertListStorage()
        {
            SqlStruct sql=new SqlStruct();

            sql.SqlString =" INSERT INTO T_OFFICEDRUG_STORAGE"
                +"(LEECHDOMNO,BATCHSERIAL,OFFICEID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE,STOCKUNITID) "
                +" VALUES (:LEECHDOMNO,:BATCHSERIAL,:OFFICEID,:BATCHNO,:BUYPRICE,:WHOLESALEPRICE,"
                +":AMOUNT,:VALIDITY,:PUTPLACE,:STOCKUNITID)";

            ParamField[] PParameters=new ParamField[10];
            PParameters[0]=new ParamField(":LEECHDOMNO","LEECHDOMNO");
            PParameters[1]=new ParamField(":BATCHSERIAL","BATCHSERIAL");
            PParameters[2]=new ParamField(":OFFICEID","OFFICEID");
            PParameters[3]=new ParamField(":BATCHNO","BATCHNO");
            PParameters[4]=new ParamField(":BUYPRICE","BUYPRICE");
            PParameters[5]=new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE");
            PParameters[6]=new ParamField(":AMOUNT","AMOUNT");
            PParameters[7]=new ParamField(":VALIDITY","VALIDITY");
            PParameters[8]=new ParamField(":PUTPLACE","PUTPLACE");
            PParameters[9]=new ParamField(":STOCKUNITID","STOCKUNITID");
            sql.ParamFields=PParameters;
            return sql;
        }

        /// <summary>
        /// 更新药品药库数量
        /// </summary>
        public void UpdateDrugStorageAmout(string officeId,string leechdomNo,decimal amount,string batchSerial)
        {
            string sqlStr="";
            try
            {
                // The batch is checked with a select before the amount is changed, so a batch that
                // is not stocked gives a readable message rather than a silent no-op.
                int count;
                QueryParameterCollection param=new QueryParameterCollection();
                // Any amount but zero, an increase or a decrease of any size including a
                // fraction such as -0.3, is added to the batch's stock below. Zero changes nothing.
                if(amount!=0)
                {
                    DataSet ds=new DataSet();
                    // This is an inner join with T_CODEX_DETAIL, so the check also fails when the
                    // stock row exists but its drug has no catalogue detail row.
                    sqlStr="SELECT B.TRADENAME,B.PRODUCTAREA ,A.AMOUNT,A.BATCHSERIAL"
                        +" FROM  T_OFFICEDRUG_STORAGE A,T_CODEX_DETAIL B"
                        +" WHERE A.LEECHDOMNO = B.LEECHDOMDETAILNO"
                        +" AND A.LEECHDOMNO=:LEECHDOMNO" 
                        +" AND A.OFFICEID=:OFFICEID"
                        +" AND A.BATCHSERIAL = :BATCHSERIAL";

                    param.Clear();
                    param.Add(":LEECHDOMNO",leechdomNo);
                    param.Add(":OFFICEID",officeId);
                    param.Add(":BATCHSERIAL",batchSerial);
                    data.ExecuteDataset(sqlStr,param,ds);
                    if (!(ds.Tables[0].Rows.Count>0))
                    {
                        // The message names the drug and department but not the batch.
                        throw new Exception("处理科室药品明细时，编号为<"+leechdomNo+"-"+officeId+">的药品发生数据错误，请重试!");
                    }
                    // As in insertEntity, the change is added to the stored amount. A stock of 12
                    // with an amount of -3 leaves 9.
                    sqlStr="UPDATE T_OFFICEDRUG_STORAGE SET AMOUNT = AMOUNT + @AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO"
                        +" AND OFFICEID=@OFFICEID and BATCHSERIAL = :BATCHSERIAL";

                    DataRow dr=ds.Tables[0].Rows[0];
                    param.Clear();
                    param.Add("@AMOUNT",amount);
                    param.Add("@LEECHDOMNO",leechdomNo);
                    param.Add("@OFFICEID",officeId);
                    // The batch serial is taken from the row found above and trimmed, rather than
                    // from the batchSerial argument.
                    param.Add("@BATCHSERIAL",dr["BATCHSERIAL"].ToString().Trim());
                    count=data.ExecuteNonQuery(sqlStr,param);
                    // Zero affected rows means the batch matched by the select above was not
                    // updated. That is reported as a failure.
                    if (0==count)
                    {
                        throw new Exception("数据更新失败！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// Sets the buy and wholesale price of one drug batch. OFFICEID is not in the WHERE clause,
        /// so the new prices apply to that batch in every department that stocks it.
        /// </summary>
        public void AdjustBuyPriceWholesalePrice(string leechdomno,string batchseria,decimal BuyPrice,decimal WholesalePrice)
        {
            string sqlstr="";
            int count=0;
            try 
            { 
                sqlstr = "UPDATE T_OFFICEDRUG_STORAGE SET BUYPRICE=@BUYPRICE,WHOLESALEPRICE=@WHOLESALEPRICE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL";
                QueryParameterCollection param=new Sylatro.Data.QueryParameterCollection();
                param.Add("@LEECHDOMNO",leechdomno);
                param.Add("@BATCHSERIAL",batchseria);
                param.Add("@BUYPRICE",BuyPrice);
                param.Add("@WHOLESALEPRICE",WholesalePrice);
                // The affected-row count is not checked. A drug and batch that match no row leave
                // the table unchanged, and the method returns normally.
                count=data.ExecuteNonQuery(sqlstr,param);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
