/*
 * Creates, edits, deletes, audits and queries discard (报损) documents through ListDiscardDAO and
 * the per-store storage DAOs. Every public method except the constructor opens its own IDataAccess
 * session and closes it in finally. Writes run inside a SingleTransaction that is committed on
 * success and rolled back in the catch, and failures inside each try reach the caller as a
 * LogonException wrapping the original. A document arrives as ListDiscardData cast to DataSet,
 * with the header in row 0 of Tables[0] and the detail lines in Tables[1]. Update, delete and
 * audit first read the stored audit mark and refuse a document marked "1". The Find methods
 * decorate detail rows with display text built by UnitToPack.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Storeroom
{
    public class ListDiscardRules
    {
        //public Function
        //单据报损入库
        public ListDiscardRules(){}
        public bool InsertListDiscard(ListDiscardData listdiscard)
        {			
            // The session is opened and the transaction begun before the try. A failure in either
            // escapes unwrapped, and the Close in finally does not run. The same layout recurs in
            // the other write methods.
            IDataAccess currentSession=DataAccessFactory.instance.CreateDataAccess();			
            currentSession.Open();			
            SingleTransaction st=new SingleTransaction(currentSession); 
            st.Begin();
            try
            {
                string operid="";
                // The new number is built from the header's DISCARDDEPTID using this same session.
                // It is written into the header's DISCARDNO before the insert, so the saved
                // document carries it. Detail rows are not stamped here.
                operid=GetMaxOperationNo(currentSession, ((DataSet)listdiscard).Tables[0].Rows[0]["DISCARDDEPTID"].ToString());
                ((DataSet)listdiscard).Tables[0].Rows[0]["DISCARDNO"]=operid;

                ListDiscardDAO listdiscarddao=new ListDiscardDAO(currentSession);
                // insertEntity receives the whole data set. Commit follows only if insertEntity
                // returns without throwing.
                listdiscarddao.insertEntity(listdiscard);
                st.Commit();
                return true;
            }
            catch(Exception exceptionThrow)
            {
                // Rollback is issued before the exception is wrapped, so this call commits nothing
                // on failure. The original exception is kept as the inner exception.
                st.Rollback();				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        //单据报损修改
        public bool UpdateListDiscard(ListDiscardData listdiscard)
        {			
            IDataAccess currentSession=DataAccessFactory.instance.CreateDataAccess();			
            currentSession.Open();			
            SingleTransaction st=new SingleTransaction(currentSession); 
            st.Begin();
            try
            {
                ListDiscardDAO listdiscarddao=new ListDiscardDAO(currentSession);

                // The audit mark is read from the database, using the header's trimmed DISCARDNO,
                // rather than taken from the passed-in data. A document audited after it was
                // loaded is therefore still refused.
                string strMark = listdiscarddao.FindAuditStateMark(((DataSet)listdiscard).Tables[0].Rows[0]["DISCARDNO"].ToString().Trim());
				
                if (strMark == "1")
                {
                    // Throwing inside the try routes through the catch: the transaction is rolled
                    // back, and the caller sees this message inside a LogonException.
                    throw new Exception("已经审核,不能修改!");
                }
                else
                {

                    // Only detail rows in the Added state get the header's trimmed DISCARDNO,
                    // which links new lines to the existing document before updateEntity runs.
                    // Modified and unchanged rows keep their stored value.
                    foreach (DataRow dr in ((DataSet)listdiscard).Tables[1].Rows)
                    {
                        if(dr.RowState==DataRowState.Added)
                        {
                            // Editing an Added row between BeginEdit and EndEdit leaves its
                            // RowState as Added, so updateEntity still sees it as a new line.
                            dr.BeginEdit();
                            dr["DISCARDNO"]=((DataSet)listdiscard).Tables[0].Rows[0]["DISCARDNO"].ToString().Trim();
                            dr.EndEdit();
                        }
                    }

                    listdiscarddao.updateEntity(listdiscard);

                    st.Commit();
                    return true;
                }
            }
            catch(Exception exceptionThrow)
            {
                st.Rollback();				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        //单据报损删除		
        public bool DeleteListDiscard(ListDiscardData listdiscard)
        {			
            IDataAccess currentSession=DataAccessFactory.instance.CreateDataAccess();			
            currentSession.Open();			
            SingleTransaction st=new SingleTransaction(currentSession); 
            st.Begin();
            try
            {

                // The in-memory DISCARDSTATE is checked before the DAO is even created. The stored
                // mark is then checked as well, which catches an audit recorded after this copy
                // was loaded.
                if (((DataSet)listdiscard).Tables[0].Rows[0]["DISCARDSTATE"].ToString() == "1")
                {
                    throw new Exception("已经审核,不能删除!");
                }

                ListDiscardDAO listdiscarddao=new ListDiscardDAO(currentSession);

                string strMark = listdiscarddao.FindAuditStateMark(((DataSet)listdiscard).Tables[0].Rows[0]["DISCARDNO"].ToString().Trim());
                if ( strMark == "1")
                {
                    throw new Exception("已经审核,不能删除!");
                }
                else
                {
                    // deleteEntity is given the whole data set. Commit follows only if
                    // deleteEntity returns normally.
                    listdiscarddao.deleteEntity(listdiscard);
                    st.Commit();
                    return true;

                }
				
            }
            catch(Exception exceptionThrow)
            {
                st.Rollback();				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        //删除dataRow
        public void DeleteRow(DataRow row)
        {			
            IDataAccess currentSession=DataAccessFactory.instance.CreateDataAccess();			
            currentSession.Open();			
            SingleTransaction st=new SingleTransaction(currentSession); 
            st.Begin();
            try
            {				
                ListDiscardDAO FactCompanyDao=new ListDiscardDAO(currentSession);
                // Deletes one row through the DAO in a transaction of its own, separate from any
                // document-level call.
                FactCompanyDao.deleteRow(row);
                st.Commit();
            }
            catch(Exception exceptionThrow)
            {
                st.Rollback();				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        //根据主键查询数据集返回一个realDataSet
        public ListDiscardData QueryDataByPK(String strPK)
        {
            IDataAccess currentSession=DataAccessFactory.instance.CreateDataAccess();			
            currentSession.Open();
			
            try
            {
                ListDiscardDAO FactCompanyDAO=new ListDiscardDAO(currentSession);

                // The DAO result is cast to ListDiscardData. A different runtime type raises
                // InvalidCastException, which is wrapped like any other failure.
                return (ListDiscardData)FactCompanyDAO.FindByPrimaryKey(strPK);
            }
            catch(Exception exceptionThrow)
            {				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }			
		
        /// <summary>
        /// 药库报损
        /// </summary>
        /// <param name="DiscardNo">单据号</param>
        /// <param name="StoreID">库房编号</param>
        /// <param name="DiscardState">审核标志:1-已审核 0-未审核</param>
        /// <returns></returns>
        public DataSet FindStoreDiscard(string DiscardNo, string StoreID, string DiscardState)
        {
            DataSet ds=null;
            int changeRatio;
            decimal packAmount;
            string strUnitText;
            UnitToPack convert = new UnitToPack();
            IDataAccess currentSession= DataAccessFactory.instance.CreateDataAccess();			
            currentSession.Open();

            try
            {
                ListDiscardDAO listdiscard=new ListDiscardDAO(currentSession);
                // Tables[1] of the result must carry CHANGERATIO, AMOUNT, MONEY, DISCARDAMOUNT and
                // validity, plus writable AMOUNTSHOW, DISCARDAMOUNTSHOW and PERIODVALIDITY
                // columns; otherwise the loop throws.
                ds=listdiscard.FindStoreDiscard(DiscardNo, StoreID, DiscardState);

                //对数量、单价进行格式转换
                foreach(DataRow myrow in ds.Tables[1].Rows)
                {
                    // CHANGERATIO is passed with each quantity to UnitToPack.GetPackAmount, which
                    // returns the text shown in the display columns.
                    changeRatio = System.Convert.ToInt32(myrow["CHANGERATIO"]);
                    packAmount = System.Convert.ToDecimal(myrow["AMOUNT"]);
                    strUnitText = convert.GetPackAmount(changeRatio, packAmount);

                    //转换单价到小单位	
                    myrow.BeginEdit();
                    // MONEY is rounded in place with Math.Round's default round-half-to-even rule,
                    // so 2.345 becomes 2.34 and 2.355 becomes 2.36.
                    myrow["MONEY"] = Math.Round(System.Convert.ToDecimal(myrow["MONEY"]), 2);
                    myrow["AMOUNTSHOW"] = strUnitText;	//文本显示
                    // Here DISCARDAMOUNT goes through Convert.ToInt32, which rounds a fractional
                    // value to the nearest even integer (2.5 becomes 2). The other two Find
                    // methods pass it as a decimal instead.
                    myrow["DISCARDAMOUNTSHOW"] = convert.GetPackAmount(changeRatio, System.Convert.ToInt32(myrow["DISCARDAMOUNT"]));
                    // PERIODVALIDITY is filled by copying validity unchanged, so both columns must
                    // exist in the detail table.
                    myrow["PERIODVALIDITY"] = myrow["validity"];	//新增有效期
                    myrow.EndEdit() ; 

                }
				
                // The edited data set is returned as is. Nothing here calls AcceptChanges or saves
                // the display edits back.
                return ds;
            }
            catch(Exception exceptionThrow)
            {				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        /// <summary>
        /// 二级库报损
        /// </summary>
        /// <param name="DiscardNo"></param>
        /// <param name="DrugstoreID"></param>
        /// <param name="DiscardState"></param>
        /// <returns></returns>
        public DataSet FindTwoStorageDiscard(string DiscardNo, string DrugstoreID, string DiscardState)
        {			
            DataSet ds=null;
            int changeRatio;
            decimal packAmount;
            string strUnitText;
            IDataAccess currentSession= DataAccessFactory.instance.CreateDataAccess();						
            currentSession.Open();	
            UnitToPack convert = new UnitToPack();
            try
            {
                ListDiscardDAO listdiscard=new ListDiscardDAO(currentSession);
                ds=listdiscard.FindTwoStorageDiscard(DiscardNo, DrugstoreID, DiscardState);

                //对数量、单价进行格式转换
                foreach(DataRow myrow in ds.Tables[1].Rows)
                {
                    changeRatio = System.Convert.ToInt32(myrow["CHANGERATIO"]);
                    // Amount and DISCARDAMOUNT are parsed from their string form here. Fractional
                    // quantities therefore reach GetPackAmount unrounded, unlike in
                    // FindStoreDiscard.
                    packAmount = System.Convert.ToDecimal(myrow["Amount"].ToString());
                    strUnitText = convert.GetPackAmount(changeRatio, packAmount);

                    //转换单价到小单位	
                    myrow.BeginEdit();
                    myrow["MONEY"] = Math.Round(System.Convert.ToDecimal(myrow["MONEY"]),2);
                    myrow["AMOUNTSHOW"] = strUnitText;	//文本显示
                    myrow["DISCARDAMOUNTSHOW"] = convert.GetPackAmount(changeRatio, System.Convert.ToDecimal(myrow["DISCARDAMOUNT"].ToString()));
                    myrow["PERIODVALIDITY"] = myrow["validity"];	//新增有效期
                    myrow.EndEdit();

                }
                return ds;				
            }			
            catch(Exception exceptionThrow)
            {				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }	

        }

        /// <summary>
        /// 药房报损
        /// </summary>
        /// <param name="DiscardNo"></param>
        /// <param name="DrugstoreID"></param>
        /// <param name="DiscardState"></param>
        /// <returns></returns>
        public DataSet FindDrugstoreDiscard(string DiscardNo, string DrugstoreID, string DiscardState)
        {
            DataSet ds=null;
            int changeRatio;
            decimal packAmount;
            string strUnitText;
            UnitToPack convert = new UnitToPack();
            IDataAccess currentSession= DataAccessFactory.instance.CreateDataAccess();						
            currentSession.Open();
			
            try
            {
                ListDiscardDAO listdiscard=new ListDiscardDAO(currentSession);
                // The decoration matches FindTwoStorageDiscard, applied to this query's detail
                // table: MONEY is rounded to 2 places, both quantities are turned into text
                // through their string form, and validity is copied.
                ds=listdiscard.FindDrugstoreDiscard(DiscardNo, DrugstoreID, DiscardState);

                //对数量、单价进行格式转换
                foreach(DataRow myrow in ds.Tables[1].Rows)
                {
                    changeRatio = System.Convert.ToInt32(myrow["CHANGERATIO"]);
                    packAmount = System.Convert.ToDecimal(myrow["AMOUNT"].ToString());
                    strUnitText = convert.GetPackAmount(changeRatio, packAmount);

                    //转换单价到小单位	
                    myrow.BeginEdit();
                    myrow["MONEY"] = Math.Round(System.Convert.ToDecimal(myrow["MONEY"]), 2);
                    myrow["AMOUNTSHOW"] = strUnitText;	//文本显示
                    myrow["DISCARDAMOUNTSHOW"] = convert.GetPackAmount(changeRatio, System.Convert.ToDecimal(myrow["DISCARDAMOUNT"].ToString()));
                    myrow["PERIODVALIDITY"] = myrow["validity"];	//新增有效期
                    myrow.EndEdit();
                }
                return ds;				
            }			
            catch(Exception exceptionThrow)
            {				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }	
        }

        /// <summary>
        /// Returns the integer part of a numeric string by cutting at the first '.'. For example,
        /// "12.75" gives 12 and "-3.2" gives -3. Text without a dot is converted whole.
        /// </summary>
        private int GetIntPart(string strTemp)
        {
            int nIndex=strTemp.IndexOf('.', 0);
            if (nIndex < 0)
                return System.Convert.ToInt32(strTemp);
            return System.Convert.ToInt32(strTemp.Substring(0,nIndex));
        }

        /// <summary>
        /// Audits a document and applies its detail quantities to the store named by strStoreType,
        /// all in one transaction. The mark check, every storage update and the DAO audit either
        /// commit together or roll back together.
        /// </summary>
        public bool AuditDiscard(ListDiscardData ds, string strStoreType)
        {			
            IDataAccess m_Session=DataAccessFactory.instance.CreateDataAccess();			
            m_Session.Open();			
            SingleTransaction st=new SingleTransaction(m_Session); 
            st.Begin();
            try
            {
                ListDiscardDAO ldDAO=new ListDiscardDAO(m_Session);
				
                //如果是报增单据
                int mark = -1;
                // mark multiplies every detail quantity. It is -1 unless a T_DISCARD table exists
                // and the trimmed discardMark in its first row is "报增", which sets it to 1. With
                // DISCARDAMOUNT 5, a storage update receives -5 by default and 5 for such a
                // document.
                if (((DataSet)ds).Tables["T_DISCARD"] != null)
                {
                    if (((DataSet)ds).Tables["T_DISCARD"].Rows[0]["discardMark"].ToString().Trim() == "报增")
                        mark = 1;
                }
				
                // The stored audit mark is checked before any storage row is touched, so an
                // already audited document changes no stock.
                string auditStateMark = ldDAO.FindAuditStateMark(((DataSet)ds).Tables[0].Rows[0]["DISCARDNO"].ToString());
				
                if (auditStateMark == "1")
                    throw new Exception("该报损单已经审核!");
				
                // strStoreType selects the storage DAO by exact string match. Any other value
                // updates no storage, yet still runs the DAO audit below.
                if(strStoreType=="药库")
                {
                    MedicStorageDAO medicStorageDAO=new MedicStorageDAO(m_Session);
					
                    foreach(DataRow dr in ((DataSet)ds).Tables[1].Rows)
                    {
                        // Each line is addressed by the header's DISCARDDEPTID plus the line's
                        // LEECHDOMNO and BATCHSERIAL. DISCARDAMOUNT must convert to int before
                        // mark is applied.
                        medicStorageDAO.UpdateMedicStorageAmout(((DataSet)ds).Tables[0].Rows[0]["DISCARDDEPTID"].ToString(),dr["LEECHDOMNO"].ToString(),dr["BATCHSERIAL"].ToString(), System.Convert.ToInt32(dr["DISCARDAMOUNT"]) * mark );
                    }	
                }
                else if(strStoreType=="药房")	
                {
                    ListDrugStorageDAO drugStorageDAO=new ListDrugStorageDAO(m_Session);
                    CountDrugstoreDAO countDrugstoreDao=new CountDrugstoreDAO(m_Session);
					
                    foreach(DataRow dr in ((DataSet)ds).Tables[1].Rows)
                    {
                        // This path updates two stores per line with the same multiplied amount:
                        // the batch-level drug storage, keyed with BATCHSERIAL, and the count
                        // storage, keyed by department and LEECHDOMNO only.
                        drugStorageDAO.UpdateListdrugStorageAmout(((DataSet)ds).Tables[0].Rows[0]["DISCARDDEPTID"].ToString()
                            ,dr["LEECHDOMNO"].ToString(),dr["BATCHSERIAL"].ToString(),
                            System.Convert.ToInt32(dr["DISCARDAMOUNT"]) * mark);

                        //更新药品总库存
                        countDrugstoreDao.UpdateCountStorageAmout(((DataSet)ds).Tables[0].Rows[0]["DISCARDDEPTID"].ToString()
                            , dr["LEECHDOMNO"].ToString(),
                            System.Convert.ToInt32(dr["DISCARDAMOUNT"]) * mark);
                    }
                }
                else if(strStoreType=="二级库")	
                {
                    TwoStorageDAO twoStorageDAO=new TwoStorageDAO(m_Session);
					
                    foreach(DataRow dr in ((DataSet)ds).Tables[1].Rows)
                    {
                        twoStorageDAO.UpdateTwoStorageAmout(((DataSet)ds).Tables[0].Rows[0]["DISCARDDEPTID"].ToString(),dr["LEECHDOMNO"].ToString(),dr["BATCHSERIAL"].ToString(), System.Convert.ToInt32(dr["DISCARDAMOUNT"]) * mark );
                    }						
                }
                //审核
                bool bReturn=ldDAO.AuditDiscard(ds);
                // Commit comes only after ldDAO.AuditDiscard has run, and its return value is
                // passed back unchanged. If it throws, every storage update above is rolled back
                // with it.
                st.Commit();
                return bReturn;
            }
            catch(Exception exceptionThrow)
            {
                st.Rollback();				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                m_Session.Close();
            }
        }
		
        //查询 出未审核的单掂
        public ListDiscardData QueryNotAudit()
        {
            IDataAccess currentSession= DataAccessFactory.instance.CreateDataAccess();			
            currentSession.Open();
			
            try
            {
                ListDiscardDAO FactCompanyDAO=new ListDiscardDAO(currentSession);

                // The DAO result is cast to ListDiscardData, following the same pattern as
                // QueryDataByPK.
                return (ListDiscardData)FactCompanyDAO.QueryNotAudit();
            }
            catch(Exception exceptionThrow)
            {				
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        /// <summary>
        /// 药库药品联动[自定义码，申领科室ID]
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="strYKID"></param>
        /// <returns></returns>
        public MedicStorageData QueryByCustomInMedicStorage(String strValue, String strYKID)
        {            
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            currentSession.Open();
            SingleTransaction transaction = new SingleTransaction(currentSession);
            transaction.Begin();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(currentSession);
                MedicStorageData data = new MedicStorageData();
                // The empty MedicStorageData created above is immediately replaced by the cast DAO
                // result. strValue, strYKID and true are passed to FindbyCustom as given.
                data = (MedicStorageData)dao.FindbyCustom(strValue,strYKID,true);
                return data;
            }
            catch (Exception exceptionThrow)
            {
                transaction.Rollback();
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        /// <summary>
        /// 根据科室获取报损单信息
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <returns>单据列表</returns>
        public DataSet FindDiscardNo(string officeID)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            currentSession.Open();

            try
            {
                ListDiscardDAO dao = new ListDiscardDAO(currentSession);
                return dao.FindDiscardNo(officeID);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }
        /// <summary>
        /// 根据报损单号查询报损单单据信息，返回 DataSet
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(String strKeyValue)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            currentSession.Open();
            try
            {
                DataSet ds = null;
                ListDiscardDAO ldDAO = new ListDiscardDAO(currentSession);
                UnitToPack convert = new UnitToPack();
                // Only DISCARDAMOUNTSHOW is filled here. CHANGERATIO and DISCARDAMOUNT are both
                // converted to int, so a fractional amount is rounded to even before
                // GetPackAmount.
                ds = ldDAO.FindByPrimaryKey(strKeyValue);				
                foreach (DataRow myrow in ds.Tables[1].Rows)
                {					
                    myrow.BeginEdit();
                    //转换报损数量为"单位/数量"显示
                    myrow["DISCARDAMOUNTSHOW"] = convert.GetPackAmount(System.Convert.ToInt32(myrow["CHANGERATIO"]), System.Convert.ToInt32(myrow["DISCARDAMOUNT"]));
                    myrow.EndEdit();
                }
                return ds;
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }

        }	
		
        /// <summary>
        /// 取得新的单号
        /// </summary>
        /// <param name="data">当前Session</param>
        /// <param name="storeroomID">部门ID(不超过五位)</param>
        /// <returns>返回"BS"＋部门编码＋流水号组成的单号</returns>
        private string GetMaxOperationNo(IDataAccess data, string storeroomID)
        {
            string tmpStr = "";
            string tableIndex = "";

            // Department codes longer than 5 characters are refused before any lookup. This runs
            // inside InsertListDiscard's try, so the caller gets it as a LogonException and the
            // transaction is rolled back.
            if (storeroomID.Length > 5)
            {
                throw new Exception("上报部门编号不能大于5位!");
            }
            tmpStr = "BS" + storeroomID;
            // The sequence lookup uses the unpadded prefix, e.g. "BS12", while the returned number
            // is built from the zero-padded code. The two therefore differ for codes shorter than
            // 4 characters.
            tableIndex = OperationNo.GetMaxOperationNo(data, tmpStr);
			
            storeroomID = storeroomID.PadLeft(4, '0');
            tmpStr = "BS" + storeroomID;
            // The width is 11 minus the prefix length. Example: "12" becomes "0012", giving the
            // prefix "BS0012" (6 chars); a sequence value "7" is padded to width 5 as "00007",
            // giving "BS001200007". PadLeft never truncates, so a longer sequence value makes the
            // number longer than 11. A 5-character code gives a 7-character prefix and a width of
            // 4.
            tableIndex = tableIndex.PadLeft(11 - tmpStr.Length, '0');
            tmpStr += tableIndex;
            return tmpStr;
        }
		
        /// <summary>
        /// 查询该科室的未审核或部分审核的入库记录
        /// </summary>
        /// <param name="officeId">当前科室Id</param>
        /// <returns></returns>
        public DataSet QueryNotAudit(string officeId)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            currentSession.Open();

            try
            {
                ListDiscardDAO dao = new ListDiscardDAO(currentSession);
                // This overload of QueryNotAudit filters by office and returns a plain DataSet,
                // rather than the ListDiscardData of the parameterless version.
                return dao.QueryNotAudit(officeId);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }
		
        /// <summary>
        /// 按库房汇总报损 DataMember ，如：药剂科西药库 半夏露3瓶，...
        /// </summary>
        /// <param name="StoreRoomID">库房ID</param>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet GetDiscardStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, string discardMark, bool MaterialFlag)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Open sits inside the try here, so an open failure is also wrapped in
                // LogonException, and Close in finally then runs on a session that may never have
                // opened. The remaining query methods below follow the same layout.
                currentSession.Open();
                ListDiscardDAO dao = new ListDiscardDAO(currentSession);

                return dao.GetDiscardStoreRoomDataGather(StoreRoomID, StartTime, EndTime, discardMark, MaterialFlag);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }

        }
		
        /// <summary>
        /// 所有库房报损药品汇总
        /// </summary>
        /// <returns></returns>
        public DataSet GetDiscardStoreRoomDataGather(DateTime StartTime, DateTime EndTime, string discardMark, bool MaterialFlag)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                currentSession.Open();
                ListDiscardDAO dao = new ListDiscardDAO(currentSession);

                // This overload takes no storeroom ID. The remaining parameters are passed through
                // unchanged.
                return dao.GetDiscardStoreRoomDataGather(StartTime, EndTime, discardMark, MaterialFlag);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }
		
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime)
        {

            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                currentSession.Open();
                ListDiscardDAO dao = new ListDiscardDAO(currentSession);

                return dao.GetLeechdomGather(StoreRoomID, StartTime, EndTime);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }


        }

        /// <summary>
        /// 查询某药品某段时间报损情况
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束日期</param>
        /// <returns></returns>
        public DataSet FindDiscardInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                currentSession.Open();
                ListDiscardDAO dao = new ListDiscardDAO(currentSession);

                // startTime and endTime are strings here and are passed to the DAO unparsed,
                // unlike the DateTime ranges of the gather methods.
                return dao.FindDiscardInfo(storeroomId,leechdomNo,startTime,endTime);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        /// <summary>
        /// 二级库药品联动[药品代码、药品拼音、药品条形码、药品国际代码、药品名称(模糊),  药品科室ID]
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindCodexInfo(string strValue, string storeroomId)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                currentSession.Open();
                TwoStorageDAO dao = new TwoStorageDAO(currentSession);

                // This method and FindbyCustom search through TwoStorageDAO rather than
                // ListDiscardDAO.
                return dao.FindCodexInfo(strValue,storeroomId);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }

        /// <summary>
        /// 二级库药品联动[药品代码、药品拼音、药品条形码、药品国际代码、药品名称(模糊),  药品科室ID]
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindbyCustom(string strValue, string storeroomId)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                currentSession.Open();
                TwoStorageDAO dao = new TwoStorageDAO(currentSession);

                // true is passed through as the DAO's third argument, as in
                // QueryByCustomInMedicStorage.
                return dao.FindbyCustom(strValue, storeroomId,true);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }


        /// <summary>
        ///  根据条码查询
        /// </summary>
        /// <param name="barcode">药品条码</param>
        /// <returns></returns>
        public DataSet GetDiscardByBarCode(string barcode)
        {
            IDataAccess currentSession = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                currentSession.Open();
                ListDiscardDAO dao = new ListDiscardDAO(currentSession);

                return dao.GetDiscardByBarCode(barcode);
            }
            catch (Exception exceptionThrow)
            {
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                currentSession.Close();
            }
        }
    }
}
