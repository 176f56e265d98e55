/*
 * Persists and queries order-glossary records in table C_GLOSSARY through an injected IDataAccess
 * object. insertEntity, updateEntity and deleteEntity walk the rows of a DataSet's C_GLOSSARY
 * table and run one parameterised statement per row, and they stop with an exception when a
 * statement affects no row. In those statements, ParamField entries pair each placeholder with the
 * row column of the same name. The query methods fill a fresh DoctorAdviceGlossaryData under the
 * table name C_GLOSSARY, filtering by key, by the owner column OWER, by exact term or by code
 * patterns. Two scalar lookups each return one column of a single record. Every method rethrows
 * failures as LogonException with the original exception inside.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 医嘱术语实体数据访问层
    /// </summary>
    public class DoctorAdviceGlossaryDAO : IEntityDAO
    {
        #region 初始设置

        /// <summary>
        /// With no access modifier this field is private. Only the one-argument constructor sets
        /// it; otherwise it stays null, and every method then fails and rethrows a LogonException.
        /// </summary>
        IDataAccess data;

        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DoctorAdviceGlossaryDAO()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据访问对象</param>
        public DoctorAdviceGlossaryDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// 新增实体数据
        /// </summary>
        /// <param name="entityData">DataSet数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The statement is built once because each row only changes the values bound to
                // the same eight placeholders.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO C_GLOSSARY (GLOSSARYID,CODENO,SPELLNO,STORKENO,CUSTOMNO,GLOSSARY,OWER,TYPE) values (:GLOSSARYID,:CODENO,:SPELLNO,:STORKENO,:CUSTOMNO,:GLOSSARY,:OWER,:TYPE)";
                ParamField[] fields = new ParamField[8];
                fields[0] = new ParamField(":GLOSSARYID", "GLOSSARYID");
                fields[1] = new ParamField(":CODENO", "CODENO");
                fields[2] = new ParamField(":SPELLNO", "SPELLNO");
                fields[3] = new ParamField(":STORKENO", "STORKENO");
                fields[4] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                fields[5] = new ParamField(":GLOSSARY", "GLOSSARY");
                fields[6] = new ParamField(":OWER", "OWER");
                fields[7] = new ParamField(":TYPE", "TYPE");
                sqlStruct.ParamFields = fields;

                int result;
                // Every row of the table is inserted whatever its RowState, so the caller must
                // pass a set that holds only new rows. A set without a C_GLOSSARY table makes the
                // indexer return null and the loop throw.
                foreach (DataRow dr in entityData.Tables["C_GLOSSARY"].Rows)
                {
                    result = data.ExecuteNonQuery(dr, sqlStruct);
                    // Zero affected rows means the row was not stored, and rows inserted before it
                    // have already been sent. This LogonException is itself caught below and
                    // wrapped again with the same message.
                    if (result == 0)
                        throw new LogonException("医嘱术语没有新增成功！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新实体数据
        /// </summary>
        /// <param name="entityData">DataSet数据集</param>
        public void updateEntity(DataSet entityData)
        {

            try
            {
                // GetChanges yields null when the set holds no added, deleted or modified rows.
                // Otherwise the loop walks this copy rather than entityData, so the row edits
                // below leave the caller's rows untouched.
                if (entityData.GetChanges() == null) return;

                // This object is shared by all rows, so each case resets both the statement and
                // its parameter list before executing.
                SqlStruct sqlStruct = new SqlStruct();

                ParamField[] fields;

                int result;
                foreach (DataRow dr in entityData.GetChanges().Tables["C_GLOSSARY"].Rows)
                {
                    // Rows in any other state, such as unchanged rows the changes copy may
                    // contain, fall through without a statement.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            //新增数据
                            sqlStruct.SqlString = "INSERT INTO C_GLOSSARY (GLOSSARYID,CODENO,SPELLNO,STORKENO,CUSTOMNO,GLOSSARY,OWER,TYPE) values (:GLOSSARYID,:CODENO,:SPELLNO,:STORKENO,:CUSTOMNO,:GLOSSARY,:OWER,:TYPE)";
                            fields = new ParamField[8];
                            fields[0] = new ParamField(":GLOSSARYID", "GLOSSARYID");
                            fields[1] = new ParamField(":CODENO", "CODENO");
                            fields[2] = new ParamField(":SPELLNO", "SPELLNO");
                            fields[3] = new ParamField(":STORKENO", "STORKENO");
                            fields[4] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            fields[5] = new ParamField(":GLOSSARY", "GLOSSARY");
                            fields[6] = new ParamField(":OWER", "OWER");
                            fields[7] = new ParamField(":TYPE", "TYPE");
                            sqlStruct.ParamFields = fields;

                            result = data.ExecuteNonQuery(dr, sqlStruct);

                            if (result == 0)
                                throw new LogonException("医嘱术语没有新增成功！");

                            break;
                        case DataRowState.Deleted:
                            //删除数据
                            sqlStruct.SqlString = "DELETE FROM C_GLOSSARY WHERE GLOSSARYID=:GLOSSARYID";
                            fields = new ParamField[1];
                            fields[0] = new ParamField(":GLOSSARYID", "GLOSSARYID");
                            sqlStruct.ParamFields = fields;

                            // A deleted row's current values cannot be accessed, so RejectChanges
                            // brings the Deleted row back to its original values and GLOSSARYID
                            // can be read for the WHERE clause.
                            dr.RejectChanges();
                            result = data.ExecuteNonQuery(dr, sqlStruct);

                            if (result == 0)
                                throw new LogonException("医嘱术语没有删除成功！");
                            break;
                        case DataRowState.Modified:
                            //修改数据
                            sqlStruct.SqlString = "UPDATE C_GLOSSARY SET CODENO=:CODENO,SPELLNO=:SPELLNO,STORKENO=:STORKENO,CUSTOMNO=:CUSTOMNO,GLOSSARY=:GLOSSARY,OWER=:OWER,TYPE=:TYPE WHERE GLOSSARYID=:GLOSSARYID";
                            // These are the same columns as the insert, but in the statement's
                            // placeholder order: the seven SET columns first, with GLOSSARYID
                            // moved last for the WHERE clause.
                            fields = new ParamField[8];
                            fields[0] = new ParamField(":CODENO", "CODENO");
                            fields[1] = new ParamField(":SPELLNO", "SPELLNO");
                            fields[2] = new ParamField(":STORKENO", "STORKENO");
                            fields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            fields[4] = new ParamField(":GLOSSARY", "GLOSSARY");
                            fields[5] = new ParamField(":OWER", "OWER");
                            fields[6] = new ParamField(":TYPE", "TYPE");
                            fields[7] = new ParamField(":GLOSSARYID", "GLOSSARYID");
                            sqlStruct.ParamFields = fields;

                            result = data.ExecuteNonQuery(dr, sqlStruct);
                            if (result == 0)
                                throw new LogonException("医嘱术语没有更新成功！");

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
        /// 删除实体数据
        /// </summary>
        /// <param name="entityData">DataSet数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM C_GLOSSARY WHERE GLOSSARYID=:GLOSSARYID";

                ParamField[] fields = new ParamField[1];
                fields[0] = new ParamField(":GLOSSARYID", "GLOSSARYID");
                sqlStruct.ParamFields = fields;

                int result;
                // All rows are deleted by key regardless of RowState. The first key that matches
                // nothing stops the loop with an exception.
                foreach (DataRow dr in entityData.Tables["C_GLOSSARY"].Rows)
                {
                    result = data.ExecuteNonQuery(dr, sqlStruct);
                    if (result == 0)
                        throw new LogonException("医嘱术语没有删除成功！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键查询实体数据
        /// </summary>
        /// <param name="strKeyValue">查询值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection parameters;

                EntityData.His.Common.DoctorAdviceGlossaryData ds = new DoctorAdviceGlossaryData();

                sql = "SELECT C_GLOSSARY.GLOSSARYID,C_GLOSSARY.CODENO,C_GLOSSARY.SPELLNO,C_GLOSSARY.STORKENO,C_GLOSSARY.CUSTOMNO,C_GLOSSARY.GLOSSARY,C_GLOSSARY.OWER,C_GLOSSARY.TYPE from C_GLOSSARY WHERE GLOSSARYID=:GLOSSARYID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":GLOSSARYID", strKeyValue);
                // The result is filled into the typed DoctorAdviceGlossaryData under the table
                // name C_GLOSSARY, the same name the write methods read, so it can be edited and
                // sent back to updateEntity.
                data.ExecuteDataset(sql, parameters, ds, "C_GLOSSARY");

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键查询实体数据
        /// </summary>
        /// <param name="KeyValue">查询值数组</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection parameters;

                EntityData.His.Common.DoctorAdviceGlossaryData ds = new DoctorAdviceGlossaryData();

                sql = "SELECT C_GLOSSARY.GLOSSARYID,C_GLOSSARY.CODENO,C_GLOSSARY.SPELLNO,C_GLOSSARY.STORKENO,C_GLOSSARY.CUSTOMNO,C_GLOSSARY.GLOSSARY,C_GLOSSARY.OWER,C_GLOSSARY.TYPE from C_GLOSSARY WHERE GLOSSARYID=:GLOSSARYID";
                parameters = new QueryParameterCollection(1);
                // Only KeyValue[0] is bound. An empty or null list throws, and the catch rethrows
                // it as LogonException.
                parameters.Add(":GLOSSARYID", KeyValue[0]);
                data.ExecuteDataset(sql, parameters, ds, "C_GLOSSARY");

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // SELECT * returns whatever columns C_GLOSSARY has, not only the eight that the
                // write statements name.
                string strsql = "SELECT * FROM C_GLOSSARY";
                DoctorAdviceGlossaryData ds = new DoctorAdviceGlossaryData();
                data.ExecuteDataset(strsql, ds, "C_GLOSSARY");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据科室查询医嘱术语
        /// </summary>
        /// <param name="officeName">科室名称</param>
        public DataSet FindAll(string officeName)
        {
            try
            {
                // This returns the terms owned by the given office plus those whose OWER is the
                // fixed value '全院'. For officeName "X" the result is the rows with OWER '全院' or
                // 'X'.
                string strsql = "SELECT * FROM C_GLOSSARY WHERE OWER = '全院' OR OWER = :OWER";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                parm.Add(":OWER", officeName);
                DoctorAdviceGlossaryData ds = new DoctorAdviceGlossaryData();
                data.ExecuteDataset(strsql, parm, ds, "C_GLOSSARY");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据术语名称查询医嘱术语
        /// </summary>
        /// <param name="glossary">术语名称</param>
        public DataSet FindByGlossary(string glossary)
        {
            try
            {
                DoctorAdviceGlossaryData ds = new DoctorAdviceGlossaryData();
                
                // This is an exact match with no wildcard added, so only records whose whole
                // GLOSSARY equals the argument are returned.
                string sql = "SELECT * FROM C_GLOSSARY WHERE GLOSSARY = :GLOSSARY";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                parm.Add(":GLOSSARY", glossary);
                data.ExecuteDataset(sql, parm, ds, "C_GLOSSARY");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据关键字和科室查询医嘱术语
        /// </summary>
        /// <param name="condition">查询关键字</param>
        /// <param name="officeName">科室名称</param>
        public DataSet FindAll(string condition,string officeName)
        {
            try
            {
                // Placeholders here use the @ prefix instead of ':' as elsewhere in this class.
                // The parenthesis opened after WHERE is closed where the owner filter is appended
                // below.
                string strsql = "SELECT * FROM C_GLOSSARY  WHERE (CODENO LIKE @CONDITIONUpper OR CODENO LIKE @CONDITIONLower " +
                                "OR SPELLNO LIKE @CONDITIONUpper OR SPELLNO LIKE @CONDITIONLower " + 
                                "OR CUSTOMNO LIKE @CONDITIONUpper OR CUSTOMNO LIKE @CONDITIONLower " +
                                "OR STORKENO LIKE @CONDITIONUpper OR STORKENO LIKE @CONDITIONLower";

                QueryParameterCollection parameters = new QueryParameterCollection();

                // The closing parenthesis groups all eight LIKE tests so that the owner filter
                // applies to every one. Without it, AND would bind only to the last STORKENO test,
                // and other offices' terms could match through the earlier ORs.
                strsql += ") AND (OWER = @OWER OR OWER = '全院')";
                // Both cases are searched so that a code stored in either upper or lower case
                // matches. For example, condition "ab" binds "%ab%" and "%AB%", which find codes
                // containing ab or AB anywhere. GLOSSARY is not searched here, and a null
                // condition throws NullReferenceException at ToLower.
                parameters.Add("@CONDITIONLower", "%" + condition.ToLower() + "%");
                parameters.Add("@CONDITIONUpper", "%" + condition.ToUpper() + "%");
                parameters.Add("@OWER", officeName);

                DoctorAdviceGlossaryData ds = new DoctorAdviceGlossaryData();
                data.ExecuteDataset(strsql, parameters, ds, "C_GLOSSARY");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据关键字模糊查询医嘱术语
        /// </summary>
        /// <param name="condition">查询关键字</param>
        public DataSet FindByCondition(string condition)
        {
            try
            {
                // Unlike the office search, these matches are prefixes, there is no owner filter,
                // and GLOSSARY is also tested using the condition as typed.
                string strsql = "SELECT * FROM C_GLOSSARY  WHERE CODENO LIKE @CONDITIONUpper "
                                 + "OR CODENO LIKE @CONDITIONLower "
                                 + "OR SPELLNO LIKE @CONDITIONUpper "
                                 + "OR SPELLNO LIKE @CONDITIONLower "
                                 + "OR CUSTOMNO LIKE @CONDITIONUpper "
                                 + "OR CUSTOMNO LIKE @CONDITIONLower "
                                 + "OR STORKENO LIKE @CONDITIONUpper "
                                 + "OR STORKENO LIKE @CONDITIONLower "
                                 + "OR GLOSSARY LIKE @CONDITION";

                DoctorAdviceGlossaryData ds = new DoctorAdviceGlossaryData();

                QueryParameterCollection parameters = new QueryParameterCollection();

                // For condition "ab" the binds are "ab%", "AB%" and "ab%", so a code starting with
                // "Ab" matches none of them. An empty condition binds "%" and returns every row
                // with a non-null value in any tested column.
                parameters.Add("@CONDITIONLower", condition.ToLower() + "%");
                parameters.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                parameters.Add("@CONDITION", condition + "%");

                data.ExecuteDataset(strsql, parameters, ds, "C_GLOSSARY");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Reads the TYPE column of the record with the given GLOSSARYID and returns it as text.
        /// Convert.ToString turns a null or DBNull scalar into an empty string, so a missing record
        /// or a NULL TYPE yields "" rather than null.
        /// </summary>
        public string IsAuotoStop(string glossaryID)
        {
            try
            {
                string strsql = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                strsql = "SELECT TYPE " +
                         " FROM C_GLOSSARY " +
                         "WHERE GLOSSARYID = :GLOSSARYID";
                parameters.Add(":GLOSSARYID", glossaryID);

                string strType = Convert.ToString(data.ExecuteScalar(strsql, parameters));

                if (strType == string.Empty)
                {
                    return "";
                }
                else
                {
                    return strType;
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is the same lookup as IsAuotoStop but for the GLOSSARY text. It returns the term of
        /// one record, or "" when the record is absent or its GLOSSARY is NULL.
        /// </summary>
        public string GetGLOSSARY(string glossaryID)
        {
            try
            {
                string strsql = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                strsql = "SELECT GLOSSARY " +
                         " FROM C_GLOSSARY " +
                         "WHERE GLOSSARYID = :GLOSSARYID";
                parameters.Add(":GLOSSARYID", glossaryID);

                string strType =Convert.ToString(data.ExecuteScalar(strsql, parameters ));

                if (strType == string.Empty)
                {
                    return "";
                }
                else
                {
                    return strType;
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
