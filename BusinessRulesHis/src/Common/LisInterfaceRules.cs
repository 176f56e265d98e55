/*
 * Assigns lab barcodes to rows of a detail DataSet and returns that same DataSet with the rows
 * edited in place. CreateSerieNO fills CHECKID. A configuration value decides whether it groups
 * rows by LISITEM or by UNITENAME, each paired with EXECOFFICEID. ClinicBuildCode fills ECIPENUM
 * for rows whose PITCHON is set, grouping them by LISITEM. Both methods start from rows whose
 * ITEMID is not 01 to 04 and whose LISITEM is not empty, and both read a second configuration
 * value that changes how the code is padded. Neither method opens a database connection.
 */
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    public class LisInterfaceRules
    {
        public LisInterfaceRules() { }

        /// <summary>
        /// 获取条码信息
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="inhosTimes"></param>
        /// <returns></returns>
        public DataSet CreateSerieNO(DataSet entityData, string inhosTimes)
        {
            // Both configuration reads sit outside the try, so any exception they raise reaches
            // the caller without being wrapped in LogonException.
            string Interval = Sylatro.Framework.Common.SystemInfo.SystemConfigs["LIS条码生成位数"].DefaultValue;
            string CodeInterval = Sylatro.Framework.Common.SystemInfo.SystemConfigs["LIS条码条码生成方式"].DefaultValue;
            try
            {
                // Holds the group keys already coded, as "LISITEM EXECOFFICEID" or "UNITENAME
                // EXECOFFICEID" strings with trimmed parts, so each group is coded only once, from
                // the first of its rows met in the filtered order.
                ArrayList list = new ArrayList();
                //每种检验项目与执行科室的组合生成一次条码
                if (CodeInterval == "0")
                {
                    DataRow[] entityDataRows = entityData.Tables[0].Select("ITEMID <> '01' and ITEMID <> '02' and ITEMID <> '03' and ITEMID <> '04' and LISITEM <> ''");
                    foreach (DataRow LisItemRow in entityDataRows)
                    {
                        //保证每种检验类项目条码算一次
                        if (list.IndexOf(LisItemRow["LISITEM"].ToString().Trim() + " " + LisItemRow["EXECOFFICEID"].ToString().Trim()) < 0)
                        {
                            list.Add(LisItemRow["LISITEM"].ToString().Trim() + " " + LisItemRow["EXECOFFICEID"].ToString().Trim());
                            // This selection matches every row of the table with this LISITEM and
                            // office, not only the filtered ones, and every row in the group takes
                            // the INHOSID and DETAILACCOUNTID of the row that opened it.
                            DataRow[] Rows = entityData.Tables[0].Select("LISITEM = '" + LisItemRow["LISITEM"].ToString() + "' AND EXECOFFICEID = '" + LisItemRow["EXECOFFICEID"].ToString().Trim() + "'");

                            foreach (DataRow Row in Rows)
                            {
                                Row.BeginEdit();
                                if (Interval == "14")
                                {
                                    // With the "14" setting, a one-character inhosTimes gets a
                                    // leading "0". Example: inhosTimes "3", trimmed INHOSID
                                    // "ZY01234567" and DETAILACCOUNTID "88" give "0" + "3" +
                                    // "1234567" + "88" = "03123456788". Substring(3, 7) needs a
                                    // trimmed INHOSID of at least ten characters, otherwise it
                                    // throws and the catch rethrows it as LogonException.
                                    if (inhosTimes.Length > 1)
                                        Row["CHECKID"] = inhosTimes + LisItemRow["INHOSID"].ToString().Trim().Substring(3, 7) + LisItemRow["DETAILACCOUNTID"].ToString().Trim();
                                    else
                                        Row["CHECKID"] = "0" + inhosTimes + LisItemRow["INHOSID"].ToString().Trim().Substring(3, 7) + LisItemRow["DETAILACCOUNTID"].ToString().Trim();
                                }
                                else
                                    Row["CHECKID"] = inhosTimes + LisItemRow["INHOSID"].ToString().Trim().Substring(3, 7) + LisItemRow["DETAILACCOUNTID"].ToString().Trim();
                                Row.EndEdit();
                            }

                        }
                    }

                }//添加条码按每组算一次
                else
                {
                    // This is the same pass keyed on UNITENAME; here the group selection also
                    // keeps the non-empty LISITEM condition.
                    DataRow[] entityDataRows = entityData.Tables[0].Select("ITEMID <> '01' and ITEMID <> '02' and ITEMID <> '03' and ITEMID <> '04' and LISITEM <> ''");
                    foreach (DataRow LisItemRow in entityDataRows)
                    {
                        //保证每组检验项目条码算一次
                        if (list.IndexOf(LisItemRow["UNITENAME"].ToString().Trim() + " " + LisItemRow["EXECOFFICEID"].ToString().Trim()) < 0)
                        {
                            list.Add(LisItemRow["UNITENAME"].ToString().Trim() + " " + LisItemRow["EXECOFFICEID"].ToString().Trim());
                            DataRow[] Rows = entityData.Tables[0].Select("UNITENAME = '" + LisItemRow["UNITENAME"].ToString() + "' AND EXECOFFICEID = '" + LisItemRow["EXECOFFICEID"].ToString().Trim() + "' and LISITEM <> ''");

                            foreach (DataRow Row in Rows)
                            {
                                Row.BeginEdit();
                                if (Interval == "14")
                                {
                                    if (inhosTimes.Length > 1)
                                        Row["CHECKID"] = inhosTimes + LisItemRow["INHOSID"].ToString().Trim().Substring(3, 7) + LisItemRow["DETAILACCOUNTID"].ToString().Trim();
                                    else
                                        Row["CHECKID"] = "0" + inhosTimes + LisItemRow["INHOSID"].ToString().Trim().Substring(3, 7) + LisItemRow["DETAILACCOUNTID"].ToString().Trim();
                                }
                                else
                                    Row["CHECKID"] = inhosTimes + LisItemRow["INHOSID"].ToString().Trim().Substring(3, 7) + LisItemRow["DETAILACCOUNTID"].ToString().Trim();
                                Row.EndEdit();
                            }

                        }
                    }

                }
                return entityData;
            }
            catch (Exception er)
            {
                // Any failure inside the loops, such as a short INHOSID or a missing column,
                // leaves earlier rows already edited and surfaces as LogonException carrying the
                // original message and inner exception.
                throw new LogonException(er.Message, er);
            }
        }

        /// <summary>
        /// 门诊条码生成
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <returns></returns>
        public DataSet ClinicBuildCode(DataSet detailAccountData)
        {
            // This method has no try block, so exceptions from the configuration read or the row
            // loop reach the caller unwrapped.
            string Interval = Sylatro.Framework.Common.SystemInfo.SystemConfigs["LIS条码生成位数"].DefaultValue;
            DataRow[] detailAccountRows = detailAccountData.Tables[0].Select("ITEMID <> '01' and ITEMID <> '02' and ITEMID <> '03' and ITEMID <> '04' and LISITEM <> ''");
            foreach (DataRow detailAccountRow in detailAccountRows)
            {
                // PITCHON marks the rows chosen for coding, and Convert.ToBoolean throws on a
                // DBNull value.
                if (Convert.ToBoolean(detailAccountRow["PITCHON"]))
                {
                    string barCode = string.Empty;

                    // Example: DETAILACCOUNTID "12345" gives "001234500" with the "14" setting and
                    // "0123450" otherwise.
                    if (Interval == "14")
                        barCode = "00" + detailAccountRow["DETAILACCOUNTID"].ToString() + "00";
                    else
                        barCode = "0" + detailAccountRow["DETAILACCOUNTID"].ToString() + "0";

                    // Selects every still-chosen row sharing this LISITEM, including rows the
                    // first filter excluded, so they all receive this row's code.
                    DataRow[] detailAccountRows1 = detailAccountData.Tables[0].Select("LISITEM = '" + detailAccountRow["LISITEM"].ToString() + "' and PITCHON = true");


                    foreach (DataRow item in detailAccountRows1)
                    {
                        item.BeginEdit();
                        item["ECIPENUM"] = barCode;
                        // Clearing PITCHON stops later rows of the same LISITEM in the outer loop
                        // from being coded again, because they are the same live DataRow objects.
                        item["PITCHON"] = false;
                        item.EndEdit();
                    }
                }
            }
            return detailAccountData;
        }
    }
}
