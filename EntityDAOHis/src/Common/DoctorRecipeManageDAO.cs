/*
 * Reads and writes rows of the DOCTORRECIPEMANAGE table, keyed by USERID, through an injected
 * IDataAccess object, and joins that table to T_USERS and T_OFFICE to list staff together with
 * their permission columns. The DataSet-based insert, update and delete methods share one pattern:
 * build a SqlStruct holding SQL text and ParamField pairs, then run it once for each row of the
 * dataset's DOCTORRECIPEMANAGE table. The finder methods fill a new DataSet through a
 * QueryParameterCollection and hand it back to the caller. InsertOrUpdateData first reads by
 * USERID, then chooses UPDATE or INSERT depending on whether a row came back. Every method goes
 * through the data field.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;

using Sylatro.Data;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// BgDoctorRecipeManageDAO
    /// </summary>
    public class DoctorRecipeManageDAO
    {

        /// <summary>
        /// Database access object that every method calls. The parameterless constructor leaves it
        /// null and no shown member assigns it later, so build instances with the IDataAccess
        /// constructor before running any method.
        /// </summary>
        private IDataAccess data;

        public DoctorRecipeManageDAO()
        {
        }

        public DoctorRecipeManageDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Insert Method
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Each ParamField pairs a placeholder in SqlString with the same-named column of
                // DOCTORRECIPEMANAGE, so each row handed to ExecuteNonQuery below must carry all
                // 14 of those columns.
                SqlStruct sql = new SqlStruct();

                sql.SqlString = "INSERT INTO DOCTORRECIPEMANAGE(USERID, DOCTORCOMPETENCYNO, DOCTOREXECUTANTNO, IS_PT_AUTHORITY, IS_JMD_AUTHORITY, IS_JMDTWO_AUTHORITY, OPERATIONDISTINCTION, OPERATOR,BATDOCTORADVICERIGHT,OUTEPRTEMPLATERIGHT,ANTIBACTERIALAUTHORITY,OPERATIONDISTINCTIONVERIFY,TOXICDRUGS,HIGHRISKDRUG ) values ( @USERID, @DOCTORCOMPETENCYNO, @DOCTOREXECUTANTNO, @IS_PT_AUTHORITY, @IS_JMD_AUTHORITY, @IS_JMDTWO_AUTHORITY, @OPERATIONDISTINCTION, @OPERATOR,@BATDOCTORADVICERIGHT,@OUTEPRTEMPLATERIGHT,@ANTIBACTERIALAUTHORITY,@OPERATIONDISTINCTIONVERIFY,@TOXICDRUGS,@HIGHRISKDRUG)";
                // The declared size 14 must equal the number of initializers or the code will not
                // compile. Adding a column means editing SqlString, this size and the list
                // together.
                sql.ParamFields = new ParamField[14] 
				{
					new ParamField("@USERID", "USERID"),
					new ParamField("@DOCTORCOMPETENCYNO", "DOCTORCOMPETENCYNO"),
					new ParamField("@DOCTOREXECUTANTNO", "DOCTOREXECUTANTNO"),
					new ParamField("@IS_PT_AUTHORITY", "IS_PT_AUTHORITY"),
					new ParamField("@IS_JMD_AUTHORITY", "IS_JMD_AUTHORITY"),
					new ParamField("@IS_JMDTWO_AUTHORITY", "IS_JMDTWO_AUTHORITY"),
					new ParamField("@OPERATIONDISTINCTION", "OPERATIONDISTINCTION"),
					new ParamField("@OPERATOR", "OPERATOR"), 
					new ParamField("@BATDOCTORADVICERIGHT", "BATDOCTORADVICERIGHT"), 
					new ParamField("@OUTEPRTEMPLATERIGHT", "OUTEPRTEMPLATERIGHT"), 
					new ParamField("@ANTIBACTERIALAUTHORITY", "ANTIBACTERIALAUTHORITY"),
					new ParamField("@OPERATIONDISTINCTIONVERIFY", "OPERATIONDISTINCTIONVERIFY"),
                    new ParamField("@TOXICDRUGS", "TOXICDRUGS"),
                    new ParamField("@HIGHRISKDRUG", "HIGHRISKDRUG") 
				};

                // Tables["DOCTORRECIPEMANAGE"] returns null when the dataset has no table by that
                // name, and the loop then throws NullReferenceException. An empty table runs no
                // statement. Rows are sent one at a time, in table order.
                foreach (DataRow row in entityData.Tables["DOCTORRECIPEMANAGE"].Rows)
                {
                    data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception ex)
            {
                // Rethrows whatever the data layer raised. Nothing is rolled back or translated
                // here.
                throw ex;
            }

        }

        /// <summary>
        /// Update Method
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // SET covers every column except USERID, which appears only in the WHERE clause. A
                // row whose USERID has no match updates nothing and does not raise an error here.
                sql.SqlString = "UPDATE DOCTORRECIPEMANAGE SET ANTIBACTERIALAUTHORITY=@ANTIBACTERIALAUTHORITY,DOCTORCOMPETENCYNO=@DOCTORCOMPETENCYNO,DOCTOREXECUTANTNO=@DOCTOREXECUTANTNO,IS_PT_AUTHORITY=@IS_PT_AUTHORITY,IS_JMD_AUTHORITY=@IS_JMD_AUTHORITY,IS_JMDTWO_AUTHORITY=@IS_JMDTWO_AUTHORITY,OPERATIONDISTINCTION=@OPERATIONDISTINCTION,OPERATOR=@OPERATOR,BATDOCTORADVICERIGHT=@BATDOCTORADVICERIGHT,OUTEPRTEMPLATERIGHT=@OUTEPRTEMPLATERIGHT,OPERATIONDISTINCTIONVERIFY=@OPERATIONDISTINCTIONVERIFY,TOXICDRUGS=@TOXICDRUGS,HIGHRISKDRUG=@HIGHRISKDRUG  where  USERID=@USERID ";
                // @USERID is included even though it is not in the SET list, because the WHERE
                // clause needs it bound.
                sql.ParamFields = new ParamField[14] 
				{
					new ParamField("@USERID", "USERID"),
					new ParamField("@DOCTORCOMPETENCYNO", "DOCTORCOMPETENCYNO"),
					new ParamField("@DOCTOREXECUTANTNO", "DOCTOREXECUTANTNO"),
					new ParamField("@IS_PT_AUTHORITY", "IS_PT_AUTHORITY"),
					new ParamField("@IS_JMD_AUTHORITY", "IS_JMD_AUTHORITY"),
					new ParamField("@IS_JMDTWO_AUTHORITY", "IS_JMDTWO_AUTHORITY"),
					new ParamField("@OPERATIONDISTINCTION", "OPERATIONDISTINCTION"),
					new ParamField("@OPERATOR", "OPERATOR"),
					new ParamField("@BATDOCTORADVICERIGHT", "BATDOCTORADVICERIGHT"),
					new ParamField("@OUTEPRTEMPLATERIGHT", "OUTEPRTEMPLATERIGHT"),
					new ParamField("@ANTIBACTERIALAUTHORITY", "ANTIBACTERIALAUTHORITY"),
					new ParamField("@OPERATIONDISTINCTIONVERIFY", "OPERATIONDISTINCTIONVERIFY"),
				    new ParamField("@TOXICDRUGS", "TOXICDRUGS"),
                    new ParamField("@HIGHRISKDRUG", "HIGHRISKDRUG") 
				};
                // Each row is applied to the stored row that has the same USERID, so the incoming
                // rows must carry the existing keys.
                foreach (DataRow row in entityData.Tables["DOCTORRECIPEMANAGE"].Rows)
                {
                    data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Delete Method
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // Only USERID is bound, so every other column in the incoming rows is ignored.
                sql.SqlString = "DELETE FROM DOCTORRECIPEMANAGE  where USERID=@USERID  ";
                // The trailing comma inside the initializer is legal C#, and the array still holds
                // exactly one pair.
                sql.ParamFields = new ParamField[1] 
				{
					new ParamField("@USERID", "USERID"),
				};
                // Deletes every stored row whose USERID matches any row in the table. An empty
                // table deletes nothing.
                foreach (DataRow row in entityData.Tables["DOCTORRECIPEMANAGE"].Rows)
                {
                    data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Find By Primary Key
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string strSql;

                // Only element 0 of KeyValue is used and any further elements are ignored. An
                // empty ArrayList throws ArgumentOutOfRangeException before any query runs.
                strSql = "SELECT * from DOCTORRECIPEMANAGE WHERE USERID=@USERID";
                QueryParameterCollection cols = new QueryParameterCollection(1);
                cols.Add("@USERID", KeyValue[0]);
                DataSet objDataSet = new DataSet();

                // The result table is named DOCTORRECIPEMANAGE, so callers can index Tables by
                // that name. It has zero rows when no USERID matches.
                data.ExecuteDataset(strSql, cols, objDataSet, "DOCTORRECIPEMANAGE");
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Runs the same query as the ArrayList overload, for callers that hold a single key value.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql;

                strSql = "SELECT * FROM DOCTORRECIPEMANAGE  WHERE  USERID=@USERID";
                QueryParameterCollection cols = new QueryParameterCollection(1);
                cols.Add("@USERID", strKeyValue);

                DataSet objDataSet = new DataSet();
                data.ExecuteDataset(strSql, cols, objDataSet, "DOCTORRECIPEMANAGE");
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Find All Method
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string strSql;

                strSql = "SELECT * from DOCTORRECIPEMANAGE";

                DataSet objDataSet = new DataSet();
                // No parameters are needed, so this uses the ExecuteDataset overload without a
                // QueryParameterCollection and returns the whole table under the name
                // DOCTORRECIPEMANAGE.
                data.ExecuteDataset(strSql, objDataSet, "DOCTORRECIPEMANAGE");
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// DeleteByPrimaryKey
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql;

                // Deletes by key alone, without a DataSet, which is the single-row counterpart of
                // deleteEntity.
                strSql = "Delete FROM DOCTORRECIPEMANAGE WHERE USERID=@USERID";

                QueryParameterCollection cols = new QueryParameterCollection(1);
                cols.Add("@USERID", strKeyValue);
                data.ExecuteNonQuery(strSql, cols);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询员工信息
        /// </summary>
        public DataSet FindUserAll()
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsReslut = new DataSet();

                // The INNER JOIN keeps only users whose OFFICEID exists in T_OFFICE and whose ROLE
                // contains the text 医师; that condition sits in ON, which for an inner join filters
                // the same way WHERE would. The LEFT JOIN then keeps those users even when they
                // have no DOCTORRECIPEMANAGE row, and in that case every DR column is null.
                strSql = " SELECT TU.USERID,TU.OFFICEID,TOF.OFFICE,TU.USERNAME,TU.SEX,TU.ROLE,TU.DUTY,TU.DIPLOMA,TU.LABORAGENO, DR.DOCTORCOMPETENCYNO,DR.DOCTOREXECUTANTNO,DR.IS_PT_AUTHORITY,DR.IS_JMD_AUTHORITY,DR.IS_JMDTWO_AUTHORITY,  DR.OPERATIONDISTINCTION,DR.OPERATOR,DR.BATDOCTORADVICERIGHT,DR.OUTEPRTEMPLATERIGHT,DR.ANTIBACTERIALAUTHORITY,DR.OPERATIONDISTINCTIONVERIFY,DR.TOXICDRUGS,DR.HIGHRISKDRUG   FROM T_USERS TU INNER JOIN T_OFFICE TOF ON TU.OFFICEID = TOF.OFFICEID and ROLE LIKE '%医师%'  LEFT JOIN DOCTORRECIPEMANAGE DR ON TU.USERID = DR.USERID ";
                data.ExecuteDataset(strSql, dsReslut);
                return dsReslut;
            }
            catch (Exception ex)
            {
                // Wraps the error in a new Exception with the same message and keeps the original
                // as InnerException, whereas the earlier methods rethrow the caught object.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某科室员工（医生）信息
        /// </summary>
        /// <param name="Officeid">科室ID</param>
        /// <param name="WorkKind">工作类别</param>
        public DataSet FindUserAllByWorkKind(string Officeid, string WorkKind)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsReslut = new DataSet();
                string kid = string.Empty;
                QueryParameterCollection cols = new QueryParameterCollection(2);

                // The office filter is added only for a non-null, non-empty Officeid. Without it,
                // users from every office whose WORKKIND matches are returned. The parameter is
                // added together with its fragment, so :OFFICEID is never bound without appearing
                // in the SQL.
                if (!string.IsNullOrEmpty(Officeid))
                {
                    kid = " AND TU.OFFICEID = :OFFICEID";
                    cols.Add(":OFFICEID", Officeid);
                }

                // kid is spliced into the INNER JOIN's ON clause ahead of the LEFT JOIN, so it
                // narrows the set of users rather than the permission rows. Example: Officeid "12"
                // and WorkKind "doc" give ON ... TU.WORKKIND LIKE '%' || :WORKKIND || '%' AND
                // TU.OFFICEID = :OFFICEID, bound to "doc" and "12".
                strSql = " SELECT TU.USERID,TU.OFFICEID,TOF.OFFICE,TU.USERNAME,TU.SEX,TU.ROLE,TU.DUTY,TU.DIPLOMA,TU.LABORAGENO, DR.DOCTORCOMPETENCYNO,DR.DOCTOREXECUTANTNO,DR.IS_PT_AUTHORITY,DR.IS_JMD_AUTHORITY,DR.IS_JMDTWO_AUTHORITY,  DR.OPERATIONDISTINCTION,DR.OPERATOR,DR.BATDOCTORADVICERIGHT,DR.OUTEPRTEMPLATERIGHT,DR.ANTIBACTERIALAUTHORITY,DR.OPERATIONDISTINCTIONVERIFY,DR.TOXICDRUGS,dr.HIGHRISKDRUG  FROM T_USERS TU INNER JOIN T_OFFICE TOF ON TU.OFFICEID = TOF.OFFICEID and TU.WORKKIND LIKE '%' || :WORKKIND || '%' " + kid + " LEFT JOIN DOCTORRECIPEMANAGE DR ON TU.USERID = DR.USERID ";
                // A null WorkKind is bound as an empty string, which reduces the pattern to two
                // wildcards and so matches any non-null WORKKIND.
                cols.Add(":WORKKIND", WorkKind ?? string.Empty);
                data.ExecuteDataset(strSql, cols, dsReslut);
                return dsReslut;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某科室员工（医生）信息
        /// </summary>
        /// <param name="office">科室</param>
        /// <param name="role">角色</param>
        /// <param name="userName">姓名</param>
        public DataSet FindUserByOffice(string office, string role, string userName)
        {
            try
            {
                string strSql = string.Empty;
                string pOffice = "";
                string pRole = "";
                string pUserName = "";

                DataSet dsReslut = new DataSet();

                // The three markers @P@, *P* and $L$ sit inside the INNER JOIN's ON clause. Each
                // is replaced below by an AND fragment or removed, so the final SQL never contains
                // a marker.
                strSql = " SELECT TU.USERID,TU.OFFICEID,TOF.OFFICE,TU.USERNAME,TU.SEX,TU.ROLE,TU.DUTY,TU.DIPLOMA,TU.LABORAGENO,  DR.DOCTORCOMPETENCYNO,DR.DOCTOREXECUTANTNO,DR.IS_PT_AUTHORITY,DR.IS_JMD_AUTHORITY,DR.IS_JMDTWO_AUTHORITY,  DR.OPERATIONDISTINCTION,DR.OPERATOR,DR.BATDOCTORADVICERIGHT,DR.OUTEPRTEMPLATERIGHT,DR.ANTIBACTERIALAUTHORITY,DR.OPERATIONDISTINCTIONVERIFY,DR.TOXICDRUGS,DR.HIGHRISKDRUG  FROM T_USERS TU INNER JOIN T_OFFICE TOF ON TU.OFFICEID = TOF.OFFICEID  AND ROLE LIKE '%医师%'   @P@  *P*  $L$  LEFT JOIN DOCTORRECIPEMANAGE DR ON TU.USERID = DR.USERID ";
                // The code only checks against "". A null argument is not equal to "", so it adds
                // the filter and binds a null value, which no row equals under SQL comparison.
                // Pass "" to skip a filter.
                if (office != "")
                {
                    pOffice = "AND TOF.OFFICE=:OFFICE";
                }
                // Example: office "X", role "", userName "" turns @P@ into "AND
                // TOF.OFFICE=:OFFICE", while *P* and $L$ become empty, leaving only extra spaces
                // behind.
                strSql = strSql.Replace("@P@", pOffice);

                if (role != "")
                {
                    pRole = "AND TU.ROLE=:ROLE ";
                }
                strSql = strSql.Replace("*P*", pRole);

                if (userName != "")
                {
                    pUserName = "AND USERNAME=:USERNAME ";
                }
                strSql = strSql.Replace("$L$", pUserName);


                // Parameters are added under the same conditions as their fragments, so every
                // placeholder left in the SQL has exactly one bound value. A capacity of 3 covers
                // all filters at once.
                QueryParameterCollection cols = new QueryParameterCollection(3);
                if (office != "")
                {
                    cols.Add(":OFFICE", office);
                }
                if (role != "")
                {
                    cols.Add(":ROLE", role);
                }
                if (userName != "")
                {
                    cols.Add(":USERNAME", userName);
                }

                data.ExecuteDataset(strSql, cols, dsReslut);
                return dsReslut;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// 插入或更新医师开立处方权限信息
        /// </summary>
        /// <param name="dsdata">数据集</param>
        public int InsertOrUpdateData(DataSet dsdata)
        {
            try
            {
                // Only the first row of the first table is used, and any other rows are ignored. A
                // dataset with no table, or a table with no rows, throws IndexOutOfRangeException
                // here.
                DataRow drdata = dsdata.Tables[0].Rows[0];
                string strsql = string.Empty;
                DataSet dsresult = new DataSet();
                strsql = " SELECT * FROM DOCTORRECIPEMANAGE WHERE USERID=:USERID ";
                // One collection serves the lookup and then the write. It is cleared in each
                // branch so that the write statement does not carry the lookup's :USERID twice.
                QueryParameterCollection cols = new QueryParameterCollection();
                cols.Add(":USERID", drdata["USERID"].ToString());
                data.ExecuteDataset(strsql, cols, dsresult);
                int iResult = 0;
                string pSql = string.Empty;
                // Any returned row selects UPDATE; no row selects INSERT. Example: if USERID
                // "1001" already exists, its row is overwritten with all 14 values taken from
                // drdata.
                if (dsresult.Tables[0].Rows.Count > 0)
                {
                    pSql = " UPDATE DOCTORRECIPEMANAGE SET ANTIBACTERIALAUTHORITY=:ANTIBACTERIALAUTHORITY,DOCTORCOMPETENCYNO=:DOCTORCOMPETENCYNO,DOCTOREXECUTANTNO=:DOCTOREXECUTANTNO,  IS_PT_AUTHORITY=:IS_PT_AUTHORITY,IS_JMD_AUTHORITY=:IS_JMD_AUTHORITY,IS_JMDTWO_AUTHORITY=:IS_JMDTWO_AUTHORITY,  OPERATIONDISTINCTION =:OPERATIONDISTINCTION,OPERATOR=:OPERATOR,BATDOCTORADVICERIGHT=:BATDOCTORADVICERIGHT,OUTEPRTEMPLATERIGHT=:OUTEPRTEMPLATERIGHT,OPERATIONDISTINCTIONVERIFY =:OPERATIONDISTINCTIONVERIFY,TOXICDRUGS=:TOXICDRUGS,HIGHRISKDRUG=:HIGHRISKDRUG WHERE USERID =:USERID ";
                    cols.Clear();
                    cols.Add(":ANTIBACTERIALAUTHORITY", drdata["ANTIBACTERIALAUTHORITY"].ToString());
                    cols.Add(":DOCTORCOMPETENCYNO", drdata["DOCTORCOMPETENCYNO"].ToString());
                    cols.Add(":DOCTOREXECUTANTNO", drdata["DOCTOREXECUTANTNO"].ToString());
                    // The five flag columns go through Convert.ToInt32, which accepts numbers or
                    // numeric strings such as "1" but throws InvalidCastException on DBNull, so
                    // those columns must be filled. Text columns use ToString, which turns DBNull
                    // into an empty string.
                    cols.Add(":IS_PT_AUTHORITY", Convert.ToInt32(drdata["IS_PT_AUTHORITY"]));
                    cols.Add(":IS_JMD_AUTHORITY", Convert.ToInt32(drdata["IS_JMD_AUTHORITY"]));
                    cols.Add(":IS_JMDTWO_AUTHORITY", Convert.ToInt32(drdata["IS_JMDTWO_AUTHORITY"]));
                    cols.Add(":OPERATIONDISTINCTION", drdata["OPERATIONDISTINCTION"].ToString());
                    cols.Add(":OPERATOR", drdata["OPERATOR"].ToString());
                    cols.Add(":BATDOCTORADVICERIGHT", drdata["BATDOCTORADVICERIGHT"].ToString());
                    cols.Add(":OUTEPRTEMPLATERIGHT", drdata["OUTEPRTEMPLATERIGHT"].ToString());
                    // USERID is bound here only for the WHERE clause, because the UPDATE never
                    // changes the key.
                    cols.Add(":USERID", drdata["USERID"].ToString());
                    cols.Add(":OPERATIONDISTINCTIONVERIFY", drdata["OPERATIONDISTINCTIONVERIFY"].ToString());
                    cols.Add(":TOXICDRUGS", Convert.ToInt32(drdata["TOXICDRUGS"]));
                    cols.Add(":HIGHRISKDRUG", Convert.ToInt32(drdata["HIGHRISKDRUG"]));
                }
                else
                {
                    pSql = " INSERT INTO DOCTORRECIPEMANAGE (USERID,DOCTORCOMPETENCYNO,DOCTOREXECUTANTNO,  IS_PT_AUTHORITY,IS_JMD_AUTHORITY,IS_JMDTWO_AUTHORITY,OPERATIONDISTINCTION,OPERATOR,BATDOCTORADVICERIGHT,OUTEPRTEMPLATERIGHT,ANTIBACTERIALAUTHORITY,OPERATIONDISTINCTIONVERIFY,TOXICDRUGS,HIGHRISKDRUG)  VALUES (:USERID,:DOCTORCOMPETENCYNO,:DOCTOREXECUTANTNO,:IS_PT_AUTHORITY,  :IS_JMD_AUTHORITY,:IS_JMDTWO_AUTHORITY,:OPERATIONDISTINCTION,:OPERATOR,:BATDOCTORADVICERIGHT,:OUTEPRTEMPLATERIGHT,:ANTIBACTERIALAUTHORITY,:OPERATIONDISTINCTIONVERIFY,:TOXICDRUGS,:HIGHRISKDRUG) ";
                    cols.Clear();
                    cols.Add(":USERID", drdata["USERID"].ToString());
                    cols.Add(":DOCTORCOMPETENCYNO", drdata["DOCTORCOMPETENCYNO"].ToString());
                    cols.Add(":DOCTOREXECUTANTNO", drdata["DOCTOREXECUTANTNO"].ToString());
                    cols.Add(":IS_PT_AUTHORITY", Convert.ToInt32(drdata["IS_PT_AUTHORITY"]));
                    cols.Add(":IS_JMD_AUTHORITY", Convert.ToInt32(drdata["IS_JMD_AUTHORITY"]));
                    cols.Add(":IS_JMDTWO_AUTHORITY", Convert.ToInt32(drdata["IS_JMDTWO_AUTHORITY"]));
                    cols.Add(":OPERATIONDISTINCTION", drdata["OPERATIONDISTINCTION"].ToString());
                    cols.Add(":OPERATOR", drdata["OPERATOR"].ToString());
                    cols.Add(":BATDOCTORADVICERIGHT", drdata["BATDOCTORADVICERIGHT"].ToString());
                    cols.Add(":OUTEPRTEMPLATERIGHT", drdata["OUTEPRTEMPLATERIGHT"].ToString());
                    cols.Add(":ANTIBACTERIALAUTHORITY", drdata["ANTIBACTERIALAUTHORITY"].ToString());
                    cols.Add(":OPERATIONDISTINCTIONVERIFY", drdata["OPERATIONDISTINCTIONVERIFY"].ToString());
                    cols.Add(":TOXICDRUGS", Convert.ToInt32(drdata["TOXICDRUGS"]));
                    cols.Add(":HIGHRISKDRUG", Convert.ToInt32(drdata["HIGHRISKDRUG"]));
                }
                // Runs whichever statement was chosen and returns the value that ExecuteNonQuery
                // reports for it.
                iResult = data.ExecuteNonQuery(pSql, cols);
                return iResult;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        public DataSet FindDoctorInfoByUserID(string userid)
        {
            try
            {
                string strsql = string.Empty;
                DataSet dsdata = new DataSet();
                // Runs the same lookup as FindByPrimaryKey(object), but passes no table name to
                // ExecuteDataset and wraps failures instead of rethrowing them.
                strsql = " SELECT * FROM DOCTORRECIPEMANAGE WHERE USERID=:USERID ";
                QueryParameterCollection cols = new QueryParameterCollection(1);
                cols.Add(":USERID", userid);
                // Zero rows come back when the user has no permission record, which is the same
                // test InsertOrUpdateData uses to choose INSERT.
                data.ExecuteDataset(strsql, cols, dsdata);
                return dsdata;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


    }
}
