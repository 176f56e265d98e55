//***处理对病案首页的操作。包括如下操作：增加-用于转科或者出院操作，删除-用于取消转科或者取消出院操作，查询
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His;

using System.Collections;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// 对病案首页的操作。
	/// </summary>
	public class EPathologicalFirstPageRules
	{
        /// <summary>
        /// Logging service bound to the "HisServer" name. It is assigned once, in the constructor,
        /// and no method below reassigns it.
        /// </summary>
        private Sylatro.LoggingService.LogService logService; 

		/// <summary>
		/// Construction does no database work. Each public method below creates, opens and closes
		/// its own IDataAccess, so an instance holds no connection between calls.
		/// </summary>
		public EPathologicalFirstPageRules()
		{
            logService = Sylatro.LoggingService.LogService.Createinstance("HisServer");
		}
		/// <summary>
		/// 插入病案首页
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			//实例化并告诉manager对话
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			// Open and the transaction setup run before the try block. If either throws, the raw
			// exception reaches the caller without the LogonException wrapping, and neither
			// Rollback nor the finally Close runs for it.
			dataAccess.Open();
			//开始处理和数据库之间的事务
			SingleTransaction trans = new SingleTransaction(dataAccess);
			// Both DAOs below are built on this same dataAccess. Their writes therefore join this
			// one transaction instead of committing separately.
			trans.Begin();
			try
			{
				//插入病案首页主数据
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao1= new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Each DAO receives the whole entityData DataSet. The page DAO and the ZKZB DAO
				// are handed the same object, not separate tables.
				EntityDAO.His.Common.EZkzbinfoDAO dao2= new EntityDAO.His.Common.EZkzbinfoDAO(dataAccess);
				// The main first-page rows are written first and the ZKZB rows second. If the
				// second insert throws, the first is undone by the Rollback in the catch block.
				dao1.insertEntity(entityData);
				dao2.insertEntity(entityData);
				// Commit is reached only after both inserts have returned normally, so the two
				// writes become visible together or not at all.
				trans.Commit();
            }
			catch(Exception e)
			{
				// Any exception from the DAOs or from Commit lands here. The transaction is rolled
				// back, then the error is rethrown as LogonException, keeping the original message
				// and the original exception as the inner exception. This is the error wrapping
				// used throughout this class.
				trans.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				// Runs after Commit, and also after Rollback and rethrow, so the connection opened
				// above is released on both paths.
				dataAccess.Close();
			}
		}
    
		///<summary>
		/// 修改病案首页
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			//实例化并告诉manager对话
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			// Follows the same connection, transaction and error-wrapping sequence as
			// insertEntity. Only the DAO methods differ: updates instead of inserts.
			dataAccess.Open();
			//开始处理和数据库之间的事务
			SingleTransaction trans= new SingleTransaction(dataAccess);
			trans.Begin();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao1= new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				EntityDAO.His.Common.EZkzbinfoDAO dao2= new EntityDAO.His.Common.EZkzbinfoDAO(dataAccess);
				// The page update runs before the ZKZB update, both from the one DataSet. A
				// failure in the ZKZB update also reverts the page update through the shared
				// transaction.
				dao1.updateEntity(entityData);	
				dao2.updateEntity(entityData);	
				// Commit only after both updates succeed; a failure in either goes to the Rollback
				// below.
				trans.Commit();
			}
			catch(Exception e)
			{
				trans.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		///<summary>
		/// 删除病案首页
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			//实例化并告诉manager对话
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			// This single-argument delete opens its own connection and transaction just like the
			// insert and update methods above.
			dataAccess.Open();
			//开始处理和数据库之间的事务
			SingleTransaction trans= new SingleTransaction(dataAccess);
			trans.Begin();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao1= new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Only the main first-page DAO is called. Attached-page, cost and ZKZB rows are
				// left untouched, whereas the two-argument overload below also removes
				// attached-page and cost rows, and ZKZB rows when found.
				dao1.deleteEntity(entityData);	
				trans.Commit();
			}
			catch(Exception e)
			{
				trans.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		///<summary>
        /// 删除病案首页
		/// </summary>
		/// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData, EntityData.His.Common.EZkzbinfoData zkzbInfo)
		{
			//实例化并告诉manager对话
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			// Removes the main page, attached page and cost rows, plus the ZKZB rows when they
			// exist, all in one transaction. The ZKZB lookup uses keys read from the first-page
			// table inside entityData.
			dataAccess.Open();
			//开始处理和数据库之间的事务
			SingleTransaction trans= new SingleTransaction(dataAccess);
			trans.Begin();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao1= new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO dao3= new EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO(dataAccess);
				EntityDAO.His.Common.EPCostDAO dao4 = new EntityDAO.His.Common.EPCostDAO(dataAccess);
                // The order is main page, attached page, then cost, each given the same
                // entityData. All three run before the ZKZB lookup, so a failure in the lookup or
                // its delete rolls these deletions back as well.
                dao1.deleteEntity(entityData);	
				dao3.deleteEntity(entityData);
				dao4.deleteEntity(entityData);
				//查找该病人的自报病种信息
				EntityDAO.His.Common.EZkzbinfoDAO dao2 = new EntityDAO.His.Common.EZkzbinfoDAO(dataAccess);
				// The key comes from row 0 of the table named E_PATHOLOGICALFIRSTPAGE in
				// entityData. If that table is missing or empty, the indexer throws, the three
				// deletes roll back, and the caller gets a LogonException. A DBNull INHOSID
				// becomes "" through ToString.
				string strInHosId = entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["INHOSID"].ToString()??"";
				string strCurrentInHosMark = entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["CURRENTINHOSMARK"].ToString();
                // The key list holds INHOSID first and CURRENTINHOSMARK second, both as strings.
                // For example, ["12345", "1"] is passed to the ZKZB primary-key lookup in that
                // order.
                ArrayList keyValue = new ArrayList();
				keyValue.Add(strInHosId);
                keyValue.Add(strCurrentInHosMark);
				DataSet zkzbInfoQuery = dao2.FindByPrimaryKey(keyValue);
                // The ZKZB delete runs only when the lookup returns a non-null DataSet whose first
                // table has at least one row. A DataSet with no tables makes Tables[0] throw and
                // rolls everything back. The rows removed are those described by the caller's
                // zkzbInfo; the query result only decides whether the delete call is made.
                if (zkzbInfoQuery != null && zkzbInfoQuery.Tables[0] != null && zkzbInfoQuery.Tables[0].Rows.Count > 0)
                {
					//删除自报病种信息
					dao2.deleteEntity(zkzbInfo);
				}
				// Commit covers the three page-level deletes and the optional ZKZB delete
				// together.
				trans.Commit();
			}
			catch(Exception e)
			{
				trans.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 按住院ID查询住院病人的基本信息，及病案首页的基本信息
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			//实例化并告诉manager
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			// Any key whose compile-time type is not ArrayList binds to this overload. The key is
			// handed to the DAO unchanged, and no transaction is started.
			dataAccess.Open();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao1 = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// A return inside try still runs the finally block. Close happens after the DAO
				// result has been computed and before the caller receives it; the DataSet is an
				// in-memory object, so closing does not empty it.
				return dao1.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// The compiler picks this overload when the argument's static type is ArrayList, such as
        /// the [INHOSID, CURRENTINHOSMARK] list built in the two-argument deleteEntity. The list
        /// goes to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			//实例化并告诉manager
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao1 = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				return dao1.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#region 根据住院号 
		/// <summary>
		/// 为病案首页提取住院病人出院时填写的住院诊断
		/// </summary>
		/// <param name="inHosID">住院ID号</param>
		/// <param name="currentInHosMark">住院类型，0为第一住院</param>
		/// <returns>返回病人住院期间的住院诊断</returns>
		public DataSet FindInHosDiagnoseByInHosIDAndCurrentInHosMark(string inHosID, int currentInHosMark)
		{
			//实例化并告诉manager
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			// Opens a connection just for this lookup. inHosID and currentInHosMark are passed to
			// the DAO in that order, with no transaction.
			dataAccess.Open();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
			 return dao.FindInHosDiagnoseByInHosIDAndCurrentInHosMark(inHosID,currentInHosMark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}

		}
		#endregion

        #region 通过区域,住院号查询病人信息
		/// <summary>
		/// 通过区域,住院号查询病人信息
		/// </summary>
		/// <param name="patientType"></param>
		/// <param name="officeid"></param>
		/// <returns></returns>
		public DataSet GetPatientInfo(string patientType, string officeid, string inhosid,DateTime? begindate, DateTime? enddate)
		{
			//实例化并告诉manager对话
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			// The two nullable dates are passed through as they are. A null begin or end date
			// reaches the DAO as null, and this layer does not check that begindate precedes
			// enddate.
			dataAccess.Open();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				return dao.GetPatientInfo(patientType, officeid, inhosid,begindate,enddate);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        #endregion



        // -------------------------  "健康人"
        /// <summary>
        /// 插入病案首页
        /// </summary>
        /// <param name="entityData"></param>
        public void insertHealthyEntity(DataSet entityData)
        {

            //实例化并告诉manager对话
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Healthy-person insert: the connection and transaction are set up the same way as in
            // insertEntity.
            dataAccess.Open();

            //开始处理和数据库之间的事务
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao1 = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);

                // Only insertHealthyEntity runs here. No attached-page, cost or ZKZB data is
                // written, unlike publicInsertEntrtity_Heathy further down.
                dao1.insertHealthyEntity(entityData);

                // Commit is reached only if the single healthy-person insert returned normally.
                trans.Commit();
            }
            catch(Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is released whether the insert committed or was rolled back.
                dataAccess.Close();
            }
        }
		/// <summary>
        /// 依据INHOSID和CASEID查询E_PATHOLOGICALFIRSTPAGE中CURRENTINHOSMARK CASE-FIRSTPAGE 0910
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="caseid"></param>
		/// <returns></returns>
		public DataSet FindE_PathologicalFirstpageInfoByCaseid(string inhosid, string currentMark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The values sent to the DAO are inhosid and currentMark, in that order, with no
            // transaction around the read.
            dataAccess.Open();
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // The DataSet from the DAO is returned unchanged; errors surface as
                // LogonException.
                return dao.FindE_PathologicalFirstpageInfoByCaseid(inhosid, currentMark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// Writes one first-page submission across several tables in a single transaction. It looks
        /// up an office ID, inserts the first-page, attached-page and cost rows, and upserts the
        /// patient-info row keyed by staicDiagnoseid. Then, by itag, it upserts the admission
        /// record (0), or edits an existing discharge record and writes a freshly built admission
        /// row (1). All copied values come from row 0 of entityDataFirstPage.Tables[0].
        /// </summary>
        public void publicInsertEntrtityForSqlServer(
            DataSet entityDataFirstPage,
            string  staicDiagnoseid,
            string  staticInhosID,
            int     staticCurrentInhosMark,
            string officeid,
            string OFFICEBEDID,
            int itag) 
        {
        
            EntityData.His.Common.PatientInfoData patientInfo = null;
            EntityData.His.Inpatient.InHosRecordData inHospatientInof = null;
            EntityData.His.Inpatient.LeaveHosRecordData leavePatient = null;
            EntityData.His.Common.OfficeData officeData = null;
            // inOfficeID stays empty unless the office lookup below finds a row. The itag 0 branch
            // tests for that empty value to choose where the admission office ID comes from.
            string inOfficeID = string.Empty;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {

                #region 取得ofdesemblyName
                // The officeid argument is handed to FindOfficeIDByOfficeName, so here it is
                // treated as an office name. The result is cast to OfficeData; if the DAO returns
                // another DataSet type, the cast throws and the whole transaction rolls back.
                EntityDAO.His.Common.OfficeDAO ofdao = new EntityDAO.His.Common.OfficeDAO(dataAccess);
                officeData = (EntityData.His.Common.OfficeData)ofdao.FindOfficeIDByOfficeName(officeid);
                // inOfficeID is set only when T_OFFICE has at least one row, taking the first
                // row's OFFICEID with surrounding spaces trimmed. With no match it stays
                // string.Empty.
                if (officeData.Tables["T_OFFICE"].Rows.Count > 0)
                {
                    inOfficeID = officeData.Tables[0].Rows[0]["OFFICEID"].ToString().Trim(); 
                }
               
                #endregion

                #region 提取病人的基本信息 写入病案首页
                // All DAOs in this method share dataAccess, so every write below joins the
                // transaction begun above.
                EntityDAO.His.Common.EPathologicalFirstPageDAO efirstPageDAO = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO subAddpagedao = new EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO(dataAccess);
                EntityDAO.His.Common.EPCostDAO cosdao = new EntityDAO.His.Common.EPCostDAO(dataAccess);

                // Three inserts from the same DataSet run in a fixed order: main page, attached
                // page, cost. They share the transaction, so a later failure, for example in the
                // patient-info step, undoes them too.
                efirstPageDAO.insertEntity(entityDataFirstPage);
                subAddpagedao.insertEntity(entityDataFirstPage);
                cosdao.insertEntity(entityDataFirstPage);

                #endregion

                #region 提取病人的基本信息写入基础诊断表
                // The patient-info DAO is created on the same connection so that its lookup sees
                // the inserts made above within this transaction.
                EntityDAO.His.Common.PatientInfoDAO patientInfoDAO = new EntityDAO.His.Common.PatientInfoDAO(dataAccess);

                patientInfo = new EntityData.His.Common.PatientInfoData();

                patientInfo.Clear();
                // Looks up the patient-info row by staicDiagnoseid. Whether a row comes back
                // decides between creating a new row and editing the existing one.
                DataSet queryFromDB = patientInfoDAO.FindPatientInfoByDiagnoseid(staicDiagnoseid);
                DataRow dr;
                // Upsert choice. Zero rows gives a detached new row built from patientInfo's
                // schema, which must be added before saving. Otherwise the first fetched row is
                // edited in place. For example, 0 rows leads to NewRow here and Rows.Add below,
                // while 1 row is modified and the fetched DataSet itself is saved.
                if(queryFromDB.Tables[0].Rows.Count == 0)
                {
                    dr = patientInfo.Tables[0].NewRow();
                }
                else
                {
                    dr = queryFromDB.Tables[0].Rows[0];
                }
                // BeginEdit and EndEdit bracket the column writes so the row's new values are
                // applied together at EndEdit. Each source value is copied unchanged from row 0 of
                // the submitted first-page table.
                dr.BeginEdit();
                dr["DIAGNOSEID"] = staicDiagnoseid;
                dr["EMPLOYMENT"] = entityDataFirstPage.Tables[0].Rows[0]["EMPLOYMENT"];
                dr["HOMEPLACE"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                dr["COUNTYSANJAK"] = entityDataFirstPage.Tables[0].Rows[0]["COUNTYSANJAK"];
                dr["CSD_COUNTY"] = entityDataFirstPage.Tables[0].Rows[0]["CSD_COUNTY"];
                dr["IDENTITYCARD"] = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYCARD"];
                dr["TELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                dr["WORKUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["WORKUNIT"];
                dr["REGISTEREDADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["REGISTEREDADDRESS"];
                dr["POSTALCODE"] = entityDataFirstPage.Tables[0].Rows[0]["POSTALCODE"];
                dr["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                dr["REGISTEREDTELE"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                dr["UNITPOSTCODE"] = entityDataFirstPage.Tables[0].Rows[0]["UNITPOSTCODE"];
                 // ACCESSIONTIME takes the current local time of the machine running this code on
                 // every call. Re-submitting the page therefore overwrites an existing row's
                 // value.
                 dr["ACCESSIONTIME"]=System.DateTime.Now; 
                dr["PATIENTNAME"] = entityDataFirstPage.Tables[0].Rows[0]["PATIENTNAME"];
                dr["SEX"] = entityDataFirstPage.Tables[0].Rows[0]["SEX"];

                // After EndEdit, the edited values become the row's current version, and a fetched
                // row is marked as modified.
                dr.EndEdit();

                // A new row must be added to patientInfo's table before it can be saved. For an
                // existing row, patientInfo is replaced by the fetched DataSet, cast to
                // PatientInfoData, so the edited row itself is what updateEntity receives.
                if(queryFromDB.Tables[0].Rows.Count == 0)
                    patientInfo.Tables[0].Rows.Add(dr);
                else
                    patientInfo = (EntityData.His.Common.PatientInfoData)queryFromDB;
                // The same updateEntity call is used in both cases. It receives either a table
                // holding one added row or the fetched table holding one modified row.
                patientInfoDAO.updateEntity(patientInfo);
                #endregion 

                #region 提取病人的基本信息插入入院登记表或插入出院登记表
                EntityDAO.His.Inpatient.InHosRecordDAO inHosdao;
                // itag 0 is the admission path. It fetches or creates the admission record for
                // staticInhosID and staticCurrentInhosMark.
                if (itag == 0)
                {//插入入院登记表

                    inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                    inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                    inHospatientInof.Clear();

                    // The lookup uses the method arguments, not INHOSID and CURRENTINHOSMARK from
                    // the page, although the row is then filled with the page's values for those
                    // two columns.
                    DataSet    queryFromDBin = inHosdao.FindPatientInfoByInHosIdAndCurrentInhosMark(staticInhosID, staticCurrentInhosMark);
                    DataRow drin;
                    // Same upsert choice as for patient info: no rows gives a new detached row,
                    // otherwise the first fetched row is edited.
                    if(queryFromDBin.Tables[0].Rows.Count == 0)
                    {
                        drin = inHospatientInof.Tables[0].NewRow();
                    }
                    else
                    {
                        drin = queryFromDBin.Tables[0].Rows[0];
                    }
                    drin.BeginEdit();
                    // INHOSID and CURRENTINHOSMARK are overwritten with the page's values, so an
                    // existing row found by the arguments takes the page's keys if they differ.
                    drin["INHOSID"] = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"];
                    drin["CURRENTINHOSMARK"] = entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                    drin["DIAGNOSEID"] = staicDiagnoseid;
                    drin["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                    drin["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                    drin["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                    drin["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                    drin["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                    drin["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                    // Office choice. If the lookup at the start found an office, its trimmed ID
                    // wins; otherwise the page's ENTERHOSOFFICE value is stored. For example, a
                    // found OFFICEID of "  0301 " stores "0301", while no match stores whatever
                    // ENTERHOSOFFICE holds.
                    drin["INHOSOFFICEID"] = inOfficeID == string.Empty ? entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSOFFICE"] : inOfficeID;
                    drin["ENTERHOSDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                    // ENTEROFFICEDATE takes the page's ENTERHOSDATE; there is no separate ward
                    // date. BEDDATE below and TRANSACTDATE later get the current time.
                    drin["ENTEROFFICEDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                    drin["BEDDATE"] = System.DateTime.Now ;
                    // The three money columns are set to 0 on every call. For an existing record,
                    // stored amounts are overwritten with 0, and INHOSSTATE 0 and INHOSTRACK "no"
                    // are written the same way.
                    drin["TOTALCONSUMEMONEY"] = 0;
                    drin["BALANCEMONEY"] = 0;
                    drin["ADVANCEMONEY"] = 0;
                    drin["INHOSTIMES"] = entityDataFirstPage.Tables[0].Rows[0]["INHOSTIMES"];
                    // Fee type mapping. CHARGETYPEID is converted to string and trimmed, and only
                    // an exact 自费 yields "0001"; everything else yields "0004". For example, " 自费
                    // " gives "0001", DBNull becomes "" and gives "0004", and any other label
                    // gives "0004".
                    drin["FEETYPEID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGETYPEID"].ToString().Trim() == "自费" ? "0001" : "0004";
                    drin["INHOSSTATE"] = 0;
                    drin["INHOSTRACK"] = "no";
                    // A DBNull AGE becomes 0 and the unit is forced to 岁. A non-null AGE keeps
                    // both page values. The unit's condition tests AGE, not AGEUNIT, so AGE 5 with
                    // a DBNull AGEUNIT copies DBNull into AGEUNIT.
                    drin["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"] == DBNull.Value ? 0 : entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                    drin["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"] == DBNull.Value ? "岁" : entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                    drin["TRANSACTDATE"] = System.DateTime.Now;
                    // OFFICEBEDID comes from the method argument, not from the page DataSet.
                    drin["OFFICEBEDID"] = OFFICEBEDID; 

                    drin.EndEdit();

                    // Same add-or-replace step as for patient info. A new row is added before
                    // saving; for an existing row, the fetched DataSet is saved.
                    if(queryFromDBin.Tables[0].Rows.Count == 0)
                        inHospatientInof.Tables[0].Rows.Add(drin);
                    else
                        inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)queryFromDBin;
                    // Saves the admission data in the shared transaction; a failure here also
                    // reverts the page inserts and the patient-info upsert.
                    inHosdao.updateEntity(inHospatientInof);

                }
                // This is a separate if, not else. itag values other than 0 and 1 write no
                // registration data, while the first-page inserts and patient-info upsert above
                // still commit.
                if (itag == 1)
                {//插入出院明细登记表

                        // The discharge-record DAO also runs on the shared connection and
                        // transaction.
                        EntityDAO.His.Inpatient.LeaveHosRecordDAO leaveHosdao = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);

                        leavePatient = new EntityData.His.Inpatient.LeaveHosRecordData();
                        leavePatient.Clear();

                        // The lookup uses the method arguments. The returned DataSet may carry a
                        // second table, which the admission step below inspects.
                        DataSet leaverds = leaveHosdao.FindByInHosIDAndCurrentInHosMark(staticInhosID, staticCurrentInhosMark);
                        // The discharge record is updated only when one already exists; this
                        // branch never creates one.
                        if(leaverds.Tables[0].Rows.Count > 0)
                        {//主键都是医院Id和出院次数
                            DataRow drLeave =leavePatient.Tables[0].NewRow();
                            drLeave = leaverds.Tables[0].Rows[0];
                            // The edits are made on the fetched row, which is then imported into
                            // leavePatient. ImportRow keeps both the values and the modified
                            // state, so updateEntity receives a modified copy. ENTERHOSOFFICE here
                            // comes from the page, not from the office lookup.
                            drLeave.BeginEdit();

                            drLeave["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                            drLeave["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                            drLeave["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                            drLeave["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                            drLeave["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                            drLeave["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                            drLeave["ENTERHOSOFFICE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSOFFICE"];
                            // FEETYPE receives the raw CHARGETYPEID value. FEETYPEID receives the
                            // mapped code, using the same 自费 test as the admission branch.
                            drLeave["FEETYPE"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGETYPEID"];
                            drLeave["FEETYPEID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGETYPEID"].ToString().Trim() == "自费" ? "0001" : "0004";
                            drLeave["OFFICEBEDID"] = OFFICEBEDID; 
                            drLeave.EndEdit();
                            // ImportRow adds a copy into leavePatient's first table; the row in
                            // leaverds remains where it was.
                            leavePatient.Tables[0].ImportRow(drLeave);
                            leaveHosdao.updateEntity(leavePatient);
                       }
                       //修改入院登记表中的相同项

                       if (leaverds.Tables.Count >1)
                         {
                               // Tables.Count is checked before Tables[1] is touched, so a result
                               // holding only the discharge table skips this step instead of
                               // throwing. The step runs only when that second table has at least
                               // one row.
                               if (leaverds.Tables[1].Rows.Count > 0)//入院登记
                                    {

                                        #region
                                        // A separate admission DAO is built here on the same
                                        // connection, since the itag 0 variable was never assigned
                                        // on this path.
                                        inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                                        inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                                        inHospatientInof.Clear();

                                        // The admission row is a brand-new row filled from the
                                        // page, not the row found in Tables[1]. That fetched row
                                        // only decides whether this step runs.
                                        DataRow drin =inHospatientInof.Tables[0].NewRow();
                                        drin.BeginEdit();
                                        drin["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                                        drin["INHOSID"] = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"];
                                        drin["CURRENTINHOSMARK"] = entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                                        drin["DIAGNOSEID"] = staicDiagnoseid;
                                        drin["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                                        drin["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                                        drin["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                                        drin["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                                        drin["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                                        drin["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                                  
                                        // This branch writes ENTERHOSOFFICE and FEETYPE, whereas
                                        // the itag 0 branch writes INHOSOFFICEID and no FEETYPE.
                                        // The office-lookup result is not used here.
                                        drin["ENTERHOSOFFICE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSOFFICE"];
                                        drin["ENTERHOSDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                                        drin["ENTEROFFICEDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                                        // BEDDATE is stamped with the current time, and the money
                                        // columns that follow are written as 0, just as in the
                                        // itag 0 branch.
                                        drin["BEDDATE"] = System.DateTime.Now;
                                        drin["TOTALCONSUMEMONEY"] = 0;
                                        drin["BALANCEMONEY"] = 0;
                                        drin["INHOSTIMES"] = entityDataFirstPage.Tables[0].Rows[0]["INHOSTIMES"];
                                        drin["ADVANCEMONEY"] = 0;
                                        // The fee-type code uses the same trimmed 自费 comparison:
                                        // exact match gives "0001", anything else gives "0004".
                                        drin["FEETYPEID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGETYPEID"].ToString().Trim() == "自费" ? "0001" : "0004";
                                        drin["FEETYPE"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGETYPEID"];

                                        drin["INHOSSTATE"] = 0;
                                        drin["INHOSTRACK"] = "no";
                                        drin["OFFICEBEDID"] = OFFICEBEDID;
                                        // The same DBNull-age rule applies: a missing AGE gives 0
                                        // with unit 岁, otherwise both page values are copied.
                                        drin["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"] == DBNull.Value ? 0 : entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                                        drin["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"] == DBNull.Value ? "岁" : entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                                        drin.EndEdit();
                                        // The row is added with Rows.Add, so it reaches
                                        // updateEntity in the Added state, not Modified.
                                        inHospatientInof.Tables[0].Rows.Add(drin);
                                        inHosdao.updateEntity(inHospatientInof);
                                    #endregion

                                }
                           
                        }

                    }

                // Commit is reached only after the page inserts, the patient-info upsert and the
                // chosen registration step have all succeeded.
                singleTrans.Commit();
                #endregion

            }
            catch(Exception e)
            {
                // Rollback undoes every write of this call, including the first-page,
                // attached-page and cost inserts.
                singleTrans.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }


        }
        /// <summary>
        /// Inserts the first page, attached page, cost and optional ZKZB data, then edits existing
        /// patient-info and registration rows from the same page values. A page with two tables
        /// also gets a third-page row, all in one transaction. This variant never creates
        /// patient-info or admission rows: a missing one aborts the whole call.
        /// </summary>
        public void publicInsertEntrtity(
            DataSet entityDataFirstPage,
            DataSet zkziEntity,
            string  staticDiagnoseid,
            int itag)
        {
        
            EntityData.His.Common.PatientInfoData patientInfo = null;
            EntityData.His.Inpatient.InHosRecordData inHospatientInof = null;
            EntityData.His.Inpatient.LeaveHosRecordData leavePatient = null;

            // Both values are read before the connection opens and outside the try. An empty first
            // table throws IndexOutOfRangeException, and the (int) unbox requires CURRENTINHOSMARK
            // to be boxed as Int32 exactly; a DBNull, Int16 or Decimal value throws
            // InvalidCastException. Such errors surface unwrapped, and no transaction starts.
            string staticInhosID = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"].ToString();
            int staticCurrentInhosMark = (int)entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {


                #region 提取病人的基本信息 写入病案首页
                // All DAOs in this method share dataAccess, so the inserts and later edits commit
                // or roll back together.
                EntityDAO.His.Common.EPathologicalFirstPageDAO efirstPageDAO = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO subAddpagedao = new EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO(dataAccess);
                EntityDAO.His.Common.EPCostDAO cosdao = new EntityDAO.His.Common.EPCostDAO(dataAccess);

                // The fixed insert order is main page, attached page, cost. A later failure, such
                // as a missing patient-info row, undoes all three.
                efirstPageDAO.insertEntity(entityDataFirstPage);
                subAddpagedao.insertEntity(entityDataFirstPage);
                cosdao.insertEntity(entityDataFirstPage);

                // ZKZB data is optional. A null DataSet, or one with no tables, skips it;
                // otherwise it is inserted after the cost rows in the same transaction.
                if (zkziEntity != null && zkziEntity.Tables.Count > 0)
                {
                    EntityDAO.His.Common.EZkzbinfoDAO eZkzbInfoDAO = new EntityDAO.His.Common.EZkzbinfoDAO(dataAccess);
                    eZkzbInfoDAO.insertEntity(zkziEntity);
                }
                #endregion 

                #region 提取病人的基本信息写入病案首页诊断表
                // The patient-info DAO is created on the shared connection so its lookup runs
                // inside this transaction.
                EntityDAO.His.Common.PatientInfoDAO patientInfoDAO = new EntityDAO.His.Common.PatientInfoDAO(dataAccess);


                patientInfo = new EntityData.His.Common.PatientInfoData();
                patientInfo.Clear();

                // The empty PatientInfoData created just above is replaced by the DAO's result
                // through a cast. The DAO must therefore return a PatientInfoData, or the cast
                // throws and everything rolls back.
                patientInfo =(EntityData.His.Common.PatientInfoData) patientInfoDAO.FindPatientInfoByDiagnoseid(staticDiagnoseid);
                // A missing patient-info row counts as an error. The throw is caught below, the
                // inserts roll back, and the caller gets a LogonException whose message is this
                // text.
                if (patientInfo.Tables[0].Rows.Count < 1) 
                { 
                    throw new Exception("在病人信息表中没有找到病人的信息");
                }
                // Only row 0 is edited. Compared with the SqlServer variant, this list adds AGE,
                // AGEUNIT, BIRTHDAY, IDENTITYNAME, UNITTELEPHONE, NATIONALITY, NATION and
                // MARRIAGESTATUS, and leaves out ACCESSIONTIME and REGISTEREDTELE.
                patientInfo.Tables[0].Rows[0].BeginEdit();
                patientInfo.Tables[0].Rows[0]["PATIENTNAME"] = entityDataFirstPage.Tables[0].Rows[0]["PATIENTNAME"];
                patientInfo.Tables[0].Rows[0]["SEX"] = entityDataFirstPage.Tables[0].Rows[0]["SEX"];
                patientInfo.Tables[0].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                patientInfo.Tables[0].Rows[0]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                patientInfo.Tables[0].Rows[0]["BIRTHDAY"] = entityDataFirstPage.Tables[0].Rows[0]["BIRTHDAY"];
                patientInfo.Tables[0].Rows[0]["DIAGNOSEID"] = staticDiagnoseid;
                patientInfo.Tables[0].Rows[0]["EMPLOYMENT"] = entityDataFirstPage.Tables[0].Rows[0]["EMPLOYMENT"];
                patientInfo.Tables[0].Rows[0]["HOMEPLACE"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                patientInfo.Tables[0].Rows[0]["COUNTYSANJAK"] = entityDataFirstPage.Tables[0].Rows[0]["COUNTYSANJAK"];
                patientInfo.Tables[0].Rows[0]["CSD_COUNTY"] = entityDataFirstPage.Tables[0].Rows[0]["CSD_COUNTY"];
                patientInfo.Tables[0].Rows[0]["IDENTITYCARD"] = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYCARD"];
                patientInfo.Tables[0].Rows[0]["IDENTITYNAME"] = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYNAME"];
                patientInfo.Tables[0].Rows[0]["TELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                patientInfo.Tables[0].Rows[0]["WORKUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["WORKUNIT"];
                patientInfo.Tables[0].Rows[0]["REGISTEREDADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["REGISTEREDADDRESS"];
                patientInfo.Tables[0].Rows[0]["POSTALCODE"] = entityDataFirstPage.Tables[0].Rows[0]["POSTALCODE"];
                patientInfo.Tables[0].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                patientInfo.Tables[0].Rows[0]["UNITPOSTCODE"] = entityDataFirstPage.Tables[0].Rows[0]["UNITPOSTCODE"];
                patientInfo.Tables[0].Rows[0]["UNITTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["UNITTELEPHONE"];
                patientInfo.Tables[0].Rows[0]["NATIONALITY"] = entityDataFirstPage.Tables[0].Rows[0]["NATIONALITY"];
                patientInfo.Tables[0].Rows[0]["NATION"] = entityDataFirstPage.Tables[0].Rows[0]["NATION"];
                patientInfo.Tables[0].Rows[0]["MARRIAGESTATUS"] = entityDataFirstPage.Tables[0].Rows[0]["MARRIAGESTATUS"];



                patientInfo.Tables[0].Rows[0].EndEdit();
                // Saves the fetched DataSet with its one modified row inside the transaction.
                patientInfoDAO.updateEntity(patientInfo);
                #endregion 

                #region 提取病人的基本信息插入入院登记表或插入出院登记表
                // itag 0 edits the existing admission row found by the INHOSID and
                // CURRENTINHOSMARK read from the page.
                if (itag == 0)
                {
                    // The admission DAO shares the transaction, so its update commits only with
                    // the inserts above.
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                    inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                    inHospatientInof.Clear();

                    // The empty InHosRecordData created above is replaced by the cast DAO result,
                    // which must therefore be an InHosRecordData.
                    inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)inHosdao.FindPatientInfoByInHosIdAndCurrentInhosMark(staticInhosID, staticCurrentInhosMark);

                    // A missing admission row aborts the call in the same way as a missing
                    // patient-info row.
                    if (inHospatientInof.Tables[0].Rows.Count < 1)
                    { throw new Exception("在入院记录中没有找到病人的信息"); }
                    inHospatientInof.Tables[0].Rows[0].BeginEdit();
                    inHospatientInof.Tables[0].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                    inHospatientInof.Tables[0].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                    // RELATIONTELEPHONE takes the page's TELEPHONE column here. The healthy-person
                    // insert copies the page's RELATIONTELEPHONE instead, so the two paths fill
                    // this field from different page columns.
                    inHospatientInof.Tables[0].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                    inHospatientInof.Tables[0].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                    // CLINICDOCTORID is written here, while the SqlServer variant and the
                    // healthy-person variant write CHARGEDOCTORID.
                    inHospatientInof.Tables[0].Rows[0]["CLINICDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTORID"];
                    inHospatientInof.Tables[0].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                    inHospatientInof.Tables[0].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                    inHospatientInof.Tables[0].Rows[0]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                    inHospatientInof.Tables[0].Rows[0].EndEdit();
                    // Saves the modified admission row inside the shared transaction.
                    inHosdao.updateEntity(inHospatientInof);
                }
                // A separate if, so itag values other than 0 and 1 skip registration edits but
                // still commit the inserts and patient-info edit.
                if (itag == 1)
                {
                    #region
                    // Both registration DAOs are created up front because the lookup result
                    // decides which of them saves.
                    EntityDAO.His.Inpatient.LeaveHosRecordDAO leaveHosdao = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                    DataSet leaverds = leaveHosdao.FindByInHosIDAndCurrentInHosMark(staticInhosID, staticCurrentInhosMark);
                    // The name of the first table in the result tells which kind of record came
                    // back. H_LEAVEHOS_RECORD with rows means every row is edited; H_INHOS_RECORD
                    // with rows means only its first row is edited. Any other name, or no rows,
                    // means nothing is written and no error is raised.
                    string strTableName = leaverds.Tables[0].TableName;
                    if (leaverds.Tables[strTableName].Rows.Count > 0 && strTableName == "H_LEAVEHOS_RECORD")
                    {
                        leavePatient = new EntityData.His.Inpatient.LeaveHosRecordData();
                        leavePatient.Clear();
                        // The whole fetched DataSet is cast to LeaveHosRecordData, so the DAO
                        // result must be of that type for this branch to work.
                        leavePatient =(EntityData.His.Inpatient.LeaveHosRecordData) leaverds;
                        // The loop applies the same page values to every discharge row for this
                        // key. For example, with 2 rows, both get the same CASEID, LINKMAN,
                        // ADDRESS, contact, doctor and age values.
                        for (int i = 0; i < leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows.Count; i++)
                        {
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i].BeginEdit();
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                            // As in the admission branch, RELATIONTELEPHONE is filled from the
                            // page's TELEPHONE column.
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["CLINICDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTORID"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i].EndEdit();
                        }
                        // One updateEntity call saves all the edited discharge rows together.
                        leaveHosdao.updateEntity(leavePatient);
                    }
                    else if (leaverds.Tables[strTableName].Rows.Count > 0 && strTableName == "H_INHOS_RECORD")
                    {
                        inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                        inHospatientInof.Clear();
                        // The fetched DataSet is cast to InHosRecordData here because its first
                        // table is the admission table, not the discharge table.
                        inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)leaverds;
                        // Only row 0 of H_INHOS_RECORD is edited, unlike the discharge branch,
                        // which loops over every row.
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].BeginEdit();
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CLINICDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTORID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].EndEdit();
                        // The save goes through the admission DAO, since the rows belong to the
                        // admission table.
                        inHosdao.updateEntity(inHospatientInof);
                    }
                    #endregion
                }
                // The third page is optional and is written only when the page DataSet has a
                // second table. The first row of a copy of that table is added by position to a
                // new EPathologicalFirstPageThirdData table, so column order must match its
                // schema; an empty Tables[1] throws and rolls back everything.
                if (entityDataFirstPage.Tables.Count > 1)
                {      
                    // 插入第3页的首页表

                    EntityDAO.His.Common.EPathologicalFirstPageThirdDAO firstPageThirdDAO = new EntityDAO.His.Common.EPathologicalFirstPageThirdDAO(dataAccess);
                    // Copy clones schema and rows, so the row added below comes from a table
                    // detached from entityDataFirstPage.
                    DataTable newtable = entityDataFirstPage.Tables[1].Copy();
                    DataSet thirdPage = new EntityData.His.Common.EPathologicalFirstPageThirdData();

                    // Rows.Add with an object array assigns values by column position. Fewer
                    // values than columns leave the rest at their defaults; more values throw
                    // ArgumentException.
                    thirdPage.Tables[0].Rows.Add(newtable.Rows[0].ItemArray);

                    // AcceptChanges turns the added row from Added into Unchanged before thirdPage
                    // is passed to insertEntity.
                    thirdPage.AcceptChanges();

                    firstPageThirdDAO.insertEntity(thirdPage);
                

                }
                // A single commit covers the inserts, optional ZKZB data, edits and optional third
                // page.
                singleTrans.Commit();
                #endregion

            }
            catch(Exception e)
            {
                singleTrans.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }


        }
         /// <summary>
        /// 查找该住院病人是否已生成健康人病案首页
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public bool CheckHealthysFirstPage(string inhosid ,int InhosMark)
        {
            // Connection for a single lookup; no transaction is started.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Returns true when the first result table has any rows, false when it has none;
                // for example, 1 row gives true and 0 rows give false. A null result or one
                // without tables throws, and the error is wrapped as LogonException.
                DataSet dt = dao.CheckHealthysFirstPage(inhosid,InhosMark);
                if (dt.Tables[0].Rows.Count > 0)
                {
                    //生成过
                    return true;
                }
                else
                {
                    //没生成过
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }


        /// <summary>
        /// Inserts a healthy-person first page together with attached-page and cost rows, then
        /// edits existing patient-info and registration rows, in one transaction. It writes no ZKZB
        /// or third-page data, adds an insertHealthyEntity call, and for itag 0 fetches the
        /// admission record by INHOSID alone.
        /// </summary>
        public void publicInsertEntrtity_Heathy(
            DataSet entityDataFirstPage,
            string staticDiagnoseid,
            int itag)
        {

            EntityData.His.Common.PatientInfoData patientInfo = null;
            EntityData.His.Inpatient.InHosRecordData inHospatientInof = null;
            EntityData.His.Inpatient.LeaveHosRecordData leavePatient = null;

            // Read before Open and outside the try, with the same Int32 unboxing requirement on
            // CURRENTINHOSMARK as in publicInsertEntrtity; failures here are not wrapped.
            string staticInhosID = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"].ToString();
            int staticCurrentInhosMark = (int)entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {


                #region 提取病人的基本信息 写入病案首页
                EntityDAO.His.Common.EPathologicalFirstPageDAO efirstPageDAO = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);

                
                // The main page insert comes first. The attached page, healthy-person data and
                // cost rows follow in that order, all in the same transaction.
                efirstPageDAO.insertEntity(entityDataFirstPage);
                

                EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO subAddpagedao = new EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO(dataAccess);
                 
                EntityDAO.His.Common.EPCostDAO cosdao = new EntityDAO.His.Common.EPCostDAO(dataAccess);

                subAddpagedao.insertEntity(entityDataFirstPage);
                // insertHealthyEntity receives the same full DataSet as the other inserts.
                efirstPageDAO.insertHealthyEntity(entityDataFirstPage);
                cosdao.insertEntity(entityDataFirstPage);
                #endregion 

                #region 提取病人的基本信息写入病案首页诊断表
                EntityDAO.His.Common.PatientInfoDAO patientInfoDAO = new EntityDAO.His.Common.PatientInfoDAO(dataAccess);


                patientInfo = new EntityData.His.Common.PatientInfoData();
                patientInfo.Clear();

                // The cast and the empty check require an existing patient-info row. A missing row
                // aborts and rolls back the inserts above.
                patientInfo = (EntityData.His.Common.PatientInfoData)patientInfoDAO.FindPatientInfoByDiagnoseid(staticDiagnoseid);
                if (patientInfo.Tables[0].Rows.Count < 1)
                {
                    throw new Exception("在病人信息表中没有找到病人的信息");
                }

                patientInfo.Tables[0].Rows[0].BeginEdit();
                patientInfo.Tables[0].Rows[0]["PATIENTNAME"] = entityDataFirstPage.Tables[0].Rows[0]["PATIENTNAME"];
                patientInfo.Tables[0].Rows[0]["SEX"] = entityDataFirstPage.Tables[0].Rows[0]["SEX"];
                patientInfo.Tables[0].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                // AGEUNIT, IDENTITYNAME and UNITTELEPHONE are not in this list, so those
                // patient-info columns keep their stored values here.
                patientInfo.Tables[0].Rows[0]["BIRTHDAY"] = entityDataFirstPage.Tables[0].Rows[0]["BIRTHDAY"];
                patientInfo.Tables[0].Rows[0]["DIAGNOSEID"] = staticDiagnoseid;
                patientInfo.Tables[0].Rows[0]["EMPLOYMENT"] = entityDataFirstPage.Tables[0].Rows[0]["EMPLOYMENT"];
                patientInfo.Tables[0].Rows[0]["HOMEPLACE"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                patientInfo.Tables[0].Rows[0]["COUNTYSANJAK"] = entityDataFirstPage.Tables[0].Rows[0]["COUNTYSANJAK"];
                patientInfo.Tables[0].Rows[0]["CSD_COUNTY"] = entityDataFirstPage.Tables[0].Rows[0]["CSD_COUNTY"];
                patientInfo.Tables[0].Rows[0]["IDENTITYCARD"] = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYCARD"];
                patientInfo.Tables[0].Rows[0]["TELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                patientInfo.Tables[0].Rows[0]["WORKUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["WORKUNIT"];
                patientInfo.Tables[0].Rows[0]["REGISTEREDADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["REGISTEREDADDRESS"];
                patientInfo.Tables[0].Rows[0]["POSTALCODE"] = entityDataFirstPage.Tables[0].Rows[0]["POSTALCODE"];
                patientInfo.Tables[0].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                patientInfo.Tables[0].Rows[0]["UNITPOSTCODE"] = entityDataFirstPage.Tables[0].Rows[0]["UNITPOSTCODE"];
                patientInfo.Tables[0].Rows[0]["NATIONALITY"] = entityDataFirstPage.Tables[0].Rows[0]["NATIONALITY"];
                patientInfo.Tables[0].Rows[0]["NATION"] = entityDataFirstPage.Tables[0].Rows[0]["NATION"];
                patientInfo.Tables[0].Rows[0]["MARRIAGESTATUS"] = entityDataFirstPage.Tables[0].Rows[0]["MARRIAGESTATUS"];

                patientInfo.Tables[0].Rows[0].EndEdit();
                // Saves the patient-info row inside the transaction, after all the page inserts.
                patientInfoDAO.updateEntity(patientInfo);
                #endregion 

                #region 提取病人的基本信息插入入院登记表或插入出院登记表
                // itag 0 edits the admission record; any other value skips this block.
                if (itag == 0)
                {
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                    inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                    inHospatientInof.Clear();

                    // GetInHosPatientInfo takes only staticInhosID. staticCurrentInhosMark plays
                    // no part in this lookup, and only the first returned row is edited even if
                    // several come back.
                    inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)inHosdao.GetInHosPatientInfo(staticInhosID);

                    if (inHospatientInof.Tables[0].Rows.Count < 1)
                    { throw new Exception("在入院记录中没有找到病人的信息"); }

                    inHospatientInof.Tables[0].Rows[0].BeginEdit();
                    inHospatientInof.Tables[0].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                    inHospatientInof.Tables[0].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                    // RELATIONTELEPHONE and CHARGEDOCTORID are copied from page columns of the
                    // same names, unlike publicInsertEntrtity, which uses TELEPHONE and
                    // CLINICDOCTORID.
                    inHospatientInof.Tables[0].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                    inHospatientInof.Tables[0].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                    inHospatientInof.Tables[0].Rows[0]["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                    inHospatientInof.Tables[0].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                    inHospatientInof.Tables[0].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                    inHospatientInof.Tables[0].Rows[0]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                    inHospatientInof.Tables[0].Rows[0].EndEdit();

                    // The update runs only after the row-count check above has passed.
                    inHosdao.updateEntity(inHospatientInof);
                }
                if (itag == 1)
                {
                    #region
                    // Both DAOs are created because the first table's name decides which one
                    // saves.
                    EntityDAO.His.Inpatient.LeaveHosRecordDAO leaveHosdao = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                    DataSet leaverds = leaveHosdao.FindByInHosIDAndCurrentInHosMark(staticInhosID, staticCurrentInhosMark);
                    string strTableName = leaverds.Tables[0].TableName;
                    // Uses the same table-name dispatch as publicInsertEntrtity. Only CASEID,
                    // LINKMAN, ADDRESS, RELATIONTELEPHONE, RELATION and CHARGEDOCTORID are copied,
                    // with no age fields.
                    if (leaverds.Tables[strTableName].Rows.Count > 0 && strTableName == "H_LEAVEHOS_RECORD")
                    {
                        leavePatient = new EntityData.His.Inpatient.LeaveHosRecordData();
                        leavePatient.Clear();
                        leavePatient = (EntityData.His.Inpatient.LeaveHosRecordData)leaverds;
                        for (int i = 0; i < leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows.Count; i++)
                        {
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i].BeginEdit();
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i].EndEdit();
                        }
                        // All edited discharge rows are saved in one call.
                        leaveHosdao.updateEntity(leavePatient);
                    }
                    else if (leaverds.Tables[strTableName].Rows.Count > 0 && strTableName == "H_INHOS_RECORD")
                    {
                        inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                        inHospatientInof.Clear();
                        // Cast of the whole result to InHosRecordData when the first table is
                        // H_INHOS_RECORD.
                        inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)leaverds;
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].BeginEdit();
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].EndEdit();
                        // Only row 0 of the admission table was edited before this save.
                        inHosdao.updateEntity(inHospatientInof);
                    }
                    #endregion
                }
                // One commit covers the inserts, the patient-info edit and the registration edit.
                singleTrans.Commit();
                #endregion

            }
            catch (Exception e)
            {
                singleTrans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }


        }

        public void deleteHealthyEntity(DataSet entityData)
        {
            //实例化并告诉manager对话
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Opens the connection for a four-step delete that runs under one transaction.
            dataAccess.Open();
            //开始处理和数据库之间的事务
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO thisdao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);

                EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO attachedpagedao = new EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO(dataAccess);

                EntityDAO.His.Common.EPCostDAO pcostdao = new EntityDAO.His.Common.EPCostDAO(dataAccess);

                // The deletion order is main page, attached page, cost, then healthy-person data,
                // each given the same entityData. A failure at any step rolls back the earlier
                // ones.
                thisdao.deleteEntity(entityData);
                attachedpagedao.deleteEntity(entityData);
                pcostdao.deleteEntity(entityData);
                // The healthy-person delete is last, so it runs only after the three shared-table
                // deletes have succeeded.
                thisdao.deleteHealthyEntity(entityData);

                // Commit makes all four deletions permanent together.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 从界面中出来，通用的数据入口处理函数。处理病案首页的BA表，PA表，PC表共三个表的本条数据入库操作。
        /// </summary>
        /// <param name="entityDataFirstPage"></param>
        /// <param name="zkzbEntity"></param>
        /// <param name="diagnoseid"></param>
        /// <param name="tag">tag用于入院登记表和出院登记表区别，入院为0出院为1</param>
        /// <param name="OperatorWorkkind"></param>
        /// <param name="bStartUsingERP"></param>
        public void publicUpdateEntrtity(DataSet entityDataFirstPage,
            DataSet zkzbEntity,
            string diagnoseid, int tag,
            string OperatorWorkkind,
            bool bStartUsingERP)
        {
        
            // Update counterpart of publicInsertEntrtity. Page rows are updated, attached-page and
            // cost rows go through updateEntity1, and ZKZB data is updated when given.
            // Patient-info and registration rows are edited only when found; a missing row is
            // skipped silently instead of aborting the call.
            EntityData.His.Common.PatientInfoData patientInfo       = null;
            EntityData.His.Inpatient.InHosRecordData inHospatientInof   = null;
            EntityData.His.Inpatient.LeaveHosRecordData leavePatient    = null;
            // Both keys are read before Open and outside the try. An empty first table or a
            // CURRENTINHOSMARK not boxed as Int32 throws an unwrapped exception before any
            // transaction exists.
            string strInhosID       = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"].ToString();
            int intCurrentInhosMark = (int)entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans       = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {
                #region 修改病案首页数据
                EntityDAO.His.Common.EPathologicalFirstPageDAO efirstPageDAO                = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO subAddpagedao    = new EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO(dataAccess);
                EntityDAO.His.Common.EPCostDAO cosdao                                       = new EntityDAO.His.Common.EPCostDAO(dataAccess);
                // The main page uses updateEntity, while the attached-page and cost DAOs use
                // updateEntity1. All three get the full DataSet and run in the same transaction.
                efirstPageDAO.updateEntity              (entityDataFirstPage);
                subAddpagedao.updateEntity1              (entityDataFirstPage);
                cosdao.updateEntity1                     (entityDataFirstPage);
                #endregion 

                #region 手工入院登记时，自报病种信息，一并入库
                // ZKZB data is updated only when a DataSet with at least one table is supplied;
                // null or a table-less DataSet skips it.
                if (zkzbEntity != null && zkzbEntity.Tables.Count > 0)
                {
                    EntityDAO.His.Common.EZkzbinfoDAO eZkzbInfoDAO=new EntityDAO.His.Common.EZkzbinfoDAO(dataAccess);
                    eZkzbInfoDAO.updateEntity(zkzbEntity);                    
                }
                #endregion

                #region 修改病人信息表
                EntityDAO.His.Common.PatientInfoDAO patientInfoDAO  = new EntityDAO.His.Common.PatientInfoDAO(dataAccess);
                patientInfo                                         = new EntityData.His.Common.PatientInfoData();
                patientInfo.Clear();
                // The lookup result replaces the empty PatientInfoData created above, so the DAO
                // must return that type.
                patientInfo = (EntityData.His.Common.PatientInfoData)patientInfoDAO.FindPatientInfoByDiagnoseid(diagnoseid);
                // No matching patient-info row means the block is skipped and the rest of the
                // update still commits; the insert methods throw instead.
                if (patientInfo.Tables[0].Rows.Count > 0)
                {//修改病人信息
                    patientInfo.Tables[0].Rows[0].BeginEdit();
                    patientInfo.Tables[0].Rows[0]["PATIENTNAME"]            = entityDataFirstPage.Tables[0].Rows[0]["PATIENTNAME"];
                    patientInfo.Tables[0].Rows[0]["SEX"]                    = entityDataFirstPage.Tables[0].Rows[0]["SEX"];
                    // Besides AGE, this list writes AGEUNIT, IDENTITYNAME and UNITTELEPHONE,
                    // matching publicInsertEntrtity's field set.
                    patientInfo.Tables[0].Rows[0]["AGE"]                    = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                    patientInfo.Tables[0].Rows[0]["AGEUNIT"]                = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                    patientInfo.Tables[0].Rows[0]["BIRTHDAY"]               = entityDataFirstPage.Tables[0].Rows[0]["BIRTHDAY"];
                    patientInfo.Tables[0].Rows[0]["DIAGNOSEID"]             = diagnoseid;
                    patientInfo.Tables[0].Rows[0]["EMPLOYMENT"]             = entityDataFirstPage.Tables[0].Rows[0]["EMPLOYMENT"];
                    patientInfo.Tables[0].Rows[0]["HOMEPLACE"]              = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                    patientInfo.Tables[0].Rows[0]["COUNTYSANJAK"]           = entityDataFirstPage.Tables[0].Rows[0]["COUNTYSANJAK"];
                    patientInfo.Tables[0].Rows[0]["CSD_COUNTY"]             = entityDataFirstPage.Tables[0].Rows[0]["CSD_COUNTY"];
                    patientInfo.Tables[0].Rows[0]["IDENTITYCARD"]           = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYCARD"];
                    patientInfo.Tables[0].Rows[0]["IDENTITYNAME"]           = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYNAME"];
                    patientInfo.Tables[0].Rows[0]["TELEPHONE"]              = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                    patientInfo.Tables[0].Rows[0]["WORKUNIT"]               = entityDataFirstPage.Tables[0].Rows[0]["WORKUNIT"];
                    patientInfo.Tables[0].Rows[0]["REGISTEREDADDRESS"]      = entityDataFirstPage.Tables[0].Rows[0]["REGISTEREDADDRESS"];
                    patientInfo.Tables[0].Rows[0]["POSTALCODE"]             = entityDataFirstPage.Tables[0].Rows[0]["POSTALCODE"];
                    patientInfo.Tables[0].Rows[0]["ADDRESS"]                = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                    patientInfo.Tables[0].Rows[0]["UNITPOSTCODE"]           = entityDataFirstPage.Tables[0].Rows[0]["UNITPOSTCODE"];
                    patientInfo.Tables[0].Rows[0]["UNITTELEPHONE"]          = entityDataFirstPage.Tables[0].Rows[0]["UNITTELEPHONE"];
                    patientInfo.Tables[0].Rows[0]["NATIONALITY"]            = entityDataFirstPage.Tables[0].Rows[0]["NATIONALITY"];
                    patientInfo.Tables[0].Rows[0]["NATION"]                 = entityDataFirstPage.Tables[0].Rows[0]["NATION"];
                    patientInfo.Tables[0].Rows[0]["MARRIAGESTATUS"]         = entityDataFirstPage.Tables[0].Rows[0]["MARRIAGESTATUS"];
                    patientInfo.Tables[0].Rows[0].EndEdit();
                    patientInfoDAO.updateEntity(patientInfo);
                }
                #endregion 

                #region 修改入院登记表和出院登记表
                // tag 0 edits the admission record found by INHOSID and CURRENTINHOSMARK from the
                // page; if none is found, nothing is written.
                if (tag == 0)
                {//修改入院登记
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);
                    inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                    inHospatientInof.Clear();
                    inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)inHosdao.FindPatientInfoByInHosIdAndCurrentInhosMark(strInhosID, intCurrentInhosMark);
                    // The edit and save run only when at least one admission row exists; row 0 is
                    // the one changed.
                    if (inHospatientInof.Tables[0].Rows.Count > 0)
                    { 
                        inHospatientInof.Tables[0].Rows[0].BeginEdit();
                        inHospatientInof.Tables[0].Rows[0]["CASEID"]            = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                        inHospatientInof.Tables[0].Rows[0]["LINKMAN"]           = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                        inHospatientInof.Tables[0].Rows[0]["ADDRESS"]           = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                        // RELATIONTELEPHONE and CLINICDOCTORID take the page's TELEPHONE and
                        // CLINICDOCTORID columns, the same choice as publicInsertEntrtity.
                        inHospatientInof.Tables[0].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                        inHospatientInof.Tables[0].Rows[0]["RELATION"]          = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                        inHospatientInof.Tables[0].Rows[0]["CLINICDOCTORID"]    = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTORID"];
                        inHospatientInof.Tables[0].Rows[0]["AGE"]               = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                        inHospatientInof.Tables[0].Rows[0]["AGEUNIT"]           = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                        inHospatientInof.Tables[0].Rows[0].EndEdit();
                        inHosdao.updateEntity(inHospatientInof);
                    }
                }
                // A separate if from tag 0, so only 0 and 1 trigger registration edits.
                if (tag == 1)
                {//修改出院登记
                    EntityDAO.His.Inpatient.LeaveHosRecordDAO leaveHosdao=new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao=new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);
                    // The first table's name in this result selects which registration table is
                    // edited below.
                    DataSet leaverds                = leaveHosdao.FindByInHosIDAndCurrentInHosMark(strInhosID, intCurrentInhosMark);
                    string strTableName             = leaverds.Tables[0].TableName;
                    // With H_LEAVEHOS_RECORD rows, every discharge row is edited; with
                    // H_INHOS_RECORD rows, only row 0 of the admission table. Any other result
                    // writes nothing.
                    if (leaverds.Tables[strTableName].Rows.Count > 0 &&
                        strTableName == "H_LEAVEHOS_RECORD")
                    {
                        leavePatient                                                = new EntityData.His.Inpatient.LeaveHosRecordData();
                        leavePatient.Clear();
                        leavePatient                                                = (EntityData.His.Inpatient.LeaveHosRecordData)leaverds;
                        // The same page values go into each discharge row. For example, with 3
                        // rows, all three get the same CASEID and contact fields.
                        for (int i = 0; i < leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows.Count; i++)
                        {
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i].BeginEdit();
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["CASEID"]              = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["LINKMAN"]             = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["ADDRESS"]             = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["RELATIONTELEPHONE"]   = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["RELATION"]            = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["CLINICDOCTORID"]      = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTORID"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["AGE"]                 = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i]["AGEUNIT"]             = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                            leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[i].EndEdit();
                        }
                        leaveHosdao.updateEntity(leavePatient);
                    }
                    else if (leaverds.Tables[strTableName].Rows.Count > 0 &&
                             strTableName.Equals("H_INHOS_RECORD"))
                    {
                        inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                        inHospatientInof.Clear();
                        // Cast of the whole result DataSet to InHosRecordData; the DAO must return
                        // that type for this branch.
                        inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)leaverds;
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].BeginEdit();
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CASEID"]             = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["LINKMAN"]            = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["ADDRESS"]            = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATIONTELEPHONE"]  = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATION"]           = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CLINICDOCTORID"]     = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTORID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["AGE"]                = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["AGEUNIT"]            = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].EndEdit();
                        inHosdao.updateEntity(inHospatientInof);
                    }
                }
                #endregion

                // One commit covers the page, attached-page, cost, ZKZB, patient-info and
                // registration updates.
                singleTrans.Commit();
            }
            #region catch
            catch(Exception e)
            {
                singleTrans.Rollback();
                throw new LogonException(e.Message,e);
            }
            #endregion
            finally
            {
                dataAccess.Close();
            }
        }// end publicUpdateEntrtity

        /// <summary>
        /// 修改健康人入库方法 ////+医生信息
        /// </summary>
        /// <param name="entityDataFirstPage"></param>
        /// <param name="diagnoseid"></param>
        /// <param name="tag"></param>
        /// <param name="OperatorWorkkind"></param>
        /// <param name="bStartUsingERP"></param> 
        public void publicUpdateEntrtity_Healthy(
            DataSet entityDataFirstPage,
            string diagnoseid,
            int tag,
            string OperatorWorkkind,
            bool bStartUsingERP)
        {

            // Update counterpart of publicInsertEntrtity_Heathy. It also updates the
            // healthy-person data and, when patient info exists, the main doctor; missing
            // patient-info or registration rows are skipped rather than treated as errors.
            EntityData.His.Common.PatientInfoData patientInfo = null;
            EntityData.His.Inpatient.InHosRecordData inHospatientInof = null;
            EntityData.His.Inpatient.LeaveHosRecordData leavePatient = null;

            // Read before Open and outside the try, so a missing row or a non-Int32
            // CURRENTINHOSMARK throws unwrapped.
            string strInhosID = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"].ToString();
            int intCurrentInhosMark = (int)entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction singleTrans = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {
                #region 修改病案首页数据

                EntityDAO.His.Common.EPathologicalFirstPageDAO efirstPageDAO = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);

                EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO subAddpagedao = new EntityDAO.His.Common.EPathologicalFirstPageAttachedPageDAO(dataAccess);
                EntityDAO.His.Common.EPCostDAO cosdao = new EntityDAO.His.Common.EPCostDAO(dataAccess);

 
                // The order is main page update, attached page via updateEntity1, healthy-person
                // update, then cost via updateEntity1, all in one transaction.
                efirstPageDAO.updateEntity(entityDataFirstPage);
                subAddpagedao.updateEntity1(entityDataFirstPage);
                efirstPageDAO.updateHealthyEntity(entityDataFirstPage);
                cosdao.updateEntity1(entityDataFirstPage);
                #endregion 

                #region 修改病人信息表
                EntityDAO.His.Common.PatientInfoDAO patientInfoDAO = new EntityDAO.His.Common.PatientInfoDAO(dataAccess);

                patientInfo = new EntityData.His.Common.PatientInfoData();

                patientInfo.Clear();

                patientInfo = (EntityData.His.Common.PatientInfoData)patientInfoDAO.FindPatientInfoByDiagnoseid(diagnoseid);
                // Patient-info edits, and the main-doctor update inside them, run only when a row
                // was found.
                if(patientInfo.Tables[0].Rows.Count > 0)
                {

                    patientInfo.Tables[0].Rows[0].BeginEdit();

                    patientInfo.Tables[0].Rows[0]["PATIENTNAME"] = entityDataFirstPage.Tables[0].Rows[0]["PATIENTNAME"];
                    patientInfo.Tables[0].Rows[0]["SEX"] = entityDataFirstPage.Tables[0].Rows[0]["SEX"];
                    patientInfo.Tables[0].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                    // AGEUNIT, IDENTITYNAME and UNITTELEPHONE are not written here, the same
                    // reduced field set as the healthy-person insert.
                    patientInfo.Tables[0].Rows[0]["BIRTHDAY"] = entityDataFirstPage.Tables[0].Rows[0]["BIRTHDAY"];
                    patientInfo.Tables[0].Rows[0]["DIAGNOSEID"] = diagnoseid;
                    patientInfo.Tables[0].Rows[0]["EMPLOYMENT"] = entityDataFirstPage.Tables[0].Rows[0]["EMPLOYMENT"];
                    patientInfo.Tables[0].Rows[0]["HOMEPLACE"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                    patientInfo.Tables[0].Rows[0]["COUNTYSANJAK"] = entityDataFirstPage.Tables[0].Rows[0]["COUNTYSANJAK"];
                    patientInfo.Tables[0].Rows[0]["CSD_COUNTY"] = entityDataFirstPage.Tables[0].Rows[0]["CSD_COUNTY"];
                    patientInfo.Tables[0].Rows[0]["IDENTITYCARD"] = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYCARD"];
                    patientInfo.Tables[0].Rows[0]["TELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                    patientInfo.Tables[0].Rows[0]["WORKUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["WORKUNIT"];
                    patientInfo.Tables[0].Rows[0]["REGISTEREDADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["REGISTEREDADDRESS"];
                    patientInfo.Tables[0].Rows[0]["POSTALCODE"] = entityDataFirstPage.Tables[0].Rows[0]["POSTALCODE"];
                    patientInfo.Tables[0].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                    patientInfo.Tables[0].Rows[0]["UNITPOSTCODE"] = entityDataFirstPage.Tables[0].Rows[0]["UNITPOSTCODE"];
                    patientInfo.Tables[0].Rows[0]["NATIONALITY"] = entityDataFirstPage.Tables[0].Rows[0]["NATIONALITY"];
                    patientInfo.Tables[0].Rows[0]["NATION"] = entityDataFirstPage.Tables[0].Rows[0]["NATION"];
                    patientInfo.Tables[0].Rows[0]["MARRIAGESTATUS"] = entityDataFirstPage.Tables[0].Rows[0]["MARRIAGESTATUS"];
                    patientInfo.Tables[0].Rows[0].EndEdit();

                    patientInfoDAO.updateEntity(patientInfo);
                    // CHARGEDOCTORID is converted to string, so DBNull becomes "". It is passed
                    // with strInhosID to UpdateMainDoctor. Because the call sits inside the
                    // patient-info branch, no doctor update happens when the patient-info row is
                    // missing.
                    string doctorNO = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"].ToString();
                    patientInfoDAO.UpdateMainDoctor(strInhosID, doctorNO);
                }
                #endregion 

                #region 修改入院登记表和出院登记表
                // tag 0 edits the admission record found by INHOSID and CURRENTINHOSMARK when it
                // exists.
                if (tag == 0)
                {//修改入院登记
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                    inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                    inHospatientInof.Clear();

                    inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)inHosdao.FindPatientInfoByInHosIdAndCurrentInhosMark(strInhosID, intCurrentInhosMark);

                    if (inHospatientInof.Tables[0].Rows.Count > 0)
                    { 
 
                        inHospatientInof.Tables[0].Rows[0].BeginEdit();
                        inHospatientInof.Tables[0].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                        inHospatientInof.Tables[0].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                        inHospatientInof.Tables[0].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                        // This healthy variant copies RELATIONTELEPHONE and CHARGEDOCTORID from
                        // same-named page columns, not TELEPHONE and CLINICDOCTORID.
                        inHospatientInof.Tables[0].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                        inHospatientInof.Tables[0].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                        inHospatientInof.Tables[0].Rows[0]["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                        inHospatientInof.Tables[0].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                        inHospatientInof.Tables[0].Rows[0]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                        inHospatientInof.Tables[0].Rows[0].EndEdit();
                        inHosdao.updateEntity(inHospatientInof);
                    }
                }
                if (tag == 1)
                {//修改出院登记
                    EntityDAO.His.Inpatient.LeaveHosRecordDAO leaveHosdao = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosdao = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);

                    DataSet leaverds = leaveHosdao.FindByInHosIDAndCurrentInHosMark(strInhosID, intCurrentInhosMark);
                    string strTableName = leaverds.Tables[0].TableName;
                    // Here only Rows[0] of the discharge table is edited, whereas
                    // publicUpdateEntrtity loops over every discharge row for the key.
                    if (leaverds.Tables[strTableName].Rows.Count > 0 && strTableName == "H_LEAVEHOS_RECORD")
                    {
                        leavePatient = new EntityData.His.Inpatient.LeaveHosRecordData();
                        leavePatient.Clear();
                        leavePatient = (EntityData.His.Inpatient.LeaveHosRecordData)leaverds;
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0].BeginEdit();
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                        leavePatient.Tables["H_LEAVEHOS_RECORD"].Rows[0].EndEdit();
                        leaveHosdao.updateEntity(leavePatient);
                    }
                    else if (leaverds.Tables[strTableName].Rows.Count > 0 && strTableName == "H_INHOS_RECORD")
                    {
                        inHospatientInof = new EntityData.His.Inpatient.InHosRecordData();
                        inHospatientInof.Clear();
                        // Cast of the result to InHosRecordData when the first table is
                        // H_INHOS_RECORD; only its first row is edited.
                        inHospatientInof = (EntityData.His.Inpatient.InHosRecordData)leaverds;
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].BeginEdit();
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["ADDRESS"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0]["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                        inHospatientInof.Tables["H_INHOS_RECORD"].Rows[0].EndEdit();
                        inHosdao.updateEntity(inHospatientInof);
                    }
                }
                #endregion
                // Commit covers the page, healthy-person, cost, patient-info, doctor and
                // registration updates together.
                singleTrans.Commit();
            }
            catch(Exception e)
            {
                singleTrans.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 查询病人的病案首页信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByInhosid(string inhosid)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Lookup by inhosid alone; the DAO result is returned unchanged and the connection
                // is closed by finally.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByInhosid(inhosid);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询病人的病案首页记录
        /// </summary>
        /// <param name="caseid"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByCaseid(string caseid)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Same as the inhosid lookup above, but keyed by caseid.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByCaseid(caseid);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 查询某科室病人的病案首页记录
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByOfficeid(string officeid,DateTime startDate,DateTime endDate,int iflag)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // officeid, the date range and iflag reach the DAO in that order. This layer does
                // not check that startDate precedes endDate.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByOfficeid(officeid,startDate,endDate,iflag);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }  
        }
        public DataSet FindFirstPagePatientInfoByAllOffice(DateTime startDate,DateTime endDate,int iflag)
        {
            //实例化并告诉manager
             IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Variant of the office query without an office filter; the date range and iflag
                // are passed unchanged.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByAllOffice(startDate,endDate,iflag);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }  
        }
        public DataSet FindFirstPagePatientInfoByDateTime_Ops(DateTime startDate ,DateTime endDate)     
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Date-range query passed straight to the DAO's _Ops method.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByDateTime_Ops(startDate,endDate);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
 
        }

        public DataSet FindFirstPagePatientInfoByDateTime_Leave(DateTime startDate ,DateTime endDate) 
            {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Date-range query passed straight to the DAO's _Leave method.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByDateTime_Leave(startDate,endDate);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }

            }

        public DataSet FindFirstPagePatientInfoByInhosid_NoBrowse(string inhosid)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Passes inhosid to the DAO's _NoBrowse lookup and returns its DataSet unchanged.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByInhosid_NoBrowse(inhosid);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        public DataSet FindFirstPagePatientInfoByCaseid_NoBrowse(string Caseid)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Caseid counterpart of the _NoBrowse inhosid lookup above.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByCaseid_NoBrowse(Caseid);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindFirstPagePatientInfoByDateTime_Balance_NoBrowse(DateTime startDate1,DateTime startDate2)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
	    
            try
            {
                // The two dates are passed in the order startDate1, startDate2.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByDateTime_Balance_NoBrowse(startDate1,startDate2);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }	

        public DataSet FindFirstPagePatientInfoByOfficeid_NoBrowse(string Officeid,DateTime startDate,DateTime endDate)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // The office ID and the date range go to the DAO's _NoBrowse office query
                // unchanged.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPagePatientInfoByOfficeid_NoBrowse(Officeid,startDate,endDate);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindAllOutHosFirstPagePatientEntity_NoBrowser(DateTime startDate,DateTime endDate)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Date-range query for the DAO's all-discharged list.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindAllOutHosFirstPagePatientEntity_NoBrowser(startDate,endDate);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }	

        public DataSet FindFirstPageManegeByInhosid(string inhosid,int iPigeonhole)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // inhosid and iPigeonhole are passed unchanged to the management query.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPageManegeByInhosid(inhosid,iPigeonhole);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindFirstPageManegeByCaseid(string caseid,int iPigeonhole)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Caseid counterpart of the management query above, with the same iPigeonhole
                // argument.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPageManegeByCaseid(caseid,iPigeonhole);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindFirstPageManegeByOfficeid(string officeid,DateTime startDate, DateTime endDate, int iflag, int iPigeonhole)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Office, date range, iflag and iPigeonhole are passed in that order.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPageManegeByOfficeid(officeid,startDate,endDate,iflag,iPigeonhole);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindFirstPageManegeByAllOffice(DateTime startDate, DateTime endDate, int iflag, int iPigeonhole)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // All-office management query; the same arguments minus the office ID.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPageManegeByAllOffice(startDate,endDate,iflag,iPigeonhole);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindFirstPageManegeByDateTime_Ops(DateTime startDate,DateTime endDate,int iPigeonhole)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Date range and iPigeonhole go to the DAO's _Ops management query.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPageManegeByDateTime_Ops(startDate, endDate, iPigeonhole);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        public DataSet FindFirstPageManegeByDateTime_Leave(DateTime startDate,DateTime endDate,int iPigeonhole)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // Date range and iPigeonhole go to the DAO's _Leave management query.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindFirstPageManegeByDateTime_Leave(startDate,endDate,iPigeonhole);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 综合查询
        /// </summary>
        /// <param name="sql">查询SQL语句</param>
        /// <param name="iMode">综合查询模式</param>
        /// <returns></returns>
        public EntityData.His.Common.EPathologicalFirstPageData ComprehensiveQuery(string sql,int iMode)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // The sql text and iMode are handed to the DAO unchanged, and the result is typed
                // as EPathologicalFirstPageData.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.ComprehensiveQuery(sql,iMode);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 综合查询(有重复记录列表)
        /// </summary>
        /// <param name="sql">查询SQL语句</param>
        /// <param name="repeatlist">重复记录列表</param>
        /// <returns></returns>
        public EntityData.His.Common.EPathologicalFirstPageData ComprehensiveQuery(string sql,int iMode,out ArrayList repeatlist)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // The out parameter is assigned by the DAO call. If that call throws, this method
                // throws LogonException, so the caller gets no usable repeatlist.
                return dao.ComprehensiveQuery(sql,iMode,out repeatlist);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 综合查询结果记录数
        /// </summary>
        /// <param name="sql">查询SQL语句</param>
        /// <param name="iMode">综合查询模式</param>
        /// <returns></returns>
        public int ComprehensiveQueryResultRecordCount(string sql,int iMode)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Returns the DAO's count for the same sql and iMode pair used by
                // ComprehensiveQuery, with no further processing.
                return dao.ComprehensiveQueryResultRecordCount(sql,iMode);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 综合分页查询
        /// </summary>
        /// <param name="sql">查询SQL语句</param>
        /// <param name="startRecordNO">起始记录行</param>
        /// <param name="endRecordNO">截止记录行</param>
        /// <param name="repeatlist">重复记录列表</param>
        /// <returns></returns>
        public EntityData.His.Common.EPathologicalFirstPageData ComprehensiveQuery(string sql,int iMode,int startRecordNO,int endRecordNO,out ArrayList repeatlist)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // The start and end record numbers are passed unchanged, so any paging bounds are
                // applied by the DAO; repeatlist is filled by that call.
                return dao.ComprehensiveQuery(sql,iMode,startRecordNO,endRecordNO,out repeatlist);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        public DataSet ComprehensiveQuery(string sql, string OpIndex, bool iLeaveInfoOrOpsInfo)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // This overload takes OpIndex as a string and a bool flag, and returns a plain
                // DataSet instead of EPathologicalFirstPageData.
                return dao.ComprehensiveQuery(sql, OpIndex, iLeaveInfoOrOpsInfo);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
            
        }

        public DataSet SelectPatientInfo(string strField,string tlbType)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // strField and tlbType are passed unchanged to the DAO.
                return dao.SelectPatientInfo(strField,tlbType);	
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet SelectAnyoneField(string strField)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // strField is passed unchanged to the DAO.
                return dao.SelectAnyoneField(strField);	
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

      /// <summary>
      /// 医保病案上报表N04
      /// </summary>
      /// <param name="StartDate"></param>
      /// <param name="EndDate"></param>
      /// <returns></returns>
        public DataSet CreateTableN04(DateTime StartDate, DateTime EndDate)
        {
            // Builds a report DataSet with one table, N04, then fills it from the DAO's report
            // query. The DAO result is read only after the connection has been closed.
            DataSet ReportDataSet               = new DataSet();
            DataSet PatientHospitalDataSet      = new DataSet();
            
            //新建一张报表
            DataRow newOder     = null; 
            DataTable dt        = new DataTable("N04"); 
            // The columns and types are fixed here. C4, C7, C26 to C34 and C38 to C41 are Int32,
            // C25 is Decimal, C44 is DateTime, and the rest are String. There is no C2 and no C36
            // column.
            dt.Columns.Add("SJNF", Type.GetType("System.String"));
            dt.Columns.Add("XZQH", Type.GetType("System.String"));
            dt.Columns.Add("JGDM", Type.GetType("System.String"));
            dt.Columns.Add("SJZT", Type.GetType("System.String"));
            dt.Columns.Add("C1", Type.GetType("System.String"));
            dt.Columns.Add("C3", Type.GetType("System.String"));
            dt.Columns.Add("C4", Type.GetType("System.Int32"));
            dt.Columns.Add("C5", Type.GetType("System.String"));
            dt.Columns.Add("C6", Type.GetType("System.String"));
            dt.Columns.Add("C7", Type.GetType("System.Int32"));
            dt.Columns.Add("C8", Type.GetType("System.String"));
            dt.Columns.Add("C9", Type.GetType("System.String"));
            dt.Columns.Add("C10", Type.GetType("System.String"));
            dt.Columns.Add("C11", Type.GetType("System.String"));
            dt.Columns.Add("C12", Type.GetType("System.String"));
            dt.Columns.Add("C13", Type.GetType("System.String"));
            dt.Columns.Add("C14", Type.GetType("System.String"));
            dt.Columns.Add("C15", Type.GetType("System.String"));
            dt.Columns.Add("C16", Type.GetType("System.String"));
            dt.Columns.Add("C17", Type.GetType("System.String"));
            dt.Columns.Add("C18", Type.GetType("System.String"));
            dt.Columns.Add("C19", Type.GetType("System.String"));
            dt.Columns.Add("C20", Type.GetType("System.String"));
            dt.Columns.Add("C21", Type.GetType("System.String"));
            dt.Columns.Add("C22", Type.GetType("System.String"));
            dt.Columns.Add("C23", Type.GetType("System.String"));
            dt.Columns.Add("C24", Type.GetType("System.String"));
            dt.Columns.Add("C25", Type.GetType("System.Decimal"));
            dt.Columns.Add("C26", Type.GetType("System.Int32"));
            dt.Columns.Add("C27", Type.GetType("System.Int32"));
            dt.Columns.Add("C28", Type.GetType("System.Int32"));
            dt.Columns.Add("C29", Type.GetType("System.Int32"));
            dt.Columns.Add("C30", Type.GetType("System.Int32"));
            dt.Columns.Add("C31", Type.GetType("System.Int32"));
            dt.Columns.Add("C32", Type.GetType("System.Int32"));
            dt.Columns.Add("C33", Type.GetType("System.Int32"));
            dt.Columns.Add("C34", Type.GetType("System.Int32"));
            dt.Columns.Add("C35", Type.GetType("System.String"));
            dt.Columns.Add("C37", Type.GetType("System.String"));
            dt.Columns.Add("C38", Type.GetType("System.Int32"));
            dt.Columns.Add("C39", Type.GetType("System.Int32"));
            dt.Columns.Add("C40", Type.GetType("System.Int32"));
            dt.Columns.Add("C41", Type.GetType("System.Int32"));
            dt.Columns.Add("C42", Type.GetType("System.String"));
            dt.Columns.Add("C43", Type.GetType("System.String"));
            dt.Columns.Add("C44", Type.GetType("System.DateTime"));
            // The table is attached to ReportDataSet before filling, so the rows added below are
            // reached through ReportDataSet.Tables["N04"].
            ReportDataSet.Tables.Add(dt);
            

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao  = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Only this DAO call sits inside the try. The mapping loop below runs after Close,
                // so an error there, such as a missing column, reaches the caller unwrapped.
                PatientHospitalDataSet  = dao.NHSIWebReport(StartDate, EndDate);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
            // Iterates the table named E_PATHOLOGICALFIRSTPAGE in the DAO result, producing one
            // N04 row per source row in the DAO's order. An empty table yields an empty report.
            foreach(DataRow row in PatientHospitalDataSet.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
            {//"CHARGETYPEID"
                newOder                 = ReportDataSet.Tables["N04"].NewRow();
                // SJNF, XZQH, JGDM and SJZT are all filled from CHARGETYPEID without a DBNull
                // check.
                newOder["SJNF"]         =row["CHARGETYPEID"];
                newOder["XZQH"]         =row["CHARGETYPEID"];
                newOder["JGDM"]         =row["CHARGETYPEID"];
                newOder["SJZT"]         =row["CHARGETYPEID"];
                // Missing values get a sentinel: "" for text columns and -1 for numeric ones. For
                // example, a DBNull AGE gives C7 = -1 and a DBNull SEX gives C6 = "".
                newOder["C3"]           =row["CHARGETYPEID"]==DBNull.Value?"": row["CHARGETYPEID"];
                newOder["C4"]           =row["CURRENTINHOSMARK"] == DBNull.Value ? -1 : row["CURRENTINHOSMARK"];
                newOder["C5"]           =row["INHOSID"] == DBNull.Value ? "" : row["INHOSID"];
                newOder["C6"]           =row["SEX"] == DBNull.Value ? "" : row["SEX"];
                // Consumers must read -1 in C4, C7, C25 to C34 and C38 to C41 as "no value". C7 is
                // Int32, so a non-null AGE has to convert to an integer when stored.
                newOder["C7"]           =row["AGE"] == DBNull.Value ? -1 : row["AGE"];
                newOder["C8"]           =row["MARRIAGESTATUS"] == DBNull.Value ? "" :  row["MARRIAGESTATUS"];
                newOder["C9"]           =row["EMPLOYMENT"] == DBNull.Value ? "" :  row["EMPLOYMENT"];
                newOder["C10"]          =row["ENTERHOSDATE"]== DBNull.Value ? "" : row["ENTERHOSDATE"];
                newOder["C11"]          =row["ENTERHOSOFFICEID"]== DBNull.Value ? "" : row["ENTERHOSOFFICEID"];
                newOder["C12"]          =row["LEAVEHOSDATE"]== DBNull.Value ? "" : row["LEAVEHOSDATE"];
                newOder["C13"]          =row["LEAVEOFFICEID"]== DBNull.Value ? "" : row["LEAVEOFFICEID"];
                newOder["C14"]          =row["INHOSSCENE"]== DBNull.Value ? "" : row["INHOSSCENE"];
                newOder["C15"]          =row["INHOSDIAGNOSENO"]== DBNull.Value ? "" : row["INHOSDIAGNOSENO"];
                newOder["C16"]          =row["INHOSDIAGNOSEDATE"]== DBNull.Value ? "" : row["INHOSDIAGNOSEDATE"];
                newOder["C17"]          =row["ICD_10CODE_0"] == DBNull.Value ? "" : row["ICD_10CODE_0"];
                newOder["C18"]          =row["LEAVEHOSSCENE_0"] == DBNull.Value ? "" : row["LEAVEHOSSCENE_0"];
                newOder["C19"]          =row["ICD_10CODE_1"] == DBNull.Value ? "" : row["ICD_10CODE_1"];
                newOder["C20"]          =row["LEAVEHOSSCENE_1"] == DBNull.Value ? "" : row["LEAVEHOSSCENE_1"];
                newOder["C21"]          =row["ICD_10CODE_7"] == DBNull.Value ? "" : row["ICD_10CODE_7"];
                newOder["C22"]          =row["LEAVEHOSSCENE_7"] == DBNull.Value ? "" : row["LEAVEHOSSCENE_7"];
                newOder["C23"]          =row["OUTERFACTORICD"] == DBNull.Value ? "" : row["OUTERFACTORICD"];
                newOder["C24"]          =row["OPSHANDLENO_0"] == DBNull.Value ? "" : row["OPSHANDLENO_0"];
                // C25 is the only Decimal column. A missing MONEY becomes -1, otherwise the stored
                // amount is copied.
                newOder["C25"]          =row["MONEY"] == DBNull.Value ? -1 : row["MONEY"];
                newOder["C26"]          =row["CHARGEBED"] == DBNull.Value ? -1 : row["CHARGEBED"];
                newOder["C27"]          =row["CHARGENURSE"] == DBNull.Value ? -1 : row["CHARGENURSE"];
                newOder["C28"]          =row["CHARGEWESTMED"] == DBNull.Value ? -1 : row["CHARGEWESTMED"];
                newOder["C29"]          =row["CHARGEMIDMED"] == DBNull.Value ? -1 : row["CHARGEMIDMED"];
                newOder["C30"]          =row["CHARGECHINESEMED"] == DBNull.Value ? -1 : row["CHARGECHINESEMED"];
                newOder["C31"]          =row["CHARGEDIAGNOSE"] == DBNull.Value ? -1 : row["CHARGEDIAGNOSE"];
                newOder["C32"]          =row["CHARGEOPS"] == DBNull.Value ? -1 : row["CHARGEOPS"];
                newOder["C33"]          =row["CHARGECHECK"] == DBNull.Value ? -1 : row["CHARGECHECK"];
                newOder["C34"]          =row["CHARGEOTHER"] == DBNull.Value ? -1 : row["CHARGEOTHER"];
                newOder["C35"]          =row["TRANSBLOODTYPE"] == DBNull.Value ? "" : row["TRANSBLOODTYPE"];
                newOder["C37"]          =row["REDCELL"] == DBNull.Value ? -1 : row["REDCELL"];
                newOder["C38"]          =row["BLOODPLATELET"] == DBNull.Value ? -1 : row["BLOODPLATELET"];
                newOder["C39"]          =row["BLOODPLASMA"] == DBNull.Value ? -1 : row["BLOODPLASMA"];
                newOder["C40"]          =row["WHOLEBLOOD"] == DBNull.Value ? -1 : row["WHOLEBLOOD"];
                newOder["C41"]          =row["BLOODOTHER"] == DBNull.Value ? -1 : row["BLOODOTHER"];
                newOder["C42"]          =row["CHARGETYPEID"] == DBNull.Value ? "" :row["MARRIAGESTATUS"];
                newOder["C43"]          =row["CHARGETYPEID"] == DBNull.Value ? "" : row["MARRIAGESTATUS"];
                newOder["C44"]          =row["CHARGETYPEID"]=DateTime.Now.Date;
                ReportDataSet.Tables["N04"].Rows.Add(newOder);
            }
            // The report DataSet is returned with whatever rows the loop added. Nothing in this
            // method writes to the database.
            return ReportDataSet; 
        }


        /// <summary>
        /// 得到病人无重复的职业
        /// </summary>
        /// <param name="Employment"></param>
        /// <returns></returns>
        private string TransEmployment(string Employment)
        {
            string Result=string.Empty;
            return Result;
        }
		/// <summary>
        /// 根据病人的住院号和病人所在科室判断唯一性,因为老病人数据与现在的住院号会有所重复
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public  bool FindByInhosidInHosOffice(string inhosid,string inHosOfficeID)
		{
			//实例化并告诉manager
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				// Returns the DAO's bool for the inhosid and office pair; errors come back as
				// LogonException.
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				return dao.FindByInhosidInHosOffice(inhosid,inHosOfficeID);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


        /// <summary>
        /// 根据表名得到公共字段表的数据
        /// </summary>
        /// <param name="strTabeName"></param>
        /// <returns></returns>
        public DataSet FindCommonTableFieldData(string strTabeName)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                // The table name is passed unchanged to the DAO.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                return dao.FindCommonTableFieldData(strTabeName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 获得诊断书的药剂
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeechdomTradename()
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Takes no arguments; the DAO result is returned unchanged.
                return dao.GetLeechdomTradename();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 通过住院号和住院次数查询转床信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="inhostimes"></param>
        /// <returns></returns>
        public DataSet FindChangeBedInfo(string inhosid, int inhostimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // inhosid and inhostimes are passed in that order.
                return dao.FindChangeBedInfo(inhosid,inhostimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 通过住院号和住院次数判断该病人的病案首页是否存在
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="inhosmark"></param>
        /// <returns></returns>
        public  bool  IsFindOneInHosFirstPagePatientEntity(string OperatorWorkkind, bool bStartUsingERP, string inhosid, int inhosmark)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // OperatorWorkkind, bStartUsingERP, inhosid and inhosmark reach the DAO in that
                // order; the bool comes back unchanged.
                return dao.IsFindOneInHosFirstPagePatientEntity(OperatorWorkkind, bStartUsingERP, inhosid,inhosmark);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }




        public DataSet FindLeaveHossCeneDateFromFirstPageRules(DateTime Date)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // The single date goes to the DAO method named
                // FindLeaveHossCeneDateFromFirstPageDAO.
                return dao.FindLeaveHossCeneDateFromFirstPageDAO(Date);
            }
            catch(Exception e)	
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet GetBaseInfo(string inhosid, int inhostimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // inhosid and inhostimes are passed unchanged to GetBaseInfo.
                return dao.GetBaseInfo(inhosid, inhostimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


      
		/// <summary>
		/// 通过住院号判断该病人的病案首页是否存在
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public  bool  IsFindOneInHosFirstPagePatientEntity(string inhosid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// This overload takes only inhosid and binds to the DAO's single-argument
				// IsFindOneInHosFirstPagePatientEntity.
				return dao.IsFindOneInHosFirstPagePatientEntity(inhosid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 提取该病人的所有住院记录信息
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public DataSet FindAllInHosByInhosidRule(string inhosid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Calls the DAO's FindAllInHosPatientEntity with inhosid.
				return dao.FindAllInHosPatientEntity(inhosid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 提取该病人的所有住院记录信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindAllInHosByInhosidRule_Erp(string inhosid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Same argument as the method above, but routed to FindAllInHosPatientEntity_Erp.
                return dao.FindAllInHosPatientEntity_Erp(inhosid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 提取所有住院记录信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllInHosByInhosidRule()
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// The parameterless overload calls the DAO's parameterless
				// FindAllInHosPatientEntity.
				return dao.FindAllInHosPatientEntity();
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 提取该病人的一份在HIS自己数据库的住院记录信息
		/// 提供给合理用药系统的
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="cinhosmark"></param>
		/// <returns></returns>
		public DataSet FindOneInHosByInhosidAndCurrentInHosMarkRule(string inhosid, int cinhosmark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inhosid and cinhosmark go to the DAO's FindOneInHosPatientEntry.
				return dao.FindOneInHosPatientEntry(inhosid, cinhosmark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


        /// <summary>
        /// 提取该病人的一份在在病案首页中记录
        /// 提供给合理用药系统的
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="cinhosmark"></param>
        /// <returns></returns>
        public DataSet FindOneFirstPageByInhosidAndCurrentInHosMarkRule(string inhosid, int cinhosmark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();
			
			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Both DAOs share this connection, so the admission lookup and the first-page
				// query run on the same session.
				EntityDAO.His.Inpatient.InHosRecordDAO dao1 = new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);
                
                // The H_INHOS_RECORD lookup by inhosid and cinhosmark picks the query. Rows found
                // lead to the in-hospital first-page query; none lead to the discharged,
                // not-pigeonholed query. For example, a patient whose admission row for mark 1
                // still exists takes the first branch.
                DataSet queryFromDBin = dao1.FindH_INHOS_RECORDByInHosIDAndInhostimes(inhosid, cinhosmark);//增加出院病人查询合理用药系统，出院病人信息在出院登记中。
                if (queryFromDBin.Tables[0].Rows.Count > 0)
                {
                    // Returns immediately when the admission record exists, so the second query
                    // never runs in that case.
                    return dao.FindOneInHosFirstPagePatientEntity(inhosid, cinhosmark);
                }
                // Reached when the admission lookup returned no rows; the same inhosid and
                // cinhosmark are used.
                return dao.FindOneOutHosNotPigeonholeFirstPagePatientEntity(inhosid, cinhosmark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 提取该病人的多份在在病案首页中记录
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public DataSet FindAllInHosFirstPageByInhosidRule(string inhosid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Calls the DAO's FindAllInHosFirstPagePatientEntity with inhosid.
				return dao.FindAllInHosFirstPagePatientEntity(inhosid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 当病人已经出院后，由操作人员起草或更改病案首页，此方法用来找出其第几次住院的病案首页（格式为病案首页）
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllInHosFirstPageByInhosidRule()
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// The parameterless overload calls the DAO's parameterless
				// FindAllInHosFirstPagePatientEntity.
				return dao.FindAllInHosFirstPagePatientEntity();
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}



        /// <summary>
        /// 提取该病人的一份在HIS自己数据库的出院记录信息,这两个号左值保留
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="cinhosmark"></param>
        /// <returns></returns>
        public DataSet FindOneOutHosPatientEntry(string inhosid, int cinhosmark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inhosid and cinhosmark go to the DAO's FindOneOutHosPatientEntry.
				return dao.FindOneOutHosPatientEntry(inhosid, cinhosmark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 提取该病人的一份在在病案首页中记录
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="cinhosmark"></param>
		/// <returns></returns>
		public DataSet FindOneOutHosFirstPageByInhosidAndCurrentInHosMarkRule(string inhosid, int cinhosmark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inhosid and cinhosmark go to the DAO's FindOneOutHosFirstPagePatientEntity.
				return dao.FindOneOutHosFirstPagePatientEntity(inhosid, cinhosmark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


        /// <summary>
        /// 提取该病人的一份在在病案首页中健康人记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="cinhosmark"></param>
        /// <returns></returns>
        public DataSet FindOneOutHosFirstPagePatientEntity_Healthy(string inhosid, int cinhosmark)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Healthy-person variant of the discharged first-page lookup, with the same two
                // arguments.
                return dao.FindOneOutHosFirstPagePatientEntity_Healthy(inhosid, cinhosmark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="InhosMark"></param>
        /// <returns></returns>
        public DataSet FindOneLeaveOrBalancePatientEntry_Healthy(string inhosid, int InhosMark)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // inhosid and InhosMark go to the DAO's healthy-person leave-or-balance lookup.
                return dao.FindOneLeaveOrBalancePatientEntry_Healthy(inhosid, InhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 提取该病人的所有出院或结算记录信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindAllOutHosOrBalnanceFirstPagePatientEntity(string inhosid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Calls the DAO's FindAllOutHosOrBalnanceFirstPagePatientEntity with inhosid.
				return dao.FindAllOutHosOrBalnanceFirstPagePatientEntity(inhosid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 提取该病人的所有病案首页记录
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public DataSet FindAllOutHosFirstPageByInhosidRule(string inhosid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Calls the DAO's FindAllOutHosFirstPagePatientEntity with inhosid.
				return dao.FindAllOutHosFirstPagePatientEntity(inhosid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 提取所有病案首页记录
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllOutHosFirstPageByInhosidRule()
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// The parameterless overload calls the DAO's parameterless
				// FindAllOutHosFirstPagePatientEntity.
				return dao.FindAllOutHosFirstPagePatientEntity();
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}



        /// <summary>
        /// 已出或结算病人
        /// </summary>
        /// <param name="OperatorWorkkind"></param>
        /// <param name="bStartUsingERP"></param>
        /// <param name="leavehostid"></param>
        /// <returns></returns>
        public DataSet FindAllBalanceOrLeavePatientEntityRule(string OperatorWorkkind, bool bStartUsingERP, string leavehostid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// OperatorWorkkind, bStartUsingERP and leavehostid are passed unchanged; this
				// overload adds the leavehostid filter argument.
				return dao.FindAllLeaveOrBalancePatientEntity(OperatorWorkkind, bStartUsingERP, leavehostid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 已出或结算病人
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllBalanceOrLeavePatientEntityRule(string OperatorWorkkind, bool bStartUsingERP)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Same query without leavehostid; it binds to the DAO's two-argument overload.
				return dao.FindAllLeaveOrBalancePatientEntity(OperatorWorkkind, bStartUsingERP);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// ，之前操作员未进行操作的出院人员，由医生使用，目的是操作员方便整理病案（这样病人填报完了病案首页数据，编目点击病人名单右侧的“编目”后查看该病人时不用重空白数据开始输入，保存后点击该病人名单右侧的编目后变成“保存”）
		/// </summary>
		/// <param name="leavehostid"></param>
		/// <param name="currentmark"></param>
		/// <returns></returns>
		public DataSet FindOneBalanceOrLeavePatientEntityRule(string OperatorWorkkind, bool bStartUsingERP, string leavehostid, int currentmark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// OperatorWorkkind, bStartUsingERP, leavehostid and currentmark reach the DAO in
				// that order.
				return dao.FindOneLeaveOrBalancePatientEntry(OperatorWorkkind, bStartUsingERP, leavehostid, currentmark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 未编目病人
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllNotIsPigeonholeRule(string OperatorWorkkind, bool bStartUsingERP)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// OperatorWorkkind and bStartUsingERP are passed to the DAO's
				// FindAllNotIsPigeonhole.
				return dao.FindAllNotIsPigeonhole(OperatorWorkkind, bStartUsingERP);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 提取未编目的一个病人
		/// </summary>
		/// <param name="leavehostid"></param>
		/// <param name="currentmark"></param>
		/// <returns></returns>
		public DataSet FindOneNotIsPigeonholeRule(string OperatorWorkkind, bool bStartUsingERP, string leavehostid, int currentmark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Single-patient counterpart of the query above, adding leavehostid and
				// currentmark.
				return dao.FindOneNotIsPigeonhole(OperatorWorkkind, bStartUsingERP, leavehostid, currentmark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 修改报表是否保存
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="currentmark"></param>
		public void UpdateIsPigeonholeRule(string inhosid, int currentmark)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// This write starts no SingleTransaction in this layer; the DAO call runs directly
				// on the open connection.
				dao.UpdateIsPigeonhole(inhosid, currentmark);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 修改编目保存状态
		/// </summary>
		/// <param name="inhosid"></param>
		public void UpdateInStoragePigeonholeRule(string inhosid, int currentmark, string casenumber)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inhosid, currentmark and casenumber are passed in that order, with no
				// transaction started here.
				dao.UpdateInStoragePigeonhole(inhosid, currentmark, casenumber);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public DataSet FindPatientEntity(string inhosid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inhosid goes to the DAO's FindPatientEntity and the DataSet is returned
				// unchanged.
				return dao.FindPatientEntity(inhosid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据inhosid查询出院病人的基本信息
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public DataSet FindCaseidLeavePatientEntity(string inhosid, string caseid)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inhosid and caseid are passed in that order.
				return dao.FindCaseidLeavePatientEntity(inhosid, caseid);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public    bool    FindLeaveOrBalanceInfo(string InHosID)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Routes to the DAO method spelled FindLeaveOrBanlanceInfo and returns its bool.
				return dao.FindLeaveOrBanlanceInfo(InHosID);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 根据病人的医生身份权限获取某个医生的所有住院病人
		/// </summary>
		/// <param name="doctorID"></param>
		/// <returns></returns>
		public    DataSet FindAllByDoctorTechnical(string doctorID, string InhosState)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// doctorID and InhosState are passed unchanged.
				return dao.FindAllByDoctorTechnical(doctorID, InhosState);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据病人科室获取住院病人
		/// </summary>
		/// <param name="officeId"></param>
		/// <returns></returns>
		public    DataSet FindAllInHosByOfficeId(string officeId)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// officeId is passed unchanged to FindAllInHosByOfficeId.
				return dao.FindAllInHosByOfficeId(officeId);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 按科室ID查询出院病人
		/// </summary>
		/// <param name="officeID"></param>
		/// <returns></returns>
		public    DataSet FindPatientInfoByOfficeID(string officeID)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// officeID is passed unchanged to FindPatientInfoByOfficeID.
				return dao.FindPatientInfoByOfficeID(officeID);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 按出院科室查询出未录病案首页的科室
		/// </summary>
		/// <param name="inHosOfficeID"></param>
		/// <returns></returns>
		public DataSet FindAllNotInFirstPageByOffice(string inHosOfficeID)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inHosOfficeID is passed unchanged to FindAllNotInFirstPageByOffice.
				return dao.FindAllNotInFirstPageByOffice(inHosOfficeID);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 死亡总数
		/// </summary>
		/// <param name="officeName"></param>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <returns></returns>
		public    int    LEAVEHOSSCENEDiedCount(string officeName, DateTime StartDate, DateTime EndDate)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// officeName and the date range go to the DAO, and the int count is returned
				// without adjustment.
				int intCount = dao.LEAVEHOSSCENEDiedCount(officeName, StartDate, EndDate);
				return intCount;
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 死亡总数2
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <returns></returns>
		public    int    LEAVEHOSSCENEDiedCount(DateTime StartDate, DateTime EndDate)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Same count without the office argument; it binds to the two-argument DAO
				// overload.
				int intCount = dao.LEAVEHOSSCENEDiedCount(StartDate, EndDate);
				return intCount;
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 入 院承担病人总数
		/// </summary>
		public    int    ENTERHOSPATIENTTotal(string officeid, DateTime StartDate, DateTime EndDate)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// officeid and the date range are passed in that order; the DAO's count is
				// returned as is.
				int intCount = dao.ENTERHOSPATIENTTotal(officeid, StartDate, EndDate);
				return intCount;
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 入 院承担病人总数
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <returns></returns>
		public    int    ENTERHOSPATIENTTotal(DateTime StartDate, DateTime EndDate)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Overload without officeid, passing only the date range.
				int intCount = dao.ENTERHOSPATIENTTotal(StartDate, EndDate);
				return intCount;
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据科室获取平均床位使用率
		/// </summary>
		/// <param name="officeID"></param>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <returns></returns>
		public    DataSet   TotalData_Office(string officeID, DateTime StartDate, DateTime EndDate)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// officeID and the date range go to TotalData_Office unchanged.
				return dao.TotalData_Office(officeID, StartDate, EndDate);				
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
                dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据科室获取病床数
		/// </summary>
		/// <returns></returns>
		public    DataSet   TotalData(DateTime StartDate, DateTime EndDate)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// Date-range-only counterpart of TotalData_Office.
				return dao.TotalData(StartDate, EndDate);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据医院参数311.5=1加载相应的数据
		/// </summary>
		/// <returns></returns>
		public    int    LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(int iLowOrHigh, DateTime StartDate, DateTime EndDate, string iOfficeID)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// The DAO result is reduced to one integer taken from the first cell of the
				// CLINICPERSONTIMETOTAL table.
				DataSet TableData   =   dao.LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(iLowOrHigh, StartDate, EndDate, iOfficeID);
                // Each missing-data case returns 0: a null DataSet, an empty table, or a DBNull
                // first cell. A missing CLINICPERSONTIMETOTAL table makes the Rows access throw,
                // which is wrapped as LogonException.
                if (TableData == null)
                {
                    return 0;
                }
                if(TableData.Tables["CLINICPERSONTIMETOTAL"].Rows.Count == 0)
                {
                    return 0;
                }
                if (TableData.Tables["CLINICPERSONTIMETOTAL"].Rows[0][0] is System.DBNull)
                {
                    return 0;
                }
                else
                {
                    // Convert.ToInt32 rounds non-integer values to the nearest integer, with ties
                    // going to the even one. For example, 12.4 gives 12, 12.6 gives 13 and 12.5
                    // gives 12.
                    return Convert.ToInt32(TableData.Tables["CLINICPERSONTIMETOTAL"].Rows[0][0]);
                }
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// 提交编目
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public int SubmitEPadFirstPage(string inHosID, string inHosTimes, int state)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                // This method uses EPatientPadRecordDAO, not the first-page DAO. The caller's
                // state is passed through unchanged and the DAO's count is returned.
                EntityDAO.His.Common.EPatientPadRecordDAO dao = new EntityDAO.His.Common.EPatientPadRecordDAO(dataAccess);
                int retCount = dao.SubmitEPadFirstPage(inHosID, inHosTimes, state);
                return retCount;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 病案提交方法
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int SubmitEPadFirstPage(string inHosID, string inHosTimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadRecordDAO dao = new EntityDAO.His.Common.EPatientPadRecordDAO(dataAccess);
                // Sets the PIGEONHOLED state, then calls SubmitAllEPad. The returned count is the
                // SubmitAllEPad result; the first call's count is overwritten. No
                // SingleTransaction is started here, unlike MoveBackEPadFirstPage.
                int retCount = dao.SubmitEPadFirstPage(inHosID, inHosTimes, (int)Constant.PatientPadStateCode.PIGEONHOLED);
                retCount = dao.SubmitAllEPad(inHosID, inHosTimes);
                return retCount;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 提交暂存数据
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int SubmitToCase(string inHosID, string inHosTimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadRecordDAO dao = new EntityDAO.His.Common.EPatientPadRecordDAO(dataAccess);
                // Same two-call sequence as the submit above, but with the CASESUBMIT state; the
                // returned count again comes from SubmitAllEPad.
                int retCount = dao.SubmitEPadFirstPage(inHosID, inHosTimes, (int)Constant.PatientPadStateCode.CASESUBMIT);
                retCount = dao.SubmitAllEPad(inHosID, inHosTimes);
                return retCount;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 提交编目
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="PIGEONHOLEDATE"></param>
        /// <param name="CURRENTINHOSMARK"></param>
        public void UpdateFirstPage(string INHOSID, DateTime PIGEONHOLEDATE, int CURRENTINHOSMARK)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {
                // Runs inside the transaction begun above, on the same connection.
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                dao.UpdateFirstPage(INHOSID,  PIGEONHOLEDATE,  CURRENTINHOSMARK);
                // Commit is reached only if UpdateFirstPage returned normally.
                singleTrans.Commit();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        
        }
        /// <summary>
        /// 撤消编目
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int MoveBackEPadFirstPage(string inHosID, string inHosTimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {
                EntityDAO.His.Common.EPatientPadRecordDAO dao = new EntityDAO.His.Common.EPatientPadRecordDAO(dataAccess);
                // Sets the NORMAL state and then calls SubmitAllEPad, both inside the transaction;
                // the count returned is SubmitAllEPad's.
                int retCount = dao.SubmitEPadFirstPage(inHosID, inHosTimes, (int)Constant.PatientPadStateCode.NORMAL);
                retCount = dao.SubmitAllEPad(inHosID, inHosTimes);
                // Commit comes before the return, so the caller receives a count only after both
                // calls are committed.
                singleTrans.Commit();
                return retCount;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查看编目细状态
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int PigeonHoleEPadFirstPage(string inHosID, string inHosTimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess);
            singleTrans.Begin();
            try
            {
                EntityDAO.His.Common.EPatientPadRecordDAO dao = new EntityDAO.His.Common.EPatientPadRecordDAO(dataAccess);
                // Despite the summary, this call writes: it sets the FIRSTPAGESUBMIT state and
                // calls SubmitAllEPad inside a transaction, returning the SubmitAllEPad count.
                int retCount = dao.SubmitEPadFirstPage(inHosID, inHosTimes, (int)Constant.PatientPadStateCode.FIRSTPAGESUBMIT);
                retCount = dao.SubmitAllEPad(inHosID, inHosTimes);
                singleTrans.Commit();
                return retCount;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 判断是否存在病案首页记录
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHostimes"></param>
        /// <returns></returns>
        public bool IsExistFirstPage(string inHosID, int inHostimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Returns the DAO's bool for the inHosID and inHostimes pair unchanged.
                return dao.IsExistFirstPage(inHosID, inHostimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询病例状态
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHostimes"></param>
        /// <returns></returns>
        public string QueryAthosState(string inHosID, int inHostimes)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Returns the DAO's state string unchanged; null or empty handling is left to the
                // caller.
                return dao.QueryAthosState(inHosID, inHostimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 编目按传入的不同类型Key值查询病案
        /// </summary>
        /// <param name="type"></param>
        /// <param name="inputid"></param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(string type, string inputid)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                DataSet dt = null;
                // type and inputid are passed in that order; the null initialiser is replaced by
                // the DAO result.
                dt = dao.SupperFindAllInfo(type, inputid);
                return dt;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 根据患者姓名查找患者基本信息
        /// </summary>
        /// <param name="patientname"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByPatientName(string patientname)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                DataSet dt = new DataSet();
                // The empty DataSet created above is replaced by the DAO's result, which is
                // returned.
                dt = dao.FindPatientInfoByPatientName(patientname);
                return dt;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 编目多条件查询
        /// </summary>
        /// <param name="type"></param>
        /// <param name="inputid"></param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(string type, string inputid,DateTime start,DateTime end,string[] state)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                DataSet dt = null;
                // This overload adds a date range and a state array; all five arguments are passed
                // unchanged.
                dt = dao.SupperFindAllInfo(type, inputid,start,end,state);
                return dt;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 编目通过状态查询
        /// </summary>
        /// <param name="type"></param>
        /// <param name="inputid"></param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(string type, string inputid, string state)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                DataSet dt = null;
                // Overload with a single state string instead of a date range and state array.
                dt = dao.SupperFindAllInfo(type, inputid, state);
                return dt;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }        
        }
        /// <summary>
        /// 编目字典维护
        /// </summary>
        /// <param name="entityData"></param>
        public void updateitem(DataSet entityData)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Writes entityData through the DAO without a SingleTransaction in this layer.
                dao.updateitem(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 新的住院号
        /// </summary>
        /// <returns></returns>
        public DataSet FindByPrimaryKey()
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // The parameterless overload binds to the DAO's parameterless FindByPrimaryKey.
                return dao.FindByPrimaryKey();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据表名查表中是否有数据
        /// </summary>
        /// <param name="iTableName"></param>
        /// <returns></returns>
        public bool IsComeTrueTable(string iTableName)
        {
            DataSet ds = new DataSet();
            // bComeTrue starts as true and is switched to false when the returned table is empty.
            bool bComeTrue = true;
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                ds = dao.IsComeTrueTable(iTableName);
                if (ds == null)
                    bComeTrue = false;
                if (ds.Tables[0].Rows.Count == 0)
                    bComeTrue = false;
                // For example, a first table with 0 rows returns false, and one with 3 rows
                // returns true.
                return bComeTrue;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }






        public DataSet FindOldDataFeeToFP(string iINHOSID)
        {
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // iINHOSID is passed unchanged to FindOldDataFeeToFP.
                return dao.FindOldDataFeeToFP(iINHOSID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public int SetTmp()
        {
            // Counts the rows processed; it is returned only if the whole loop completes.
            int iCount = 0;
            //实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            //打开数据连接
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // Each row from GetTmp must have LEAVEHOSDATE, INHOSDATE and INHOSID. A DBNull
                // date makes Convert.ToDateTime throw InvalidCastException, which is wrapped as
                // LogonException.
                DataSet ds = dao.GetTmp();
                int TmpDay;
                DateTime leavedate;
                DateTime endDate;
                TimeSpan ts;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TmpDay = 0;
                    leavedate = Convert.ToDateTime(dr["LEAVEHOSDATE"]);
                    // endDate holds INHOSDATE, so the span below runs from INHOSDATE to
                    // LEAVEHOSDATE.
                    endDate = Convert.ToDateTime(dr["INHOSDATE"]);

                    // Only exactly equal timestamps give 1. Otherwise the value is the whole-day
                    // part of the difference, truncated toward zero. For example, 36 hours gives
                    // 1, 12 hours gives 0, 3 days and 5 hours gives 3, and a leave time 2 days
                    // earlier gives -2.
                    if (leavedate == endDate)
                    {
                        TmpDay = 1;
                    }
                    else
                    {
                        ts = leavedate - endDate;
                        TmpDay = ts.Days;
                    }
                    // Each row is written with its own DAO call, passing INHOSID, INHOSDATE
                    // converted again and the computed day count. No SingleTransaction wraps the
                    // loop.
                    dao.SetTmp(dr["INHOSID"].ToString(), Convert.ToDateTime(dr["INHOSDATE"]), TmpDay);
                    iCount++;
                }
                // After the loop, the count equals the number of rows GetTmp returned; an empty
                // result gives 0.
                return iCount;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		public DataSet GetPatientInfoByInosIdOrName(int type, string inhosid, string name)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// type, inhosid and name go to the DAO in that order.
				return dao.GetPatientInfoByInosIdOrName(type, inhosid, name);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		public DataSet GetClinicdiagnoseByInHosID(string inHosID)
		{
			//实例化并告诉manager
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			//打开数据连接
			dataAccess.Open();

			try
			{
				EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
				// inHosID is passed unchanged to GetClinicdiagnoseByInHosID.
				return dao.GetClinicdiagnoseByInHosID(inHosID);
			}
			catch(Exception e)	
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}


		}

        public DataSet FindDiseaseByInHosID(string InHosID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // InHosID goes to FindDiseaseByInHosID, and any failure is rethrown as
                // LogonException wrapping the original exception.
                return dao.FindDiseaseByInHosID(InHosID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }




        public DataSet FindByFirstPageInfo(string inhosID, int inhosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPathologicalFirstPageDAO dao = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);
                // inhosID and inhosMark are passed in that order; the DataSet is returned after
                // finally closes the connection.
                return dao.FindByFirstPageInfo(inhosID, inhosMark);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
	}
}
