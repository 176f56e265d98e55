/*
 * Reads and writes rows of R_USERDATATABLE through an IDataAccess object, and runs the per-office
 * statistical queries that feed hospital work reports and clinical-quality reports. The write
 * methods take a DataSet that holds a table named R_USERDATATABLE and send one parameterized
 * statement per row. The read methods create a new DataSet, run a series of queries into it and
 * return it, with each result stored as its own DataTable under a fixed name that callers look up.
 * The only shared state is the data field, which must be set through the one-argument constructor
 * before any method runs. The report queries switch between two SQL dialects, and in places
 * between two source tables, according to data.DatabaseType. Most methods rethrow any failure as
 * LogonException, keeping the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.PatientCase.ReportCommon;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex
{
	/// <summary>
	/// UserDataTableDAO:实体类(数据访问层)
	/// </summary> 
	public class UserDataTableDAO : Sylatro.Framework.IEntityDAO
	{
/// <summary>
		/// 对数据库进行通用操作的类
		/// 数据访问对象的实例
		/// </summary>
		private Sylatro.Data.IDataAccess data;

        #region UserDataTableDAO 构造函数
		/// <summary>
		/// UserDataTableDAO:构造函数
		/// </summary>
		public UserDataTableDAO()
		{
		}

		/// <summary>
		/// UserDataTableDAO:构造函数（重载，传入数据访问对象的实例）
		/// </summary>
		/// <param name="data">数据访问对象的实例</param>
		public UserDataTableDAO(Sylatro.Data.IDataAccess data)
		{
			// Every method goes through this field. The parameterless constructor leaves it null,
			// so any method called on such an instance fails at its first data call.
			this.data = data;
		}
		#endregion

		#region insertEntity(DataSet entityData)
		///<summary>
		///实体类(写数据)
		///</summary>
		///<param name="entityData">实体类DataSet</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			// Sends one INSERT for every row of the R_USERDATATABLE table in entityData, whatever
			// each row's RowState is. Each of the thirteen ParamField entries names a parameter
			// together with the column of the same name. If entityData has no table by that name,
			// the Tables indexer returns null and the loop throws NullReferenceException, which
			// reaches the caller as LogonException. This method opens no transaction of its own,
			// so rows sent before a failing row are not undone here.
			try
			{
				//构造SqlStruct用于执行SQL语句
				Sylatro.Data.SqlStruct sq = new Sylatro.Data.SqlStruct();

			   //新增数据
			   //构造Insert语句
				sq.SqlString="INSERT INTO R_USERDATATABLE (REPORTID,FIELDID,STATITEM,USERDATAID,FIELDIDRESULT,ISTRANSITIONCOLUMNMARK,DATEMARK,OPERATOR,DATE,REMARK,RECORDVALUE,STARTDATE,ENDDATE) VALUES (@REPORTID,@FIELDID,@STATITEM,@USERDATAID,@FIELDIDRESULT,@ISTRANSITIONCOLUMNMARK,@DATEMARK,@OPERATOR,@DATE,@REMARK,@RECORDVALUE,@STARTDATE,@ENDDATE)";

			   //构造参数字段
					sq.ParamFields=new Sylatro.Data.ParamField[]
					{
						new Sylatro.Data.ParamField("@REPORTID", "REPORTID"),
						new Sylatro.Data.ParamField("@FIELDID", "FIELDID"),
						new Sylatro.Data.ParamField("@STATITEM", "STATITEM"),
						new Sylatro.Data.ParamField("@USERDATAID", "USERDATAID"),
						new Sylatro.Data.ParamField("@FIELDIDRESULT", "FIELDIDRESULT"),
						new Sylatro.Data.ParamField("@ISTRANSITIONCOLUMNMARK", "ISTRANSITIONCOLUMNMARK"),
						new Sylatro.Data.ParamField("@DATEMARK", "DATEMARK"),
						new Sylatro.Data.ParamField("@OPERATOR", "OPERATOR"),
						new Sylatro.Data.ParamField("@DATE", "DATE"),
						new Sylatro.Data.ParamField("@REMARK", "REMARK"),
						new Sylatro.Data.ParamField("@RECORDVALUE", "RECORDVALUE"),
                        new Sylatro.Data.ParamField("@STARTDATE", "STARTDATE"),
                        new Sylatro.Data.ParamField("@ENDDATE","ENDDATE")
			   };

				//循环操作数据集
				foreach(DataRow dr in entityData.Tables["R_USERDATATABLE"].Rows)
				{
					// The same SqlStruct is reused for every row, and only the DataRow argument
					// changes between calls. Three rows therefore mean three executions of the
					// identical statement with different values.
					data.ExecuteNonQuery(dr, sq);
				}
			}
			catch(System.Exception exc)
			{
				//写入日志
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region update(DataSet entityData)
		/// <summary>
		/// 实体类(修改数据)
		/// </summary>
		/// <param name="entityData">实体类DataSet</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			// Writes back only pending changes. The loop runs over GetChanges(), and each changed
			// row picks INSERT, DELETE or UPDATE from its RowState. Rows are handled in table
			// order, not grouped by kind. So if an added row and a deleted row share REPORTID,
			// FIELDID and USERDATAID, their statements run in whatever order the two rows sit in
			// the table.
			try
			{
				//构造SqlStruct用于执行SQL语句
				Sylatro.Data.SqlStruct sq = new Sylatro.Data.SqlStruct();

				//循环操作实体类DataSet
			    //操作对应的数据行状态
				if (!entityData.HasChanges()) return;
				// HasChanges is checked first because GetChanges() returns null when nothing has
				// changed, and indexing null would throw. The loop works on the copy that
				// GetChanges returns, and nothing here accepts changes on entityData. The caller
				// therefore has to accept changes itself, or a second save of the same DataSet
				// sends the same statements again.
				foreach(DataRow dr in entityData.GetChanges().Tables["R_USERDATATABLE"].Rows)
				{
					// Any other RowState, such as Unchanged, matches no case and is skipped
					// without a statement.
					switch (dr.RowState)
					{
						// Added rows get the same thirteen-column INSERT and parameter list that
						// insertEntity uses, so the two must be kept in step when a column
						// changes.
						case DataRowState.Added:							

							//构造Insert语句
							sq.SqlString="INSERT INTO R_USERDATATABLE (REPORTID,FIELDID,STATITEM,USERDATAID,FIELDIDRESULT,ISTRANSITIONCOLUMNMARK,DATEMARK,OPERATOR,DATE,REMARK,RECORDVALUE,STARTDATE,ENDDATE) VALUES (@REPORTID,@FIELDID,@STATITEM,@USERDATAID,@FIELDIDRESULT,@ISTRANSITIONCOLUMNMARK,@DATEMARK,@OPERATOR,@DATE,@REMARK,@RECORDVALUE,@STARTDATE,@ENDDATE)";
							//构造参数字段
							sq.ParamFields=new Sylatro.Data.ParamField[]
							{
							new Sylatro.Data.ParamField("@REPORTID", "REPORTID"),
							new Sylatro.Data.ParamField("@FIELDID", "FIELDID"),
							new Sylatro.Data.ParamField("@STATITEM", "STATITEM"),
							new Sylatro.Data.ParamField("@USERDATAID", "USERDATAID"),
							new Sylatro.Data.ParamField("@FIELDIDRESULT", "FIELDIDRESULT"),
							new Sylatro.Data.ParamField("@ISTRANSITIONCOLUMNMARK", "ISTRANSITIONCOLUMNMARK"),
							new Sylatro.Data.ParamField("@DATEMARK", "DATEMARK"),
							new Sylatro.Data.ParamField("@OPERATOR", "OPERATOR"),
							new Sylatro.Data.ParamField("@DATE", "DATE"),
							new Sylatro.Data.ParamField("@REMARK", "REMARK"),
							new Sylatro.Data.ParamField("@RECORDVALUE", "RECORDVALUE"),
                            new Sylatro.Data.ParamField("@STARTDATE", "STARTDATE"),
                            new Sylatro.Data.ParamField("@ENDDATE","ENDDATE")
							};

							//循环操作数据集
							data.ExecuteNonQuery(dr, sq);
							break;

						// A deleted row's current values cannot be read. RejectChanges rolls the
						// row back to its original values so that the three key columns can be
						// read for the WHERE clause. It acts on the copy from GetChanges, so the
						// row in entityData stays marked Deleted.
						case DataRowState.Deleted:

							//构造Delete语句
							sq.SqlString="DELETE FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";

							//构造参数字段
							sq.ParamFields=new Sylatro.Data.ParamField[]
							{
								new Sylatro.Data.ParamField("@REPORTID", "REPORTID"),
								new Sylatro.Data.ParamField("@FIELDID", "FIELDID"),
								new Sylatro.Data.ParamField("@USERDATAID", "USERDATAID")
							};
							//循环操作数据集
							dr.RejectChanges();
							// The DELETE matches on REPORTID, FIELDID and USERDATAID only, so
							// these three columns act as the key. Every database row that shares
							// all three values is removed by this one statement.
							data.ExecuteNonQuery(dr, sq);
							break;

						// REPORTID, FIELDID and USERDATAID appear only in the WHERE clause, so
						// this statement never rewrites them. All other listed columns are
						// overwritten with the row's values, including nulls.
						case DataRowState.Modified:

							//构造Update语句
							sq.SqlString="UPDATE R_USERDATATABLE SET STATITEM=@STATITEM,FIELDIDRESULT=@FIELDIDRESULT,ISTRANSITIONCOLUMNMARK=@ISTRANSITIONCOLUMNMARK,OPERATOR=@OPERATOR,DATE=@DATE,REMARK=@REMARK,RECORDVALUE=@RECORDVALUE,STARTDATE = @STARTDATE,ENDDATE = @ENDDATE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";

							//构造参数字段
							sq.ParamFields=new Sylatro.Data.ParamField[]
							{
							new Sylatro.Data.ParamField("@REPORTID", "REPORTID"),
							new Sylatro.Data.ParamField("@FIELDID", "FIELDID"),
							new Sylatro.Data.ParamField("@STATITEM", "STATITEM"),
							new Sylatro.Data.ParamField("@USERDATAID", "USERDATAID"),
							new Sylatro.Data.ParamField("@FIELDIDRESULT", "FIELDIDRESULT"),
							new Sylatro.Data.ParamField("@ISTRANSITIONCOLUMNMARK", "ISTRANSITIONCOLUMNMARK"),
							new Sylatro.Data.ParamField("@DATEMARK", "DATEMARK"),
							new Sylatro.Data.ParamField("@OPERATOR", "OPERATOR"),
							new Sylatro.Data.ParamField("@DATE", "DATE"),
							new Sylatro.Data.ParamField("@REMARK", "REMARK"),
							new Sylatro.Data.ParamField("@RECORDVALUE", "RECORDVALUE"),
                            new Sylatro.Data.ParamField("@STARTDATE", "STARTDATE"),
                            new Sylatro.Data.ParamField("@ENDDATE","ENDDATE")
							};

							//循环操作数据集
							data.ExecuteNonQuery(dr, sq);
							break;
					}
				}
			}
			catch(System.Exception exc)
			{
				//写入日志
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region delete(DataSet entityData)
		/// <summary>
		/// 实体类(删除数据)
		/// </summary>
		/// <param name="entityData">实体类DataSet</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			// Deletes by the three-column key for every row of the R_USERDATATABLE table, whatever
			// its RowState. The rows in entityData therefore act as a list of keys, not as tracked
			// deletions. Only REPORTID, FIELDID and USERDATAID need values; the statement ignores
			// every other column.
			try
			{
				//构造SqlStruct用于执行SQL语句
				Sylatro.Data.SqlStruct sq = new Sylatro.Data.SqlStruct();

				//构造Delete语句
				sq.SqlString="DELETE FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";

				//构造参数字段
				sq.ParamFields=new Sylatro.Data.ParamField[]
				{
					new Sylatro.Data.ParamField("@REPORTID", "REPORTID"),
					new Sylatro.Data.ParamField("@FIELDID", "FIELDID"),
					new Sylatro.Data.ParamField("@USERDATAID", "USERDATAID")
				};

				//循环操作数据集
				foreach(DataRow dr in entityData.Tables["R_USERDATATABLE"].Rows)
				{
					// The call's result is not looked at, so a key that matches no database row
					// deletes nothing and passes without error.
					data.ExecuteNonQuery(dr, sq);
				}
			}
			catch(System.Exception exc)
			{
				//写入日志
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region FindByPrimaryKey(object strKeyValue)
		/// <summary>
		/// 实体类(根据主键查找用户)
		/// </summary>
		/// <param name="strKeyValue">键值</param>
		/// <returns>entityData</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// One key value is bound to all three parameters, so a row is found only when
			// REPORTID, FIELDID and USERDATAID all equal it. For key 7, a row with REPORTID 7,
			// FIELDID 7 and USERDATAID 7 matches, but REPORTID 7 with FIELDID 8 does not.
			try
			{
				//构造SqlStruct用于执行SQL语句
				Sylatro.Data.SqlStruct sq = new Sylatro.Data.SqlStruct();
				string SqlId = "";
				// The result goes into a UserDataTableData instance, which is returned as a plain
				// DataSet. The SELECT list leaves out STATITEM, USERDATAID, STARTDATE and ENDDATE,
				// so this query reads none of those four columns.
				EntityData.His.PatientCase.ReportCommon.UserDataTableData dt = new EntityData.His.PatientCase.ReportCommon.UserDataTableData();
				Sylatro.Data.QueryParameterCollection parms;
				SqlId = "SELECT R_USERDATATABLE.REPORTID,R_USERDATATABLE.FIELDID,R_USERDATATABLE.FIELDIDRESULT,R_USERDATATABLE.ISTRANSITIONCOLUMNMARK,R_USERDATATABLE.DATEMARK,R_USERDATATABLE.OPERATOR,R_USERDATATABLE.DATE,R_USERDATATABLE.REMARK,R_USERDATATABLE.RECORDVALUE FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";
				parms = new QueryParameterCollection(3);
				parms.Add("@REPORTID", strKeyValue);
				parms.Add("@FIELDID", strKeyValue);
				parms.Add("@USERDATAID", strKeyValue);

				// Rows are filled into the table named R_USERDATATABLE inside dt, the same object
				// that is returned on the next line.
				data.ExecuteDataset(SqlId, parms, dt, "R_USERDATATABLE");
				return dt;
			}
			catch(System.Exception exc)
			{
				//写入日志
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region deleteHistorytDateBeforeEveryTimes()
		/// <summary>
		/// 删除历史数据,每次删除掉以前的数据
		/// </summary>
		public void deleteHistorytDateBeforeEveryTimes()
		{
			// Empties R_USERDATATABLE completely. The statement has no WHERE clause, so rows of
			// every report go, not only older ones.
			try
			{
				// The SqlStruct only holds the text. The string-only overload of ExecuteNonQuery
				// is used, and no parameters are bound.
				Sylatro.Data.SqlStruct sq = new Sylatro.Data.SqlStruct();
				sq.SqlString = "DELETE FROM R_USERDATATABLE";
				data.ExecuteNonQuery(sq.SqlString);
			}
			catch(System.Exception exc)
			{
				//写入日志
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region LoadOfficesFromFirstPage()
		/// <summary>
		/// 查找病人首页上的科室
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet LoadOfficesFromFirstPage()
		{
			// Returns one row per distinct LEAVEDISEASEOFFICE value found in
			// E_PATHOLOGICALFIRSTPAGE, in a table named OfficeNames. The catch matches
			// LogonException only, so any other exception reaches the caller unwrapped, including
			// the NullReferenceException raised when data was never set.
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				// DISTINCT collapses repeated office names into one row each, and a NULL value
				// appears at most once.
				strSql = @"SELECT  DISTINCT LEAVEDISEASEOFFICE FROM E_PATHOLOGICALFIRSTPAGE";
				data.ExecuteDataset(strSql, ds, "OfficeNames");
				return ds;
			}
			catch(LogonException exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
		#region LoadOfficesFromT_OFFICE()
		/// <summary>
		/// 查找科室表中的所有临床科室
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet LoadOfficesFromT_OFFICE()
		{
			// Lists clinical offices by name and id. OFFICETYPE must equal the clinical label
			// exactly, and DEPARTMENT must differ from the all-departments label. Under SQL
			// comparison rules a NULL DEPARTMENT fails the <> test, so offices with no department
			// are left out. As above, only LogonException is caught and rewrapped.
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				strSql = "SELECT OFFICE,OFFICEID FROM T_OFFICE WHERE  OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门' ";
				// Uses the same table name, OfficeNames, as LoadOfficesFromFirstPage, but the
				// columns differ: OFFICE and OFFICEID here, LEAVEDISEASEOFFICE there. Callers must
				// not treat the two results as interchangeable.
				data.ExecuteDataset(strSql, ds, "OfficeNames");
				return ds;
			}
			catch(LogonException exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region LoadOfficeExistByDateTimeDAO 检查具体科室的医疗统计是否已经准备好
		/// <summary>
		/// 检查该时间段的数据是不是已经读取到R_DAILYREPORTOFCLINICWORK中了
		/// </summary>
		/// <param name="Date">统计日期</param>
		/// <returns>该日各科室的填报状态</returns>
		public DataSet LoadOfficeExistByDateTimeDAO(DateTime Date)
		{
			// Unlike the methods around it, this one has no try/catch, so a database error reaches
			// the caller as whatever the data layer throws rather than as LogonException.
			string strSql = string.Empty;
			//参数开始日期
			DateTime StartDate = Date.Date;
			// EndDate is made by formatting the day with a fixed 23:59:59 time and parsing that
			// string back. The inner ToDateTime on a DateTime returns the value unchanged. For an
			// input at 14:30, the bounds become 00:00:00 and 23:59:59 of that same day, and both
			// bounds are inclusive.
			DateTime EndDate = System.Convert.ToDateTime(System.Convert.ToDateTime(StartDate).ToString("yyyy-MM-dd 23:59:59"));
			//构造Sql语句
			strSql = @"SELECT RD.OFFICEID,RD.OPERATIONMARK,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate AND RD.OFFICEID = T.OFFICEID";

			// The query joins R_DAILYREPORTOFCLINICWORK to T_OFFICE on OFFICEID. A report row
			// whose OFFICEID has no entry in T_OFFICE is dropped, and an office with several
			// report rows that day appears once per row.
			QueryParameterCollection parms = new QueryParameterCollection(2);
			parms.Add("@StartDate", StartDate);
			parms.Add("@EndDate", EndDate);
			DataSet ds = new DataSet();
			// The result is stored under R_DAILYYESTODAY, not under the source table's name, and
			// callers must read it by that name. If no office reported that day, the table comes
			// back without rows.
			data.ExecuteDataset(strSql, parms, ds, "R_DAILYYESTODAY");
			return ds;
		}
		#endregion
		#region LoadOfficesFromT_OFFICE_For_Dtlx 导出统计数据的临床科室
		/// <summary>
		/// 临床科室表中有床位的科室 导出统计数据的临床科室
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet LoadOfficesFromT_OFFICE_For_Dtlx()
		{
			// Lists clinical offices that have beds and a patient-case amount. The inner join with
			// R_OFFICEPATIENTCASEAMOUNT drops offices with no entry there, and both BEDAMOUNT and
			// AMOUNT must be nonzero. An office with several amount rows appears once for each
			// such row. Only LogonException is caught and rewrapped.
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				// Each concatenated piece starts with a space, so the keywords WHERE and AND do
				// not run into the text before them. Keep that leading space when editing the
				// pieces.
				strSql = "SELECT A.OFFICE,A.OFFICEID,A.BEDAMOUNT FROM T_OFFICE A,R_OFFICEPATIENTCASEAMOUNT B" +
					     "  WHERE A.OFFICEID = B.OFFICEID AND  A.OFFICETYPE= '临床'" + 
					     " AND A.DEPARTMENT <> '所有部门' AND A.BEDAMOUNT <> 0 AND B.AMOUNT <>0";
				data.ExecuteDataset(strSql, ds, "OfficeNames");
				return ds;
			}
			catch(LogonException exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region LoadDataFromFirstPageWithSomethingForBATJ_yygzbb BATJ县医院工作报表
		/// <summary>
		/// 关键利用病人首页的数据进行处理 BATJ县医院工作报表 
		/// </summary>
        public DataSet LoadDataFromFirstPageWithSomethingForBATJ_yygzbb(string officeID, DateTime StartDate, DateTime EndDate, bool iIsManual)
		{
			// Builds the county hospital work report for one office and one period. The result is
			// a set of small DataTables in one DataSet, each named after the figure it holds, and
			// callers look figures up by those names. Values come from doctor work reports, from
			// daily inpatient reports and from the patient first-page table
			// E_PATHOLOGICALFIRSTPAGE. For the inpatient figures, data.DatabaseType chooses
			// between R_INPATIENTDYNAMICDAILYREPORT with full-day datetime bounds and
			// R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT with DATE()-based comparisons. iIsManual
			// picks where the transfer counts come from.
			try
			{
				string strSql = string.Empty;
				Sylatro.Data.QueryParameterCollection parameters;
				DataSet ds = new DataSet();
				//先查询出医疗统计的数据，得到："OBSERVERASYLUMCOUNT":"WCOUNT"  "ENTRANCEDEATHCOUNT" "SALVAGECOUNT" "SALVAGSUCCESSECOUNT2" 
                parameters = new Sylatro.Data.QueryParameterCollection(12);
                // The bounds for the doctor work-report sums are set per database type. In both
                // branches the end bound is 23:59:59 of EndDate, so the whole end day is included.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate",   System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID",  officeID);
                        break;
                    default:
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate",   System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID",  officeID);
                        break;
                }
                // A SUM over no matching rows returns NULL. A table here can therefore hold one
                // row whose value is DBNull rather than 0, and readers must allow for that. The
                // COUNT queries further down return 0 instead.
                strSql = "SELECT SUM(RI.OBSERVERASYLUMCOUNT) FROM R_DOCTORWORKCASEREPORT  RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
				// All four doctor-report queries reuse the parameters built in the switch above,
				// so they share the same office and period. Each query writes under its own table
				// name, so later calls do not replace earlier results.
				data.ExecuteDataset(strSql, parameters, ds, "OBSERVERASYLUMCOUNT");//当日进院的急诊病人总数
				strSql = "SELECT SUM(RI.ENTRANCEDEATHCOUNT) FROM R_DOCTORWORKCASEREPORT  RI WHERE RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "ENTRANCEDEATHC0UNT"); //当日进院的死亡病人总数
				strSql = "SELECT SUM(RD.SALVAGECOUNT) FROM R_DOCTORWORKCASEREPORT  RD WHERE RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate AND OFFICEID = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "SALVAGECOUNT"); //当日的抢救人数总数
				strSql = "SELECT SUM(RD.SALVAGSUCCESSECOUNT) FROM R_DOCTORWORKCASEREPORT  RD WHERE RD.REGISTERDATETIME>= @StartDate AND RD.REGISTERDATETIME <= @EndDate AND RD.OFFICEID = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "SALVAGSUCCESSECOUNT2");//当日的抢救成功人数总数
                // The bed total depends only on the office, so a one-parameter collection replaces
                // the date set. AMOUNT is returned as stored, without SUM, so an office with
                // several rows gives several rows in ENDDATEBEDTOTAL.
                parameters = new Sylatro.Data.QueryParameterCollection(1);
				parameters.Add("@OfficeID", officeID);
                strSql = "SELECT AMOUNT FROM R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "ENDDATEBEDTOTAL");// 总设置床位数

				//从病人表得到 期初、期末、入院等数据
                switch (data.DatabaseType)
                {
                    // The opening figure sums BEGINDATEORGPATIENTTOTAL over the first day of the
                    // period only, because both bounds come from StartDate: 00:00:00 to 23:59:59.
                    // For a period of three days, only rows registered on the first of them count.
                    case Sylatro.Data.DatabaseType.SqlServer:
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", System.Convert.ToDateTime( StartDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID", officeID);
                        // 期初病人总数
                        strSql = "SELECT SUM(BEGINDATEORGPATIENTTOTAL) FROM R_INPATIENTDYNAMICDAILYREPORT " +
                                 " WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate" +
                                 " AND OFFICEID = @OfficeID";
                        data.ExecuteDataset(strSql, parameters, ds, "BEGINDATEORGPATIENTTOTAL");

                        // The closing figure reads only the last day, from EndDate 00:00:00 to
                        // 23:59:59. It selects IMPROPRIATESICKBEDCOUNT without SUM, so two rows
                        // registered that day come back as two rows in ENDATEORGPATIENTTOTAL.
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", EndDate.Date);
                        parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID", officeID);
                        // 期末数据
                        strSql = "SELECT RI.IMPROPRIATESICKBEDCOUNT FROM R_INPATIENTDYNAMICDAILYREPORT  RI WHERE  REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate AND OFFICEID = @OfficeID";
                        data.ExecuteDataset(strSql, parameters, ds, "ENDATEORGPATIENTTOTAL"); // 期末数 期末占用床位数
                        // Admissions, by contrast, are summed over the whole period, from
                        // StartDate at midnight to the end of EndDate.
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID", officeID);
                        // 入院人数
                        strSql = "SELECT SUM(RI.INHOSCOUNT) FROM R_INPATIENTDYNAMICDAILYREPORT  RI WHERE RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndDate AND OFFICEID = @OfficeID";
                        data.ExecuteDataset(strSql, parameters, ds, "INHOSCOUNT");
                        break;
                    default:
                        #region 效率报表
                        // One collection carries every value the three queries below need,
                        // including EndDate's year, month and day for the closing-figure query.
                        // Each query's text refers only to the names it uses.
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", EndDate.Date);
                        parameters.Add("@OfficeID", officeID);
                        parameters.Add("@eDateYear", EndDate.Year);
						parameters.Add("@eDateMonth", EndDate.Month);
						parameters.Add("@eDateDayTemp", EndDate.Day);
                        // 期初病人总数
                        strSql = "SELECT SUM(BEGINDATEORGPATIENTTOTAL) FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT" +
                                 " WHERE DATE(REGISTERDATETIME) = @StartDate" +
                                 " AND OFFICEID = @OfficeID";
                        // DATE(REGISTERDATETIME) = @StartDate keeps only rows from the first day.
                        // This is the same single-day window that the SqlServer branch builds with
                        // two bounds.
                        data.ExecuteDataset(strSql, parameters, ds, "BEGINDATEORGPATIENTTOTAL");
						// 期末数据
						strSql = "SELECT RI.IMPROPRIATESICKBEDCOUNT FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT  RI WHERE  YEAR(RI.REGISTERDATETIME) = @eDateYear AND MONTH(RI.REGISTERDATETIME) = @eDateMonth AND DAY(RI.REGISTERDATETIME) = @eDateDayTemp AND OFFICEID = @OfficeID";
						// Matching year, month and day separately selects the rows registered on
						// EndDate's calendar day. As in the other branch, the value is not summed,
						// so several rows for that day come back as several rows.
						data.ExecuteDataset(strSql, parameters, ds, "ENDATEORGPATIENTTOTAL"); // 期末数 期末占用床位数
                        // 入院人数
                        strSql = "SELECT SUM(RI.INHOSCOUNT) FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT  RI WHERE DATE(RI.REGISTERDATETIME)>= @StartDate AND DATE(RI.REGISTERDATETIME)<= @EndDate AND OFFICEID = @OfficeID";
                        // DATE() removes the time from each row, so comparing with EndDate.Date
                        // still includes rows late on the last day. The SqlServer branch reaches
                        // the same result with its 23:59:59 bound.
                        data.ExecuteDataset(strSql, parameters, ds, "INHOSCOUNT");
                        #endregion
                        break;
                }

                // iIsManual decides where the transfer-in number comes from. When it is true, the
                // TRANSFERFROMOFFICECOUNT figures stored in the daily report table are summed;
                // when it is false, actual transfer records are counted. Both paths fill the same
                // TRANSFERFROMOFFICECOUNT table, so callers read it the same way either way.
                if (iIsManual)
                {
                    switch (data.DatabaseType)
                    {
                        case Sylatro.Data.DatabaseType.SqlServer:
                            parameters = new Sylatro.Data.QueryParameterCollection(3);
                            parameters.Add("@OfficeID", officeID);
                            parameters.Add("@StartDate", StartDate.Date);
                            parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                            strSql = "SELECT SUM(TRANSFERFROMOFFICECOUNT) FROM R_INPATIENTDYNAMICDAILYREPORT" +
                                     " WHERE OFFICEID = @OfficeID" +
                                     " AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                            break;
                        default:
                            #region 效率报表
                            parameters = new Sylatro.Data.QueryParameterCollection(3);
                            parameters.Add("@OfficeID", officeID);
                            parameters.Add("@StartDate", StartDate.Date);
                            parameters.Add("@EndDate", EndDate.Date);
                            strSql = "SELECT SUM(TRANSFERFROMOFFICECOUNT) FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT" +
                                     " WHERE DATE(REGISTERDATETIME) >= @StartDate AND DATE(REGISTERDATETIME) <= @EndDate" +
                                     " AND OFFICEID = @OfficeID";
                            #endregion
                            break;
                    }
                    // Runs whichever query and parameter pair the switch above set. Every branch
                    // assigns both, so this single call serves each database type.
                    data.ExecuteDataset(strSql, parameters, ds, "TRANSFERFROMOFFICECOUNT"); // 转入病人合计
                }
                else
                {
                    parameters = new Sylatro.Data.QueryParameterCollection(3);
                    parameters.Add("@OfficeID", officeID);
                    parameters.Add("@StartDate", StartDate.Date);
                    parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    // Counts the H_TRANSFER_OFFICE records where this office is the receiving
                    // office, filtered by DEALTIME within the period. The TRANSFEROUTOFFICEID <>
                    // TRANSFERINOFFICEID test leaves out moves whose source and target are the
                    // same office. COUNT(*) returns 0, not NULL, when nothing matches.
                    strSql = " SELECT COUNT(*) FROM H_TRANSFER_OFFICE " +
                             " WHERE  TRANSFERINOFFICEID  = @OfficeID" +
                             " AND DEALTIME >=@StartDate   AND DEALTIME <=@EndDate " +
                             "  AND TRANSFEROUTOFFICEID <>TRANSFERINOFFICEID ";
                    data.ExecuteDataset(strSql, parameters, ds, "TRANSFERFROMOFFICECOUNT"); // 转入病人合计
                }
				// LEAVEHOSSCENE_0_ZY 治愈数 LEAVEHOSSCENE_0_HZ 好转数 LEAVEHOSSCENE_0_WY 未愈数 LEAVEHOSSCENE_0_SW 死亡数 LEAVEHOSSCENE_0_QT 其它数
				parameters = new Sylatro.Data.QueryParameterCollection(3);
				// The five outcome counts below share one parameter set and differ only in the
				// LEAVEHOSSCENE_0 label, and each lands in its own table. A record whose label
				// matches none of the five is counted in none of them, so the five results need
				// not add up to the total number of discharges.
				parameters.Add("@OfficeID", officeID);
				parameters.Add("@StartDate", StartDate.Date);
				parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));  
				//治愈数
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
				data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENE_0_ZY"); 
				//好转数
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
				data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENE_0_HZ");              
				//未愈数
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '未愈' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
				data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENE_0_WY");
				//死亡数
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
				data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENE_0_SW");
				//其它数
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '其它' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
				data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENE_0_QT");

                // Transfer-out mirrors the transfer-in block above. iIsManual picks between
                // summing TRANSFERTOOFFICECOUNT from the daily report table and counting
                // H_TRANSFER_OFFICE records, and both paths fill the TRANSFERTOOFFICECOUNT table.
                if (iIsManual)
                {
                    switch (data.DatabaseType)
                    {
                        case Sylatro.Data.DatabaseType.SqlServer:
                            parameters = new Sylatro.Data.QueryParameterCollection(3);
                            parameters.Add("@OfficeID", officeID);
                            parameters.Add("@StartDate", StartDate.Date);
                            parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                            strSql = "SELECT SUM(TRANSFERTOOFFICECOUNT) FROM R_INPATIENTDYNAMICDAILYREPORT" +
                                     " WHERE  OFFICEID = @OfficeID" +
                                     " AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                            break;
                        default:
                            #region 效率报表
                            parameters = new Sylatro.Data.QueryParameterCollection(3);
                            parameters.Add("@OfficeID", officeID);
                            parameters.Add("@StartDate", StartDate.Date);
                            parameters.Add("@EndDate", EndDate.Date);
                            strSql = "SELECT SUM(TRANSFERTOOFFICECOUNT) FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT" +
                                     " WHERE  OFFICEID = @OfficeID" +
                                     " AND DATE(REGISTERDATETIME) >= @StartDate AND DATE(REGISTERDATETIME) <= @EndDate ";
                            #endregion
                            break;
                    }
                    data.ExecuteDataset(strSql, parameters, ds, "TRANSFERTOOFFICECOUNT"); // 转出病人合计 
                }
                else
                {
                    parameters = new Sylatro.Data.QueryParameterCollection(3);
                    parameters.Add("@OfficeID", officeID);
                    parameters.Add("@StartDate", StartDate.Date);
                    parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    // Here the office is the source, TRANSFEROUTOFFICEID. Taken with the
                    // transfer-in count, a move from office A to office B adds one to B's
                    // transfer-in and one to A's transfer-out. A record with A as both source and
                    // target adds to neither count.
                    strSql = " SELECT COUNT(*) FROM H_TRANSFER_OFFICE " +
                             " WHERE  TRANSFEROUTOFFICEID = @OfficeID" +
                             " AND DEALTIME >=@StartDate" +
                             "  AND DEALTIME <=@EndDate" +
                             "  AND TRANSFEROUTOFFICEID <>TRANSFERINOFFICEID ";
                    data.ExecuteDataset(strSql, parameters, ds, "TRANSFERTOOFFICECOUNT"); // 转出病人合计 
                }

                // Occupied bed-days and emergency admissions are summed over the whole period.
                // They are read from the same table that this database type used for the opening
                // and closing figures.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@OfficeID", officeID);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        strSql = "SELECT SUM(RI.IMPROPRIATESICKBEDCOUNT) FROM R_INPATIENTDYNAMICDAILYREPORT  RI" +
                                 " WHERE  OFFICEID = @OfficeID AND RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndDate ";
                        data.ExecuteDataset(strSql, parameters, ds, "IMPROPRIATESICKBEDCOUNT"); // 实际占用床日数合计

                        strSql = "SELECT SUM(RI.EMERGENCYCOUNT) FROM R_INPATIENTDYNAMICDAILYREPORT  RI WHERE OFFICEID = @OfficeID AND RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME<= @EndDate  ";
                        data.ExecuteDataset(strSql, parameters, ds, "EMERGENCYCOUNT");  // 急诊入院总数
                        break;
                    default:
                        #region 效率报表
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@OfficeID", officeID);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", EndDate.Date);
                        strSql = "SELECT SUM(RI.IMPROPRIATESICKBEDCOUNT) FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT  RI" +
                                 " WHERE OFFICEID = @OfficeID AND DATE(RI.REGISTERDATETIME)>= @StartDate AND DATE(RI.REGISTERDATETIME)<= @EndDate  ";
                        data.ExecuteDataset(strSql, parameters, ds, "IMPROPRIATESICKBEDCOUNT"); // 实际占用床日数合计

                        strSql = "SELECT SUM(RI.EMERGENCYCOUNT) FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT  RI WHERE OFFICEID = @OfficeID AND DATE(RI.REGISTERDATETIME)>= @StartDate AND DATE(RI.REGISTERDATETIME)<= @EndDate ";
                        data.ExecuteDataset(strSql, parameters, ds, "EMERGENCYCOUNT");  // 急诊入院总数
                        #endregion
                        break;
                }

                // The first-page figures below filter on LEAVEHOSDATE and LEAVEOFFICEID. They
                // therefore describe patients discharged from this office during the period, not
                // patients admitted during it.
                parameters = new Sylatro.Data.QueryParameterCollection(3);
                parameters.Add("@OfficeID", officeID);
                parameters.Add("@StartDate", StartDate.Date);
                parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
				// 出院者占用总的床日数
				strSql = "SELECT SUM(INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' ' AND LEAVEOFFICEID = @OfficeID AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                // INHOSID <> ' ' keeps only records with a nonblank in-hospital id. If no record
                // matches, the sum comes back as NULL.
                data.ExecuteDataset(strSql, parameters, ds, "SICKBEDDAYSTOTALFORLEAVEHOS");

				//"SALVECOUNT" 抢救总数
				strSql = "SELECT SUM(EPG.SALVECOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND LEAVEOFFICEID = @OfficeID  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
				// The rescue total covers every discharge with a nonblank admission condition,
				// whatever that condition is.
				data.ExecuteDataset(strSql, parameters, ds, "SALVECOUNT");

				// Callers read each figure by the table name given in its ExecuteDataset call. A
				// figure whose query failed never arrives, because any failure rethrows and no
				// DataSet is returned.
				return ds;
			}
			catch(System.Exception exc)
			{
				//写入日志
				throw new LogonException(exc.Message, exc);
			}
        }
        #endregion

		#region LoadDataFromFirstPageWithSomethingForBATJ_yygzbcbb BATJ县医院工作报表 医疗收费与抢救统计
		/// <summary>
		/// 关键利用病人首页的数据进行处理 BATJ县医院工作报表
		/// </summary>
        public DataSet LoadDataFromFirstPageWithSomethingForBATJ_yygzbcbb(string officeID, DateTime StartDate, DateTime EndDate, bool iIsManual)
		{
			// Gathers the quality and cost figures for one office and period as one small
			// DataTable per figure inside one DataSet. Most figures count or sum discharge records
			// in E_PATHOLOGICALFIRSTPAGE for the office and period. Admissions, maternal and
			// newborn counts, and dining and accompany counts come instead from the daily
			// inpatient table chosen by data.DatabaseType. The parameters variable is rebuilt
			// several times, and each query uses whichever set was built last before it.
			try
			{
                string strSql = string.Empty;
				Sylatro.Data.QueryParameterCollection parameters;
				DataSet ds = new DataSet();
                string strTableName = "";
                // strTableName and the parameter set are picked together. The SqlServer branch
                // reads R_INPATIENTDYNAMICDAILYREPORT with StartDate as given and an end bound of
                // 23:59:59. Other database types read R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT with
                // both bounds cut to the date.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        #region 医院工作报表
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        // StartDate is passed with whatever time it carries. A StartDate of 08:00
                        // therefore leaves out rows registered earlier that same day.
                        parameters.Add("@StartDate", StartDate);
                        parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID", officeID);
                        strTableName = "R_INPATIENTDYNAMICDAILYREPORT";
                        break;
                        #endregion
                    default:
                        #region 效率报表
                        strTableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", EndDate.Date);
                        parameters.Add("@OfficeID", officeID);
                        break;
                        #endregion
                }
                // 入院人数
                strSql = "SELECT SUM(RI.INHOSCOUNT) FROM " + strTableName + "  RI" +
                         " WHERE RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                // The only piece spliced into the SQL text is one of the two table-name literals
                // set in the switch. Dates and office id stay as bound parameters. The result is
                // the admissions total, ENTERHOSPATIENTTotal.
                data.ExecuteDataset(strSql, parameters, ds, "ENTERHOSPATIENTTotal");

                #region "OUTHOSALL"

                // From here up to the maternal block, every query reads E_PATHOLOGICALFIRSTPAGE by
                // LEAVEHOSDATE. One parameter set, with StartDate as given and an end of 23:59:59,
                // therefore serves all of them, whatever the database type.
                parameters = new Sylatro.Data.QueryParameterCollection(3);
                parameters.Add("@StartDate", StartDate);
                parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                parameters.Add("@OfficeID", officeID);
                strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                         " WHERE  EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate" +
                         " AND  EPG.LEAVEOFFICEID  = @OfficeID ";
                // Counts every discharge from this office in the period, whatever its outcome
                // label. The OUTHOSALL of LoadDataFromFirstPageWithSomethingForBATJ_Lckszyylzbyztj
                // keeps only five outcome labels, so two tables of the same name can hold
                // different numbers.
                data.ExecuteDataset(strSql, parameters, ds, "OUTHOSALL");
	            #endregion
				// 入院与出院诊断符合率 统计数
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
					     " WHERE (EPG.ACCORDINOUT='符合' OR EPG.ACCORDINOUT='不符合')" +
					     "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Counts records with a definite 符合 or 不符合 in ACCORDINOUT; records left blank or
				// holding another value stay out. Together with ACCORDINOUTCountFH further down,
				// which counts 符合 alone, this pair gives the agreement rate as FH over All. For
				// example, 45 matching records out of 50 decided ones is 90%.
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDINOUTAll");

                // The day difference is written in each dialect: TRUNC in the SqlServer branch and
                // DAYS in the other. Both cut each date to whole days before subtracting. A
                // patient admitted late on one day and diagnosed early three days later differs by
                // 3, and so counts as diagnosed within three days.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        // 入院三日确诊 “ThreeDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE) - TRUNC(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
                        data.ExecuteDataset(strSql, parameters, ds, "ThreeDaysDiagnosedCount");
                        // “SevenDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE) - TRUNC(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
                        // Every record within three days is also within seven, so
                        // SevenDaysDiagnosedCount includes every record counted in
                        // ThreeDaysDiagnosedCount.
                        data.ExecuteDataset(strSql, parameters, ds, "SevenDaysDiagnosedCount");
                        break;
                    default:
                        // 入院三日确诊 “ThreeDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
                        data.ExecuteDataset(strSql, parameters, ds, "ThreeDaysDiagnosedCount");
                        // “SevenDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
                        data.ExecuteDataset(strSql, parameters, ds, "SevenDaysDiagnosedCount");
                        break;
                }

                // In manual mode, OPSTIMES holds a count as text per record, with empty text read
                // as zero. It is summed over records whose first operation slot is filled. In the
                // other mode, operations are counted from the four numbered slots.
                if (iIsManual) // 手工填报时统计手术次数之和
                {
                    strSql = " SELECT sum(int(case EPG.OPSTIMES when '' then '0' else EPG.OPSTIMES end)) AS COUNTER" +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '" +
                             "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
                }
                else
                {
                    // Each inner SELECT counts the records whose operation slot n, for n from 0 to
                    // 3, has both an operation number and a cut class, and the outer SUM adds the
                    // four counts. UNION ALL keeps equal counts: slot counts 5, 3, 0 and 3 give
                    // 11, whereas plain UNION would drop the repeated 3 and give 8. A record with
                    // two filled slots counts twice.
                    strSql = "SELECT SUM(COUNTER) FROM (" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.OPSHANDLENO_0 <> ' ' AND cut_0 <> ' '" +
                             "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID" +
                             " UNION ALL" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.OPSHANDLENO_1 <> ' ' AND cut_1 <> ' '" +
                             "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID" +
                             " UNION ALL" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.OPSHANDLENO_2 <> ' ' AND cut_2 <> ' '" +
                             "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID" +
                             " UNION ALL" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.opshandleno_3 <> ' ' AND cut_3 <> ' '" +
                             "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate  AND EPG.LEAVEOFFICEID  = @OfficeID" +
                             " )T";
                }
                // Both modes write to OPSHANDLENO_0_TimesTotal, so callers read the operation
                // total from one name. LoadDataFromFirstPageWithSomethingForBATJ_Lckszyylzbyztj
                // stores the same pair of queries under OPSHANDLENO_0_NumberTotal instead.
                data.ExecuteDataset(strSql, parameters, ds, "OPSHANDLENO_0_TimesTotal");

				// 切口为I类的手术数
				strSql = " SELECT COUNT(EPG.INHOSID) AS COUNTER" +
					     " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I'" +
					     "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				data.ExecuteDataset(strSql, parameters, ds, "CUTALLIsITotal"); 
				// "CUT0IsIandCLOSEUP_0IsJIATotal" 甲级愈合数
				strSql = " SELECT COUNT(EPG.INHOSID) AS COUNTER" +
					      " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'I' AND EPG.CLOSEUP_0 = '甲' )" +
					      "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				data.ExecuteDataset(strSql, parameters, ds, "CUT0IsIandCLOSEUP_0IsJIATotal");
				// "CUT0IsIandCLOSEUP_0IsYIorBINGTotal" 乙、丙级愈合数
				strSql = " SELECT COUNT(EPG.INHOSID) AS COUNTER" +
					     " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'I' AND (EPG.CLOSEUP_0 = '乙' OR EPG.CLOSEUP_0 = '丙') )" +
					     "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "CUT0IsIandCLOSEUP_0IsYIorBINGTotal");

				//手术合计数
				strSql = " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE OPSHANDLENO_0 <> ' '" +
					     "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Counts the records whose first operation number is filled, one per record.
				// OPSHANDLENO_0_TimesTotal above can count several operations per record.
				data.ExecuteDataset(strSql, parameters, ds, "OPSHANDLENO_0_NumberTotal");

				// 住院天数:"INHOSDAYSTotal"
				strSql = " SELECT SUM(EPG.INHOSDAYS) AS COUNTER " +
					     " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Sums INHOSDAYS over every discharge with no INHOSID filter. The
				// SICKBEDDAYSTOTALFORLEAVEHOS query below adds the INHOSID <> ' ' condition.
				data.ExecuteDataset(strSql, parameters, ds, "INHOSDAYSTotal");

                // Post-operative days are the discharge day minus the day of the first operation,
                // summed over records. Pre-operative days are the first operation day minus the
                // day of entry to the office, not to the hospital. For example, a patient who
                // enters the office on day 1, is operated on day 4 and is discharged on day 10
                // adds 3 days before and 6 after.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        // 手术者总术后住院天数: "DAYSOFAFTEROPSTotal"
                        strSql = " SELECT SUM(TRUNC(EPG.LEAVEHOSDATE) - TRUNC(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '" +
                                 "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
                        data.ExecuteDataset(strSql, parameters, ds, "DAYSOFAFTEROPSTotal");

                        // 手术前住院天数："DAYSOFBEFOREOPSTotal"
                        strSql = " SELECT SUM (TRUNC(EPG.OPSDATE_0) - TRUNC(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '" +
                                 "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
                        data.ExecuteDataset(strSql, parameters, ds, "DAYSOFBEFOREOPSTotal");
                        break;
                    default:
                        #region 效率报表
                        // 手术者总术后住院天数: "DAYSOFAFTEROPSTotal"
                        strSql = " SELECT SUM(DAYS(EPG.LEAVEHOSDATE) - DAYS(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '" +
                                 "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
                        data.ExecuteDataset(strSql, parameters, ds, "DAYSOFAFTEROPSTotal");

                        // 手术前住院天数："DAYSOFBEFOREOPSTotal"
                        strSql = " SELECT SUM (DAYS(EPG.OPSDATE_0) - DAYS(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '" +
                                 "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
                        data.ExecuteDataset(strSql, parameters, ds, "DAYSOFBEFOREOPSTotal");
                        #endregion
                        break;
                }
				// 门诊与出院符合率："ACCORDCLIOUTAll"
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.ACCORDCLIOUT ='符合' OR EPG.ACCORDCLIOUT ='不符合')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// The ACCORD pairs from here on follow the pattern of ACCORDINOUT. The All table
				// counts records marked 符合 or 不符合, and the CountFH table counts 符合 alone. The
				// pairs cover outpatient-versus-discharge, pre-versus-post-operation,
				// clinical-versus-pathology and imaging-versus-pathology agreement.
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDCLIOUTAll");
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIOUT <>' ' AND EPG.ACCORDCLIOUT  ='符合'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDCLIOUTCountFH");
				// 入院与出院符合数 ACCORDINOUTCountFH
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDINOUT <>' ' AND EPG.ACCORDINOUT='符合'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate  AND EPG.LEAVEOFFICEID  = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDINOUTCountFH");
				// 手术前后诊断符合率ACCORDOPERABEGINENDAll ACCORDOPERABEGINENDCountFH
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  (EPG.ACCORDOPERABEGINEND = '符合' OR EPG.ACCORDOPERABEGINEND= '不符合')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate  AND EPG.LEAVEOFFICEID  = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDOPERABEGINENDAll");
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDOPERABEGINEND <>' ' AND EPG.ACCORDOPERABEGINEND='符合'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDOPERABEGINENDCountFH");	
				// 临床与病理符合率ACCORDCLIPATHAll
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.ACCORDCLIPATH ='符合' OR EPG.ACCORDCLIPATH ='不符合' )  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDCLIPATHAll");
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIPATH <>' ' AND EPG.ACCORDCLIPATH='符合'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDCLIPATHCountFH");	
				// 影像与病理符合率 ACCORDRADPATHAll ACCORDRADPATHCountFH
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.ACCORDRADPATH = '符合' OR EPG.ACCORDRADPATH = '不符合')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDRADPATHAll");
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDRADPATH <>' ' AND EPG.ACCORDRADPATH='符合'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDRADPATHCountFH");	
				// "DyingCountFORLEAVEHOS" 急危重病人
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急'OR EPG.INHOSSCENE = '危')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Counts discharges whose admission condition was exactly 急 or 危. The same
				// condition limits SUCCESCOUNT_JZ below.
				data.ExecuteDataset(strSql, parameters, ds, "DyingCountFORLEAVEHOS");
                
				//"SALVECOUNT" 抢救总数
				strSql = "SELECT SUM(EPG.SALVECOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Sums rescue attempts over every discharge with a nonblank admission condition.
				// SUCCESCOUNT_BF below sums successes over the same set.
				data.ExecuteDataset(strSql, parameters, ds, "SALVECOUNT");

				//"SUCCESCOUNT_JZ" 急危重病人抢救成功总数与抢救总数
				strSql = "SELECT SUM(EPG.SUCCESCOUNT),SUM(EPG.SALVECOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急'OR EPG.INHOSSCENE = '危')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Returns two columns in one row: successes first, then attempts. The columns
				// carry no alias, so their names are whatever the database assigns, and readers
				// use column order.
				data.ExecuteDataset(strSql, parameters, ds, "SUCCESCOUNT_JZ");

				//"SUCCESCOUNT_BF" 抢救成功总数 
				strSql = "SELECT SUM(EPG.SUCCESCOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				data.ExecuteDataset(strSql, parameters, ds, "SUCCESCOUNT_BF");

				// 死亡病例数:"LEAVEHOSSCENEDiedCount";死亡病例在24h内确诊人数："Twenty_FourHourDiedCount";死亡病例在24-48h内确诊人数："Forty_EightHourDiedCount";
				strSql = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				// Deaths are records with a nonblank DIENO and the outcome 死亡. The next two counts
				// narrow these by DIEDDATETIMEOFINHOS to the 24-hour and 48-hour labels, matched
				// exactly, so a death with any other label counts only in this total.
				data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENEDiedCount");
				strSql = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='24小时内'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "Twenty_FourHourDiedCount");
				strSql = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='48小时内'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID ";
				data.ExecuteDataset(strSql, parameters, ds, "Forty_EightHourDiedCount");
				// 术後十天内死亡:"DIEDCASEIsInTenDaysTotal"
				strSql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIEDCASE ='手术后十日内'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Counts records whose DIEDCASE equals the within-ten-days-after-operation label
				// exactly; the count does not depend on an operation slot being filled.
				data.ExecuteDataset(strSql, parameters, ds, "DIEDCASEIsInTenDaysTotal");
				// 病患的住院费用("TOTALCONSUMEMONEY")
				strSql = " SELECT SUM(CHARGEBED+CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED+CHARGEOPS+CHARGENURSE+CHARGERADIA+CHARGEASSAY+CHARGEOXYGEN+CHARGEBLOOD+CHARGEDIAGNOSE+CHARGETREATMENT+CHARGEACCOUCHE+CHARGECHECK+CHARGENARCOSIS+CHARGEBABA+CHARGEACCOMPANYBED+CHARGEOTHER) AS MONEY FROM E_PATHOLOGICALFIRSTPAGE A WHERE  A.LEAVEHOSDATE>=@StartDate AND  A.LEAVEHOSDATE<=@EndDate  AND A.LEAVEOFFICEID = @OfficeID";
				// Adds eighteen charge columns for each record, then sums over records. Under SQL
				// rules, if any one of the eighteen is NULL, that record's total is NULL and SUM
				// skips it, so such a record adds nothing to TOTALCONSUMEMONEY.
				data.ExecuteDataset(strSql, parameters, ds, "TOTALCONSUMEMONEY");
				// 出院者占用总床日数
				strSql = "SELECT SUM(INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' '  AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate AND LEAVEOFFICEID = @OfficeID";
				data.ExecuteDataset(strSql, parameters, ds, "SICKBEDDAYSTOTALFORLEAVEHOS");
				// 有确诊疾病编码的病患数
				strSql = "SELECT count(inhosid) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' '  and (ICD_10CODE_7 is not null AND ICD_10CODE_7<>'') AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate AND LEAVEOFFICEID = @OfficeID";
				// A diagnosis code counts only when ICD_10CODE_7 is neither NULL nor an empty
				// string; both tests are needed, because NULL fails the <> '' comparison without
				// being excluded by it.
				data.ExecuteDataset(strSql, parameters, ds, "ICD_10CODE_7");

                // Switches back to the daily inpatient table and its bounds for the maternal and
                // newborn sums. The switch is repeated because parameters were replaced by the
                // first-page set at the OUTHOSALL step.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate);
                        parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID", officeID);
                        strTableName = "R_INPATIENTDYNAMICDAILYREPORT";
                        break;
                    default:
                        #region 效率报表
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", EndDate.Date);
                        parameters.Add("@OfficeID", officeID);
                        strTableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                        #endregion
                        break;
                }
                strSql = "SELECT SUM(RI.MATERNALCOUNT) FROM " + strTableName + "  RI WHERE RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "MATERNALCOUNT");
                strSql = "SELECT SUM(RI.MATERNALDEATHCOUNT) FROM " + strTableName + "   RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "MATERNALDEATHCOUNT");
                strSql = "SELECT SUM(RI.NEWBORNCOUNT) FROM " + strTableName + "  RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "NEWBORNCOUNT");
                strSql = "SELECT SUM(RI.NEWBORNDEATHCOUNT) FROM " + strTableName + "  RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "NEWBORNDEATHCOUNT");

                // Returns to first-page bounds, with StartDate as given and an end of 23:59:59,
                // for the death, autopsy, record-quality and syndrome counts.
                parameters = new Sylatro.Data.QueryParameterCollection(3);
                parameters.Add("@StartDate", StartDate);
                parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                parameters.Add("@OfficeID", officeID);
                //------------------------- 死亡病例数"DIENO"
                strSql = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND  EPG.LEAVEOFFICEID  = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "DIENO");
                // Counts the discharges whose AUTOPSY field is exactly 是.
                strSql = "SELECT COUNT(EPG.AUTOPSY) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.AUTOPSY = '是'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND  EPG.LEAVEOFFICEID  = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "AUTOPSY");
                //------------------------ 病例质量甲、丙 QUALITYPATHOLOGICAL QUALITYPATHOLOGICAL2
                strSql = "SELECT COUNT(EPG.QUALITYPATHOLOGICAL) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.QUALITYPATHOLOGICAL = '甲'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND  EPG.LEAVEOFFICEID  = @OfficeID";
                // Only grades 甲 and 丙 are fetched, into QUALITYPATHOLOGICAL and
                // QUALITYPATHOLOGICAL2 respectively.
                data.ExecuteDataset(strSql, parameters, ds, "QUALITYPATHOLOGICAL");
                strSql = "SELECT COUNT(EPG.QUALITYPATHOLOGICAL) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.QUALITYPATHOLOGICAL = '丙'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate AND  EPG.LEAVEOFFICEID  = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "QUALITYPATHOLOGICAL2");
                //中医证候填写人数"SYNDROME_0Total"
                strSql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.SYNDROME_0 <> ' ' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate  AND EPG.LEAVEOFFICEID  = @OfficeID ";
                data.ExecuteDataset(strSql, parameters, ds, "SYNDROME_0Total");

                // This third switch rebuilds the same table and parameter pair as the two before
                // it, this time for the dining and accompany sums. It is needed because parameters
                // last held the first-page set.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate);
                        parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        parameters.Add("@OfficeID", officeID);
                        strTableName = "R_INPATIENTDYNAMICDAILYREPORT";
                        break;
                    default:
                        #region 效率报表
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", EndDate.Date);
                        parameters.Add("@OfficeID", officeID);
                        strTableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                        #endregion
                        break;
                }
                strSql = "SELECT SUM(RI.TREATMENTDININGCOUNT) FROM " + strTableName + "  RI WHERE RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "TREATMENTDININGCOUNT");
                strSql = "SELECT SUM(RI.PATIENTDININGCOUNT) FROM " + strTableName + "  RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "PATIENTDININGCOUNT");
                strSql = "SELECT SUM(RI.ACCOMPANYCOUNT) FROM " + strTableName + " RI WHERE RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME<= @EndDate AND OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "ACCOMPANYCOUNT");

				// Callers read each figure by the table name passed with its query. Any failure
				// above rethrows as LogonException, so a partly filled DataSet is never returned.
				return ds;
			}
			catch(System.Exception exc)
			{
				//写入日志
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
        #region LoadDataFromFirstPageWithSomethingForBATJ_Lckszyylzbyztj 临床科室住院医疗质量指标统计
        /// <summary>
        /// 关键利用病人首页的数据进行处理 临床科室住院医疗质量指标统计
        /// </summary>
        public DataSet LoadDataFromFirstPageWithSomethingForBATJ_Lckszyylzbyztj(string officeID, DateTime StartDate, DateTime EndDate, bool iIsManual)
        {
            // Builds the clinical-office inpatient quality indicators for one office and period.
            // Several tables share names with those in the two report methods above, but the rules
            // behind them are not always the same. strTableName is chosen once here and used again
            // for the occupied bed-day sum further down. The first-page queries run on their own
            // full-day bounds.
            try
            {
                string strSql = string.Empty;
                Sylatro.Data.QueryParameterCollection parameters;
                DataSet ds = new DataSet();
                string strTableName = "";
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        #region 医院工作报表
                        strTableName = "R_INPATIENTDYNAMICDAILYREPORT";
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@OfficeID", officeID);
                        parameters.Add("@StartDate", StartDate);
                        parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        break;
                        #endregion
                    default:
                        #region 效率报表
                        strTableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                        parameters = new Sylatro.Data.QueryParameterCollection(3);
                        parameters.Add("@OfficeID", officeID);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", EndDate.Date);
                        break;
                        #endregion
                }
                //入院
				strSql = "SELECT SUM(RI.INHOSCOUNT) FROM " + strTableName + " RI " +
					" WHERE OFFICEID = @OfficeID AND RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndDate ";
				// Admissions are summed from whichever daily table the switch chose, using that
				// branch's bounds.
				data.ExecuteDataset(strSql, parameters, ds, "ENTERHOSPATIENTTotal");

                #region 此次出院
               
                // First-page bounds for the discharge, operation and outcome counts in this
                // region: StartDate as given, and 23:59:59 of EndDate.
                parameters = new Sylatro.Data.QueryParameterCollection(3);
                parameters.Add("@OfficeID", officeID);
                parameters.Add("@StartDate", StartDate);
                parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                         " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 IN('治愈','好转','未愈','死亡','其它')" +
                         " AND EPG.LEAVEOFFICEID  = @OfficeID" +
                         " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // OUTHOSALL here counts only discharges whose outcome is one of 治愈, 好转, 未愈, 死亡 and
                // 其它. A record with a blank or other label is left out, unlike the unfiltered
                // OUTHOSALL of the work report method.
                data.ExecuteDataset(strSql, parameters, ds, "OUTHOSALL");
                if (iIsManual) // 手工填报时统计手术次数之和
                {
                    strSql = " SELECT sum(int(case EPG.OPSTIMES when '' then '0' else EPG.OPSTIMES end)) AS COUNTER" +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '" +
                             " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                }
                else
                {
                    strSql = "SELECT SUM(COUNTER) FROM (" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.OPSHANDLENO_0 <> ' ' AND cut_0 <> ' '" +
                             " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                             " UNION ALL" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.OPSHANDLENO_1 <> ' ' AND cut_1 <> ' '" +
                             " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                             " UNION ALL" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.OPSHANDLENO_2 <> ' ' AND cut_2 <> ' '" +
                             " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                             " UNION ALL" +
                             " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                             " WHERE EPG.opshandleno_3 <> ' ' AND cut_3 <> ' '" +
                             " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                             " )T";
                }
                // These are the same two ways of counting operations as in
                // LoadDataFromFirstPageWithSomethingForBATJ_yygzbcbb, chosen by iIsManual, but the
                // result is stored under OPSHANDLENO_0_NumberTotal.
                data.ExecuteDataset(strSql, parameters, ds, "OPSHANDLENO_0_NumberTotal");
                strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                         " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND (EPG.LEAVEHOSSCENE_0 = '治愈'OR EPG.LEAVEHOSSCENE_0 ='好转')" +
                         " AND EPG.LEAVEOFFICEID  = @OfficeID" +
                         " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // LEAVEHOSSCENE_0_ZY here counts cured and improved together (治愈 or 好转). The work
                // report method counts only 治愈 under the same table name.
                data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENE_0_ZY");
                strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                         " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡'" +
                         " AND EPG.LEAVEOFFICEID  = @OfficeID" +
                         " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Deaths are counted by outcome label alone. The work report's death count
                // additionally requires a nonblank DIENO.
                data.ExecuteDataset(strSql, parameters, ds, "LEAVEHOSSCENE_0_SW");
                #endregion

                #region BED
                // The bed total depends only on the office, so a one-parameter collection is used.
                // AMOUNT is returned per row, without SUM.
                parameters = new Sylatro.Data.QueryParameterCollection(1);
                parameters.Add("@OfficeID", officeID);
                strSql = "SELECT AMOUNT FROM R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID = @OfficeID";
                data.ExecuteDataset(strSql, parameters, ds, "ENDDATEBEDTOTAL");
                #endregion

                // For Sql the end bound is 23:59:59 of EndDate; otherwise these bounds are
                // date-only. They are compared against raw REGISTERDATETIME in whichever table
                // was chosen above.
                parameters = new Sylatro.Data.QueryParameterCollection(3);
                parameters.Add("@OfficeID", officeID);
                parameters.Add("@StartDate", StartDate.Date);
				parameters.Add("@EndDate", data.DatabaseType == Sylatro.Data.DatabaseType.SqlServer ? System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")) : EndDate.Date);
                strSql = "SELECT SUM(IMPROPRIATESICKBEDCOUNT) FROM " + strTableName + " RI " +
                         " WHERE  OFFICEID = @OfficeID AND RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME<= @EndDate ";
                data.ExecuteDataset(strSql, parameters, ds, "IMPROPRIATESICKBEDCOUNT"); 

                // Back to first-page bounds for the remaining E_PATHOLOGICALFIRSTPAGE queries.
                // Every query after this line uses this set.
                parameters = new Sylatro.Data.QueryParameterCollection(3);
                parameters.Add("@OfficeID", officeID);
                parameters.Add("@StartDate", StartDate);
                parameters.Add("@EndDate", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // 工作总床日数
                strSql = "SELECT SUM(INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' ' AND LEAVEOFFICEID = @OfficeID AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(strSql, parameters, ds, "SICKBEDDAYSTOTALFORLEAVEHOS");
                // 入院与出院符合率："ACCORDINOUTAll"
                strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                         " WHERE EPG.ACCORDINOUT <>' '" +
                         "  AND EPG.LEAVEOFFICEID  = @OfficeID" +
                         " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // ACCORDINOUTAll here counts every nonblank ACCORDINOUT value, not only 符合 and
                // 不符合. A record holding some third value therefore raises this denominator but
                // never the FH count.
                data.ExecuteDataset(strSql, parameters, ds, "ACCORDINOUTAll");
                strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
                         " WHERE EPG.ACCORDINOUT <>' ' AND EPG.ACCORDINOUT='符合' " +
                         " AND EPG.LEAVEOFFICEID  = @OfficeID" +
                         " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(strSql, parameters, ds, "ACCORDINOUTCountFH");
                // Same per-dialect day arithmetic as in the work report method. The seven-day
                // count includes the three-day one.
                switch (data.DatabaseType)
                {
                    case Sylatro.Data.DatabaseType.SqlServer:
                        // 入院三日确诊 “ThreeDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE) - TRUNC(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        data.ExecuteDataset(strSql, parameters, ds, "ThreeDaysDiagnosedCount");
                        // “SevenDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE) - TRUNC(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        data.ExecuteDataset(strSql, parameters, ds, "SevenDaysDiagnosedCount");
                        break;
                    default:
                        // 入院三日确诊 “ThreeDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        data.ExecuteDataset(strSql, parameters, ds, "ThreeDaysDiagnosedCount");
                        // “SevenDaysDiagnosedCount”
                        strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        data.ExecuteDataset(strSql, parameters, ds, "SevenDaysDiagnosedCount");
                        break;
                }
                // 手术前后诊断符合率
                strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
					     " WHERE  (EPG.ACCORDOPERABEGINEND = '符合' OR EPG.ACCORDOPERABEGINEND= '不符合')" +
					     "  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
					     " AND EPG.LEAVEOFFICEID  = @OfficeID";
				// Operation agreement pair: All counts 符合 or 不符合, and CountFH below counts 符合
				// alone.
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDOPERABEGINENDAll");
				strSql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG" +
					     " WHERE EPG.ACCORDOPERABEGINEND <>' ' AND EPG.ACCORDOPERABEGINEND='符合'" +
					     " AND EPG.LEAVEOFFICEID  = @OfficeID" +
					     " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
				data.ExecuteDataset(strSql, parameters, ds, "ACCORDOPERABEGINENDCountFH");	

                //切口为I类的手术数
                strSql = " SELECT COUNT (EPG.INHOSID) AS COUNTER" +
                         " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'I' OR EPG.CUT_1  = 'I' OR EPG.CUT_2  = 'I' OR EPG.CUT_3  = 'I')" +
                         " AND EPG.LEAVEOFFICEID  = @OfficeID" +
                         " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(strSql, parameters, ds, "CUTALLIsITotal"); 

                //甲级愈合数
                strSql = "SELECT COUNT(EPG.INHOSID) AS COUNTER" +
                         " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE ((EPG.CUT_0  = 'I' AND EPG.CLOSEUP_0 = '甲' ) OR (EPG.CUT_1  = 'I' AND EPG.CLOSEUP_1 = '甲') OR (EPG.CUT_2  = 'I' AND EPG.CLOSEUP_2 = '甲') OR (EPG.CUT_3  = 'I' AND EPG.CLOSEUP_3 = '甲' ) )" +
                         " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(strSql, parameters, ds, "CUT0IsIandCLOSEUP_0IsJIATotal");

                // 乙、丙级愈合数
                strSql = "SELECT COUNT(EPG.INHOSID) AS COUNTER" +
                         " FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I' AND (EPG.CLOSEUP_0 = '乙' OR EPG.CLOSEUP_0 = '丙')" + 
                         " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Grade B or C healing is checked on the first slot only, while the two counts
                // above look at all four slots.
                data.ExecuteDataset(strSql, parameters, ds, "CUT0IsIandCLOSEUP_0IsYIorBINGTotal");

                // Returns the DataSet with one table per indicator, named as in each
                // ExecuteDataset call.
                return ds;
            }
            catch(System.Exception exc)
            {
                //写入日志
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion
    }
}
