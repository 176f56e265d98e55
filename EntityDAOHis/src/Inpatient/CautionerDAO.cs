/*
 * Persists guarantee-deposit rows of the H_CAUTIONER table, keyed by ID, and answers deposit
 * queries for inpatients. The DataSet-based methods walk the rows of the DataSet's H_CAUTIONER
 * table and pass each row, with a SqlStruct, to IDataAccess.ExecuteNonQuery; each ParamField pairs
 * a colon-prefixed parameter with the row column that supplies its value. updateEntity chooses
 * INSERT, DELETE or UPDATE for each row from its RowState. The remaining methods run fixed
 * parameterised SQL, several of them limited to rows with INHOSSTATE = 1, and every failure is
 * rethrown as a LogonException.
 */
namespace EntityDAO.His.Inpatient
{
    using System;
    using System.Collections;
    using System.Data;
    using EntityData.His.Inpatient;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;

    /// <summary>
    /// CAUTIONER
    /// </summary>
    public class CautionerDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the constructor that takes it; the parameterless constructor leaves it null.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CautionerDAO()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public CautionerDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 增加方法
        /// </summary>
        /// <param name="entityData">实体</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO H_CAUTIONER " +
                                  "(ID,CAUTIONERID,INHOSID,CURRENTINHOSMARK,INHOSSTATE,ASSUREMONEY,OPERATORID,OPERATEDATE,CAUTIONER,REASON,NOTES) " +
                                  "values (:ID,:CAUTIONERID,:INHOSID,:CURRENTINHOSMARK,:INHOSSTATE,:ASSUREMONEY,:OPERATORID,:OPERATEDATE,:CAUTIONER,:REASON,:NOTES)";
                // Each ParamField names a SQL parameter and the DataRow column read for it. All
                // eleven columns, including ID, come from the row, so each row must already carry
                // its ID.
                sqlStruct.ParamFields = new ParamField[11]{ 
					new ParamField(":ID", "ID"),
					new ParamField(":CAUTIONERID", "CAUTIONERID"),
					new ParamField(":INHOSID", "INHOSID"),
					new ParamField(":CURRENTINHOSMARK" , "CURRENTINHOSMARK"),
					new ParamField(":INHOSSTATE", "INHOSSTATE"),
					new ParamField(":ASSUREMONEY" , "ASSUREMONEY"),
                    new ParamField(":OPERATORID" , "OPERATORID"),
                    new ParamField(":OPERATEDATE" , "OPERATEDATE"),
					new ParamField(":CAUTIONER" , "CAUTIONER"),
					new ParamField(":REASON" , "REASON"),
                    new ParamField(":NOTES" , "NOTES")
				};
                int count;
                // Every row of the table is inserted, whatever its RowState, and the loop stops at
                // the first row that affects nothing. Rows inserted before that point are not
                // undone here, and the LogonException thrown inside the try is caught below and
                // wrapped a second time.
                foreach (DataRow row in entityData.Tables["H_CAUTIONER"].Rows)
                {
                    //循环数据集并执行SQL语句更新数据库
                    count = data.ExecuteNonQuery(row, sqlStruct);
                    if (count == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }

            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="entityData">实体</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int num = 0;
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges returns a copy that holds only added, deleted and modified rows, so
                // unchanged rows cost no SQL and the caller's DataSet is not touched. When nothing
                // has changed, GetChanges returns null, and the resulting exception reaches the
                // caller as a LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["H_CAUTIONER"].Rows)
                {
                    // sqlStruct is reused across rows, so each case sets both SqlString and
                    // ParamFields. Rows in any other state match no case and are skipped.
                    switch (row.RowState)
                    {   //如果RowState为DataRowState.Added则增加新行
                        case DataRowState.Added:
                            // An added row is inserted with the same eleven-column statement and
                            // mapping as insertEntity.
                            sqlStruct.SqlString = "INSERT INTO H_CAUTIONER " +
                                              "(ID,CAUTIONERID,INHOSID,CURRENTINHOSMARK,INHOSSTATE,ASSUREMONEY,OPERATORID,OPERATEDATE,CAUTIONER,REASON,NOTES) " +
                                              "values (:ID,:CAUTIONERID,:INHOSID,:CURRENTINHOSMARK,:INHOSSTATE,:ASSUREMONEY,:OPERATORID,:OPERATEDATE,:CAUTIONER,:REASON,:NOTES)";
                            sqlStruct.ParamFields = new ParamField[11]{ 
						new ParamField(":ID", "ID"),
						new ParamField(":CAUTIONERID", "CAUTIONERID"),
						new ParamField(":INHOSID", "INHOSID"),
						new ParamField(":CURRENTINHOSMARK" , "CURRENTINHOSMARK"),
						new ParamField(":INHOSSTATE", "INHOSSTATE"),
						new ParamField(":ASSUREMONEY" , "ASSUREMONEY"),
                        new ParamField(":OPERATORID" , "OPERATORID"),
                        new ParamField(":OPERATEDATE" , "OPERATEDATE"),
						new ParamField(":CAUTIONER" , "CAUTIONER"),
						new ParamField(":REASON" , "REASON"),
                        new ParamField(":NOTES" , "NOTES")
					};
                            num = data.ExecuteNonQuery(row, sqlStruct);
                            if (num == 0)
                            {
                                throw new LogonException("数据插入失败!");
                            }
                            break;
                        //RowState为DataRowState.Deleted则从数据库中删除此记录
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM H_CAUTIONER WHERE ID=:ID";
                            sqlStruct.ParamFields = new ParamField[] { new ParamField(":ID", "ID") };
                            // A deleted row's values cannot be read, so RejectChanges restores
                            // this copy's original values and makes ID readable for the parameter.
                            // This affects only the copy made by GetChanges.
                            row.RejectChanges();
                            num = data.ExecuteNonQuery(row, sqlStruct);
                            if (num == 0)
                            {
                                throw new LogonException("数据删除失败!");
                            }
                            break;
                        //RowState为DataRowState.Modified则更新数据库
                        case DataRowState.Modified:
                            sqlStruct.SqlString = "UPDATE H_CAUTIONER SET CAUTIONERID=:CAUTIONERID,INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,INHOSSTATE=:INHOSSTATE,ASSUREMONEY=:ASSUREMONEY,OPERATORID=:OPERATORID," +
                                            "OPERATEDATE=:OPERATEDATE,CAUTIONER=:CAUTIONER,REASON= :REASON,NOTES = :NOTES WHERE ID=:ID";
                            // Parameters follow the SET order and end with ID, which feeds the
                            // WHERE clause, so this UPDATE never changes ID itself.
                            sqlStruct.ParamFields = new ParamField[11]{ 
						new ParamField(":CAUTIONERID", "CAUTIONERID"),
						new ParamField(":INHOSID", "INHOSID"),
						new ParamField(":CURRENTINHOSMARK" , "CURRENTINHOSMARK"),
						new ParamField(":INHOSSTATE", "INHOSSTATE"),
						new ParamField(":ASSUREMONEY" , "ASSUREMONEY"),
                        new ParamField(":OPERATORID" , "OPERATORID"),
                        new ParamField(":OPERATEDATE" , "OPERATEDATE"),
						new ParamField(":CAUTIONER" , "CAUTIONER"),
						new ParamField(":REASON" , "REASON"),
						new ParamField(":NOTES" , "NOTES"),
                        new ParamField(":ID", "ID")
				};
                            num = data.ExecuteNonQuery(row, sqlStruct);
                            // Zero affected rows means no record had this ID. That aborts the
                            // loop, and the statements already run for earlier rows stay sent to
                            // the database.
                            if (num == 0)
                            {
                                throw new LogonException("数据更新失败!");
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
        /// 删除方法
        /// </summary>
        /// <param name="entityData">实体</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Deletes by ID for every row of the table, whatever its RowState, and fails on
                // the first ID that matches no record.
                sqlStruct.SqlString = "DELETE FROM H_CAUTIONER WHERE ID=:ID";
                sqlStruct.ParamFields = new ParamField[] { new ParamField(":ID", "ID") };
                int num;

                foreach (DataRow row in entityData.Tables["H_CAUTIONER"].Rows)
                {
                    num = data.ExecuteNonQuery(row, sqlStruct);
                    if (num == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }

            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键查询方法。
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parms;
                // The returned typed DataSet; the matching row, if any, is loaded into its
                // H_CAUTIONER table, which stays empty for an unknown ID.
                CautionerData ds = new CautionerData();


                strSQL = @"SELECT * from H_CAUTIONER " +
                         @"WHERE ID=:ID";
                parms = new QueryParameterCollection(1);
                parms.Add(":ID", strKeyValue);

                data.ExecuteDataset(strSQL, parms, ds,"H_CAUTIONER");
                return ds;

            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键集合查询方法
        /// </summary>
        /// <param name="KeyValue">主键集合</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parms;
                CautionerData ds = new CautionerData();


                strSQL = @"SELECT * from H_CAUTIONER " +
                         @"WHERE ID=:ID";
                parms = new QueryParameterCollection(1);
                // Only the first key in the list is used and any others are ignored. An empty list
                // makes the indexer throw, and that comes back as a LogonException.
                parms.Add(":ID", KeyValue[0]);

                data.ExecuteDataset(strSQL, parms, ds, "H_CAUTIONER");
                return ds;

            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 返回病人的担保金
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public decimal ReturnPatientAssureMoney(string InHosID, string CurrentInHosMark)
        {
            try
            {
                String strSQL = "";
                // Coalesce turns the SUM of no rows into 0, so a patient with no active guarantees
                // gets 0 rather than a DBNull, which Convert.ToDecimal could not convert. Only
                // rows with INHOSSTATE = 1 count: for example, active deposits of 500 and 300 plus
                // an inactive one of 200 give 800.
                strSQL = @"SELECT Coalesce(SUM(ASSUREMONEY),0) FROM H_CAUTIONER WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND INHOSSTATE = 1";
                QueryParameterCollection parm = new QueryParameterCollection(2);
                parm.Add(":INHOSID", InHosID);
                // The admission mark arrives as a string and is converted here. A non-numeric
                // value raises a FormatException, which is rethrown as a LogonException.
                parm.Add(":CURRENTINHOSMARK", Convert.ToInt32(CurrentInHosMark));

                object value = data.ExecuteScalar(strSQL, parm);
                decimal AssureMoney = new decimal(0);

                AssureMoney = Convert.ToDecimal(value);
                return AssureMoney;


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 返回担保金额
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public decimal ReturnAssureMoney(string UserID)
        {
            try
            {
                String strSQL = "";
                // Sums by guarantor rather than by patient, across all admissions. It again counts
                // only rows with INHOSSTATE = 1 and returns 0 when there are none.
                strSQL = @"SELECT Coalesce(SUM(ASSUREMONEY),0) FROM H_CAUTIONER WHERE CAUTIONERID=:USERID AND INHOSSTATE = 1";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                parm.Add(":USERID", UserID);

                object value = data.ExecuteScalar(strSQL, parm);
                decimal AssureMoney = new decimal(0);

                AssureMoney = Convert.ToDecimal(value);
                return AssureMoney;


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 删除担保金信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="Currentinhosmark"></param>
        /// <param name="UserID"></param>
        public void DeleteCautioner(string InHosID, int Currentinhosmark, String UserID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSQL = "";
                QueryParameterCollection parms;
                DataSet dsInpatientDoctor = new DataSet();


                // Removes every record for this guarantor on this admission, whatever its
                // INHOSSTATE. Unlike deleteEntity, a delete that matches no record raises no
                // error.
                strSQL = @"DELETE FROM H_CAUTIONER " +
                         @"WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CAUTIONERID=:USERID";
                parms = new QueryParameterCollection(3);
                parms.Add(":INHOSID", InHosID);
                parms.Add(":CURRENTINHOSMARK", Currentinhosmark);
                parms.Add(":USERID", UserID);

                int cou = data.ExecuteNonQuery(strSQL, parms);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }




        /// <summary>
        /// 查询病人所有担保
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public DataSet FindPatientAssureInfo(string InHosID, string CurrentInHosMark)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSQL = "";
                QueryParameterCollection parms;
                CautionerData AssureData = new CautionerData();


                // Uses the same filter as ReturnPatientAssureMoney, so the rows returned here are
                // the ones whose ASSUREMONEY that method totals.
                strSQL = @"SELECT * FROM H_CAUTIONER " +
                         @"WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND INHOSSTATE = 1";
                parms = new QueryParameterCollection(2);
                parms.Add(":INHOSID", InHosID);
                // Converted from string as in ReturnPatientAssureMoney, with the same
                // FormatException path for non-numeric input.
                parms.Add(":CURRENTINHOSMARK", Convert.ToInt32(CurrentInHosMark));

                data.ExecuteDataset(strSQL, parms, AssureData, "H_CAUTIONER");
                return AssureData;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
