/*
 * Builds and runs aggregate SQL over E_PATHOLOGICALFIRSTPAGE for a report grid. Rows are filtered
 * by a code expression matched against a column the caller names, plus a predicate the caller
 * supplies. Each lookup first passes the predicate through CASTDATE when the database is ODBC. It
 * then escapes quotes in the code expression with QuoteLiteral and classifies the expression as
 * one range "X-Y", a comma list containing ranges, a comma list of prefixes only, or a single
 * prefix. Single expressions run one query and return the scalar's text, while lists run one query
 * per item and return the integer sum. The table-keyed getGridData counts records, the
 * three-argument getGridData sums INHOSDAYS, and GetGridData sums whatever expression the caller
 * passes.
 */
using System;
using Sylatro.Framework;
namespace EntityDAO.His.PatientCase.ReportCommon
{
	public partial class ImproveUserDataTableDAO : IEntityDAO
	{
		/// <summary>
		/// 获取明细记录 0条
		/// </summary>
		/// <param name="icd">WT5-1, 返回满足条件的病人数 WT5-2, 返回满足条件病人总住院日 ）</param>
		/// <param name="condition"></param>
		/// <param name="table">WF5-3 1)ICD10除 Z37.2、Z37.5、Z37.6、Z37.7 外的分娩病例数 2)死亡病例数 3)×100</param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		private string getGridData(string icd, string condition, string table, string fieldName) {
            // Holds the parenthesized BETWEEN-or-leading-match predicate for a range item; it is
            // rebuilt for every range item and stays unused for prefix items.
            string rangeCondition = "";
            string sql;
            // The rewrite happens before any branch, so every query below, including the AAA
            // shortcut, uses the CASTDATE form of condition on ODBC.
            if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                condition = CASTDATE(condition);
            }
            sql = string.Empty;
            // Table keys ending in AAA count rows whose ICD_10CODE_0 is not empty under condition
            // alone. icd and fieldName are ignored, and this runs before QuoteLiteral, so icd is
            // never touched on this path.
            if (table.EndsWith("AAA")) {
                sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0 <>'' and " + condition;
                return this.data.ExecuteScalar(sql).ToString();
            }

            // Escaping must precede the splits below so every piece inherits the doubled quotes. A
            // null icd passes through unchanged, and the IndexOf call that follows then throws
            // NullReferenceException.
            icd = QuoteLiteral(icd);
            // "IndexOf > 0" requires a hyphen after the first character. A code such as "-A" fails
            // this test, the next one and the no-hyphen test, so it reaches the final branch and
            // becomes LIKE '-A%'.
            if (icd.IndexOf("-") > 0 && icd.IndexOf(",") < 0) {
                // Only the first two pieces are used: "A00-B99" gives fCode A00 and lCode B99, and
                // "A-B-C" gives A and B, dropping C.
                string[] rangeCodes = icd.Split('-');
                string fCode = rangeCodes[0].ToString();
                string lCode = rangeCodes[1].ToString();
                rangeCondition = "";
                // BETWEEN alone would drop longer codes that start with lCode, because "B99.1"
                // sorts after "B99". The second test keeps any value whose leading characters
                // equal lCode. With A00-B99, A50 passes through BETWEEN, B99.1 passes through the
                // leading match, and C10 fails both. ODBC builds the leading match with SUBSTR and
                // lengthb, the other dialect with left and length.
                if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                    rangeCondition = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or SUBSTR(" + fieldName + ",0,lengthb('" + lCode + "')) = '" + lCode + "' ) ";
                }
                else {
                    rangeCondition = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or '" + lCode + "'= left(" + fieldName + ",length('" + lCode + "'))) ";
                }

                // In this single-range branch, WT5-3 and every key other than WT5-2 fall to the
                // else, which builds the same plain count as WT5-1.
                if (table == "WT5-1") {
                    sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
                }
                else if (table == "WT5-2") {
                    // Adds two counts. The first counts discharge records joined on INHOSID with
                    // CURRENTINHOSMARK equal to INHOSTIMES, excluding the MARK literal; it keeps
                    // NULL MARK explicitly, because "<>" against NULL is never true. The second
                    // counts inpatient records joined to balance records with OPERATETYPE=1. UNION
                    // ALL keeps both rows even when they are equal, so counts of 12 and 3 give 15.
                    sql = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and  "
                                + rangeCondition + " and " + condition + " UNION ALL  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and  "
                                + rangeCondition + " and " + condition + " )A ";
                } else {
                    sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
                }
            // COUNT returns 0 when no rows match, and the outer SUM always sees two rows, so the
            // scalar is never empty here.
            return this.data.ExecuteScalar(sql).ToString();
            }
            else if (icd.IndexOf("-") > 0 && icd.IndexOf(",") > 0) {
                // i is the running total across items; j is the loop index.
                int i = 0;
                // Items are not trimmed before range splitting, so " B10-B20" yields fCode " B10"
                // with the space inside the literal; prefix items are trimmed. An empty item, as
                // in "A01,", becomes LIKE '%' and matches every non-null value.
                string[] codeItems = icd.Split(new char[] { ',' });
                for (int j = 0; j < codeItems.Length; j++) {
                    // Each item is classified independently with the same "hyphen after the first
                    // character" rule as the whole expression.
                    if (codeItems[j].ToString().IndexOf("-") > 0) {
                        string[] rangeCodes = codeItems[j].ToString().Split('-');
                        string fCode = rangeCodes[0].ToString();
                        string lCode = rangeCodes[1].ToString();
                        rangeCondition = "";
                        if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                            rangeCondition = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or SUBSTR(" + fieldName + ",0,lengthb('" + lCode + "')) = '" + lCode + "' ) ";
                        }
                        else {
                            rangeCondition = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or '" + lCode + "'= left(" + fieldName + ",length('" + lCode + "'))) ";
                        }
                        // Unlike the single-range branch, the list branches name WT5-3 beside
                        // WT5-1, although the else below builds the same query text.
                        if (table == "WT5-1" || table == "WT5-3") {
                            sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
                        }
                        else if (table == "WT5-2") {

                            sql = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + rangeCondition + " and " + condition + " UNION ALL  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + rangeCondition + " and " + condition + " )A ";
                        }

                        else {
                            sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
                        }
                    }
                    else {
                        if (table == "WT5-1" || table == "WT5-3") {
                            // A prefix item such as "I21" matches I21, I21.0, I219 and so on
                            // through LIKE 'I21%'.
                            sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + codeItems[j].ToString().Trim() + "%' and " + condition;
                        }
                        else if (table == "WT5-2") {

                            sql = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + fieldName + " like '" + codeItems[j].ToString().Trim() + "%' and " + condition + " UNION ALL  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + fieldName + " like '" + codeItems[j].ToString().Trim() + "%' and " + condition + " )A ";
                        }

                        else {
                            sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + codeItems[j].ToString().Trim() + "%' and " + condition;
                        }
                    }
                    // Each item runs its own query, so a row matching two items, for example A01
                    // and A00-A09, adds to the total twice. Convert.ToInt32 throws if a scalar
                    // exceeds the Int32 range.
                    i += Convert.ToInt32(this.data.ExecuteScalar(sql));
                }
                return i.ToString();
            }
            else if (icd.IndexOf("-") < 0 && icd.IndexOf(",") > 0) {
                string[] codeItems = icd.Split(new char[] { ',' });
                string code = string.Empty;
                int i = 0;
                for (int j = 0; j < codeItems.Length; j++) {
                    code = codeItems[j].ToString();
                    if (table == "WT5-1" || table == "WT5-3") {
                        sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + code.Trim() + "%' and " + condition;
                    }
                    else if (table == "WT5-2") {
                        sql = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + fieldName + " like '" + code.Trim() + "%' and " + condition + " UNION ALL  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + fieldName + " like '" + code.Trim() + "%' and " + condition + " )A ";
                    }
                    else {
                        // Only this fallback joins T_OFFICE on leaveofficeid, so rows without a
                        // matching office are left out of the count, unlike the fallbacks in the
                        // other branches.
                        sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE,T_OFFICE WHERE E_PATHOLOGICALFIRSTPAGE.leaveofficeid=T_OFFICE.officeid  and " + fieldName + " like '" + code.Trim() + "%' and " + condition;
                    }
                    // The per-item results accumulate in i; "A01,B02" with counts 4 and 6 returns
                    // "10".
                    i += Convert.ToInt32(this.data.ExecuteScalar(sql));
                }
                return i.ToString();
            }
            else {
                // Reached by a single prefix code, or by a code whose only hyphen is its first
                // character.
                if (table == "WT5-1" || table == "WT5-3") {
                    sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
                }
                else if (table == "WT5-2") {
                    sql = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + fieldName + " like '" + icd.Trim() + "%' and " + condition + " UNION ALL  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + fieldName + " like '" + icd.Trim() + "%' and " + condition + " )A ";
                }
                else{
                    sql = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
                }
                // Single-query result, returned as the provider's scalar text without integer
                // conversion.
                return this.data.ExecuteScalar(sql).ToString();
            }
        }

		/// <summary>
		/// 获取明细记录 0条
		/// </summary>
		/// <param name="icd"></param>
		/// <param name="condition"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		private string getGridData(string icd, string condition, string fieldName) {
			// Uses the same four-way classification as the table-keyed overload, but every query
			// sums INHOSDAYS. COALESCE turns a sum over no rows into 0, so the result text is
			// never empty.
			string rangeCondition = "";
            if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                condition = CASTDATE(condition);
            }
			string sql = string.Empty;
			icd = QuoteLiteral(icd);
			// A single range is handled in one query; with A00-B99, the days of every row matching
			// the BETWEEN-or-leading-match predicate are summed.
			if (icd.IndexOf("-") > 0 && icd.IndexOf(",") < 0) {
				string[] rangeCodes = icd.Split(new char[] { '-' });
				string fCode = rangeCodes[0].ToString();
				string lCode = rangeCodes[1].ToString();
				rangeCondition = "";
				if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
					// The ODBC dialect measures lCode with lengthb, a byte length, where the other
					// dialect uses length.
					rangeCondition = " (" 
						+ fieldName 
						+ " between '" 
						+ fCode 
						+ "' and '" 
						+ lCode 
						+ "' or SUBSTR(" 
						+ fieldName 
						+ ",0,lengthb('" 
						+ lCode 
						+ "')) = '" 
						+ lCode 
						+ "' ) ";
				}
				else {
					rangeCondition = " (" 
						+ fieldName 
						+ " between '" 
						+ fCode 
						+ "' and '" 
						+ lCode 
						+ "' or '" 
						+ lCode 
						+ "'= left(" 
						+ fieldName 
						+ ",length('" 
						+ lCode 
						+ "'))) ";
				}
				// The caller's condition is appended after "and" as raw SQL, so it must be a
				// complete predicate.
				sql = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
				return this.data.ExecuteScalar(sql).ToString();
			}
			else if (icd.IndexOf("-") > 0 && icd.IndexOf(",") > 0) {
				int total = 0;
				string[] codeItems = icd.Split(new char[] { ',' });
				// Range items and prefix items may be mixed in one list; each item contributes its
				// own day total.
				for (int i = 0; i < codeItems.Length; i++) {
					if (codeItems[i].ToString().IndexOf("-") > 0) {
						// As in the count overload, range items are split without trimming, so
						// surrounding spaces end up inside the quoted bounds.
						string[] rangeCodes = codeItems[i].ToString().Split(new char[] { '-' });
						string fCode = rangeCodes[0].ToString();
						string lCode = rangeCodes[1].ToString();
						rangeCondition = "";
						if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
							rangeCondition = " (" 
								+ fieldName 
								+ " between '" + fCode 
								+ "' and '" 
								+ lCode 
								+ "' or SUBSTR(" 
								+ fieldName 
								+ ",0,lengthb('" 
								+ lCode 
								+ "')) = '" 
								+ lCode 
								+ "' ) ";
						}
						else {
							rangeCondition = " (" 
								+ fieldName 
								+ " between '" 
								+ fCode 
								+ "' and '" 
								+ lCode 
								+ "' or '" 
								+ lCode 
								+ "'= left(" 
								+ fieldName 
								+ ",length('" 
								+ lCode 
								+ "'))) ";
						}
						sql = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
					}
					else {
						sql = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + codeItems[i].ToString().Trim() + "%' and " + condition;
					}
					// Each item's sum goes through Convert.ToInt32 before it is added, so a row
					// matching two items contributes its days twice.
					total += Convert.ToInt32(this.data.ExecuteScalar(sql));
				}
				return total.ToString();
			}
			else if (icd.IndexOf("-") < 0 && icd.IndexOf(",") > 0) {
				// Prefix-only list: "A01,B02" sums days for LIKE 'A01%' and LIKE 'B02%' separately
				// and adds the two totals.
				string[] codeItems = icd.Split(new char[] { ',' });
				string code = string.Empty;
				int total = 0;
				for (int i = 0; i < codeItems.Length; i++) {
					code = codeItems[i].ToString();
					sql = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + code.Trim() + "%' and " + condition;
					total += Convert.ToInt32(this.data.ExecuteScalar(sql));
				}
				return total.ToString();
			}
			else {
				// A single code is matched as a prefix; the scalar's text is returned as is.
				sql = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
				return this.data.ExecuteScalar(sql).ToString();
			}
		}

		/// <summary>
		/// 取得明细数据库记录1条
		/// </summary>
		/// <param name="icd"></param>
		/// <param name="sumStr"></param>
		/// <param name="condition"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		private string GetGridData(string icd, string sumStr, string condition, string fieldName) {
			// The structure mirrors the INHOSDAYS overload, with the summed expression taken from
			// sumStr.
			string rangeCondition = "";
            if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                condition = CASTDATE(condition);
            }
			string sql = string.Empty;
			// A fieldName ending in 手术 skips code filtering completely. sumStr is summed over
			// every row that meets condition, and this runs before QuoteLiteral, so icd is unused.
			if (fieldName.EndsWith("手术")) {
				// sumStr is placed inside SUM as raw SQL, so it may be a column or an expression
				// over columns of E_PATHOLOGICALFIRSTPAGE.
				sql = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + condition;
				return this.data.ExecuteScalar(sql).ToString();
			}

			icd = QuoteLiteral(icd);

			// From here on, classification and predicate building match the other overloads
			// exactly.
			if (icd.IndexOf("-") > 0 && icd.IndexOf(",") < 0) {
				string[] rangeCodes = icd.Split(new char[] { '-' });
				string fCode = rangeCodes[0].ToString();
				string lCode = rangeCodes[1].ToString();
				rangeCondition = "";
				if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
					rangeCondition = " (" 
						+ fieldName 
						+ " between '" 
						+ fCode 
						+ "' and '" 
						+ lCode 
						+ "' or SUBSTR(" 
						+ fieldName 
						+ ",0,lengthb('" 
						+ lCode 
						+ "')) = '" 
						+ lCode 
						+ "' ) ";
				}
				else {
					rangeCondition = " (" 
						+ fieldName 
						+ " between '" 
						+ fCode 
						+ "' and '" 
						+ lCode 
						+ "' or '" 
						+ lCode 
						+ "'= left(" 
						+ fieldName 
						+ ",length('" 
						+ lCode 
						+ "'))) ";
				}
				// A single range returns the provider's scalar text unrounded, even when sumStr
				// yields fractional values.
				sql = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
				return this.data.ExecuteScalar(sql).ToString();
			}
			else if (icd.IndexOf("-") > 0 && icd.IndexOf(",") > 0) {
				int total = 0;
				string[] codeItems = icd.Split(new char[] { ',' });
				for (int i = 0; i < codeItems.Length; i++) {
					// A list item with a hyphen after its first character is treated as a range;
					// any other item is treated as a prefix.
					if (codeItems[i].ToString().IndexOf("-") > 0) {
						string[] rangeCodes = codeItems[i].ToString().Split(new char[] { '-' });
						string fCode = rangeCodes[0].ToString();
						string lCode = rangeCodes[1].ToString();
						rangeCondition = "";
						if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
							rangeCondition = " ("
								+ fieldName 
								+ " between '" 
								+ fCode 
								+ "' and '" 
								+ lCode 
								+ "' or SUBSTR(" 
								+ fieldName 
								+ ",0,lengthb('" 
								+ lCode 
								+ "')) = '" 
								+ lCode 
								+ "' ) ";
						}
						else {
							rangeCondition = " (" 
								+ fieldName 
								+ " between '" 
								+ fCode 
								+ "' and '" 
								+ lCode 
								+ "' or '" 
								+ lCode 
								+ "'= left(" 
								+ fieldName 
								+ ",length('" 
								+ lCode 
								+ "'))) ";
						}
						sql = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + rangeCondition + " and " + condition;
					}
					else {
						sql = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + codeItems[i].ToString().Trim() + "%' and " + condition;
					}
					// Convert.ToInt32 rounds fractional values to the nearest integer, with ties
					// going to the even one. Per-item sums of 2.5 and 1.5 therefore become 2 and
					// 2, giving "4", while a single-query branch would return the unrounded text.
					total += Convert.ToInt32(this.data.ExecuteScalar(sql));
				}
				return total.ToString();
			}
			else if (icd.IndexOf("-") < 0 && icd.IndexOf(",") > 0) {
				string[] codeItems = icd.Split(new char[] { ',' });
				string code = string.Empty;
				int total = 0;
				for (int i = 0; i < codeItems.Length; i++) {
					code = codeItems[i].ToString();
					// Each prefix item is trimmed before it is placed in the LIKE pattern.
					sql = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + code.Trim() + "%' and " + condition;
					total += Convert.ToInt32(this.data.ExecuteScalar(sql));
				}
				return total.ToString();
			}
			else {
				// Single prefix code: one query, unrounded scalar text.
				sql = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
				return this.data.ExecuteScalar(sql).ToString();
			}
		}

		/// <summary>
		/// 将代码中的单引号转义，以便写入 SQL 字符串字面量
		/// </summary>
		private static string QuoteLiteral(string value) {
			// Doubling single quotes is the standard escape inside SQL string literals, so O'1
			// becomes O''1. Only the code expression passes through this helper.
			return value == null ? value : value.Replace("'", "''");
		}

	}
}
