/*
 * Reads and writes the E_CHECKITEM table through the IDataAccess object given to the constructor.
 * A record is identified by CHECKITEMID together with CHECKITEMMARK. The DataSet write methods
 * walk the rows of a table named E_CHECKITEM and bind each row's columns to named parameters,
 * while update and the string-keyed delete build parameter collections by hand. updateEntity picks
 * an INSERT, DELETE or UPDATE statement from each changed row's RowState. Each data method wraps
 * any exception, including the one raised when a write affects zero rows, in a LogonException that
 * keeps the original message and cause.
 */
using System;
using System.Data;

using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
    /// 检查项目明细
	/// </summary>

	public class ECheckItemDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by every data method and set only by the IDataAccess constructor, so an instance
		/// made with the default constructor leaves it null and any data call then fails with an
		/// exception that is rethrown as LogonException.
		/// </summary>
		private IDataAccess data;


		/// <summary>
		/// 默认的构造函数
		/// </summary>
		public ECheckItemDAO()
		{

		}
		/// <summary>
		/// 带有系统访问参数的构造函数
		/// </summary>
		/// <param name="data"></param>
		public ECheckItemDAO(IDataAccess data)
		{
			this.data=data;

		}

		#region IEntityDAO 成员

		/// <summary>
		/// 增加记录的数据访问函数
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sql = new SqlStruct();
                // Each ParamField pairs a SQL parameter with the row column of the same name;
                // ExecuteNonQuery receives the row together with this mapping, so one statement
                // serves every row in the loop below.
                sql.SqlString = "INSERT INTO E_CHECKITEM (CHECKITEMID,CHECKITEMMARK,CHECKITEM,FILEPATH,CHECKITEMNAME,CODENO,SPELLNO,STROKENO,CUSTOMNO,CHECKITEMTYPE,USEAREA) values (@CHECKITEMID,@CHECKITEMMARK,@CHECKITEM,@FILEPATH,@CHECKITEMNAME,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO,@CHECKITEMTYPE,@USEAREA)";
                sql.ParamFields = new ParamField[]{
													 new ParamField("@CHECKITEMID","CHECKITEMID"),
													 new ParamField("@CHECKITEMMARK","CHECKITEMMARK"),
													 new ParamField("@CHECKITEM","CHECKITEM"),
													 new ParamField("@FILEPATH","FILEPATH"),
													 new ParamField("@CHECKITEMNAME","CHECKITEMNAME"),
													 new ParamField("@CODENO","CODENO"),
													 new ParamField("@SPELLNO","SPELLNO"),
													 new ParamField("@STROKENO","STROKENO"),
													 new ParamField("@CUSTOMNO","CUSTOMNO"),
													 new ParamField("@CHECKITEMTYPE","CHECKITEMTYPE"),
													 new ParamField("@USEAREA","USEAREA")
												 };
				int iResult;
				// Requires a table named E_CHECKITEM in the DataSet; rows are inserted in table
				// order, and no transaction is opened here, so when one row fails the rows already
				// inserted are not undone by this method.
				foreach(DataRow theRow in entityData.Tables["E_CHECKITEM"].Rows)
				{
					iResult=data.ExecuteNonQuery(theRow,sql);
					// A zero result is treated as a failed insert; the exception thrown here is
					// caught below and wrapped a second time with the same message.
					if(iResult==0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			}
			catch(Exception e)
			{
				// Callers therefore see only LogonException, with the underlying error kept as the
				// inner exception.
				throw new LogonException(e.Message,e);

			}

		}

		/// <summary>
		/// 更新记录的数据访问函数
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused across rows; each case below sets both SqlString and
				// ParamFields before executing, so no row runs with the statement left by the
				// previous row.
				SqlStruct sql = new SqlStruct();
				int iResult;
                // GetChanges returns a copy holding only added, deleted and modified rows, or null
                // when nothing changed, in which case this line throws and the error is rethrown
                // as LogonException; unchanged rows are never sent to the database.
                foreach (DataRow theRow in entityData.GetChanges().Tables["E_CHECKITEM"].Rows)
				{
					switch(theRow.RowState)
					{
						case DataRowState.Added:
                            sql.SqlString = "INSERT INTO E_CHECKITEM (CHECKITEMID,CHECKITEMMARK,CHECKITEM,FILEPATH,CHECKITEMNAME,CODENO,SPELLNO,STROKENO,CUSTOMNO,CHECKITEMTYPE,USEAREA) values (@CHECKITEMID,@CHECKITEMMARK,@CHECKITEM,@FILEPATH,@CHECKITEMNAME,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO,@CHECKITEMTYPE,@USEAREA)";
                            sql.ParamFields = new ParamField[]{
                                                                  new ParamField("@CHECKITEMID","CHECKITEMID"),
                                                                  new ParamField("@CHECKITEMMARK","CHECKITEMMARK"),
                                                                 new ParamField("@CHECKITEM","CHECKITEM"),
                                                                 new ParamField("@FILEPATH","FILEPATH"),
                                                                 new ParamField("@CHECKITEMNAME","CHECKITEMNAME"),
                                                                 new ParamField("@CODENO","CODENO"),
                                                                 new ParamField("@SPELLNO","SPELLNO"),
                                                                 new ParamField("@STROKENO","STROKENO"),
                                                                 new ParamField("@CUSTOMNO","CUSTOMNO"),
                                                                 new ParamField("@CHECKITEMTYPE","CHECKITEMTYPE"),
                                                                 new ParamField("@USEAREA","USEAREA")
                                                             };
							iResult=data.ExecuteNonQuery(theRow,sql);
							if(iResult==0)
							{
								throw new LogonException("记录没有新增成功！");
							}

							break;
						case DataRowState.Deleted:
							
                            // A delete matches the full two-part key, the same condition
                            // deleteEntity(DataSet) uses.
                            sql.SqlString = "DELETE E_CHECKITEM WHERE CHECKITEMID=@CHECKITEMID and CHECKITEMMARK=@CHECKITEMMARK";
                            sql.ParamFields = new ParamField[]{
                                                                  new ParamField("@CHECKITEMID","CHECKITEMID"),
                                                                  new ParamField("@CHECKITEMMARK","CHECKITEMMARK")

															 };
							// Values of a Deleted row cannot be read as current values;
							// RejectChanges returns this row of the GetChanges copy to its
							// original values so the key columns can be bound, and the caller's
							// DataSet is not touched.
							theRow.RejectChanges();	
							int iResult2=data.ExecuteNonQuery(theRow,sql);
							if(iResult2==0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
                            // The key columns appear only in the WHERE clause, so an update never
                            // changes CHECKITEMID or CHECKITEMMARK.
                            sql.SqlString = "UPDATE E_CHECKITEM SET CHECKITEM=@CHECKITEM,FILEPATH=@FILEPATH,CHECKITEMNAME=@CHECKITEMNAME,CODENO=@CODENO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,CHECKITEMTYPE=@CHECKITEMTYPE,USEAREA=@USEAREA WHERE CHECKITEMID=@CHECKITEMID and CHECKITEMMARK=@CHECKITEMMARK";
                            sql.ParamFields = new ParamField[]{
																 new ParamField("@CHECKITEM","CHECKITEM"),
																 new ParamField("@FILEPATH","FILEPATH"),
																 new ParamField("@CHECKITEMNAME","CHECKITEMNAME"),
																 new ParamField("@CODENO","CODENO"),
																 new ParamField("@SPELLNO","SPELLNO"),
																 new ParamField("@STROKENO","STROKENO"),
																 new ParamField("@CUSTOMNO","CUSTOMNO"),
																 new ParamField("@CHECKITEMTYPE","CHECKITEMTYPE"),
																 new ParamField("@USEAREA","USEAREA"),
                                                                 new ParamField("@CHECKITEMID","CHECKITEMID"),
                                                                 new ParamField("@CHECKITEMMARK","CHECKITEMMARK")
															 };
							int iResult3=data.ExecuteNonQuery(theRow,sql);
							if(iResult3==0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

        /// <summary>
        /// Updates a single record from the first row of the first table, whatever that table's
        /// name or the row's state, and binds each value as a string through ToString, so a DBNull
        /// column is sent as an empty string; an empty table makes Rows[0] throw, which is rethrown
        /// as LogonException.
        /// </summary>
        public void update(DataSet entityData)
        {
            try
            {
                string sql = "";
                QueryParameterCollection parameter = new QueryParameterCollection(10);

                sql = "UPDATE E_CHECKITEM SET CHECKITEM=@CHECKITEM,FILEPATH=@FILEPATH,CHECKITEMNAME=@CHECKITEMNAME,CODENO=@CODENO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,CHECKITEMTYPE=@CHECKITEMTYPE,USEAREA=@USEAREA WHERE CHECKITEMID=@CHECKITEMID and CHECKITEMMARK=@CHECKITEMMARK";

                parameter.Add("@CHECKITEM", entityData.Tables[0].Rows[0]["CHECKITEM"].ToString());
                parameter.Add("@FILEPATH", entityData.Tables[0].Rows[0]["FILEPATH"].ToString());
                parameter.Add("@CHECKITEMNAME", entityData.Tables[0].Rows[0]["CHECKITEMNAME"].ToString());
                parameter.Add("@CODENO", entityData.Tables[0].Rows[0]["CODENO"].ToString());
                parameter.Add("@SPELLNO", entityData.Tables[0].Rows[0]["SPELLNO"].ToString());
                parameter.Add("@STROKENO", entityData.Tables[0].Rows[0]["STROKENO"].ToString());
                parameter.Add("@CUSTOMNO", entityData.Tables[0].Rows[0]["CUSTOMNO"].ToString());
                parameter.Add("@CHECKITEMTYPE", entityData.Tables[0].Rows[0]["CHECKITEMTYPE"].ToString());
                parameter.Add("@USEAREA", entityData.Tables[0].Rows[0]["USEAREA"].ToString());
                parameter.Add("@CHECKITEMID", entityData.Tables[0].Rows[0]["CHECKITEMID"].ToString());
                parameter.Add("@CHECKITEMMARK", entityData.Tables[0].Rows[0]["CHECKITEMMARK"].ToString());

                int iResult = data.ExecuteNonQuery(sql, parameter);
                if (iResult == 0)
                {
                    throw new LogonException("记录没有更新成功！");

                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);

            }
        }

		/// <summary>
		/// 删除记录的数据访问函数
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
                // Matches on CHECKITEMID together with CHECKITEMMARK, so each row removes only
                // its own record.
                sql.SqlString = "DELETE E_CHECKITEM WHERE CHECKITEMID=@CHECKITEMID and CHECKITEMMARK=@CHECKITEMMARK";
				sql.ParamFields= new ParamField[]{
													 new ParamField("@CHECKITEMID","CHECKITEMID"),
													 new ParamField("@CHECKITEMMARK","CHECKITEMMARK")
												 };
				int iResult;
                // Every row in the table is deleted regardless of its RowState, and the loop stops
                // at the first row that matches no record.
                foreach (DataRow theRow in entityData.Tables["E_CHECKITEM"].Rows)
				{
					iResult=data.ExecuteNonQuery(theRow,sql);
					if(iResult==0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}



        /// <summary>
        /// 根据主键删除检查项
        /// </summary>
        /// <param name="checkItemID">检查项目ID</param>
        public void deleteEntity(string checkItemID)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter = new QueryParameterCollection(1);

              
                // This removes every CHECKITEMMARK under the ID. It
                // fails only when none exist.
                sqlString = "DELETE FROM E_CHECKITEM WHERE CHECKITEMID=@CHECKITEMID ";
                parameter.Add("@CHECKITEMID", checkItemID);
              

                int iResult = data.ExecuteNonQuery(sqlString, parameter);
                if (iResult == 0)
                {
                    throw new LogonException("记录没有删除成功！");

                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

         /// <summary>
		/// 通过主键查询数据的数据访问函数
		/// </summary>
		/// <param name="checkItemID">查询项目ID</param>
		/// <param name="checkItemMark">查询项目标识</param>
		/// <returns></returns>
        public DataSet FindByPrimaryKey(string checkItemID, int checkItemMark)
		{
			try
			{
				string sqlString="";
				QueryParameterCollection parameter;
                DataSet resultData = new DataSet();

                // Filters on both key parts, unlike the object and ArrayList overloads, which
                // match CHECKITEMID alone and so return every mark stored under that ID.
                sqlString = "select CHECKITEMID, CHECKITEMMARK, CHECKITEM, FILEPATH, CHECKITEMNAME,CODENO, SPELLNO, STROKENO, CUSTOMNO, CHECKITEMTYPE, USEAREA from E_CHECKITEM  where CHECKITEMID=@CHECKITEMID and CHECKITEMMARK=@CHECKITEMMARK ";
                parameter = new QueryParameterCollection(2);
                parameter.Add("@CHECKITEMID", checkItemID);
                // The mark is bound as an int while the ID is bound as a string.
                parameter.Add("@CHECKITEMMARK", checkItemMark);
                data.ExecuteDataset(sqlString, parameter, resultData, "E_CHECKITEM");

              
               
				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

		/// <summary>
		/// 通过主键查询数据的数据访问函数
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
				string sqlString="";
				QueryParameterCollection collect;
				// Returns the typed ECheckItemData filled under E_CHECKITEM instead of a plain
				// DataSet.
				ECheckItemData resultData = new ECheckItemData();
                sqlString = "SELECT E_CHECKITEM.CHECKITEMID,E_CHECKITEM.CHECKITEMMARK,E_CHECKITEM.CHECKITEM,E_CHECKITEM.FILEPATH,E_CHECKITEM.CHECKITEMNAME,E_CHECKITEM.CODENO,E_CHECKITEM.SPELLNO,E_CHECKITEM.STROKENO,E_CHECKITEM.CUSTOMNO,E_CHECKITEM.CHECKITEMTYPE,E_CHECKITEM.USEAREA from E_CHECKITEM WHERE CHECKITEMID=@CHECKITEMID";
				collect=new QueryParameterCollection(1);
				collect.Add("@CHECKITEMID",strKeyValue);
				data.ExecuteDataset(sqlString,collect,resultData,"E_CHECKITEM");
				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

		/// <summary>
		/// 通过主键查询数据的数据访问函数
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
				string sqlString="";
				QueryParameterCollection collect;
				ECheckItemData resultData = new ECheckItemData();
                // Like the object overload, this column list includes CHECKITEMMARK.
                sqlString = "SELECT E_CHECKITEM.CHECKITEMID,E_CHECKITEM.CHECKITEMMARK,E_CHECKITEM.CHECKITEM,E_CHECKITEM.FILEPATH,E_CHECKITEM.CHECKITEMNAME,E_CHECKITEM.CODENO,E_CHECKITEM.SPELLNO,E_CHECKITEM.STROKENO,E_CHECKITEM.CUSTOMNO,E_CHECKITEM.CHECKITEMTYPE,E_CHECKITEM.USEAREA from E_CHECKITEM WHERE CHECKITEMID=@CHECKITEMID";
				collect=new QueryParameterCollection(1);
				// Only the first element is used as the ID and later elements are ignored; an
				// empty list makes the indexer throw ArgumentOutOfRangeException, which is wrapped
				// as LogonException.
				collect.Add("@CHECKITEMID",KeyValue[0]);
				data.ExecuteDataset(sqlString,collect,resultData,"E_CHECKITEM");
				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

		/// <summary>
		/// 取得检查项目
		/// </summary>
		/// <returns></returns>
		public DataSet FindCheckItem()
		{
			try
			{
				string sqlString="";
				DataSet resultData = new DataSet();
                // Returns every record, sorted by ID alone, so rows sharing an ID come back in
                // whatever order the database gives them.
                sqlString = "SELECT FILEPATH,CHECKITEMID,CHECKITEMMARK, CHECKITEM, CHECKITEMNAME, CODENO, SPELLNO,STROKENO, CUSTOMNO, CHECKITEMTYPE, USEAREA FROM E_CHECKITEM  ORDER BY CHECKITEMID";

				data.ExecuteDataset(sqlString,resultData, "E_CHECKITEM");

				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

        /// <summary>
        /// 取得检查项目
        /// </summary>
        /// <returns></returns>
        public DataSet FindCheckItemIsNotRepeat(){
            try
            {
                string sqlString = "";
                DataSet resultData = new DataSet();
                // DISTINCT applies to the listed columns only; CHECKITEMMARK, FILEPATH,
                // CHECKITEMNAME and CHECKITEMTYPE are left out, so two rows with the same ID that
                // differ only in those columns, for example marks 1 and 2, collapse into one
                // result row.
                sqlString = "SELECT DISTINCT CHECKITEMID, CHECKITEM, CODENO, SPELLNO,STROKENO, CUSTOMNO, USEAREA FROM E_CHECKITEM  ORDER BY CHECKITEMID ";

                data.ExecuteDataset(sqlString, resultData, "E_CHECKITEM");

                return resultData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);

            }
        }
        /// <summary>
        /// 取得"报告单"
        /// </summary>
        /// <param name="checkItem"></param>
        /// <returns></returns>
        public DataSet FindReportByCheckItem(string checkItem)
        {
            try
            {
                string sqlString = "";
               QueryParameterCollection parameter;
                DataSet resultData = new DataSet();
                // Matches on the CHECKITEM text rather than the key and keeps only rows whose
                // CHECKITEMTYPE equals the fixed literal, ordered by ID.
                sqlString = "select CHECKITEMID,CHECKITEMMARK, CHECKITEM, FILEPATH, CHECKITEMNAME, CODENO, SPELLNO, STROKENO, CUSTOMNO, CHECKITEMTYPE, USEAREA from E_CHECKITEM  where CHECKITEM=@CHECKITEM and CHECKITEMTYPE='报告单' order by CHECKITEMID";

                parameter = new QueryParameterCollection(1);
                parameter.Add("@CHECKITEM", checkItem);
                data.ExecuteDataset(sqlString,parameter, resultData, "E_CHECKITEM");

                return resultData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);

            }
        }

        /// <summary>
        /// 取得"报告单"
        /// </summary>
        /// <param name="CHECKITEM"></param>
        /// <returns></returns>
        public DataSet FindByCHECKITEM(string CHECKITEM)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                DataSet resultData = new DataSet();
                // Uses the same filter as FindReportByCheckItem(string), but SELECT * returns
                // whatever columns the table has, and without ORDER BY the row order is not fixed.
                sqlString = "SELECT * FROM E_CHECKITEM where CHECKITEMTYPE='报告单' AND CHECKITEM = @CHECKITEM ";
               
                parameter = new QueryParameterCollection(1);
                parameter.Add("@CHECKITEM", CHECKITEM);
                data.ExecuteDataset(sqlString, parameter, resultData, "E_CHECKITEM");

                return resultData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);

            }
        }
        /// <summary>
        /// 取得检查项目
        /// </summary>
        /// <param name="checkItem"></param>
        /// <param name="useArea"></param>
        /// <returns></returns>
        public DataSet FindReportByCheckItem(string checkItem, string useArea)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                DataSet resultData = new DataSet();

                // Filters on the other fixed CHECKITEMTYPE literal and on the use area; USEAREA is
                // used in the filter but is not among the returned columns.
                sqlString = "select CHECKITEMID,CHECKITEMMARK, CHECKITEM, FILEPATH, CHECKITEMNAME, CODENO, SPELLNO, STROKENO, CUSTOMNO, CHECKITEMTYPE from E_CHECKITEM  where CHECKITEM=@CHECKITEM and CHECKITEMTYPE='申请单'  and USEAREA=@USEAREA order by CHECKITEMID";

                parameter = new QueryParameterCollection(2);
                parameter.Add("@CHECKITEM", checkItem);
                parameter.Add("@USEAREA", useArea);
                // No table name is passed here, unlike the other queries, so the name of the
                // filled table is left to the data layer rather than set to E_CHECKITEM.
                data.ExecuteDataset(sqlString, parameter, resultData);

                return resultData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);

            }
        }

		#endregion IEntityDAO 成员
	}
}
