/*
 * Builds clinical-pathway and dispensing report DataSets from DAO queries. CPVariationReportRules
 * joins each admission row of a pathway to all variation records with the same clinical id, giving
 * one output row per variation, and caches operator names. CPPatientsMonthReportRules groups
 * pathway entry rows by CLINICALPATHID and counts them per exit-standard category. The same
 * dictionary list defines both the report columns and the counter keys, so counters can be copied
 * into rows by name. ClinicLeechdomRules resolves office names to ids and picks one of three DAO
 * queries from its flags. Every public method closes its data access in a finally block and
 * rewraps failures from the query work as LogonException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.ReportDesign;
using EntityDAO.His.ClinicalPathway;
using EntityDAO.His.Common;

namespace BusinessRules.His.ReportDesign
{
    public class CPVariationReportRules
    {
        /// <summary>
        /// 获取某个时间段内的变异数据
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public DataSet GetVariationReport(DateTime? start, DateTime? end, string officeid, string pathid)
        {
            // Open is inside the try, so a failed open is also rewrapped. start, end, officeid and
            // pathid are passed unchanged to GetCPInfo, so any filtering by them is left to that
            // DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                CPVariationReportDAO cpVariDao = new CPVariationReportDAO(data);
                //获得病人在此路径的出入院信息
                DataSet cpInfo = cpVariDao.GetCPInfo(start, end, officeid, pathid);
                //获取所有变异数据
                CPPatientsvariationDAO cpPatiVaryDao = new CPPatientsvariationDAO(data);
                // All variation records are loaded regardless of the date range. Matching to
                // patients happens in memory in GetVariationInfo, using Patientsclinicalid.
                EntityList<CPPatientsvariationData> variationList = cpPatiVaryDao.GetAll();
                // GetVariationInfo uses the operator DAO while the shared connection is still
                // open. This is why the report is built before the finally block closes it.
                OperatorDAO operDao = new OperatorDAO(data);
                return GetVariationInfo(cpInfo, variationList
                    , operDao);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }


        /// <summary>
        /// Produces one report row per pair of admission row and matching variation. An admission
        /// row with no variations adds nothing; one with three variations adds three rows that
        /// repeat its admission fields. Only the first table of cpinfo is read.
        /// </summary>
        private DataSet GetVariationInfo(DataSet cpinfo,
            EntityList<CPPatientsvariationData> variationList,
            OperatorDAO operDao
            )
        {
            DataSet returnReport = CreateReportData();
            // Maps operator number to name, so each distinct Operationuser costs one DAO lookup.
            // For example, 40 variations entered by 2 operators hit the DAO twice. Operationuser
            // must be non-null, since Dictionary rejects null keys.
            Dictionary<string, string> operatorDic = new Dictionary<string, string>();
            foreach (DataRow dr in cpinfo.Tables[0].Rows)
            {
                String pcid = dr["PATIENTSCLINICALID"].ToString();
                //同一个病人，在某个路径的某次住院可能会有多次变异记录
                foreach (var item in variationList.Where(o => o.Patientsclinicalid == pcid))
                {
                    DataRow drre = returnReport.Tables[0].NewRow();
                    drre["PATIENTSCLINICALID"] = pcid;
                    drre["OFFICENAME"] = dr["OFFICENAME"].ToString();
                    drre["CLINICALPATHNAME"] = dr["CLINICALPATHNAME"].ToString();
                    drre["INHOSID"] = dr["INHOSID"].ToString();
                    drre["CHARGEKIND"] = dr["CHARGEKIND"].ToString();
                    drre["INHOSTIMES"] = dr["INHOSTIMES"].ToString();
                    drre["INHOSDIAGNOSE"] = dr["INHOSDIAGNOSE"].ToString();
                    drre["DOCTORNAME"] = dr["DOCTORNAME"].ToString();
                    drre["PATIENTNAME"] = dr["PATIENTNAME"].ToString();
                    drre["VARIATIONTYPE"] = item.Conditiontype;
                    drre["VARIATIONCONTENT"] = item.Variationreason;
                    // OPERATORTIME is the only DateTime column in the report; the admission values
                    // go into string columns and are converted with ToString.
                    drre["OPERATORTIME"] = item.Operatime;
                    if (!operatorDic.ContainsKey(item.Operationuser))
                    {
                        operatorDic[item.Operationuser] = operDao.FindOperatorNameByOperatorNO(item.Operationuser);
                    }
                    drre["OPERATORUSER"] = operatorDic[item.Operationuser];
                    returnReport.Tables[0].Rows.Add(drre);

                }
            }
            return returnReport;
        }

        /// <summary>
        /// Every column name set in GetVariationInfo must exist here. A DataRow indexer given an
        /// unknown column name throws ArgumentException.
        /// </summary>
        private DataSet CreateReportData()
        {
            DataSet dsReport = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("PATIENTSCLINICALID", typeof(string));
            dt.Columns.Add("OFFICENAME", typeof(string));
            dt.Columns.Add("CLINICALPATHNAME", typeof(string));
            dt.Columns.Add("INHOSID", typeof(string));
            dt.Columns.Add("CHARGEKIND", typeof(string));
            dt.Columns.Add("INHOSTIMES", typeof(string));
            dt.Columns.Add("PATIENTNAME", typeof(string));
            dt.Columns.Add("INHOSDIAGNOSE", typeof(string));
            dt.Columns.Add("DOCTORNAME", typeof(string));
            dt.Columns.Add("VARIATIONTYPE", typeof(string));
            dt.Columns.Add("VARIATIONCONTENT", typeof(string));
            dt.Columns.Add("OPERATORTIME", typeof(DateTime));
            dt.Columns.Add("OPERATORUSER", typeof(string));
            dsReport.Tables.Add(dt);
            return dsReport;
        }

    }

    public class CPPatientsMonthReportRules
    {
        /// <summary>
        /// 获得某个时间段下临床路径月报统计
        /// </summary>
        /// <param name="firstTime"></param>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        public DataSet GetMonthReport(DateTime firstTime,DateTime lastTime,string officeid,string pathid)
        {
            // The year and month of firstTime decide which rows count as current. If firstTime is
            // in month M, a row that entered the path in month M goes to the current counters, and
            // a row from any other month in the fetched range goes to the LAST counters.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                CPPatientsMonthReportDAO dao = new CPPatientsMonthReportDAO(data);
                DataSet cpInfo = dao.GetByDateCPInfo(firstTime, lastTime, officeid, pathid);
                // Each dictionary entry's Spellno becomes a column and counter prefix.
                // UpdateNumber matches a row's ISNORMAL text against Dicvalue.
                EntityList<CPPathdicData> cppathDicList = new CPPathdicDAO(data).Get(@"DICTYPE = '出院标准类别'", true, "Dicvalue");//获取出径标准的字典
                IEnumerable<string> cpidList = (from o in cpInfo.Tables[0].AsEnumerable()
                                               select o.Field<string>("CLINICALPATHID")).Distinct();
                DataSet returnReport = CreateMonthReport(cppathDicList);
                // Keeps three counters per dictionary entry, named exactly like the columns
                // CreateMonthReport adds. Two entries with the same Spellno would make Add throw.
                Dictionary<string, int> numberDic = new Dictionary<string, int>();
                cppathDicList.ForEach(o =>
                {
                    numberDic.Add("LAST" + o.Spellno + "COUNT", 0);
                    numberDic.Add(o.Spellno + "COUNT", 0);
                    numberDic.Add(o.Spellno + "PERCENT", 0);
                });
                foreach(string id in cpidList){
                    DataRow[] drs=cpInfo.Tables[0].Select("CLINICALPATHID ='"+id+"'");
                    int pathCount=0,notNormalCount=0,lastPathCount=0,lastNotNormalCount=0;
                    // Counters are reset for each pathway. The keys are copied with ToArray so
                    // that setting values does not disturb the enumeration.
                    foreach (string key in numberDic.Keys.ToArray())
                    {
                        numberDic[key] = 0;
                    }
                    foreach (DataRow dr in drs)
                    {
                        // The value is parsed from its string form with the current culture. A
                        // DBNull becomes an empty string, Parse then throws, and the error ends up
                        // as a LogonException.
                        DateTime tempTime=DateTime.Parse(dr["INTOPATHTIME"].ToString());
                        // Only year and month are compared, so the day within the month does not
                        // matter.
                        if(tempTime.Year == firstTime.Year && tempTime.Month == firstTime.Month){
                            UpdateNumber(dr["ISNORMAL"].ToString(), cppathDicList, ref pathCount,ref notNormalCount, ref numberDic, false);
                        }else{
                            UpdateNumber(dr["ISNORMAL"].ToString(), cppathDicList, ref lastPathCount,ref lastNotNormalCount,ref numberDic, true);
                        }
                    }
                    // Descriptive fields are copied from the first matching row only.
                    if(drs.Length>0){
                        DataRow drr = returnReport.Tables[0].NewRow();
                        drr["OFFICE"] = drs[0]["OFFICE"].ToString();
                        drr["CLINICALPATHNAME"] = drs[0]["CLINICALPATHNAME"];
                        drr["INHOSDIAGNOSE"] = drs[0]["INHOSDIAGNOSE"];
                        drr["PATHTYPE"] = drs[0]["PATHTYPE"];
                        drr["INPATHCOUNT"] = pathCount;
                        // INPATHPERCENT holds the difference between current-month and other-month
                        // entries. For example, 12 current and 9 last gives 3, stored as text
                        // because the column is a string.
                        drr["INPATHPERCENT"] = (pathCount - lastPathCount);
                        // Copies every LAST, current and PERCENT counter. For each category,
                        // PERCENT holds that category's current count minus its LAST count, as
                        // UpdateNumber leaves it.
                        foreach (string key in numberDic.Keys)
                        {
                            drr[key] = numberDic[key];
                        }
                        drr["LASTNOTNORMALOUTPATHCOUNT"] = lastNotNormalCount;
                        drr["NOTNORMALOUTPATHCOUNT"] = notNormalCount;
                        // Uses the same difference rule as INPATHPERCENT: 5 current minus 2 last
                        // gives 3.
                        drr["NOTNORMALOUTPATHPERCENT"] = (notNormalCount - lastNotNormalCount);
                        returnReport.Tables[0].Rows.Add(drr);
                        
                    }
                }

                return returnReport;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获得某个时间段内每条路径的数据统计
        /// </summary>
        /// <param name="starttime"></param>
        /// <returns></returns>
        public DataSet GetPathReport(DateTime starttime, DateTime endtime, string officeid, string pathid)
        {
            // Unlike the month report, every row counts as current whatever its entry time.
            // Percentages are ratios to the pathway's entry count, rounded down to whole percents.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                CPPatientsMonthReportDAO dao = new CPPatientsMonthReportDAO(data);
                DataSet cpInfo = dao.GetInCPInfo(starttime, endtime, officeid, pathid);//在某个时间内进入临床路径的病人
                // approCount is filtered by time only. It is narrowed per pathway further down by
                // ICD code and office.
                DataSet approCount = dao.GetApproPathInfo(starttime, endtime);//某个时间段内的各诊断的合理入径数量
                EntityList<CPPathdicData> cppathDicList = new CPPathdicDAO(data).Get(@"DICTYPE = '出院标准类别'", true, "Dicvalue");//获取出径标准的字典
                CPConditioninfoDAO conDao = new CPConditioninfoDAO(data);
                // All condition records are loaded so each pathway's ICD codes can be found in
                // memory.
                EntityList<CPConditioninfoData> conList= conDao.GetAll();
                Dictionary<string, int> numberDic = new Dictionary<string, int>();
                cppathDicList.ForEach(o =>
                {
                    // Only COUNT keys exist here. UpdateNumber's PERCENT branch is skipped because
                    // ContainsKey fails, and isLast false keeps it away from LAST keys.
                    numberDic.Add(o.Spellno + "COUNT", 0);
                });
                IEnumerable<string> cpidList = (from o in cpInfo.Tables[0].AsEnumerable()
                                               select o.Field<string>("CLINICALPATHID")).Distinct();
                DataSet returnReport = CreatePathReport(cppathDicList);
                foreach (string id in cpidList)
                {
                    DataRow[] drs = cpInfo.Tables[0].Select("CLINICALPATHID ='" + id + "'");
                    // Skipped pathways add no report row.
                    if (drs.Length == 0)//有可能为0 跳过
                        continue;
                    int pathCount = 0, notNormalCount = 0;
                    foreach (string key in numberDic.Keys.ToArray())
                    {
                        numberDic[key] = 0;
                    }
                    foreach (DataRow dr in drs)
                    {
                        DateTime tempTime = DateTime.Parse(dr["INTOPATHTIME"].ToString());
                        UpdateNumber(dr["ISNORMAL"].ToString(), cppathDicList, ref pathCount, ref notNormalCount, ref numberDic, false);
                    }
                    if (drs.Length > 0)
                    {
                        DataRow drr = returnReport.Tables[0].NewRow();
                        decimal temp=0;
                        drr["OFFICE"] = drs[0]["OFFICE"].ToString();
                        drr["CLINICALPATHNAME"] = drs[0]["CLINICALPATHNAME"];
                        drr["INHOSDIAGNOSE"] = drs[0]["INHOSDIAGNOSE"];
                        drr["PATHTYPE"] = drs[0]["PATHTYPE"];
                        drr["INPATHCOUNT"] = pathCount;
                        // Collects the ICD codes of the condition records that belong to this
                        // pathway.
                        var icds = from o in conList
                                   where o.Clinicalpathid == id
                                   select o.Icdcode;
                        var icdStrArr = icds.ToArray<string>();
                        // String.Join builds a filter such as (INHOSDIAGNOSENO='A' or
                        // INHOSDIAGNOSENO = 'B' ) and OFFICEID='X' from codes A and B. With no
                        // codes the filter becomes INHOSDIAGNOSENO='', which matches only empty
                        // diagnosis numbers. The office is taken from the first path row.
                        DataRow[] appro = approCount.Tables[0].Select(String.Format(@"(INHOSDIAGNOSENO='{0}' ) and OFFICEID='{1}'", string.Join("' or INHOSDIAGNOSENO = '", icdStrArr), drs[0]["OFFICEID"].ToString()));

                        int inhospital = appro.Count();
                        // INHOSCOUNT adds the pathway entries to the matching approCount rows.
                        // INPATHPERCENT is the entries' share of that sum, rounded down: 3 entries
                        // and 7 matches give floor(300/10)=30. pathCount is at least 1 here, so
                        // the divisor is never zero.
                        drr["INHOSCOUNT"] = pathCount + inhospital;
                        drr["INPATHPERCENT"] = Math.Floor(pathCount*100 / (decimal)(pathCount+inhospital));
                        foreach (string key in numberDic.Keys)
                        {
                            drr[key] = numberDic[key];
                            // Each category's PERCENT is its count over pathCount, rounded down: 2
                            // of 7 gives floor(200/7)=28. A zero count is stored as 0 directly.
                            // The PERCENT column is a string, so the value is stored as text.
                            drr[key.Replace("COUNT", "") + "PERCENT"] = numberDic[key] == 0 ? 0 : Math.Floor((numberDic[key] * 100) / (decimal)pathCount);
                            // The QZCJCOUNT key is left out of the completion total. It exists
                            // only if some dictionary entry has Spellno QZCJ.
                            if (key != "QZCJCOUNT")
                            {
                                temp += (decimal)numberDic[key];
                            }
                        }
                        drr["NOTNORMALOUTPATHCOUNT"] = notNormalCount;
                        drr["NOTNORMALOUTPATHPERCENT"] = notNormalCount == 0 ? 0 : Math.Floor((notNormalCount * 100) / (decimal)pathCount);
                        temp += notNormalCount;
                        
                        // PATHCOMPLETION is the rounded-down share of non-QZCJ category counts
                        // plus unmatched rows. For example, with 10 entries of which 6 are in
                        // other categories, 2 are under QZCJ and 2 are unmatched, temp is 8 and
                        // the result is 80.
                        drr["PATHCOMPLETION"] = temp==0?0:Math.Floor(temp * 100 / (decimal)pathCount);
                        returnReport.Tables[0].Rows.Add(drr);

                    }
                }
                return returnReport;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取已经入径病人最早和最晚的病人年
        /// </summary>
        /// <returns></returns>
        public int[] GetCPYears()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                CPPatientsMonthReportDAO dao = new CPPatientsMonthReportDAO(data);
                // Returns the DAO's int array as is, opened and closed on its own connection.
                return dao.GetCPYears();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close(); 
            }
        }
        #region 私有方法
        /// <summary>
        /// 更新统计数值
        /// </summary>
        /// <param name="normal"></param>
        /// <param name="dicList"></param>
        /// <param name="pathCount"></param>
        /// <param name="notNormalCount"></param>
        /// <param name="numberDic"></param>
        /// <param name="isLast"></param>
        private void UpdateNumber(string normal, EntityList<CPPathdicData> dicList,
            ref int pathCount, ref int notNormalCount, 
            ref Dictionary<string, int> numberDic, bool isLast)
        {
            // pathCount always goes up by one. With a null dicList every row counts as not normal.
            // A row whose ISNORMAL equals a Dicvalue raises that entry's current or LAST counter;
            // if two entries share a Dicvalue, the first one wins. Rows that match no entry count
            // as not normal.
            pathCount++;
            if (dicList == null)
            {
                notNormalCount++;
                return;
            }
            CPPathdicData tempData = dicList.Where(o => o.Dicvalue == normal).FirstOrDefault();
            if (tempData != null)
            {
                if (isLast)
                {
                    numberDic["LAST" + tempData.Spellno + "COUNT"]++;
                }
                else
                {
                    numberDic[tempData.Spellno + "COUNT"]++;
                }
                // Only the month report has PERCENT keys. Because a category's counters change
                // only on that category's hits, recomputing here leaves PERCENT equal to the final
                // current count minus the final LAST count.
                if (numberDic.ContainsKey(tempData.Spellno + "PERCENT"))
                {
                    numberDic[tempData.Spellno + "PERCENT"] = numberDic[tempData.Spellno + "COUNT"] - numberDic["LAST" + tempData.Spellno + "COUNT"];
                }
            }
            else
            {
                notNormalCount++;
            }

        }
        /// <summary>
        /// 创建月报统计报表列定义
        /// </summary>
        /// <param name="dicList"></param>
        /// <returns></returns>
        private DataSet CreateMonthReport(EntityList<CPPathdicData> dicList)
        {
            // Columns come in this order: fixed columns, then LAST, current and PERCENT for each
            // dictionary entry in dictionary order, then the three not-normal columns.
            DataSet dsReport = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("OFFICE", typeof(string));
            dt.Columns.Add("CLINICALPATHNAME", typeof(string));
            dt.Columns.Add("INHOSDIAGNOSE", typeof(string));
            dt.Columns.Add("PATHTYPE", typeof(string));
            dt.Columns.Add("INPATHCOUNT", typeof(int));
            dt.Columns.Add("INPATHPERCENT", typeof(string));
            foreach (CPPathdicData entity in dicList)
            {
                dt.Columns.Add("LAST" + entity.Spellno + "COUNT", typeof(int));
                dt.Columns.Add(entity.Spellno + "COUNT", typeof(int));
                dt.Columns.Add(entity.Spellno + "PERCENT", typeof(string));
            }
            dt.Columns.Add("LASTNOTNORMALOUTPATHCOUNT", typeof(int));
            dt.Columns.Add("NOTNORMALOUTPATHCOUNT", typeof(int));
            dt.Columns.Add("NOTNORMALOUTPATHPERCENT", typeof(string));
            dsReport.Tables.Add(dt);
            return dsReport;
        }
        /// <summary>
        /// 创建路径统计报表列定义
        /// </summary>
        /// <param name="dicList"></param>
        /// <returns></returns>
        private DataSet CreatePathReport(EntityList<CPPathdicData> dicList)
        {
            // The layout matches the per-entry COUNT keys in GetPathReport. INHOSCOUNT is a string
            // column, so the integer sum is stored as text.
            DataSet dsReport = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("OFFICE", typeof(string));
            dt.Columns.Add("CLINICALPATHNAME", typeof(string));
            dt.Columns.Add("INHOSDIAGNOSE", typeof(string));
            dt.Columns.Add("PATHTYPE", typeof(string));
            dt.Columns.Add("INHOSCOUNT", typeof(string));
            dt.Columns.Add("INPATHCOUNT", typeof(int));
            dt.Columns.Add("INPATHPERCENT", typeof(Decimal));
            foreach (CPPathdicData entity in dicList)
            {
                dt.Columns.Add(entity.Spellno + "COUNT", typeof(int));
                dt.Columns.Add(entity.Spellno + "PERCENT", typeof(string));
            }
            dt.Columns.Add("NOTNORMALOUTPATHCOUNT", typeof(int));
            dt.Columns.Add("NOTNORMALOUTPATHPERCENT", typeof(Decimal));
            dt.Columns.Add("PATHCOMPLETION", typeof(Decimal));
            dsReport.Tables.Add(dt);
            return dsReport;
        }
        #endregion
    }

    public class ClinicLeechdomRules
    {
        /// <summary>
        /// A PharmacyName or OfficeName of "全部" leaves the matching id empty; any other name is
        /// resolved to the OFFICEID of the first row found. An unknown name gives no rows, so
        /// Rows[0] throws, which becomes a LogonException. A nonzero IsRecipeNumber selects
        /// GetOperatorData. Otherwise, IsSendLeechdom and IsSendTime both zero select the
        /// NoSendLeechdom query, and anything else selects GetLeechdomAllData. IsSendLeechdom is
        /// used only in that test.
        /// </summary>
        public DataSet ClinicLeechdomRep(string PharmacyName,string OfficeName,DateTime StartTime,DateTime EndTime,int IsRecipeNumber,int IsSendTime,int IsSendLeechdom)
        {
            string strPharmacyId = "";
            string strOfficeId = "";

            // The ids are captured by the anonymous method and filled inside it, so the office
            // lookups run on the connection that ReportDao opens.
            return ReportDao(delegate(ClinicLeechdomDAO dao, IDataAccess data)
            {
                OfficeDAO od = new OfficeDAO(data);
                if (PharmacyName != "全部")
                {
                    DataSet dsPharmacy = od.FindOfficeIdByOfficeName(PharmacyName);
                    strPharmacyId = dsPharmacy.Tables[0].Rows[0]["OFFICEID"].ToString();
                }
                if (OfficeName != "全部")
                {
                    DataSet dsOffice = od.FindOfficeIdByOfficeName(OfficeName);
                    strOfficeId = dsOffice.Tables[0].Rows[0]["OFFICEID"].ToString();
                }

                if (IsRecipeNumber == 0)
                {
                    if (IsSendLeechdom == 0 && IsSendTime == 0)
                    {
                        return dao.GetLeechdomAllDataForNoSendLeechdom(strPharmacyId, strOfficeId, StartTime, EndTime);
                    }
                    else
                    {
                        return dao.GetLeechdomAllData(strPharmacyId, strOfficeId, StartTime, EndTime,IsSendTime);
                    }
                }
                else
                {
                    return dao.GetOperatorData(strPharmacyId, strOfficeId, StartTime, EndTime,IsSendTime);
                }

            });
        }

        #region 执行sql语句
        /// <summary>
        /// Opens one data access and passes both the DAO and the open access to func, so the
        /// callback can build other DAOs on the same connection. The access is closed after func
        /// returns or throws, and exceptions thrown by func are rewrapped as LogonException.
        /// </summary>
        private DataSet ReportDao(Func<ClinicLeechdomDAO, IDataAccess, DataSet> func)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                ClinicLeechdomDAO dao = new ClinicLeechdomDAO(m_DataAccess);
                return func(dao,m_DataAccess);
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }
            finally
            { m_DataAccess.Close(); }
        }
        #endregion
    }
}
