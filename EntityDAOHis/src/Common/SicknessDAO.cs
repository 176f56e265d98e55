/*
 * Reads and maintains the S_SICKNESSCODE tree. Each row names its parent through PARENTID, '00' is
 * treated as having no parent row, and HASCHILD is a child counter that updateEntity raises and
 * lowers as children are added and removed. All saving goes through updateEntity, which picks an
 * INSERT, UPDATE or DELETE from each row's RowState; insertEntity and deleteEntity are empty. The
 * finders query that table and also T_DIAGNOSE, S_CHINA_SICKNESSCODE and the system catalog, fill
 * SicknessData or plain DataSets through the shared IDataAccess, and most of them rethrow failures
 * as LogonException. A few queries switch on DatabaseType between an Oracle form and a LEFT- or
 * DB2-based form.
 */
namespace EntityDAO.His.Common
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.Framework;
    using Sylatro.ExceptionManagement;
    using EntityData.His.Common;

    /// <summary>
    ///  SicknessDAO:Constructs data access
    /// </summary>
    public class SicknessDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor. Every method here calls through it, so an instance
        /// made with the parameterless constructor fails on every query.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// constructor
        /// </summary>
        public SicknessDAO()
        {
        }

        /// <summary>
        /// constructor with IDataAccess
        /// </summary>
        /// <param name="data">data access</param>
        /// <returns>nothing</returns>
        public SicknessDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Find data by ID.
        /// </summary>
        /// <param name="strKeyValue">the id you want to find.</param>
        /// <returns>the matching sickness rows.</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection param;
                // This local SicknessData shadows the data field, which is why the call below uses
                // this.data.
                SicknessData data = new SicknessData();
                //组装SQL语句
                strSql = "SELECT * FROM S_SICKNESSCODE WHERE SICKNESSID=:SICKNESSID";
                param = new QueryParameterCollection(1);
                // The key is bound as a parameter. The string overload further down runs the same
                // query, and the compiler picks that overload whenever the argument's static type
                // is string.
                param.Add(":SICKNESSID", strKeyValue);
                //执行SQLStruct
                this.data.ExecuteDataset(strSql, param, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                // Failures reach the caller as LogonException carrying the original message and
                // inner exception. The other wrapped methods in this class do the same.
                throw new LogonException(e.Message, e);
            }
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Does nothing; added rows are saved by updateEntity.
        /// </summary>
        /// <param name="entityData">data you want to insert</param>
        /// <returns>nothing</returns>
        public void insertEntity(DataSet entityData)

        {
        }

        /// <summary>
        /// Update data to the database.
        /// </summary>
        /// <param name="entityData">data you want to update</param>
        /// <returns>nothing</returns>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for every row. Each branch resets SqlString and
                // ParamFields before it executes.
                SqlStruct struSql = new SqlStruct();
                ParamField[] paramFields;
                QueryParameterCollection parames = new QueryParameterCollection(1);
                int iRes;
                int iRes1;
                //insert,update,delete
                foreach (DataRow dr in entityData.Tables[SicknessData.SICKNESS_TABLE].Rows)
                {
                    // Unchanged and Detached rows match no case and are passed over. This method
                    // never calls AcceptChanges, so row states are left as they were, and calling
                    // again with the same set repeats the same statements.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added://新增
                            #region  组装Sql语句

                            struSql.SqlString = "INSERT INTO S_SICKNESSCODE(SICKNESSID, ICD, ICD1, ICD2, ICD3, CODENO, SPELLNO, CUSTOMNO, STROKENO, SICKNESSNAME, PARENTID,HASCHILD) VALUES(:SICKNESSID, :ICD, :ICD1, :ICD2, :ICD3, :CODENO, :SPELLNO, :CUSTOMNO, :STROKENO, :SICKNESSNAME, :PARENTID,:HASCHILD)";
                            struSql.SqlString.ToUpper();
                            // Twelve parameter pairs, one for each column named in the INSERT,
                            // each bound from the row column of the same name. The new row's
                            // HASCHILD value is inserted as given; the parent's counter is handled
                            // separately below.
                            paramFields = new ParamField[12];
                            paramFields[0] = new ParamField(":SICKNESSID", "SICKNESSID");
                            paramFields[1] = new ParamField(":ICD", "ICD");
                            paramFields[2] = new ParamField(":ICD1", "ICD1");
                            paramFields[3] = new ParamField(":ICD2", "ICD2");
                            paramFields[4] = new ParamField(":ICD3", "ICD3");
                            paramFields[5] = new ParamField(":CODENO", "CODENO");
                            paramFields[6] = new ParamField(":SPELLNO", "SPELLNO");
                            paramFields[7] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            paramFields[8] = new ParamField(":STROKENO", "STROKENO");
                            paramFields[9] = new ParamField(":SICKNESSNAME", "SICKNESSNAME");
                            paramFields[10] = new ParamField(":PARENTID", "PARENTID");
                            paramFields[11] = new ParamField(":HASCHILD", "HASCHILD");
                            struSql.ParamFields = paramFields;

                            #endregion

                            //执行SQLStruct
                            iRes = this.data.ExecuteNonQuery(dr, struSql);
                            // Zero rows inserted is a failure. The LogonException thrown here is
                            // caught by the outer catch and wrapped again.
                            if (iRes == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }

                            // A DBNull PARENTID becomes "" here. That is not "00", so the parent
                            // update still runs, with an empty id.
                            string strParentNodeId = dr["PARENTID"].ToString();
                            // For example, a new row with PARENTID 'A1' runs HASCHILD = HASCHILD +
                            // 1 on row 'A1', raising 2 to 3. The INSERT above has already run, so
                            // if no parent row matches, the exception below comes after the child
                            // was written.
                            if (strParentNodeId != "00")
                            {
                                // The increment is done in SQL against the stored value, so the
                                // parent row does not need to be loaded into the DataSet.
                                struSql.SqlString = "UPDATE S_SICKNESSCODE SET HASCHILD = HASCHILD + 1  WHERE SICKNESSID=:PARENTID";
                                parames = new QueryParameterCollection(1);
                                parames.Add(":PARENTID", strParentNodeId);
                                struSql.ParamFields = paramFields;
                                // This overload takes the SQL text and the parameter collection
                                // directly, so the value comes from strParentNodeId rather than
                                // from the row.
                                iRes1 = this.data.ExecuteNonQuery(struSql.SqlString, parames);
                                if (iRes1 == 0)
                                {
                                    throw new LogonException("记录没有新增成功！");
                                }
                            }
                            break;

                        case DataRowState.Modified://更新
                            #region  组装Sql语句

                            // The row's HASCHILD is written back exactly as it stands in the
                            // DataSet. A changed PARENTID does not adjust the counter of either
                            // the old or the new parent.
                            struSql.SqlString = "UPDATE S_SICKNESSCODE SET ICD=:ICD, ICD1=:ICD1, ICD2=:ICD2, ICD3=:ICD3, CODENO=:CODENO, SPELLNO=:SPELLNO, CUSTOMNO=:CUSTOMNO, STROKENO=:STROKENO, SICKNESSNAME=:SICKNESSNAME, PARENTID=:PARENTID,HASCHILD=:HASCHILD WHERE SICKNESSID=:SICKNESSID";
                            struSql.SqlString.ToUpper();
                            paramFields = new ParamField[12];
                            paramFields[0] = new ParamField(":ICD", "ICD");
                            paramFields[1] = new ParamField(":ICD1", "ICD1");
                            paramFields[2] = new ParamField(":ICD2", "ICD2");
                            paramFields[3] = new ParamField(":ICD3", "ICD3");
                            paramFields[4] = new ParamField(":CODENO", "CODENO");
                            paramFields[5] = new ParamField(":SPELLNO", "SPELLNO");
                            paramFields[6] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            paramFields[7] = new ParamField(":STROKENO", "STROKENO");
                            paramFields[8] = new ParamField(":SICKNESSNAME", "SICKNESSNAME");
                            paramFields[9] = new ParamField(":PARENTID", "PARENTID");
                            paramFields[10] = new ParamField(":HASCHILD", "HASCHILD");
                            // SICKNESSID comes last because it feeds the WHERE clause; the key
                            // column itself is not updated.
                            paramFields[11] = new ParamField(":SICKNESSID", "SICKNESSID");
                            struSql.ParamFields = paramFields;

                            #endregion

                            //执行SQLStruct				
                            iRes = this.data.ExecuteNonQuery(dr, struSql);
                            if (iRes == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;

                        case DataRowState.Deleted://删除
                            #region  组装Sql语句

                            struSql.SqlString = "DELETE FROM S_SICKNESSCODE WHERE SICKNESSID=:SICKNESSID";
                            struSql.SqlString.ToUpper();
                            paramFields = new ParamField[1];
                            paramFields[0] = new ParamField(":SICKNESSID", "SICKNESSID");
                            struSql.ParamFields = paramFields;

                            #endregion
                            // RejectChanges turns the Deleted row back to Unchanged with its
                            // original values. Without it, reading SICKNESSID for the DELETE and
                            // PARENTID below would throw DeletedRowInaccessibleException.
                            dr.RejectChanges();
                            iRes = this.data.ExecuteNonQuery(dr, struSql);
                            if (iRes == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            // Mirrors the insert branch. Deleting a child whose parent is 'A1'
                            // lowers that parent's HASCHILD by 1, for example from 1 to 0, after
                            // which FindChildValueIsNull reports false for 'A1'.
                            string strId = dr["PARENTID"].ToString();
                            if (strId != "00")
                            {
                                struSql.SqlString = "UPDATE S_SICKNESSCODE SET HASCHILD = HASCHILD - 1  WHERE SICKNESSID=:PARENTID";
                                parames = new QueryParameterCollection(1);
                                parames.Add(":PARENTID", strId);
                                struSql.ParamFields = paramFields;
                                iRes1 = this.data.ExecuteNonQuery(struSql.SqlString, parames);
                                if (iRes1 == 0)
                                {
                                    throw new LogonException("记录没有删除成功！");
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Does nothing; deleted rows are saved by updateEntity.
        /// </summary>
        /// <param name="entityData">data you want to delete</param>
        /// <returns>nothing</returns>
        public void deleteEntity(DataSet entityData)
        {
        }
        /// <summary>
        /// Prefix search over several columns. Each of the two named parameters is bound once and
        /// used several times in the text.
        /// </summary>
        public DataSet FindByLikeCustom(string condition)
        {
            string strSql = null;
            SqlStruct struSql = new SqlStruct();
            strSql = "SELECT * FROM S_SICKNESSCODE WHERE SICKNESSID LIKE :CONDITION OR  UPPER(ICD) LIKE :CONDITION2 " +
                        "OR ICD1 LIKE :CONDITION OR ICD2 LIKE :CONDITION OR ICD3 LIKE :CONDITION OR SPELLNO LIKE :CONDITION2 " +
                        "OR CUSTOMNO LIKE :CONDITION2 OR SICKNESSNAME LIKE :CONDITION OR PARENTID LIKE :CONDITION ";
            try
            {
                QueryParameterCollection param = new QueryParameterCollection(1);
                //oracle 匹配区分小写。
                param.Add(":CONDITION", condition + "%");

                // With condition "k2", :CONDITION is "k2%" and :CONDITION2 is "K2%". ICD is
                // upper-cased on the database side, so it matches in any case. SPELLNO and
                // CUSTOMNO match only stored upper-case text, and the other columns use the text
                // as typed. A null condition throws at ToUpper and reaches the caller as
                // LogonException.
                param.Add(":CONDITION2", condition.ToUpper() + "%");
                SicknessData data = new SicknessData();
                this.data.ExecuteDataset(strSql, param, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            // Only rows that carry an ICD value are returned.
            string strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD IS NOT NULL";
            try
            {
                SicknessData data = new SicknessData();
                this.data.ExecuteDataset(strSql, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindNoheAll()
        {
            // Same as FindAll, but filters on ICD1 instead of ICD.
            string strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD1 IS NOT NULL";
            try
            {
                SicknessData data = new SicknessData();
                this.data.ExecuteDataset(strSql, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查找从属节点
        /// </summary>
        /// <returns></returns>
        public DataSet FindSome()
        {
            // For a NULL PARENTID, PARENTID <> '00' is unknown rather than true, so the IS NULL
            // test is needed to include those rows. Only rows whose parent is '00' are left out.
            string strSql = "SELECT * FROM S_SICKNESSCODE WHERE PARENTID <> '00' OR PARENTID IS NULL";
            try
            {
                SicknessData data = new SicknessData();
                this.data.ExecuteDataset(strSql, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        /// <summary>
        /// 通过PARENTID查找病种信息
        /// </summary>
        /// <param name="strKeyValue">the parent id you want to find.</param>
        /// <returns>the child sickness rows.</returns>
        public DataSet FindByParentID(object strKeyValue)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection param;
                SicknessData data = new SicknessData();
                //组装SQL语句
                strSql = "SELECT * FROM S_SICKNESSCODE WHERE PARENTID=:PARENTID";
                param = new QueryParameterCollection(1);
                // Returns direct children only, one level down; passing '00' returns the top-level
                // rows.
                param.Add(":PARENTID", strKeyValue);
                //执行SQLStruct
                this.data.ExecuteDataset(strSql, param, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns true when the row's HASCHILD is anything but "0": "2" gives true and "0" gives
        /// false. The value is compared as text, so a DBNull, read as "", also counts as true. If
        /// the scalar comes back null because no row matches, ToString throws and the caller gets
        /// LogonException.
        /// </summary>
        public bool FindChildValueIsNull(string strID)
        {
            try
            {
                string strSql = "SELECT HASCHILD FROM S_SICKNESSCODE WHERE SICKNESSID = :SICKNESSID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":SICKNESSID", strID);
                string strVlaue = this.data.ExecuteScalar(strSql, param).ToString();
                if (strVlaue != "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #region  增加方法时间2006.11
        /// <summary>
        /// 通过病种名称和父节点查找节点
        /// </summary>
        /// <param name="sickName"></param>
        /// <returns></returns>
        public DataSet FindAllBySicknessNameAndParentID(string sickName, string parentID)
        {
            try
            {
                string strSql = "SELECT * FROM S_SICKNESSCODE WHERE SICKNESSNAME = :SICKNESSNAME AND PARENTID = :PARENTID ";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add(":PARENTID", parentID);
                // Both conditions use equality, so only rows with exactly this name under exactly
                // this parent are returned.
                param.Add(":SICKNESSNAME", sickName);
                SicknessData data = new SicknessData();
                this.data.ExecuteDataset(strSql, param, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查出除开不包括的ICD段，查出包括的病种
        /// </summary>
        /// <returns></returns>
        public DataSet FindSomeIcdCaseAll()
        {
            try
            {
                string strSql = string.Empty;
                SicknessData data = new SicknessData();

                // Both branches issue the same eight queries into the same eight table names. They
                // differ only in the prefix function: SUBSTR on Oracle and LEFT otherwise.
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // BETWEEN compares strings, so 'C97.0' sorts after 'C97' and falls outside
                        // the range; the OR on the first three characters brings such codes back.
                        // Oracle treats a SUBSTR start of 0 as 1, so SUBSTR(ICD,0,3) yields the
                        // first three characters.
                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'C00' AND 'C97'" +
                                                                " OR SUBSTR(ICD,0,3) = 'C97' ";    //避重
                        // Each call adds a separately named table to the same SicknessData set.
                        // Callers reading the result must use these exact table names.
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsC00_C97");

                        // Here the prefix length is 5 so that it covers the whole bound 'D44.9'.
                        // As a result 'D44.90' is kept, while 'D45' stays out of both tests.
                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'D00' AND 'D44.9' "
                                                    + "OR SUBSTR(ICD,0,5)='D44.9'"; //避重

                        this.data.ExecuteDataset(strSql, data, "dtIcdIsD00_CD44dot9");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'D47' AND 'D48.7' "
                                                  + "OR SUBSTR(ICD,0,5)='D48.7'"; //避重

                        this.data.ExecuteDataset(strSql, data, "dtIcdIsD47_D48dot7");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'S00' AND 'T98'"
                                                 + " OR SUBSTR(ICD,0,3)='T98'"; //避重
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsS00_T98");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'V01' AND 'Y98' "
                                                + "OR SUBSTR(ICD,0,3)='Y98'";
                        this.data.ExecuteDataset(strSql, data, "dtSsZdwbysIcdMustBeV01_Y98");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN 'Z00' AND 'Z99.9' "
                                                    + "OR SUBSTR(ICD,0,5)='Z99.9'"; //避重
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsZ00_Z99dot9");

                        // These last two ranges have no prefix clause, so a code that starts with
                        // the upper bound but is longer, such as 'O04.9551', is not included.
                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN 'M8000/0' AND 'M95900/6' ";
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsM8000_M959006");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN 'O04.901' AND 'O04.955' ";
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsO04dot901_955");


                        break;
                    default:
                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'C00' AND 'C97'"
                                                                + "OR LEFT(ICD,3)='C97'";    //避重
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsC00_C97");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'D00' AND 'D44.9' "
                                                    + "OR LEFT(ICD,5)='D44.9'"; //避重
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsD00_CD44dot9");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'D47' AND 'D48.7' "
                                                  + "OR LEFT(ICD,5)='D48.7'"; //避重
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsD47_D48dot7");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'S00' AND 'T98'"
                                                 + " OR LEFT(ICD,3)='T98'"; //避重
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsS00_T98");
                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN  'V01' AND 'Y98' "
                               + "OR LEFT(ICD,3)='Y98'";
                        this.data.ExecuteDataset(strSql, data, "dtSsZdwbysIcdMustBeV01_Y98");

                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN 'Z00' AND 'Z99.9' "
                                                    + "OR LEFT(ICD,5)='Z99.9'"; //避重
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsZ00_Z99dot9");
                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN 'M8000/0' AND 'M95900/6' ";
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsM8000_M959006");
                        strSql = "SELECT * FROM S_SICKNESSCODE WHERE ICD BETWEEN 'O04.901' AND 'O04.955' ";
                        this.data.ExecuteDataset(strSql, data, "dtIcdIsO04dot901_955");
                        break;
                }

                // All eight tables are returned in one set, including any that came back empty.
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 通过诊断名称查找该记录是否存在
        /// </summary>
        /// <param name="sickName">诊断名称</param>
        public bool FindSicknessName(string sickName)
        {
            string strSql = "";
            DataSet dsSickness = new DataSet();
            try
            {
                // Checks T_DIAGNOSE, not S_SICKNESSCODE. Returns true as soon as one row carries
                // exactly this name.
                strSql = "SELECT * FROM T_DIAGNOSE where SICKNESSNAME =:SICKNESSNAME";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":SICKNESSNAME", sickName);
                this.data.ExecuteDataset(strSql, param, dsSickness);
                if (dsSickness.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception se)
            {
                // Unlike the LogonException wrapping elsewhere, only the message is carried over,
                // into a plain Exception with no inner exception.
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// 通过诊断名称查找该记录返回dataset
        /// </summary>
        /// <param name="sickName">诊断名称</param>
        public DataSet FindAllBySicknessName(string sickName)
        {
            string strSql = "";
            DataSet dsSickness = new DataSet();
            try
            {
                strSql = "SELECT * FROM S_SICKNESSCODE where SICKNESSNAME =:SICKNESSNAME";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":SICKNESSNAME", sickName);
                // Returns whatever ExecuteDataset hands back for this untyped set. No table name
                // is passed, so the name of the filled table is left to IDataAccess rather than
                // being SICKNESS_TABLE.
                return this.data.ExecuteDataset(strSql, param, dsSickness);
            }
            catch (Exception se)
            {
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// Find data by 病种编号.
        /// </summary>
        /// <param name="sicknessID">the id you want to find.</param>
        /// <returns>the matching sickness rows.</returns>
        public DataSet FindByPrimaryKey(string sicknessID)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection param;
                SicknessData data = new SicknessData();
                //组装SQL语句
                strSql = "SELECT * FROM S_SICKNESSCODE WHERE SICKNESSID=:SICKNESSID";
                param = new QueryParameterCollection(1);
                // Same query as the object overload; this one is chosen at compile time for string
                // arguments.
                param.Add(":SICKNESSID", sicknessID);
                //执行SQLStruct
                this.data.ExecuteDataset(strSql, param, data, SicknessData.SICKNESS_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        ///<summary>
        ///查出病种，种别疾病编码，主拼码，自定义码，ICD 最主要的信息不重复，用于病案首页界面
        /// 增加查询速度
        /// </summary>
        public DataSet FindAllNameByDistinct()
        {
            SqlStruct struSql = new SqlStruct();
            // || joins ICD and name into one column, so ICD 'A01' with name 'N' gives 'A01[N]'.
            // DISTINCT then drops rows where that joined text repeats.
            string strSql = "";
            DataSet data = new DataSet();
            //组装SQL语句
            strSql = "select Distinct (icd||'['||SICKNESSNAME||']') as colName" +
            " from S_SICKNESSCODE";
            // null is passed for the parameter collection because the SQL binds none. This method
            // has no try, so failures reach the caller unwrapped.
            this.data.ExecuteDataset(strSql, null, data, SicknessData.SICKNESS_TABLE);
            return data;
        }

        #region  中国疾病分类代码表
        /// <summary>
        /// Counts catalog entries for the given table name. On Oracle it reads DBA_TABLES;
        /// otherwise it reads DB2's SYSIBM.SYSTABLES, limited to base tables created by DB2ADMIN.
        /// The name is matched exactly, and both catalogs store unquoted names in upper case, so a
        /// lower-case name finds nothing for an unquoted table.
        /// </summary>
        public bool CheckChinaSickCodeIsExists(string strTableName)
        {
            try
            {
                string strTabelSql = string.Empty;
                QueryParameterCollection parameters;
                int ret;
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        strTabelSql = " SELECT COUNT(*) FROM DBA_TABLES WHERE TABLE_NAME =@name ";
                        break;
                    default:
                        strTabelSql = " select COUNT(name) from SYSIBM.SYSTABLES where creator='DB2ADMIN' AND TYPE='T' AND  name=@name ";
                        break;
                }
                parameters = new QueryParameterCollection(1);
                parameters.Add("@name", strTableName);
                // Any count above zero means the table exists. The scalar is converted through its
                // text, so a null result would throw and surface as LogonException.
                ret = Convert.ToInt32((this.data.ExecuteScalar(strTabelSql, parameters)).ToString());
                if (ret > 0) return true;
                return false;
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Splits S_CHINA_SICKNESSCODE into two tables of one DataSet, each ordered by CODENO.
        /// Codes starting with 'B' go under S_CHINA_SICKNESSCODE_B and all others under
        /// S_CHINA_SICKNESSCODE_Z. A NULL CODENO satisfies neither LIKE nor NOT LIKE, so such rows
        /// appear in neither table.
        /// </summary>
        public DataSet GetChinaSickCodeInfo()
        {
            try
            {
                string strTabelSql = " select * from S_CHINA_SICKNESSCODE  where codeno like 'B%'" +
                                    "ORDER BY CODENO ";
                DataSet ds = new DataSet();
                this.data.ExecuteDataset(strTabelSql, ds, "S_CHINA_SICKNESSCODE_B");
                strTabelSql = " select * from S_CHINA_SICKNESSCODE  where codeno NOT like 'B%'" +
                                       "ORDER BY CODENO ";
                this.data.ExecuteDataset(strTabelSql, ds, "S_CHINA_SICKNESSCODE_Z");
                return ds;
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }

        #endregion


    }
}
