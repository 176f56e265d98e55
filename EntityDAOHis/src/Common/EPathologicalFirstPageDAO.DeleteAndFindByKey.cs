/*
 * Reads, deletes, updates and inserts pathological first-page records keyed by a stay id (INHOSID)
 * plus a CURRENTINHOSMARK value, running parameterized SQL through data. Reads return DataSets:
 * either a two-column diagnosis projection, or the main table left-joined with the attached-page
 * and cost tables and filled into an EPathologicalFirstPageData. Writes take a DataSet whose
 * "E_PATHOLOGICALFIRSTPAGE" table supplies the key or column values, and ParamField pairs tie each
 * SQL parameter to a column of the row being written. Each method catches any exception and
 * rethrows it wrapped with the same message and the original as inner exception: as LogonException
 * everywhere except updateitem, which uses plain Exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
	public partial class EPathologicalFirstPageDAO : IEntityDAO
	{
		#region IEntityDAO 成员

		/// <summary>
		/// Deletes by the key found in the first row of the "E_PATHOLOGICALFIRSTPAGE" table; any
		/// further rows in that table are ignored. Every row matching both stay id and mark is
		/// removed, so if duplicates exist they all go in one call.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
                // A DataSet without this table makes the indexer return null and fails here, and
                // an empty table fails on Rows[0]; both end up wrapped by the catch below.
                string inhosid = entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["INHOSID"].ToString();
                // Convert.ToInt32 accepts a number or numeric text such as "2", but a DBNull value
                // in the column throws InvalidCastException.
                int currentInHosMark = Convert.ToInt32(entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["CURRENTINHOSMARK"]);

                // Only SqlString of this struct is used; the statement runs through the
                // text-and-collection overload of ExecuteNonQuery, not through ParamFields.
                SqlStruct sql = new SqlStruct();
				sql.SqlString = "DELETE FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@INHOSID",inhosid);
                col.Add("@CURRENTINHOSMARK",currentInHosMark);
				// result is the affected row count, so 0 means no stored record had this stay id
				// and mark.
				int result = data.ExecuteNonQuery(sql.SqlString, col );
				if(0==result)
				{
					// This throw lands in the catch below, so the caller receives a LogonException
					// wrapping another LogonException with the same message.
					throw new LogonException("记录删除失败！");
				}
					
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Selects only INHOSDIAGNOSE and MEDEXCITABLE for one exact stay id and mark; unlike
        /// FindByPrimaryKey it joins no other table. The DataSet handed back is whatever
        /// ExecuteDataset returns after filling tempDataSet.
        /// </summary>
        public DataSet  FindInHosDiagnoseByInHosIDAndCurrentInHosMark(string inHosID,int currentInHosMark)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string sql = "SELECT INHOSDIAGNOSE,MEDEXCITABLE "
                        +"FROM E_PATHOLOGICALFIRSTPAGE   WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";
                QueryParameterCollection col = new QueryParameterCollection();
                col.Add("@INHOSID", inHosID);
                col.Add("@CURRENTINHOSMARK", currentInHosMark);

                return data.ExecuteDataset(sql, col, tempDataSet);
            }
             catch(Exception ex)
            {
                throw new LogonException (ex.Message,ex);
            }
        }

        /// <summary>
        /// Loads the latest record for a stay: the subquery picks MAX(CURRENTINHOSMARK) among rows
        /// with this stay id. Example: with marks 1 and 3 stored for stay "A", the main row for
        /// mark 3 is returned along with the attached-page and cost rows for mark 3. Because both
        /// joins are LEFT JOINs, a main row with no attached page or cost row still comes back,
        /// with nulls in those columns. A stay id with no rows yields no rows.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQLSelect = "";
                QueryParameterCollection col = null;
                EntityData.His.Common.EPathologicalFirstPageData entityData = new EntityData.His.Common.EPathologicalFirstPageData();
                // @INHOSID appears twice, in the outer filter and in the subquery, so the single
                // parameter added below serves both places.
                strSQLSelect = "SELECT EPG.*,EPA.*,EC.* FROM E_PATHOLOGICALFIRSTPAGE EPG "
                    + " LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK "
                    + " left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "
                    + " WHERE EPG.INHOSID=@INHOSID AND EPG.CURRENTINHOSMARK=(SELECT MAX(CURRENTINHOSMARK) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID=@INHOSID)";
                
                col = new QueryParameterCollection(2);
                // The single key value is the stay id; the record with the highest
                // CURRENTINHOSMARK stored for that id is loaded.
                col.Add("@INHOSID", strKeyValue);
                // Rows go into the typed DataSet under the table name "E_PATHOLOGICALFIRSTPAGE";
                // ExecuteDataset's return value is not used, and entityData itself is returned.
                data.ExecuteDataset(strSQLSelect, col, entityData, "E_PATHOLOGICALFIRSTPAGE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same joined query as the single-key overload, but the mark is given explicitly instead
        /// of taken as the maximum. KeyValue[0] is the stay id and KeyValue[1] the mark; a list
        /// with fewer than two elements throws ArgumentOutOfRangeException, which the catch wraps.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQLSelect = "";
                QueryParameterCollection col = null;
                EntityData.His.Common.EPathologicalFirstPageData entityData = new EntityData.His.Common.EPathologicalFirstPageData();
                strSQLSelect = "SELECT EPG.*,EPA.*,EC.* FROM E_PATHOLOGICALFIRSTPAGE EPG "
                    + " LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK "
                    + "left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "
                    + " WHERE EPG.INHOSID=@INHOSID AND EPG.CURRENTINHOSMARK=@CURRENTINHOSMARK";

                col = new QueryParameterCollection(2);
                col.Add("@INHOSID", KeyValue [0]);
                // Convert.ToInt32 turns "2" or a boxed 2 into 2, and a null element into 0, which
                // would then look up mark 0.
                col.Add("@CURRENTINHOSMARK", Convert.ToInt32(KeyValue[1]));
                data.ExecuteDataset(strSQLSelect, col, entityData, "E_PATHOLOGICALFIRSTPAGE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

		/// <summary>
		/// Writes the eighteen CHARGE* fee columns back for every row of the
		/// "E_PATHOLOGICALFIRSTPAGE" table, one UPDATE per row keyed by that row's INHOSID and
		/// CURRENTINHOSMARK. Rows are processed in order and this method opens no transaction, so
		/// rows updated before a failing row are not rolled back here.
		/// </summary>
		public void updateitem(System.Data.DataSet entityData)
		{
			try
			{
                SqlStruct sql = new SqlStruct();
                foreach (DataRow row in entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                    // The statement text and parameter list below are rebuilt on every pass but
                    // are the same each time; only the row passed to ExecuteNonQuery changes.
                    sql.SqlString = "UPDATE E_PATHOLOGICALFIRSTPAGE SET " +
                        " CHARGEBED=@CHARGEBED, " +           //床位费
     " CHARGENURSE=@CHARGENURSE, " +            //护理费
     " CHARGEWESTMED=@CHARGEWESTMED, " +          //西医治疗
     " CHARGEMIDMED=@CHARGEMIDMED, " +          //中医治疗

     " CHARGECHINESEMED=@CHARGECHINESEMED, " +        //中药费
     " CHARGERADIA=@CHARGERADIA, " +           //放射费
     " CHARGEASSAY=@CHARGEASSAY, " +           //化验费
     " CHARGEOXYGEN=@CHARGEOXYGEN, " +          //供氧费

     " CHARGEBLOOD=@CHARGEBLOOD, " +           //输血费
     " CHARGEDIAGNOSE=@CHARGEDIAGNOSE, " +        //诊察费
     " CHARGEOPS=@CHARGEOPS, " +             //手术费
     " CHARGEACCOUCHE=@CHARGEACCOUCHE, " +        //接生费

     " CHARGECHECK=@CHARGECHECK, " +           //检查费
     " CHARGENARCOSIS=@CHARGENARCOSIS, " +         //麻醉费
     " CHARGEBABA=@CHARGEBABA, " +             //婴儿费
     " CHARGEACCOMPANYBED=@CHARGEACCOMPANYBED, " +     //陪床费

     " CHARGEOTHER=@CHARGEOTHER, " +           //其他费
     " CHARGETREATMENT=@CHARGETREATMENT " +          //治疗费
                       " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                    // Twenty entries: eighteen fee columns plus the two key columns used in WHERE.
                    // Each ParamField pairs a parameter name with the row column it takes its
                    // value from, so a column added to SET also needs an entry here and a larger
                    // array.
                    ParamField[] paramsArray = new ParamField[20];
                    paramsArray[0] = new ParamField("@CHARGEBED", "CHARGEBED");
                    paramsArray[1] = new ParamField("@CHARGENURSE", "CHARGENURSE");
                    paramsArray[2] = new ParamField("@CHARGEWESTMED", "CHARGEWESTMED");
                    paramsArray[3] = new ParamField("@CHARGEMIDMED", "CHARGEMIDMED");

                    paramsArray[4] = new ParamField("@CHARGECHINESEMED", "CHARGECHINESEMED");
                    paramsArray[5] = new ParamField("@CHARGERADIA", "CHARGERADIA");
                    paramsArray[6] = new ParamField("@CHARGEASSAY", "CHARGEASSAY");
                    paramsArray[7] = new ParamField("@CHARGEOXYGEN", "CHARGEOXYGEN");
                    paramsArray[8] = new ParamField("@CHARGEBLOOD", "CHARGEBLOOD");
                    paramsArray[9] = new ParamField("@CHARGEDIAGNOSE", "CHARGEDIAGNOSE");
                    paramsArray[10] = new ParamField("@CHARGEOPS", "CHARGEOPS");
                    paramsArray[11] = new ParamField("@CHARGEACCOUCHE", "CHARGEACCOUCHE");
                    paramsArray[12] = new ParamField("@CHARGECHECK", "CHARGECHECK");
                    paramsArray[13] = new ParamField("@CHARGENARCOSIS", "CHARGENARCOSIS");
                    paramsArray[14] = new ParamField("@CHARGEBABA", "CHARGEBABA");
                    paramsArray[15] = new ParamField("@CHARGEACCOMPANYBED", "CHARGEACCOMPANYBED");
                    paramsArray[16] = new ParamField("@CHARGEOTHER", "CHARGEOTHER");
                    paramsArray[17] = new ParamField("@CHARGETREATMENT", "CHARGETREATMENT");
                    paramsArray[18] = new ParamField("@INHOSID", "INHOSID");
                    paramsArray[19] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");

                    sql.ParamFields = paramsArray;
                    // A count of 0 means the row's key matched nothing; the loop stops with an
                    // exception at that row.
                    int result = data.ExecuteNonQuery(row, sql);
                    if (0 == result)
                    {
                        throw new Exception("记录没有更新成功！");
                    }
                }
			}
			catch(Exception ex)
			{
                // Wraps in plain Exception rather than LogonException, so a caller catching only
                // LogonException will not catch update failures from this method.
                throw new Exception(ex.Message,ex);
			}
		}

        /// <summary>
        /// 新增适应症病种病历 
        /// </summary>
        public void insertHealthyEntity(System.Data.DataSet entityData)
        {
            // Although the target is E_PATHOLOGICALFIRSTPAGE_HEATHY, the values come from rows of
            // the "E_PATHOLOGICALFIRSTPAGE" table of the given DataSet, so each such row must
            // carry all 77 columns named below. One INSERT runs per row, in order, with no
            // transaction opened here, so rows inserted before a failure remain.
            try
            {
                SqlStruct sql = new SqlStruct();
                // The column list and the VALUES list must stay in the same order and length;
                // adding a column means adding it to both, to the ParamField array below, and
                // raising the array size.
                sql.SqlString = " INSERT INTO E_PATHOLOGICALFIRSTPAGE_HEATHY(INHOSID,CURRENTINHOSMARK,INHOSHEALTHYDIAGNOSIS_0, "+ 
 " OUTHOSHEALTHYDIAGNOSIS_0,ICIDH_0,INHOSHEALTHYDIAGNOSIS_1,OUTHOSHEALTHYDIAGNOSIS_1,ICIDH_1, " +
 " INHOSHEALTHYDIAGNOSIS_2,OUTHOSHEALTHYDIAGNOSIS_2,ICIDH_2,INHOSHEALTHYDIAGNOSIS_3,OUTHOSHEALTHYDIAGNOSIS_3, " +
 " ICIDH_3,INHOSHEALTHYDIAGNOSIS_4,OUTHOSHEALTHYDIAGNOSIS_4,ICIDH_4,DISABILITYCASE_JIBIN, " +
 " DISABILITYCASE_XIANTIAN,DISABILITYCASE_GONGSHANG,DISABILITYCASE_JTSG,DISABILITYCASE_CHANSHANG, " +
 " DISABILITYCASE_YLSG,DISABILITYCASE_ZHANSHANG,DISABILITYCASE_ZHONGDU,DISABILITYCASE_QITA, " +
 " FOCUSCHECK_MRI,FOCUSCHECK_CT,FOCUSCHECK_JIDIANTU,FOCUSCHECK_NAODIANTU,FOCUSCHECK_GUMIDU, " +
 " FOCUSCHECK_XRAY,FOCUSCHECK_XINDIANTU,FOCUSCHECK_CHAOSHENGBO,TRAINING_PT,TRAINING_OT,TRAINING_ST, " +
 " TRAINING_WENTI,TRAINING_LILIAO,TRAINING_SHUILIAO,TRAINING_XINLI,TRAINING_SHEKANG,TRAINING_JIAOYU, " +
 " TRAINING_YINDAO,TRAINING_ZHENJIU,TRAINING_ANMO,TRAINING_PINGHENG,TRAINING_RENZHI,ORTHOSIS_DATE_0, " +
 " ORTHOSIS_NAME_0,ORTHOSIS_EFFECT_0,ORTHOSIS_TECHNICIAN_0,ORTHOSIS_DATE_1,ORTHOSIS_NAME_1,ORTHOSIS_EFFECT_1, " +
 " ORTHOSIS_TECHNICIAN_1,ORTHOSIS_DATE_2,ORTHOSIS_NAME_2,ORTHOSIS_EFFECT_2,ORTHOSIS_TECHNICIAN_2,INHOSOBSTACLES, " +
 " OUTHOSOBSTACLES,INHOS_ADL_SCORE,OUTHOS_ADL_SCORE,SOCIETY_ADVICE,CAUSE_ADVICE,HEALTHYEFFECT, " +
 " HEALTHYTIME_0,HEALTHYTIME_1,HEALTHYTIME_2,FIRSTPAGEDOCTOR,FINISHING,REGISTRATION,CATALOGING, " +
 " INTOMACHINE,FOLLOWUP,ARCHIVE) VALUES " +
 " ( " +
 " @INHOSID,@CURRENTINHOSMARK,@INHOSHEALTHYDIAGNOSIS_0, " +
 " @OUTHOSHEALTHYDIAGNOSIS_0,@ICIDH_0,@INHOSHEALTHYDIAGNOSIS_1,@OUTHOSHEALTHYDIAGNOSIS_1,@ICIDH_1, " +
 " @INHOSHEALTHYDIAGNOSIS_2,@OUTHOSHEALTHYDIAGNOSIS_2,@ICIDH_2,@INHOSHEALTHYDIAGNOSIS_3,@OUTHOSHEALTHYDIAGNOSIS_3, " +
 " @ICIDH_3,@INHOSHEALTHYDIAGNOSIS_4,@OUTHOSHEALTHYDIAGNOSIS_4,@ICIDH_4,@DISABILITYCASE_JIBIN, " +
 " @DISABILITYCASE_XIANTIAN,@DISABILITYCASE_GONGSHANG,@DISABILITYCASE_JTSG,@DISABILITYCASE_CHANSHANG, " +
 " @DISABILITYCASE_YLSG,@DISABILITYCASE_ZHANSHANG,@DISABILITYCASE_ZHONGDU,@DISABILITYCASE_QITA, " +
 " @FOCUSCHECK_MRI,@FOCUSCHECK_CT,@FOCUSCHECK_JIDIANTU,@FOCUSCHECK_NAODIANTU,@FOCUSCHECK_GUMIDU, " +
 " @FOCUSCHECK_XRAY,@FOCUSCHECK_XINDIANTU,@FOCUSCHECK_CHAOSHENGBO,@TRAINING_PT,@TRAINING_OT,@TRAINING_ST, " +
 " @TRAINING_WENTI,@TRAINING_LILIAO,@TRAINING_SHUILIAO,@TRAINING_XINLI,@TRAINING_SHEKANG,@TRAINING_JIAOYU, " +
 " @TRAINING_YINDAO,@TRAINING_ZHENJIU,@TRAINING_ANMO,@TRAINING_PINGHENG,@TRAINING_RENZHI,@ORTHOSIS_DATE_0, " +
 " @ORTHOSIS_NAME_0,@ORTHOSIS_EFFECT_0,@ORTHOSIS_TECHNICIAN_0,@ORTHOSIS_DATE_1,@ORTHOSIS_NAME_1,@ORTHOSIS_EFFECT_1, " +
 " @ORTHOSIS_TECHNICIAN_1,@ORTHOSIS_DATE_2,@ORTHOSIS_NAME_2,@ORTHOSIS_EFFECT_2,@ORTHOSIS_TECHNICIAN_2,@INHOSOBSTACLES, " +
 " @OUTHOSOBSTACLES,@INHOS_ADL_SCORE,@OUTHOS_ADL_SCORE,@SOCIETY_ADVICE,@CAUSE_ADVICE,@HEALTHYEFFECT, " +
 " @HEALTHYTIME_0,@HEALTHYTIME_1,@HEALTHYTIME_2,@FIRSTPAGEDOCTOR,@FINISHING,@REGISTRATION,@CATALOGING, " +
 " @INTOMACHINE,@FOLLOWUP,@ARCHIVE " +
 " ) ";
                // 77 entries, one per inserted column, starting with the two key columns at
                // indexes 0 and 1. A slot left unfilled after resizing the array would be null.
                ParamField[] paramsArray = new ParamField[77];
                paramsArray[0] = new ParamField("@INHOSID", "INHOSID");
                paramsArray[1] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                paramsArray[2] = new ParamField("@INHOSHEALTHYDIAGNOSIS_0", "INHOSHEALTHYDIAGNOSIS_0");
                paramsArray[3] = new ParamField("@OUTHOSHEALTHYDIAGNOSIS_0", "OUTHOSHEALTHYDIAGNOSIS_0");
                paramsArray[4] = new ParamField("@ICIDH_0", "ICIDH_0");
                paramsArray[5] = new ParamField("@INHOSHEALTHYDIAGNOSIS_1", "INHOSHEALTHYDIAGNOSIS_1");
                paramsArray[6] = new ParamField("@OUTHOSHEALTHYDIAGNOSIS_1", "OUTHOSHEALTHYDIAGNOSIS_1");
                paramsArray[7] = new ParamField("@ICIDH_1", "ICIDH_1");
                paramsArray[8] = new ParamField("@INHOSHEALTHYDIAGNOSIS_2", "INHOSHEALTHYDIAGNOSIS_2");
                paramsArray[9] = new ParamField("@OUTHOSHEALTHYDIAGNOSIS_2", "OUTHOSHEALTHYDIAGNOSIS_2");
                paramsArray[10] = new ParamField("@ICIDH_2", "ICIDH_2");
                paramsArray[11] = new ParamField("@INHOSHEALTHYDIAGNOSIS_3", "INHOSHEALTHYDIAGNOSIS_3");
                paramsArray[12] = new ParamField("@OUTHOSHEALTHYDIAGNOSIS_3", "OUTHOSHEALTHYDIAGNOSIS_3");
                paramsArray[13] = new ParamField("@ICIDH_3", "ICIDH_3");
                paramsArray[14] = new ParamField("@INHOSHEALTHYDIAGNOSIS_4", "INHOSHEALTHYDIAGNOSIS_4");
                paramsArray[15] = new ParamField("@OUTHOSHEALTHYDIAGNOSIS_4", "OUTHOSHEALTHYDIAGNOSIS_4");
                paramsArray[16] = new ParamField("@ICIDH_4", "ICIDH_4");
                paramsArray[17] = new ParamField("@DISABILITYCASE_JIBIN", "DISABILITYCASE_JIBIN");
                paramsArray[18] = new ParamField("@DISABILITYCASE_XIANTIAN", "DISABILITYCASE_XIANTIAN");
                paramsArray[19] = new ParamField("@DISABILITYCASE_GONGSHANG", "DISABILITYCASE_GONGSHANG");
                paramsArray[20] = new ParamField("@DISABILITYCASE_JTSG", "DISABILITYCASE_JTSG");
                paramsArray[21] = new ParamField("@DISABILITYCASE_CHANSHANG", "DISABILITYCASE_CHANSHANG");
                paramsArray[22] = new ParamField("@DISABILITYCASE_YLSG", "DISABILITYCASE_YLSG");
                paramsArray[23] = new ParamField("@DISABILITYCASE_ZHANSHANG", "DISABILITYCASE_ZHANSHANG");
                paramsArray[24] = new ParamField("@DISABILITYCASE_ZHONGDU", "DISABILITYCASE_ZHONGDU");
                paramsArray[25] = new ParamField("@DISABILITYCASE_QITA", "DISABILITYCASE_QITA");
                paramsArray[26] = new ParamField("@FOCUSCHECK_MRI", "FOCUSCHECK_MRI");
                paramsArray[27] = new ParamField("@FOCUSCHECK_CT", "FOCUSCHECK_CT");
                paramsArray[28] = new ParamField("@FOCUSCHECK_JIDIANTU", "FOCUSCHECK_JIDIANTU");
                paramsArray[29] = new ParamField("@FOCUSCHECK_NAODIANTU", "FOCUSCHECK_NAODIANTU");
                paramsArray[30] = new ParamField("@FOCUSCHECK_GUMIDU", "FOCUSCHECK_GUMIDU");
                paramsArray[31] = new ParamField("@FOCUSCHECK_XRAY", "FOCUSCHECK_XRAY");
                paramsArray[32] = new ParamField("@FOCUSCHECK_XINDIANTU", "FOCUSCHECK_XINDIANTU");
                paramsArray[33] = new ParamField("@FOCUSCHECK_CHAOSHENGBO", "FOCUSCHECK_CHAOSHENGBO");
                paramsArray[34] = new ParamField("@TRAINING_PT", "TRAINING_PT");
                paramsArray[35] = new ParamField("@TRAINING_OT", "TRAINING_OT");
                paramsArray[36] = new ParamField("@TRAINING_ST", "TRAINING_ST");
                paramsArray[37] = new ParamField("@TRAINING_WENTI", "TRAINING_WENTI");
                paramsArray[38] = new ParamField("@TRAINING_LILIAO", "TRAINING_LILIAO");
                paramsArray[39] = new ParamField("@TRAINING_SHUILIAO", "TRAINING_SHUILIAO");
                paramsArray[40] = new ParamField("@TRAINING_XINLI", "TRAINING_XINLI");
                paramsArray[41] = new ParamField("@TRAINING_SHEKANG", "TRAINING_SHEKANG");
                paramsArray[42] = new ParamField("@TRAINING_JIAOYU", "TRAINING_JIAOYU");
                paramsArray[43] = new ParamField("@TRAINING_YINDAO", "TRAINING_YINDAO");
                paramsArray[44] = new ParamField("@TRAINING_ZHENJIU", "TRAINING_ZHENJIU");
                paramsArray[45] = new ParamField("@TRAINING_ANMO", "TRAINING_ANMO");
                paramsArray[46] = new ParamField("@TRAINING_PINGHENG", "TRAINING_PINGHENG");
                paramsArray[47] = new ParamField("@TRAINING_RENZHI", "TRAINING_RENZHI");
                paramsArray[48] = new ParamField("@ORTHOSIS_DATE_0", "ORTHOSIS_DATE_0");
                paramsArray[49] = new ParamField("@ORTHOSIS_NAME_0", "ORTHOSIS_NAME_0");
                paramsArray[50] = new ParamField("@ORTHOSIS_EFFECT_0", "ORTHOSIS_EFFECT_0");
                paramsArray[51] = new ParamField("@ORTHOSIS_TECHNICIAN_0", "ORTHOSIS_TECHNICIAN_0");
                paramsArray[52] = new ParamField("@ORTHOSIS_DATE_1", "ORTHOSIS_DATE_1");
                paramsArray[53] = new ParamField("@ORTHOSIS_NAME_1", "ORTHOSIS_NAME_1");
                paramsArray[54] = new ParamField("@ORTHOSIS_EFFECT_1", "ORTHOSIS_EFFECT_1");
                paramsArray[55] = new ParamField("@ORTHOSIS_TECHNICIAN_1", "ORTHOSIS_TECHNICIAN_1");
                paramsArray[56] = new ParamField("@ORTHOSIS_DATE_2", "ORTHOSIS_DATE_2");
                paramsArray[57] = new ParamField("@ORTHOSIS_NAME_2", "ORTHOSIS_NAME_2");
                paramsArray[58] = new ParamField("@ORTHOSIS_EFFECT_2", "ORTHOSIS_EFFECT_2");
                paramsArray[59] = new ParamField("@ORTHOSIS_TECHNICIAN_2", "ORTHOSIS_TECHNICIAN_2");
                paramsArray[60] = new ParamField("@INHOSOBSTACLES", "INHOSOBSTACLES");
                paramsArray[61] = new ParamField("@OUTHOSOBSTACLES", "OUTHOSOBSTACLES");
                paramsArray[62] = new ParamField("@INHOS_ADL_SCORE", "INHOS_ADL_SCORE");
                paramsArray[63] = new ParamField("@OUTHOS_ADL_SCORE", "OUTHOS_ADL_SCORE");
                paramsArray[64] = new ParamField("@SOCIETY_ADVICE", "SOCIETY_ADVICE");
                paramsArray[65] = new ParamField("@CAUSE_ADVICE", "CAUSE_ADVICE");
                paramsArray[66] = new ParamField("@HEALTHYEFFECT", "HEALTHYEFFECT");
                paramsArray[67] = new ParamField("@HEALTHYTIME_0", "HEALTHYTIME_0");
                paramsArray[68] = new ParamField("@HEALTHYTIME_1", "HEALTHYTIME_1");
                paramsArray[69] = new ParamField("@HEALTHYTIME_2", "HEALTHYTIME_2");
                paramsArray[70] = new ParamField("@FIRSTPAGEDOCTOR", "FIRSTPAGEDOCTOR");
                paramsArray[71] = new ParamField("@FINISHING", "FINISHING");
                paramsArray[72] = new ParamField("@REGISTRATION", "REGISTRATION");
                paramsArray[73] = new ParamField("@CATALOGING", "CATALOGING");
                paramsArray[74] = new ParamField("@INTOMACHINE", "INTOMACHINE");
                paramsArray[75] = new ParamField("@FOLLOWUP", "FOLLOWUP");
                paramsArray[76] = new ParamField("@ARCHIVE", "ARCHIVE");

                // Unlike updateitem, the statement and parameter list are built once and shared by
                // every row in the loop.
                sql.ParamFields = paramsArray;
                foreach (DataRow row in entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                    // Each call reads the current row's values into the parameters through the
                    // ParamField column names.
                    int result = data.ExecuteNonQuery(row, sql);
                    if (0 == result)
                    {
                        // An insert reporting zero affected rows stops the loop; the catch below
                        // rewraps this LogonException in another LogonException with the same
                        // message.
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Also wraps database errors raised for a row, such as a duplicate key, so the
                // caller sees only LogonException with the original failure as inner exception.
                throw new LogonException(ex.Message, ex);
            }

        }

		#endregion
	}
}
