/*
 * Hands out sequential numbers for pharmacy business records from the P_MAXID table, where each
 * row keyed by BusinessMark holds the last number issued. Every method follows the same order:
 * increment the row with an UPDATE, deal with the case where no row was touched, then SELECT the
 * value back after the increment. Methods differ in how they treat a missing row (insert it at 0,
 * insert it at 1, or fail), in whether they use the caller's IDataAccess or open and close their
 * own, and in how the number is formatted. Any failure is rethrown as LogonException with a
 * method-specific prefix and the original as inner exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// 药房最大号类
    /// </summary>
    public class PharmacyMaxID
    {
        /// <summary>
        /// PharmacyMaxID 构造函数
        /// </summary>
        public PharmacyMaxID()
        {
        }

        /// <summary>
        /// 药房最大划价单【号】
        /// </summary>
        /// <param name="data">数据访问接口</param>
        public static string PharmacyEcipeNumMaxID(IDataAccess data)
        {
            string maxID = "";
            string sql = "";

            try
            {
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark='EcipeNum'";

                int index = data.ExecuteNonQuery(sql);
                // A count of zero or less means no 'EcipeNum' row exists yet. The row is then
                // created with MaxID 0 and not incremented, so the first number issued is built
                // from 0 and the next call reads 1.
                if (index <= 0)
                {
                    sql = "INSERT INTO P_MAXID(BusinessMark,MaxID,Mark)";
                    sql += " VALUES('EcipeNum',0,'药房最大划价号')";

                    data.ExecuteNonQuery(sql);
                }
                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='EcipeNum'";
                // ExecuteScalar returns the first column of the first row, and ToString gives the
                // number's digits as stored.
                maxID = data.ExecuteScalar(sql).ToString();
                // Left-pads to nine digits and then prefixes "H": a stored 42 becomes "000000042"
                // and then "H000000042". A value longer than nine digits is kept whole, because
                // PadLeft never truncates.
                maxID = maxID.PadLeft(9, '0');
                maxID = "H" + maxID;

                return maxID;
            }
            catch (System.Exception e)
            {
                // Wraps every error, including SQL and conversion failures, so callers only see
                // LogonException, with the original kept as inner exception.
                throw new LogonException("获取药房业务最大划价号失败！原因：\r\n" + e.Message, e);
            }
        }

        /// <summary>
        /// 药房最大申请【号】
        /// </summary>
        /// <param name="data">数据访问接口</param>
        public static string PharmacyRequisitionMaxID(IDataAccess data)
        {
            string maxID = "";
            string sql = "";

            try
            {
                // Same increment-then-read pattern as the prescription number, applied to the
                // 'RequisitionNo' row.
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark='RequisitionNo'";

                int index = data.ExecuteNonQuery(sql);
                // On first use a row is inserted at 0, so the first requisition number is
                // "0000000000".
                if (index <= 0)
                {
                    sql = "INSERT INTO P_MAXID(BusinessMark,MaxID,Mark)";
                    sql += " VALUES('RequisitionNo',0,'药房最大申请号')";

                    data.ExecuteNonQuery(sql);
                }
                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='RequisitionNo'";
                // Padded to ten digits with no prefix: a stored 42 becomes "0000000042".
                maxID = data.ExecuteScalar(sql).ToString().PadLeft(10, '0');

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("获取药房业务最大申请号失败！原因：\r\n" + e.Message, e);
            }
        }

        /// <summary>
        /// 获得门诊发药最大ID
        /// </summary>
        /// <param name="data">数据访问接口</param>
        /// <returns>门诊发药最大ID</returns>
        public static int getMaxDiagID(IDataAccess data)
        {
            string sql = string.Empty;
            int maxID = 0;

            try
            {
                // Unlike the two string numbers above, this key must already exist in P_MAXID,
                // because nothing here creates it.
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark='DiagID'";

                int index = data.ExecuteNonQuery(sql);
                // Zero rows updated means the 'DiagID' row is missing. The bare exception is
                // caught below and rethrown as LogonException, so no number is issued and no row
                // is created.
                if (index == 0)
                {
                    throw new System.Exception();
                }

                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='DiagID'";
                // Convert.ToInt32 fails if the stored value is not numeric or is outside the int
                // range, and that failure is wrapped the same way.
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("获取门诊发药编号失败！原因：\r\n" + e.Message, e);
            }
        }
        
        /// <summary>
        /// 获取住院发药MaxID
        /// </summary>
        /// <param name="data">数据访问接口</param>
        /// <returns>住院发货的MaxI</returns>
        public static int getMaxHosSendID(IDataAccess data)
        {
            string sql = string.Empty;
            int maxID = 0;

            try
            {
                // Same pattern as getMaxDiagID, for the 'HosSendID' key, and the row must exist
                // beforehand.
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark='HosSendID'";

                int index = data.ExecuteNonQuery(sql);
                // A missing row aborts the call instead of creating the row.
                if (index == 0)
                {
                    throw new System.Exception();
                }

                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='HosSendID'";
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("获取住院发药编号失败！原因：\r\n" + e.Message, e);
            }
        }

        /// <summary>
        /// 获取出院发药MaxID
        /// </summary>
        /// <param name="data">数据访问接口</param>
        /// <returns>出院发药的MaxID</returns>
        public static int getMaxLeaveHosSendID(IDataAccess data)
        {
            string sql = string.Empty;
            int maxID = 0;

            try
            {
                // Same pattern for 'LeaveHosSendID', with the same requirement that the row
                // already exist.
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark='LeaveHosSendID'";

                int index = data.ExecuteNonQuery(sql);
                if (index == 0)
                {
                    throw new System.Exception();
                }

                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='LeaveHosSendID'";
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("获取出院发药编号失败！原因：\r\n" + e.Message, e);
            }
        }

        /// <summary>
        /// 获取指定MarkId的MaxId
        /// </summary>
        /// <param name="data">数据库接口</param>
        /// <param name="businessMark">业务标志</param>
        /// <param name="mark">说明</param>
        /// <returns>MaxId</returns>
        public static string GetMaxSerialNo(IDataAccess data, string businessMark, string mark)
        {
            try
            {
                string sql;
                // The same collection, holding both :BUSINESSMARK and :MARK, is passed to all
                // three statements below, including the UPDATE and SELECT that reference only
                // :BUSINESSMARK.
                QueryParameterCollection paramCollect = new QueryParameterCollection(1);

                // Parameters here use the colon prefix, while the methods below use "@".
                sql = "UPDATE P_MAXID SET MAXID = MAXID + 1 WHERE BUSINESSMARK = :BUSINESSMARK";
                paramCollect.Add(":BUSINESSMARK", businessMark);
                paramCollect.Add(":MARK", mark);
                int index = data.ExecuteNonQuery(sql, paramCollect);
                // For a new businessMark the row is inserted with MAXID 1 and mark as its
                // description. The first serial returned is therefore "1", while the prescription
                // and requisition numbers start at 0.
                if (index == 0)
                {                    
                    sql = "INSERT INTO P_MAXID(BUSINESSMARK,MAXID,MARK)";
                    sql += " VALUES(:BUSINESSMARK,1,:MARK)";
                    data.ExecuteNonQuery(sql, paramCollect);
                }

                sql = "SELECT MAXID FROM P_MAXID WHERE BUSINESSMARK=:BUSINESSMARK";
                // Returned unpadded, as the plain text of the stored number.
                string maxId = data.ExecuteScalar(sql, paramCollect).ToString();
                return maxId;
            }
            catch (System.Exception e)
            {
                throw new LogonException("获取最大序列号失败！原因：\r\n" + e.Message, e);
            }
        }

        /// <summary>
        /// 获得药房药品明细帐ID
        /// </summary>
        /// <param name="data">数据访问接口</param>
        /// <returns>P_InOutDetails的MaxID</returns>
        public static int getInOutDetailsID(IDataAccess data)
        {
            string sql = string.Empty;
            int maxID = 0;
            try
            {
                // The "@BUSINESSMARK" parameter is bound to the fixed key 'P_InOutDetails'.
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark=@BUSINESSMARK";

                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@BUSINESSMARK", "P_InOutDetails");

                int index = data.ExecuteNonQuery(sql, parameter);
                // On first use the row is inserted at 1, so the first ID returned is 1.
                if (0 == index)
                {
                    sql = "INSERT INTO P_MAXID(BUSINESSMARK,MAXID,MARK)";
                    sql += " VALUES(@BUSINESSMARK, 1,'药房明细台帐')";

                    data.ExecuteNonQuery(sql, parameter);
                }

                // The read-back writes the key as a literal, so it must stay equal to the bound
                // parameter value for the SELECT to find the row just updated.
                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='P_InOutDetails'";
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("药品明细帐ID出现异常！原因：\r\n" + e.Message, e);
            }
        }

        /// <summary>
        /// 获得药房药品明细帐ID
        /// </summary>
        /// <param name="mark">标志</param>
        /// <returns>InOutDetailsID</returns>
        public static int getInOutDetailsID(string mark)
        {
            string sql = string.Empty;
            int maxID = 0;
            // This overload gets its own connection from the factory instead of using the
            // caller's. Open is called before the try, so a failure to open propagates as it is,
            // not as LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark=@BUSINESSMARK";

                QueryParameterCollection parameter = new QueryParameterCollection(1);
                // The caller's mark is used as the BusinessMark key, so any key can be counted
                // here. A new key is inserted with MAXID 1 and the fixed detail-ledger
                // description.
                parameter.Add("@BUSINESSMARK", mark);
                int index = data.ExecuteNonQuery(sql, parameter);
                if (0 == index)
                {
                    sql = "INSERT INTO P_MAXID(BUSINESSMARK,MAXID,MARK)";
                    sql += " VALUES(@BUSINESSMARK, 1,'药房明细台帐')";

                    data.ExecuteNonQuery(sql, parameter);
                }

                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark=@BUSINESSMARK";
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql, parameter));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("药品明细帐ID出现异常！原因：\r\n" + e.Message, e);
            }
            finally
            {
                // Closing in finally releases the connection both when the number is returned and
                // when an exception is rethrown.
                data.Close();
            }
        }

        /// <summary>
        /// 获得药房住院按科室发药顺序号Id
        /// </summary>
        /// <returns>定义的ID值</returns>
        public static int GetInHosOfficeSendLeeNum()
        {
            string sql = string.Empty;
            int maxID = 0;
            // Same self-managed connection pattern as getInOutDetailsID(string), for the fixed key
            // 'InHosOfficeSendLeeNum', and a missing row is created at 1.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark=@BUSINESSMARK";

                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@BUSINESSMARK", "InHosOfficeSendLeeNum");
                int index = data.ExecuteNonQuery(sql, parameter);
                if (0 == index)
                {
                    sql = "INSERT INTO P_MAXID(BUSINESSMARK,MAXID,MARK) VALUES(@BUSINESSMARK, 1,'住院按科室发药顺序号')";

                    data.ExecuteNonQuery(sql, parameter);
                }

                // The literal key must match the value bound to "@BUSINESSMARK" above.
                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='InHosOfficeSendLeeNum'";
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("药房住院按科室发药顺序号出现异常！原因：\r\n" + e.Message, e);
            }
            finally 
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获得药房出院按科室发药顺序号Id
        /// </summary>
        /// <returns>定义的Id值</returns>
        public static int GetLeaveHosOfficeSendLeeNum()
        {
            string sql = string.Empty;
            int maxID = 0;
            // Same as GetInHosOfficeSendLeeNum, for the key 'LeaveHosOfficeSendLeeNum'.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark=@BUSINESSMARK";

                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@BUSINESSMARK", "LeaveHosOfficeSendLeeNum");
                int index = data.ExecuteNonQuery(sql, parameter);
                if (0 == index)
                {
                    sql = "INSERT INTO P_MAXID(BUSINESSMARK,MAXID,MARK) VALUES(@BUSINESSMARK, 1,'出院按科室发药顺序号')";

                    data.ExecuteNonQuery(sql, parameter);
                }

                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='LeaveHosOfficeSendLeeNum'";
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("药房出院按科室发药顺序号出现异常！原因：\r\n" + e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获得門诊药房日销统计Id
        /// </summary>
        /// <returns>定义的Id值</returns>
        public static int GetClinicPharmacyDaySaleStatId()
        {
            string sql = string.Empty;
            int maxID = 0;
            // Same self-managed pattern for the key 'ClinicPharmacyDaySaleStatId', starting at 1
            // on first use.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                sql = "UPDATE P_MAXID SET MaxID=MaxID+1 WHERE BusinessMark=@BUSINESSMARK";

                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@BUSINESSMARK", "ClinicPharmacyDaySaleStatId");
                int index = data.ExecuteNonQuery(sql, parameter);
                if (0 == index)
                {
                    sql = "INSERT INTO P_MAXID(BUSINESSMARK,MAXID,MARK) VALUES(@BUSINESSMARK, 1,'门诊药房日销统计最大号')";

                    data.ExecuteNonQuery(sql, parameter);
                }

                sql = "SELECT MaxID FROM P_MAXID WHERE BusinessMark='ClinicPharmacyDaySaleStatId'";
                maxID = System.Convert.ToInt32(data.ExecuteScalar(sql));

                return maxID;
            }
            catch (System.Exception e)
            {
                throw new LogonException("门诊药房日销统计最大号出现异常！原因：\r\n" + e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
