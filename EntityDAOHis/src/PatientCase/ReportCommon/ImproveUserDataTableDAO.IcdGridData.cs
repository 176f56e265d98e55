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
            string returnData = "";
            string str;
            if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                condition = CASTDATE(condition);
            }
            str = string.Empty;
            if (table.EndsWith("AAA")) {
                str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0 <>'' and " + condition;
                return this.data.ExecuteScalar(str).ToString();
            }

            icd = QuoteLiteral(icd);
            if (icd.IndexOf("-") > 0 && icd.IndexOf(",") < 0) {
                string[] strResult = icd.Split('-');
                string fCode = strResult[0].ToString();
                string lCode = strResult[1].ToString();
                returnData = "";
                if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                    returnData = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or SUBSTR(" + fieldName + ",0,lengthb('" + lCode + "')) = '" + lCode + "' ) ";
                }
                else {
                    returnData = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or '" + lCode + "'= left(" + fieldName + ",length('" + lCode + "'))) ";
                }

                if (table == "WT5-1") {
                    str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + returnData + " and " + condition;
                }
                else if (table == "WT5-2") {
                    str = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and  "
                                + returnData + " and " + condition + " UNION  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and  "
                                + returnData + " and " + condition + " )A ";
                } else {
                    str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + returnData + " and " + condition;
                }
            return this.data.ExecuteScalar(str).ToString();
            }
            else if (icd.IndexOf("-") > 0 && icd.IndexOf(",") > 0) {
                int i = 0;
                string[] strArray = icd.Split(new char[] { ',' });
                for (int j = 0; j < strArray.Length; j++) {
                    if (strArray[j].ToString().IndexOf("-") > 0) {
                        string[] strResult = strArray[j].ToString().Split('-');
                        string fCode = strResult[0].ToString();
                        string lCode = strResult[1].ToString();
                        returnData = "";
                        if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                            returnData = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or SUBSTR(" + fieldName + ",0,lengthb('" + lCode + "')) = '" + lCode + "' ) ";
                        }
                        else {
                            returnData = " (" + fieldName + " between '" + fCode + "' and '" + lCode + "' or '" + lCode + "'= left(" + fieldName + ",length('" + lCode + "'))) ";
                        }
                        if (table == "WT5-1" || table == "WT5-3") {
                            str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + returnData + " and " + condition;
                        }
                        else if (table == "WT5-2") {

                            str = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + returnData + " and " + condition + " UNION  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + returnData + " and " + condition + " )A ";
                        }

                        else {
                            str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + returnData + " and " + condition;
                        }
                    }
                    else {
                        if (table == "WT5-1" || table == "WT5-3") {
                            str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + strArray[j].ToString().Trim() + "%' and " + condition;
                        }
                        else if (table == "WT5-2") {

                            str = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + fieldName + " like '" + strArray[j].ToString().Trim() + "%' and " + condition + " UNION  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + fieldName + " like '" + strArray[j].ToString().Trim() + "%' and " + condition + " )A ";
                        }

                        else {
                            str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + strArray[j].ToString().Trim() + "%' and " + condition;
                        }
                    }
                    i += Convert.ToInt32(this.data.ExecuteScalar(str));
                }
                return i.ToString();
            }
            else if (icd.IndexOf("-") < 0 && icd.IndexOf(",") > 0) {
                string[] strArray = icd.Split(new char[] { ',' });
                string str2 = string.Empty;
                int i = 0;
                for (int j = 0; j < strArray.Length; j++) {
                    str2 = strArray[j].ToString();
                    if (table == "WT5-1" || table == "WT5-3") {
                        str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + str2.Trim() + "%' and " + condition;
                    }
                    else if (table == "WT5-2") {
                        str = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + fieldName + " like '" + str2.Trim() + "%' and " + condition + " UNION  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + fieldName + " like '" + str2.Trim() + "%' and " + condition + " )A ";
                    }
                    else {
                        str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE,T_OFFICE WHERE E_PATHOLOGICALFIRSTPAGE.leaveofficeid=T_OFFICE.officeid  and " + fieldName + " like '" + str2.Trim() + "%' and " + condition;
                    }
                    i += Convert.ToInt32(this.data.ExecuteScalar(str));
                }
                return i.ToString();
            }
            else {
                if (table == "WT5-1" || table == "WT5-3") {
                    str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
                }
                else if (table == "WT5-2") {
                    str = " SELECT SUM(A.INHOSID) FROM  "
                                 + " (  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_LEAVEHOS_RECORD.INHOSTIMES "
                                 + " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                + " (H_LEAVEHOS_RECORD.MARK<>'中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL)  and "
                                + fieldName + " like '" + icd.Trim() + "%' and " + condition + " UNION  "
                                 + " SELECT COUNT(E_PATHOLOGICALFIRSTPAGE.INHOSID) AS INHOSID FROM E_PATHOLOGICALFIRSTPAGE,H_INHOS_RECORD,H_BALANCE_RECORD,T_PATIENT_INFO  "
                                 + " WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=H_INHOS_RECORD.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK =H_INHOS_RECORD.INHOSTIMES  "
                                 + " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND  "
                                 + " H_INHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=1  and "
                                + fieldName + " like '" + icd.Trim() + "%' and " + condition + " )A ";
                }
                else{
                    str = "SELECT COUNT(INHOSID) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
                }
                return this.data.ExecuteScalar(str).ToString();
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
			string str = "";
            if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                condition = CASTDATE(condition);
            }
			string str2 = string.Empty;
			icd = QuoteLiteral(icd);
			if (icd.IndexOf("-") > 0 && icd.IndexOf(",") < 0) {
				string[] strArray = icd.Split(new char[] { '-' });
				string str3 = strArray[0].ToString();
				string str4 = strArray[1].ToString();
				str = "";
				if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
					str = " (" 
						+ fieldName 
						+ " between '" 
						+ str3 
						+ "' and '" 
						+ str4 
						+ "' or SUBSTR(" 
						+ fieldName 
						+ ",0,lengthb('" 
						+ str4 
						+ "')) = '" 
						+ str4 
						+ "' ) ";
				}
				else {
					str = " (" 
						+ fieldName 
						+ " between '" 
						+ str3 
						+ "' and '" 
						+ str4 
						+ "' or '" 
						+ str4 
						+ "'= left(" 
						+ fieldName 
						+ ",length('" 
						+ str4 
						+ "'))) ";
				}
				str2 = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + str + " and " + condition;
				return this.data.ExecuteScalar(str2).ToString();
			}
			else if (icd.IndexOf("-") > 0 && icd.IndexOf(",") > 0) {
				int num = 0;
				string[] strArray2 = icd.Split(new char[] { ',' });
				for (int i = 0; i < strArray2.Length; i++) {
					if (strArray2[i].ToString().IndexOf("-") > 0) {
						string[] strArray3 = strArray2[i].ToString().Split(new char[] { '-' });
						string str5 = strArray3[0].ToString();
						string str6 = strArray3[1].ToString();
						str = "";
						if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
							str = " (" 
								+ fieldName 
								+ " between '" + str5 
								+ "' and '" 
								+ str6 
								+ "' or SUBSTR(" 
								+ fieldName 
								+ ",0,lengthb('" 
								+ str6 
								+ "')) = '" 
								+ str6 
								+ "' ) ";
						}
						else {
							str = " (" 
								+ fieldName 
								+ " between '" 
								+ str5 
								+ "' and '" 
								+ str6 
								+ "' or '" 
								+ str6 
								+ "'= left(" 
								+ fieldName 
								+ ",length('" 
								+ str6 
								+ "'))) ";
						}
						str2 = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + str + " and " + condition;
					}
					else {
						str2 = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + strArray2[i].ToString().Trim() + "%' and " + condition;
					}
					num += Convert.ToInt32(this.data.ExecuteScalar(str2));
				}
				return num.ToString();
			}
			else if (icd.IndexOf("-") < 0 && icd.IndexOf(",") > 0) {
				string[] strArray4 = icd.Split(new char[] { ',' });
				string str7 = string.Empty;
				int num2 = 0;
				for (int i = 0; i < strArray4.Length; i++) {
					str7 = strArray4[i].ToString();
					str2 = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + str7.Trim() + "%' and " + condition;
					num2 += Convert.ToInt32(this.data.ExecuteScalar(str2));
				}
				return num2.ToString();
			}
			else {
				str2 = "SELECT COALESCE(SUM(INHOSDAYS),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
				return this.data.ExecuteScalar(str2).ToString();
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
			string str = "";
            if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
                condition = CASTDATE(condition);
            }
			string str2 = string.Empty;
			if (fieldName.EndsWith("手术")) {
				str2 = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + condition;
				return this.data.ExecuteScalar(str2).ToString();
			}

			icd = QuoteLiteral(icd);

			if (icd.IndexOf("-") > 0 && icd.IndexOf(",") < 0) {
				string[] strArray = icd.Split(new char[] { '-' });
				string str3 = strArray[0].ToString();
				string str4 = strArray[1].ToString();
				str = "";
				if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
					str = " (" 
						+ fieldName 
						+ " between '" 
						+ str3 
						+ "' and '" 
						+ str4 
						+ "' or SUBSTR(" 
						+ fieldName 
						+ ",0,lengthb('" 
						+ str4 
						+ "')) = '" 
						+ str4 
						+ "' ) ";
				}
				else {
					str = " (" 
						+ fieldName 
						+ " between '" 
						+ str3 
						+ "' and '" 
						+ str4 
						+ "' or '" 
						+ str4 
						+ "'= left(" 
						+ fieldName 
						+ ",length('" 
						+ str4 
						+ "'))) ";
				}
				str2 = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + str + " and " + condition;
				return this.data.ExecuteScalar(str2).ToString();
			}
			else if (icd.IndexOf("-") > 0 && icd.IndexOf(",") > 0) {
				int num = 0;
				string[] strArray2 = icd.Split(new char[] { ',' });
				for (int i = 0; i < strArray2.Length; i++) {
					if (strArray2[i].ToString().IndexOf("-") > 0) {
						string[] strArray3 = strArray2[i].ToString().Split(new char[] { '-' });
						string str5 = strArray3[0].ToString();
						string str6 = strArray3[1].ToString();
						str = "";
						if (this.data.DatabaseType == Sylatro.Data.DatabaseType.ODBC) {
							str = " ("
								+ fieldName 
								+ " between '" 
								+ str5 
								+ "' and '" 
								+ str6 
								+ "' or SUBSTR(" 
								+ fieldName 
								+ ",0,lengthb('" 
								+ str6 
								+ "')) = '" 
								+ str6 
								+ "' ) ";
						}
						else {
							str = " (" 
								+ fieldName 
								+ " between '" 
								+ str5 
								+ "' and '" 
								+ str6 
								+ "' or '" 
								+ str6 
								+ "'= left(" 
								+ fieldName 
								+ ",length('" 
								+ str6 
								+ "'))) ";
						}
						str2 = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + str + " and " + condition;
					}
					else {
						str2 = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + strArray2[i].ToString().Trim() + "%' and " + condition;
					}
					num += Convert.ToInt32(this.data.ExecuteScalar(str2));
				}
				return num.ToString();
			}
			else if (icd.IndexOf("-") < 0 && icd.IndexOf(",") > 0) {
				string[] strArray4 = icd.Split(new char[] { ',' });
				string str7 = string.Empty;
				int num2 = 0;
				for (int i = 0; i < strArray4.Length; i++) {
					str7 = strArray4[i].ToString();
					str2 = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + str7.Trim() + "%' and " + condition;
					num2 += Convert.ToInt32(this.data.ExecuteScalar(str2));
				}
				return num2.ToString();
			}
			else {
				str2 = "SELECT COALESCE(SUM(" + sumStr + "),0) FROM E_PATHOLOGICALFIRSTPAGE WHERE " + fieldName + " like '" + icd.Trim() + "%' and " + condition;
				return this.data.ExecuteScalar(str2).ToString();
			}
		}

		/// <summary>
		/// 将代码中的单引号转义，以便写入 SQL 字符串字面量
		/// </summary>
		private static string QuoteLiteral(string value) {
			return value == null ? value : value.Replace("'", "''");
		}

	}
}
