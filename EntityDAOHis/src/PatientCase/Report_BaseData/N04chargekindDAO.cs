/*
 * Reads and writes the N04_CHARGE_KIND charge-kind table through an injected IDataAccess, and
 * offers a few lookups on the related S_CHARGE_KIND and N04_CHARGE_KIND_BASE tables. The write
 * methods take a DataSet holding a table named N04_CHARGE_KIND. They pair each row with a
 * SqlStruct whose ParamFields map SQL placeholders to column names, and ExecuteNonQuery fills
 * those placeholders from the row. Every method goes through the data field, which only the
 * IDataAccess constructor sets. Most methods rewrap failures as LogonException carrying the
 * original message.
 */
using System;
using System.Data; 
using Sylatro.ExceptionManagement;
using Sylatro.Data; 

namespace EntityDAO.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// N04chargekindDAO

    /// </summary>
    public class N04chargekindDAO 
    {
        /// <summary>
        /// Database gateway shared by every method. The parameterless constructor leaves it null,
        /// so the methods need an instance built with the other constructor.
        /// </summary>
        private IDataAccess data;

        public N04chargekindDAO()
        {
        }

        public N04chargekindDAO(IDataAccess data)
        {
            this.data = data;
        }
          
 
        /// <summary>
        /// Inserts only the rows of N04_CHARGE_KIND whose RowState is Added, and skips unchanged,
        /// modified and deleted rows. The first row that affects zero rows stops the loop, and rows
        /// already inserted before it are not undone here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {

            try
            {
                SqlStruct st = new SqlStruct();

                // Placeholders use the ':' prefix and are filled from the same-named columns
                // through the ParamField list below.
                st.SqlString = "INSERT INTO N04_CHARGE_KIND (CHARGEKINDID,CODENO,SPELLNO,CHARGEKIND," +
                        "USECONFINE,N04CHARGEKINDID,N04CHARGEKIND) VALUES (:CHARGEKINDID,:CODENO,:SPELLNO," +
                        ":CHARGEKIND,:USECONFINE,:N04CHARGEKINDID,:N04CHARGEKIND )";

                // Each ParamField pairs a placeholder with the column whose value fills it from
                // the current row, and the seven entries match the seven VALUES placeholders.
                st.ParamFields = new ParamField[7] { 
						new ParamField(":CHARGEKINDID","CHARGEKINDID"),
						new ParamField(":CODENO","CODENO"),
						new ParamField(":SPELLNO","SPELLNO"),
						new ParamField(":CHARGEKIND","CHARGEKIND"),
						new ParamField(":USECONFINE","USECONFINE"),
						new ParamField(":N04CHARGEKINDID","N04CHARGEKINDID"),
						new ParamField(":N04CHARGEKIND","N04CHARGEKIND")};


                int i;
                // The DataSet table indexer returns null when no table has this name, so a DataSet
                // without N04_CHARGE_KIND fails here with NullReferenceException, which is
                // rewrapped below.
                foreach (DataRow dr in entityData.Tables["N04_CHARGE_KIND"].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        i = data.ExecuteNonQuery(dr, st);
                        if (i == 0)
                        {
                            throw new LogonException("费用类别没有新增成功！");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Also catches the LogonException thrown inside the try and rewraps it with the
                // same message, so callers see a single exception type whatever failed.
                throw new LogonException(ex.Message, ex);
            }
        } 

                
        /// <summary>
        /// Replays the pending changes of N04_CHARGE_KIND as INSERT, DELETE or UPDATE, chosen by
        /// each row's RowState. One SqlStruct is reused, and each case replaces its SQL and
        /// parameters before executing.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {

                // GetChanges returns null when nothing was added, changed or deleted, and
                // returning early keeps the loop below from dereferencing it.
                if (entityData.GetChanges() == null) return;
                SqlStruct st = new SqlStruct(); 
 
                int i;
                int j;
                int o;
                // GetChanges builds a separate DataSet, so the rows iterated here, including the
                // RejectChanges call below, belong to that set and not to entityData.
                foreach (DataRow dr in entityData.GetChanges().Tables["N04_CHARGE_KIND"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:

                            // This is the same INSERT as insertEntity. It is rebuilt on every
                            // Added row because the Deleted and Modified cases overwrite the
                            // shared SqlStruct.
                            st.SqlString = "INSERT INTO N04_CHARGE_KIND (CHARGEKINDID,CODENO,SPELLNO,CHARGEKIND," +
                                "USECONFINE,N04CHARGEKINDID,N04CHARGEKIND) VALUES (:CHARGEKINDID,:CODENO,:SPELLNO," +
                                ":CHARGEKIND,:USECONFINE,:N04CHARGEKINDID,:N04CHARGEKIND )";

                            st.ParamFields = new ParamField[7] { 
						new ParamField(":CHARGEKINDID","CHARGEKINDID"),
						new ParamField(":CODENO","CODENO"),
						new ParamField(":SPELLNO","SPELLNO"),
						new ParamField(":CHARGEKIND","CHARGEKIND"),
						new ParamField(":USECONFINE","USECONFINE"),
						new ParamField(":N04CHARGEKINDID","N04CHARGEKINDID"),
						new ParamField(":N04CHARGEKIND","N04CHARGEKIND")};

                            i = data.ExecuteNonQuery(dr, st);
                            if (i == 0)
                            {
                                throw new LogonException("费用类别没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted://只能删除CHARGEKINDID

                            st.SqlString = "DELETE FROM N04_CHARGE_KIND WHERE CHARGEKINDID=:CHARGEKINDID";
                            st.ParamFields = new ParamField[1] { 
						new ParamField(":CHARGEKINDID","CHARGEKINDID") 
						};
                            // The current values of a Deleted row cannot be read. RejectChanges
                            // restores the original values, so the CHARGEKINDID parameter gets the
                            // key the row had before deletion.
                            dr.RejectChanges();
                            j = data.ExecuteNonQuery(dr, st);
                            if (j == 0)
                            {
                                throw new LogonException("费用类别没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            st.SqlString = "UPDATE N04_CHARGE_KIND SET " +
                            "CODENO=:CODENO," +
                            "SPELLNO=:SPELLNO," +
                            "CHARGEKIND=:CHARGEKIND," +
                            "USECONFINE=:USECONFINE," +
                            "N04CHARGEKINDID=:N04CHARGEKINDID," +
                            "N04CHARGEKIND=:N04CHARGEKIND WHERE CHARGEKINDID=:CHARGEKINDID";

                            // CHARGEKINDID appears only in the WHERE clause, so this statement
                            // never changes a row's key, only its other six columns.
                            st.ParamFields = new ParamField[7] { 
						new ParamField(":CODENO","CODENO"),
						new ParamField(":SPELLNO","SPELLNO"),
						new ParamField(":CHARGEKIND","CHARGEKIND"),
						new ParamField(":USECONFINE","USECONFINE"),
						new ParamField(":N04CHARGEKINDID","N04CHARGEKINDID"),
						new ParamField(":N04CHARGEKIND","N04CHARGEKIND"),
						new ParamField(":CHARGEKINDID","CHARGEKINDID") };  
                            o = data.ExecuteNonQuery(dr, st);
                            // If no stored row carries the key, for example because it was deleted
                            // elsewhere, zero rows are affected and the update is reported as
                            // failed.
                            if (o == 0)
                            {
                                throw new LogonException("费用类别没有更新成功！");
                            }
                            break;

                    }
                }


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Issues the delete-by-CHARGEKINDID for every row in the table, whatever its RowState, and
        /// stops at the first row that matches nothing in the database.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct st = new SqlStruct();

                st.SqlString = "DELETE FROM N04_CHARGE_KIND WHERE CHARGEKINDID=:CHARGEKINDID";
                st.ParamFields = new ParamField[1] { 
						new ParamField(":CHARGEKINDID","CHARGEKINDID") 
						}; 

                int i;
                foreach (DataRow dr in entityData.Tables["N04_CHARGE_KIND"].Rows)
                {
                    i = data.ExecuteNonQuery(dr, st);
                    if (i == 0)
                    {
                        throw new LogonException("费用类别没有删除成功！");
                    }
                } 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Only KeyValue[0] is used, as CHARGEKINDID. An empty list makes the ArrayList indexer
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                string strCmd = "";
                QueryParameterCollection col;
                DataSet ds = new DataSet();
                strCmd = "SELECT CHARGEKINDID,CODENO,SPELLNO,CHARGEKIND,USECONFINE" +
                        ",N04CHARGEKINDID,N04CHARGEKIND" +
                         " from N04_CHARGE_KIND WHERE CHARGEKINDID=@CHARGEKINDID";
                col = new QueryParameterCollection(1);
                col.Add("@CHARGEKINDID", KeyValue[0]);
                // The result is a fresh untyped DataSet with one table named N04_CHARGE_KIND.
                data.ExecuteDataset(strCmd, col, ds, "N04_CHARGE_KIND");

                return ds;
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace restarts at
                // this line.
                throw ex;
            }

        }

        /// <summary>
        /// Runs the same lookup as the list overload but takes the key value directly.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "SELECT CHARGEKINDID,CODENO,SPELLNO,CHARGEKIND,USECONFINE,N04CHARGEKINDID," +
                    "N04CHARGEKIND FROM N04_CHARGE_KIND  WHERE  CHARGEKINDID=@CHARGEKINDID";

                QueryParameterCollection col = new QueryParameterCollection(1);

                col.Add("@CHARGEKINDID", strKeyValue); 
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, col, ds, "N04_CHARGE_KIND");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 从SchargeKind表导入到4级报表的费用类别表
        /// </summary>
        /// <returns></returns>
        public bool LoadDataFromSchargeKind()
        {
            try
            {
                string strSql = "";
                EntityData.His.PatientCase.Report_BaseData.N04chargekindData entityData = new EntityData.His.PatientCase.Report_BaseData.N04chargekindData();
                //判断费用类别ID或费用类别名称是否已经存在，如果已存在则不导入
                strSql = " INSERT INTO N04_CHARGE_KIND " +
                         " SELECT  CHARGEKINDID ,CODENO ,SPELLNO,CHARGEKIND ,USECONFINE ,'' N04CHARGEKINDID,'' N04CHARGEKIND " +
                         " FROM  S_CHARGE_KIND SCK " +
                         " WHERE  NOT EXISTS ( SELECT * FROM N04_CHARGE_KIND NO4 " +
                         " WHERE SCK.CHARGEKINDID =NO4.CHARGEKINDID OR SCK.CHARGEKIND =NO4.CHARGEKIND ) ";
                // A single INSERT ... SELECT copies each S_CHARGE_KIND row whose ID and name both
                // differ from every existing N04_CHARGE_KIND row, and fills the two N04 columns
                // with empty strings. A source row that matches on either ID or name is skipped,
                // so repeating the call adds nothing new. The INSERT names no target columns, so
                // it relies on the target table's column order.
                int intRowsAffected = data.ExecuteNonQuery(strSql);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // True is returned whenever no exception occurs, including when no row was copied.
            return true;
        }

        /// <summary>
        /// 按条件查找费用类别记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(string Conditon)
        {
            try
            { 
                string strSql = "";
                EntityData.His.PatientCase.Report_BaseData.N04chargekindData entityData = new EntityData.His.PatientCase.Report_BaseData.N04chargekindData();
                // Conditon is appended verbatim after WHERE, so it must be a complete SQL
                // predicate, for example CODENO = '01'.
                strSql = "SELECT * from N04_CHARGE_KIND Where " + Conditon;
                // Results fill the typed N04chargekindData set under the table name
                // N04_CHARGE_KIND.
                data.ExecuteDataset(strSql, entityData, "N04_CHARGE_KIND");
                return entityData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
         
        /// <summary>
        /// 获取费用类别表中最大费用类别ID
        /// </summary> 
        public int FindMaxChargeKindID()
        { 
            try
            { 
                // COALESCE turns the NULL MAX of an empty table into 0. The cast makes the maximum
                // numeric, so '10' ranks above '9', and the cast needs every CHARGEKINDID to be
                // numeric text.
                string strSql = "SELECT  COALESCE(MAX(cast (CHARGEKINDID AS INT)),0) FROM N04_CHARGE_KIND ";
                // Convert.ToInt16 caps the result at 32767. A larger maximum throws
                // OverflowException, which surfaces as LogonException.
                int intMaxID = Convert.ToInt16(data.ExecuteScalar(strSql));
                return intMaxID;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据费用类别ID删除费用类别表中记录
        /// </summary> 
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                    string strSql = "Delete FROM N04_CHARGE_KIND  WHERE  CHARGEKINDID=@CHARGEKINDID";
                    QueryParameterCollection col = new QueryParameterCollection(1);
                    col.Add("@CHARGEKINDID", strKeyValue);
                    // The affected-row count is discarded, so deleting a key that does not exist
                    // completes without error.
                    data.ExecuteNonQuery(strSql, col);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 得到所有费用类别对应的科目
        /// </summary>
        public DataSet FindN04ChanageKindAll()
        {
            try
            {
                // Reads the whole N04_CHARGE_KIND_BASE table, with no filter, into an untyped
                // DataSet.
                string strSql = "SELECT * FROM N04_CHARGE_KIND_BASE ";
                DataSet tempDataSet = new DataSet();
                data.ExecuteDataset(strSql, tempDataSet, "N04_CHARGE_KIND_BASE");
                return tempDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region ---- 根据病人的险种信息得到对应包括的费用类别(可用于报表中显示按列显示险种费用)
        //得到医保费用类别
        public DataSet FindAllMedicareChargeKind()
        {
            try
            {
                // Rows come from S_CHARGE_KIND but load under the table name N04_CHARGE_KIND, so
                // callers read them like the report table. Rows whose ISNOTMEDINSURANCE is '否' are
                // excluded, and so are NULLs in that column, because NULL fails the <> test.
                string strSql = "SELECT * FROM S_CHARGE_KIND WHERE ISNOTMEDINSURANCE <> '否' ORDER BY CODENO";
                EntityData.His.PatientCase.Report_BaseData.N04chargekindData entityData = new EntityData.His.PatientCase.Report_BaseData.N04chargekindData(); ;
                data.ExecuteDataset(strSql, entityData, "N04_CHARGE_KIND");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //根据收费对项目(以病人类别收费)得到对应的费用类别信息，自费病人与本地病人费用类别查询区分
        public DataSet FindAllByServiceObject(string ServiceObject)
        {
            try
            {
                EntityData.His.PatientCase.Report_BaseData.N04chargekindData entityData = new EntityData.His.PatientCase.Report_BaseData.N04chargekindData();
                // Returns the charge kinds whose USECONFINE equals ServiceObject plus those
                // carrying the fixed value '全院', ordered by CODENO.
                string strSql = "SELECT * " +
                                "FROM N04_CHARGE_KIND " +
                                "where USECONFINE =:USECONFINE or USECONFINE = '全院' ORDER BY CODENO";
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":USECONFINE", ServiceObject);
                data.ExecuteDataset(strSql, paramCol, entityData, "N04_CHARGE_KIND");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据费用类别得到该类型费用是否容许欠费
        /// </summary>
        /// <param name="ChargeKindID"></param>
        /// <returns></returns>
        public decimal FindAllowarrearageByChargeKindID(string ChargeKindID)
        {
            try
            {
                data.Open();
                QueryParameterCollection paramCol;
                string strSql = "SELECT ALLOWARREARAGE " +
                                "FROM S_CHARGE_KIND " +
                                "WHERE CHARGEKINDID = :CHARGEKINDID";
                paramCol = new QueryParameterCollection(1);
                paramCol.Add(":CHARGEKINDID", ChargeKindID);
                // ALLOWARREARAGE is read from S_CHARGE_KIND, not from the report table. If the
                // scalar comes back as DBNull.Value, Convert.ToDecimal throws
                // InvalidCastException, which is rethrown as LogonException.
                decimal decAllowarrearage = Convert.ToDecimal(data.ExecuteScalar(strSql, paramCol));
                return decAllowarrearage;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
