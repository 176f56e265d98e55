/*
 * Stores and loads monthly income and expense report rows in a table whose name depends on the
 * database type, and runs date-ranged sum queries over other tables to gather figures for such a
 * row. The constructor that takes IDataAccess picks the table name, and every later method sends
 * its SQL through that same data object, so that constructor has to run before any other call. The
 * write methods read rows from the DataSet table R_OUTLAYINCOMEANDEXPENSESRECORD whatever the
 * database table is called, and bind each @ placeholder to the row column of the same name.
 * REGISTERDATETIME is the key for lookup, update and delete. Most methods rethrow any failure as
 * LogonException, keeping the original as the inner exception.
 */
namespace EntityDAO.His.PatientCase.Report_BaseData
{
    using System;
    using System.Collections;
    using System.Data;
    using EntityData.His.PatientCase.Report_BaseData;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;

    /// <summary>
    /// OutlayIncomeAndExpensesRecordDAO 的摘要说明
    /// </summary>
    public class OutlayIncomeAndExpensesRecordDAO : IEntityDAO
    {

        /// <summary>
        /// Database access used by every method. Only the constructor that takes it sets it, so
        /// after the parameterless constructor it stays null and any method that uses it fails.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Database table that all SQL built here targets. The initializer supplies the default
        /// name, and the IDataAccess constructor replaces it with a name chosen by database type.
        /// </summary>
        private string _TableName = "R_OUTLAYINCOMEANDEXPENSESRECORD";

	    /// <summary>
	    /// Leaves data unset, so an instance made this way cannot run any of the queries below.
	    /// </summary>
	    public  OutlayIncomeAndExpensesRecordDAO()
	    {
	    }

        //entity 的构造函数
        public OutlayIncomeAndExpensesRecordDAO(IDataAccess data)
        {
            // Kept for all later calls. Its DatabaseType also picks the table name below and the
            // date SQL dialect used by the two FindRecord methods.
            this.data = data;

            // The default name is 31 characters, which is over the 30-character identifier limit
            // of older Oracle releases. The Oracle name drops AND and is 28 characters. Every
            // other database type gets the same name as the field initializer.
            switch (data.DatabaseType)
            {
                case DatabaseType.Oracle :
                {
                    //表名称
                    this._TableName = "R_OUTLAYINCOMEEXPENSESRECORD";
                    break;
                }
                default :
                {
                    //表名称
                    this._TableName = "R_OUTLAYINCOMEANDEXPENSESRECORD";
                    break;
                }
            }
        }

        /// <summary>
        /// OutlayIncomeAndExpensesRecord的新增操作
        /// </summary>
        /// <param name="entityData">OutlayIncomeAndExpensesRecord的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // The try covers building and running the statements, so any error, including a
            // missing table in entityData, reaches the caller as LogonException.
            try
            {
                // Built once and reused for every row, because neither the SQL nor the parameter
                // list changes from row to row.
                SqlStruct struc = new SqlStruct();

                // Lists all 24 columns, including REGISTERDATETIME, so each inserted row must
                // carry its own key value.
                struc.SqlString = "INSERT INTO " + _TableName + " (REGISTEREDCHARGE_CLINIC,CHECKCHARGE_CLINIC,OTHERCHARGE_CLINIC,OPERATIONSUBSIDY,SPECIALTIESSUBSIDY,OTHECHARGE,BEDCHARGE_INHOS,CHECKCHARGE_INHOS,TREATMENTCHARGE_INHOS,OTHERCHARGE_INHOS,LEECHDOMINCOME_INHOS,LEECHDOMINCOME_CLINIC,PERSONNELQUTLAY,RETIREEQUTLAY,LEECHDOMCHARGE,OTHEROPRATIONPAYOUT,OTHERPAYOUT,FIXEDASSETS,FIXTURESUM,INPATIENTCARREARAGESUM,AVERAGEEMPLOYEE,AVERAGEDOCTOR,REGISTERDATETIME,OPERATOR) VALUES (@REGISTEREDCHARGE_CLINIC,@CHECKCHARGE_CLINIC,@OTHERCHARGE_CLINIC,@OPERATIONSUBSIDY,@SPECIALTIESSUBSIDY,@OTHECHARGE,@BEDCHARGE_INHOS,@CHECKCHARGE_INHOS,@TREATMENTCHARGE_INHOS,@OTHERCHARGE_INHOS,@LEECHDOMINCOME_INHOS,@LEECHDOMINCOME_CLINIC,@PERSONNELQUTLAY,@RETIREEQUTLAY,@LEECHDOMCHARGE,@OTHEROPRATIONPAYOUT,@OTHERPAYOUT,@FIXEDASSETS,@FIXTURESUM,@INPATIENTCARREARAGESUM,@AVERAGEEMPLOYEE,@AVERAGEDOCTOR,@REGISTERDATETIME,@OPERATOR)";

                // Each ParamField pairs a SQL placeholder with the DataRow column that supplies
                // its value. A column renamed in the SQL has to be renamed here and in the DataSet
                // as well.
                struc.ParamFields = new ParamField[] 
				{
                    new ParamField("@REGISTEREDCHARGE_CLINIC","REGISTEREDCHARGE_CLINIC"),
                    new ParamField("@CHECKCHARGE_CLINIC","CHECKCHARGE_CLINIC"),
                    new ParamField("@OTHERCHARGE_CLINIC","OTHERCHARGE_CLINIC"),
                    new ParamField("@OPERATIONSUBSIDY","OPERATIONSUBSIDY"),
                    new ParamField("@SPECIALTIESSUBSIDY","SPECIALTIESSUBSIDY"),
                    new ParamField("@OTHECHARGE","OTHECHARGE"),
                    new ParamField("@BEDCHARGE_INHOS","BEDCHARGE_INHOS"),
                    new ParamField("@CHECKCHARGE_INHOS","CHECKCHARGE_INHOS"),
                    new ParamField("@TREATMENTCHARGE_INHOS","TREATMENTCHARGE_INHOS"),
                    new ParamField("@OTHERCHARGE_INHOS","OTHERCHARGE_INHOS"),
                    new ParamField("@LEECHDOMINCOME_INHOS","LEECHDOMINCOME_INHOS"),
                    new ParamField("@LEECHDOMINCOME_CLINIC","LEECHDOMINCOME_CLINIC"),
                    new ParamField("@PERSONNELQUTLAY","PERSONNELQUTLAY"),
                    new ParamField("@RETIREEQUTLAY","RETIREEQUTLAY"),
                    new ParamField("@LEECHDOMCHARGE","LEECHDOMCHARGE"),
                    new ParamField("@OTHEROPRATIONPAYOUT","OTHEROPRATIONPAYOUT"),
                    new ParamField("@OTHERPAYOUT","OTHERPAYOUT"),
                    new ParamField("@FIXEDASSETS","FIXEDASSETS"),
                    new ParamField("@FIXTURESUM","FIXTURESUM"),
                    new ParamField("@INPATIENTCARREARAGESUM","INPATIENTCARREARAGESUM"),
                    new ParamField("@AVERAGEEMPLOYEE","AVERAGEEMPLOYEE"),
                    new ParamField("@AVERAGEDOCTOR","AVERAGEDOCTOR"),
                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
                    new ParamField("@OPERATOR","OPERATOR")
                };
                // The DataSet table name stays the same even when _TableName is the Oracle name.
                // Every row is inserted, whatever its RowState, with one statement per row. An
                // empty table runs nothing, and rows before a failing one have already been
                // executed.
                foreach (DataRow row in entityData.Tables["R_OUTLAYINCOMEANDEXPENSESRECORD"].Rows)
                {
                    //添加至数据库
                    data.ExecuteNonQuery(row, struc);
                }
            }
            catch (Exception ex)
            {
                // Keeps the original message and the original exception as inner, so callers catch
                // a single exception type for any failure here.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// OutlayIncomeAndExpensesRecord的修改操作
        /// </summary>
        /// <param name="entityData">OutlayIncomeAndExpensesRecord的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is shared by all rows. Each case below sets both SqlString and
                // ParamFields before executing, so no settings carry over from one row to the
                // next.
                SqlStruct struc = new SqlStruct();
                // GetChanges returns a copy that holds only changed rows, so the caller's DataSet
                // keeps its own row states. With no pending changes it returns null, and the
                // resulting exception reaches the caller as LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["R_OUTLAYINCOMEANDEXPENSESRECORD"].Rows)
                {
                    // A row in any state other than these three matches no case and is skipped.
                    switch (row.RowState)
                    {
                        case DataRowState.Added :
                            {
                                // Same statement and parameters as insertEntity: all 24 columns,
                                // key included.
                                struc.SqlString = "INSERT INTO "+_TableName+" (REGISTEREDCHARGE_CLINIC,CHECKCHARGE_CLINIC,OTHERCHARGE_CLINIC,OPERATIONSUBSIDY,SPECIALTIESSUBSIDY,OTHECHARGE,BEDCHARGE_INHOS,CHECKCHARGE_INHOS,TREATMENTCHARGE_INHOS,OTHERCHARGE_INHOS,LEECHDOMINCOME_INHOS,LEECHDOMINCOME_CLINIC,PERSONNELQUTLAY,RETIREEQUTLAY,LEECHDOMCHARGE,OTHEROPRATIONPAYOUT,OTHERPAYOUT,FIXEDASSETS,FIXTURESUM,INPATIENTCARREARAGESUM,AVERAGEEMPLOYEE,AVERAGEDOCTOR,REGISTERDATETIME,OPERATOR) VALUES (@REGISTEREDCHARGE_CLINIC,@CHECKCHARGE_CLINIC,@OTHERCHARGE_CLINIC,@OPERATIONSUBSIDY,@SPECIALTIESSUBSIDY,@OTHECHARGE,@BEDCHARGE_INHOS,@CHECKCHARGE_INHOS,@TREATMENTCHARGE_INHOS,@OTHERCHARGE_INHOS,@LEECHDOMINCOME_INHOS,@LEECHDOMINCOME_CLINIC,@PERSONNELQUTLAY,@RETIREEQUTLAY,@LEECHDOMCHARGE,@OTHEROPRATIONPAYOUT,@OTHERPAYOUT,@FIXEDASSETS,@FIXTURESUM,@INPATIENTCARREARAGESUM,@AVERAGEEMPLOYEE,@AVERAGEDOCTOR,@REGISTERDATETIME,@OPERATOR)";

                                struc.ParamFields = new ParamField[] 
				                {
                                    new ParamField("@REGISTEREDCHARGE_CLINIC","REGISTEREDCHARGE_CLINIC"),
                                    new ParamField("@CHECKCHARGE_CLINIC","CHECKCHARGE_CLINIC"),
                                    new ParamField("@OTHERCHARGE_CLINIC","OTHERCHARGE_CLINIC"),
                                    new ParamField("@OPERATIONSUBSIDY","OPERATIONSUBSIDY"),
                                    new ParamField("@SPECIALTIESSUBSIDY","SPECIALTIESSUBSIDY"),
                                    new ParamField("@OTHECHARGE","OTHECHARGE"),
                                    new ParamField("@BEDCHARGE_INHOS","BEDCHARGE_INHOS"),
                                    new ParamField("@CHECKCHARGE_INHOS","CHECKCHARGE_INHOS"),
                                    new ParamField("@TREATMENTCHARGE_INHOS","TREATMENTCHARGE_INHOS"),
                                    new ParamField("@OTHERCHARGE_INHOS","OTHERCHARGE_INHOS"),
                                    new ParamField("@LEECHDOMINCOME_INHOS","LEECHDOMINCOME_INHOS"),
                                    new ParamField("@LEECHDOMINCOME_CLINIC","LEECHDOMINCOME_CLINIC"),
                                    new ParamField("@PERSONNELQUTLAY","PERSONNELQUTLAY"),
                                    new ParamField("@RETIREEQUTLAY","RETIREEQUTLAY"),
                                    new ParamField("@LEECHDOMCHARGE","LEECHDOMCHARGE"),
                                    new ParamField("@OTHEROPRATIONPAYOUT","OTHEROPRATIONPAYOUT"),
                                    new ParamField("@OTHERPAYOUT","OTHERPAYOUT"),
                                    new ParamField("@FIXEDASSETS","FIXEDASSETS"),
                                    new ParamField("@FIXTURESUM","FIXTURESUM"),
                                    new ParamField("@INPATIENTCARREARAGESUM","INPATIENTCARREARAGESUM"),
                                    new ParamField("@AVERAGEEMPLOYEE","AVERAGEEMPLOYEE"),
                                    new ParamField("@AVERAGEDOCTOR","AVERAGEDOCTOR"),
                                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
                                    new ParamField("@OPERATOR","OPERATOR")
                                };
                                // Runs one statement per added row, reading its values from the
                                // row's columns.
                                data.ExecuteNonQuery(row, struc);
                                break;
                            }
                        case DataRowState.Deleted :
                            {
                                // Matches on REGISTERDATETIME alone, so every stored row that
                                // shares that timestamp is removed.
                                struc.SqlString = "DELETE FROM "+_TableName+" WHERE REGISTERDATETIME=@REGISTERDATETIME";

                                struc.ParamFields  = new ParamField[] 
                                {
                                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME")
                                };
                                // The current values of a deleted row cannot be read.
                                // RejectChanges restores the row to its original values, which
                                // brings back the REGISTERDATETIME loaded from the database so it
                                // can be bound. This acts only on the GetChanges copy.
                                row.RejectChanges();
                                data.ExecuteNonQuery(row, struc);
                                break;
                            }
                        case DataRowState.Modified :
                            {
                                // Rewrites every column except REGISTERDATETIME, which serves only
                                // to select the rows to change.
                                struc.SqlString = "UPDATE "+_TableName+" SET REGISTEREDCHARGE_CLINIC=@REGISTEREDCHARGE_CLINIC,CHECKCHARGE_CLINIC=@CHECKCHARGE_CLINIC,OTHERCHARGE_CLINIC=@OTHERCHARGE_CLINIC,OPERATIONSUBSIDY=@OPERATIONSUBSIDY,SPECIALTIESSUBSIDY=@SPECIALTIESSUBSIDY,OTHECHARGE=@OTHECHARGE,BEDCHARGE_INHOS=@BEDCHARGE_INHOS,CHECKCHARGE_INHOS=@CHECKCHARGE_INHOS,TREATMENTCHARGE_INHOS=@TREATMENTCHARGE_INHOS,OTHERCHARGE_INHOS=@OTHERCHARGE_INHOS,LEECHDOMINCOME_INHOS=@LEECHDOMINCOME_INHOS,LEECHDOMINCOME_CLINIC=@LEECHDOMINCOME_CLINIC,PERSONNELQUTLAY=@PERSONNELQUTLAY,RETIREEQUTLAY=@RETIREEQUTLAY,LEECHDOMCHARGE=@LEECHDOMCHARGE,OTHEROPRATIONPAYOUT=@OTHEROPRATIONPAYOUT,OTHERPAYOUT=@OTHERPAYOUT,FIXEDASSETS=@FIXEDASSETS,FIXTURESUM=@FIXTURESUM,INPATIENTCARREARAGESUM=@INPATIENTCARREARAGESUM,AVERAGEEMPLOYEE=@AVERAGEEMPLOYEE,AVERAGEDOCTOR=@AVERAGEDOCTOR,OPERATOR=@OPERATOR WHERE REGISTERDATETIME=@REGISTERDATETIME";

                                // REGISTERDATETIME comes last, after OPERATOR, matching where its
                                // placeholder appears in the statement's WHERE clause.
                                struc.ParamFields  = new ParamField[] 
                                {
                                    new ParamField("@REGISTEREDCHARGE_CLINIC","REGISTEREDCHARGE_CLINIC"),
                                    new ParamField("@CHECKCHARGE_CLINIC","CHECKCHARGE_CLINIC"),
                                    new ParamField("@OTHERCHARGE_CLINIC","OTHERCHARGE_CLINIC"),
                                    new ParamField("@OPERATIONSUBSIDY","OPERATIONSUBSIDY"),
                                    new ParamField("@SPECIALTIESSUBSIDY","SPECIALTIESSUBSIDY"),
                                    new ParamField("@OTHECHARGE","OTHECHARGE"),
                                    new ParamField("@BEDCHARGE_INHOS","BEDCHARGE_INHOS"),
                                    new ParamField("@CHECKCHARGE_INHOS","CHECKCHARGE_INHOS"),
                                    new ParamField("@TREATMENTCHARGE_INHOS","TREATMENTCHARGE_INHOS"),
                                    new ParamField("@OTHERCHARGE_INHOS","OTHERCHARGE_INHOS"),
                                    new ParamField("@LEECHDOMINCOME_INHOS","LEECHDOMINCOME_INHOS"),
                                    new ParamField("@LEECHDOMINCOME_CLINIC","LEECHDOMINCOME_CLINIC"),
                                    new ParamField("@PERSONNELQUTLAY","PERSONNELQUTLAY"),
                                    new ParamField("@RETIREEQUTLAY","RETIREEQUTLAY"),
                                    new ParamField("@LEECHDOMCHARGE","LEECHDOMCHARGE"),
                                    new ParamField("@OTHEROPRATIONPAYOUT","OTHEROPRATIONPAYOUT"),
                                    new ParamField("@OTHERPAYOUT","OTHERPAYOUT"),
                                    new ParamField("@FIXEDASSETS","FIXEDASSETS"),
                                    new ParamField("@FIXTURESUM","FIXTURESUM"),
                                    new ParamField("@INPATIENTCARREARAGESUM","INPATIENTCARREARAGESUM"),
                                    new ParamField("@AVERAGEEMPLOYEE","AVERAGEEMPLOYEE"),
                                    new ParamField("@AVERAGEDOCTOR","AVERAGEDOCTOR"),
                                    new ParamField("@OPERATOR","OPERATOR"),
                                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME")
                                };

                                data.ExecuteNonQuery(row,struc);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// OutlayIncomeAndExpensesRecord的删除操作
        /// </summary>
        /// <param name="entityData">OutlayIncomeAndExpensesRecord的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // Unlike the Deleted case in updateEntity, the rows are not restored first, so
                // callers pass rows whose values can still be read.
                SqlStruct struc = new SqlStruct();

                // Removes every stored row whose REGISTERDATETIME equals the row's value.
                struc.SqlString = "DELETE FROM "+_TableName+" WHERE REGISTERDATETIME=@REGISTERDATETIME";
                struc.ParamFields=new ParamField[] 
                {
                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME")
                };

                // One delete per row in the table, and an empty table runs nothing. Rows before a
                // failing one have already been executed.
                foreach (DataRow row in entityData.Tables["R_OUTLAYINCOMEANDEXPENSESRECORD"].Rows)
                {
                    //执行删除操作
                    data.ExecuteNonQuery(row, struc);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查找相应的收支记录
        /// </summary>
        /// <param name="strKeyValue">主键的值</param>
        /// <returns>OutlayIncomeAndExpensesRecord的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct struc = new SqlStruct();
                string strSqlString = "";
                QueryParameterCollection parameters;
                // Typed DataSet whose R_OUTLAYINCOMEANDEXPENSESRECORD table receives the result.
                OutlayIncomeAndExpensesRecordData dst = new OutlayIncomeAndExpensesRecordData();

                // Reads the same 24 columns the insert writes, from the table chosen by the
                // constructor, matching the key exactly.
                strSqlString = "SELECT REGISTEREDCHARGE_CLINIC,CHECKCHARGE_CLINIC,OTHERCHARGE_CLINIC,OPERATIONSUBSIDY,SPECIALTIESSUBSIDY,OTHECHARGE,BEDCHARGE_INHOS,CHECKCHARGE_INHOS,TREATMENTCHARGE_INHOS,OTHERCHARGE_INHOS,LEECHDOMINCOME_INHOS,LEECHDOMINCOME_CLINIC,PERSONNELQUTLAY,RETIREEQUTLAY,LEECHDOMCHARGE,OTHEROPRATIONPAYOUT,OTHERPAYOUT,FIXEDASSETS,FIXTURESUM,INPATIENTCARREARAGESUM,AVERAGEEMPLOYEE,AVERAGEDOCTOR,REGISTERDATETIME,OPERATOR from " + _TableName + " WHERE REGISTERDATETIME=@REGISTERDATETIME" ;
				
                //查询条件
                parameters = new QueryParameterCollection(1);
                // The key is passed as given, so its type must be comparable with REGISTERDATETIME
                // in the database.
                parameters.Add("@REGISTERDATETIME", strKeyValue);

                //执行查询
                data.ExecuteDataset(strSqlString, parameters, dst, "R_OUTLAYINCOMEANDEXPENSESRECORD");

                //返回数据集
                return dst;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查找相应的收支记录
        /// </summary>
        /// <param name="KeyValue">主键的值</param>
        /// <returns>OutlayIncomeAndExpensesRecord的数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct struc = new SqlStruct();
                string strSqlString = "";
                QueryParameterCollection parameters;
                OutlayIncomeAndExpensesRecordData dst = new OutlayIncomeAndExpensesRecordData();

                strSqlString = "SELECT REGISTEREDCHARGE_CLINIC,CHECKCHARGE_CLINIC,OTHERCHARGE_CLINIC,OPERATIONSUBSIDY,SPECIALTIESSUBSIDY,OTHECHARGE,BEDCHARGE_INHOS,CHECKCHARGE_INHOS,TREATMENTCHARGE_INHOS,OTHERCHARGE_INHOS,LEECHDOMINCOME_INHOS,LEECHDOMINCOME_CLINIC,PERSONNELQUTLAY,RETIREEQUTLAY,LEECHDOMCHARGE,OTHEROPRATIONPAYOUT,OTHERPAYOUT,FIXEDASSETS,FIXTURESUM,INPATIENTCARREARAGESUM,AVERAGEEMPLOYEE,AVERAGEDOCTOR,REGISTERDATETIME,OPERATOR from " + _TableName + " WHERE REGISTERDATETIME=@REGISTERDATETIME" ;
				
                //查询条件
                parameters = new QueryParameterCollection(1);
                // Only the first element is used and any others are ignored. An empty list throws
                // on this index, and that error reaches the caller as LogonException.
                parameters.Add("@REGISTERDATETIME", KeyValue[0]);

                //执行查询
                data.ExecuteDataset(strSqlString, parameters, dst, "R_OUTLAYINCOMEANDEXPENSESRECORD");

                //返回数据集
                return dst;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 核算主页查询现在已经有的数据
        /// </summary>
        /// <param name="Date">查询输入的日期</param>
        /// <returns>返回数据集</returns>
        public DataSet FindRecordExistByDateTimeDAO(DateTime Date)
		{
			string strSqlString = string.Empty;
            QueryParameterCollection parameters;
            // The result is filled into this typed DataSet, in the same table name the write
            // methods read from.
            OutlayIncomeAndExpensesRecordData dst = new OutlayIncomeAndExpensesRecordData();

            // Matches every row registered in the same calendar year and month as Date. Its day
            // and time are ignored.
            switch(data.DatabaseType)
            {
                case DatabaseType.Oracle:
                    // On Oracle the year and month are taken from REGISTERDATETIME with TO_CHAR
                    // and compared with the parameters.
                    strSqlString = "SELECT * FROM " + _TableName + " WHERE TO_CHAR(REGISTERDATETIME,'yyyy') =@YEAR AND TO_CHAR(REGISTERDATETIME,'mm') = @MONTH";
                    break;
                default:
                    // Other databases use the YEAR and MONTH functions on REGISTERDATETIME.
                    strSqlString = "SELECT * FROM " + _TableName + " WHERE YEAR(REGISTERDATETIME) =@YEAR AND MONTH(REGISTERDATETIME) = @MONTH";
                    break;
            }

            parameters = new QueryParameterCollection(2);
            // For a Date in March, @YEAR gets that Date's Year and @MONTH gets 3.
            parameters.Add("@YEAR",Date.Year);
            parameters.Add("@MONTH",Date.Month);
            // There is no try/catch here, so database errors reach the caller unwrapped, unlike
            // the methods above.
            data.ExecuteDataset(strSqlString,parameters,dst,"R_OUTLAYINCOMEANDEXPENSESRECORD");
            return dst;
		}

        /// <summary>
        /// 查询系统当前输入的核算日期有无记录
        /// </summary>
        /// <param name="Date">要查询的时间</param>
        /// <returns>假的话无记录，反之有记录</returns>
        public bool FindRecordIsExistByDateTimeDAO(DateTime Date)
        {
            bool result = false;
            string strSqlString = string.Empty;
            QueryParameterCollection parameters;
            // Serves only as a container for the lookup. Its contents are used just for the row
            // count.
            OutlayIncomeAndExpensesRecordData dst = new OutlayIncomeAndExpensesRecordData();

            switch (data.DatabaseType)
            {
                case DatabaseType.Oracle:
                    // Only the row count matters, so just the key column is fetched. The month
                    // filter works the same way as in FindRecordExistByDateTimeDAO.
                    strSqlString = "SELECT REGISTERDATETIME FROM " + _TableName + " WHERE TO_CHAR(REGISTERDATETIME,'yyyy') =@YEAR AND TO_CHAR(REGISTERDATETIME,'mm') = @MONTH";
                    break;
                default:
                    strSqlString = "SELECT REGISTERDATETIME FROM " + _TableName + " WHERE YEAR(REGISTERDATETIME) =@YEAR AND MONTH(REGISTERDATETIME) = @MONTH";
                    break;
            }

            parameters = new QueryParameterCollection(2);
            parameters.Add("@YEAR", Date.Year);
            parameters.Add("@MONTH", Date.Month);
            // Also unwrapped: a failure here propagates as thrown by data.
            data.ExecuteDataset(strSqlString, parameters, dst, "R_OUTLAYINCOMEANDEXPENSESRECORD");

            // Reads the first table of dst, taking it to be the one just filled. Any row means the
            // month already has a record, and zero rows means it has none.
            if (dst.Tables[0].Rows.Count > 0)
                result = true;
            else
                result = false;

            return result;
        }

        /// <summary>
        /// 查询病人挂号费收入
        /// </summary>
        /// <returns></returns>
        public DataSet GetClinicRegisterFeeDAO(DateTime startdateTime,DateTime enddateTime)
        {
            try
            {
                string strSqlString = string.Empty;
                // Plain DataSet created for each call, so every call returns a fresh result.
                DataSet RegisterFee = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
				
                // SUM without GROUP BY returns exactly one row. When nothing falls in the range,
                // REGISTERFEE in that row is NULL, so callers must handle DBNull rather than
                // expect zero.
                strSqlString = "SELECT SUM(REGISTERFEE) AS REGISTERFEE FROM T_REGISTER_INFO WHERE OPERATEDATE>=@startdateTime AND OPERATEDATE<=@enddateTime";
                // .Date drops the time so the range starts at midnight. A start of 08:30 becomes
                // 00:00 on that day.
                parameters.Add("@startdateTime",startdateTime.Date);
                // The end is rewritten to 23:59:59 of its own day, so the range covers whole days.
                // An end of 10:00 becomes 23:59:59 on the same day.
                parameters.Add("@enddateTime",Convert.ToDateTime(enddateTime.ToString("yyyy-MM-dd 23:59:59")));

                // No table name is given here, unlike in GetInhosFeeDAO. The result is the only
                // table in the new DataSet.
                data.ExecuteDataset(strSqlString,parameters,RegisterFee);
                return RegisterFee;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询病人检查费
        /// </summary>
        /// <returns></returns>
        public DataSet GetClinicCheckFeeDAO(DateTime startdateTime, DateTime enddateTime)
        {
            try
            {
                string strSqlString = string.Empty;
                DataSet CheckFee = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
				
                // Joins detail rows to summary items on ITEMID and keeps those whose REPORTITEM is
                // the check-fee label. OPERATEDATE is unqualified, so it must exist in only one of
                // the two tables or the query fails as ambiguous.
                strSqlString = "SELECT SUM(MONEY) AS MONEY FROM D_DETAIL_ACCOUNT A,D_SUMMARY_INFO B  WHERE OPERATEDATE>=@startdateTime AND OPERATEDATE<=@enddateTime AND A.ITEMID=B.ITEMID AND B.REPORTITEM='检查费'";
                parameters.Add("@startdateTime",startdateTime.Date);
                // Same whole-day bounds as the register-fee query: midnight of the start day
                // through 23:59:59 of the end day.
                parameters.Add("@enddateTime",Convert.ToDateTime(enddateTime.ToString("yyyy-MM-dd 23:59:59")));

                data.ExecuteDataset(strSqlString,parameters,CheckFee);
                return CheckFee;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 门诊检查费用
        /// </summary>
        /// <param name="startdateTime"></param>
        /// <param name="enddateTime"></param>
        /// <returns></returns>
        public DataSet GetCheckCharge_ClinicFee(DateTime startdateTime, DateTime enddateTime)
        {
            try
            {
                string strSqlString = string.Empty;
                DataSet Check_ClinicFee = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                // Same join, filter and day range as GetClinicCheckFeeDAO, but the sum has no
                // alias, so the database names the column and callers are best served reading it
                // by index.
                strSqlString = "SELECT SUM(MONEY) FROM D_DETAIL_ACCOUNT A,D_SUMMARY_INFO B  WHERE OPERATEDATE>=@StartDate AND OPERATEDATE<=@EndDate AND A.ITEMID=B.ITEMID AND B.REPORTITEM='检查费'";
                parameters.Add("@StartDate", startdateTime.Date);
                parameters.Add("@EndDate",Convert.ToDateTime(enddateTime.ToString("yyyy-MM-dd 23:59:59")));

                // The only table in the new DataSet holds a single row. Its value is NULL when
                // nothing matched.
                data.ExecuteDataset(strSqlString, parameters, Check_ClinicFee);

                return Check_ClinicFee;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 查询病人住院费
        /// </summary>
        /// <returns></returns>
        public DataSet GetInhosFeeDAO(DateTime startdateTime, DateTime enddateTime)
        {
            try
            {
                string strSqlString = string.Empty;
                DataSet InhosFee = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);				
				
                // Returns four sums in one row from E_PATHOLOGICALFIRSTPAGE, bounded by
                // OPERATORDATETIME rather than OPERATEDATE. Each sum is NULL when no row falls in
                // the range.
                strSqlString = "SELECT SUM(CHARGEBED) AS CHARGEBED,SUM(CHARGEDIAGNOSE) AS CHARGEDIAGNOSE,SUM(CHARGECHECK) AS CHARGECHECK,SUM(CHARGEOTHER) AS CHARGEOTHER  FROM E_PATHOLOGICALFIRSTPAGE WHERE OPERATORDATETIME>=@startdateTime AND OPERATORDATETIME<=@enddateTime";
                parameters.Add("@startdateTime",startdateTime.Date);
                parameters.Add("@enddateTime",Convert.ToDateTime(enddateTime.ToString("yyyy-MM-dd 23:59:59")));

                // Fills a table named InhosFee, so callers can look the result up by that name.
                data.ExecuteDataset(strSqlString,parameters,InhosFee,"InhosFee");
                return InhosFee;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询住院医食收入
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeechdomIncome_InHosFeeDAO(DateTime startdateTime, DateTime enddateTime)
        {
            try
            {
                string strSqlString = string.Empty;
                DataSet LeechdomIncome_InHos = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                // Sums MONEY in H_LEAVEHOSCHARGE_DETAIL for the three listed ITEMID codes,
                // compared as strings. The alias matches the report column that this figure fills.
                strSqlString = "SELECT SUM(MONEY) AS LEECHDOMINCOME_INHOS FROM H_LEAVEHOSCHARGE_DETAIL WHERE OPERATEDATE>=@StartDate AND OPERATEDATE<=@EndDate AND (ITEMID='01'OR ITEMID='02'OR ITEMID='03')";
                parameters.Add("@StartDate",startdateTime.Date);
                parameters.Add("@EndDate", Convert.ToDateTime(enddateTime.ToString("yyyy-MM-dd 23:59:59")));

                // Whole-day range as above. On an empty range the single result row holds NULL.
                data.ExecuteDataset(strSqlString, parameters, LeechdomIncome_InHos);
                return LeechdomIncome_InHos;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询门诊医食收入
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeechdomIncome_ClinicFeeDAO(DateTime startdateTime, DateTime enddateTime)
        {
            try
            {
                string strSqlString = string.Empty;
                DataSet LeechdomIncome_Clinic = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                // Same three ITEMID codes, but read from D_DETAIL_ACCOUNT without the summary join
                // that the check-fee queries use. The alias matches the report column
                // LEECHDOMINCOME_CLINIC.
                strSqlString = "SELECT SUM(MONEY) AS LEECHDOMINCOME_CLINIC FROM D_DETAIL_ACCOUNT WHERE OPERATEDATE >=@StartDate AND OPERATEDATE<=@EndDate AND (ITEMID='01'OR ITEMID='02'OR ITEMID='03')";
                parameters.Add("@StartDate", startdateTime.Date);
                parameters.Add("@EndDate",Convert.ToDateTime(enddateTime.ToString("yyyy-MM-dd 23:59:59")));

                // Unnamed result table, as in the other clinic queries. Its single row holds NULL
                // when nothing matched.
                data.ExecuteDataset(strSqlString, parameters, LeechdomIncome_Clinic);
                return LeechdomIncome_Clinic;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
    }
}
