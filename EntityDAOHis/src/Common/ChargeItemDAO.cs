/*
 * Reads and writes charge item rows in the D_SUMMARY_INFO table through the IDataAccess held in
 * the data field. The write methods take a caller's DataSet: insertEntity writes only its Added
 * rows, updateEntity sends each pending insert, delete or update from a change copy and then
 * accepts the changes, and deleteEntity removes every row by ITEMID. The read methods build
 * parameterised SELECTs and fill a new ChargeItemData under the table name D_SUMMARY_INFO, or
 * return one scalar. Every method catches any exception and rethrows it as a LogonException that
 * keeps the message and the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
	public class ChargeItemDAO : IEntityDAO
	{
		/// <summary>
		/// Only the constructor that takes an IDataAccess sets this field. After the parameterless
		/// constructor it stays null, and each method's call on it throws inside the try block and
		/// comes out as a LogonException.
		/// </summary>
		private IDataAccess data;

		public ChargeItemDAO()
		{
		}

		/// <summary>
		/// All queries and writes of this instance go through the supplied IDataAccess; it is
		/// stored, not created.
		/// </summary>
		public ChargeItemDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region IEntityDAO 成员
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entityData">新增的实体数据</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Each row is handed to ExecuteNonQuery together with one shared SqlStruct, so the
                // statement and its parameter list are built once per call rather than once per
                // row.
                SqlStruct sqlStruct = new SqlStruct();
                // This insert writes fewer columns than the insert in updateEntity: EXPLAIN2,
                // EXPLAIN3, EDITDATE and EDITOPERATOR are left out here.
                sqlStruct.SqlString = @"INSERT INTO D_SUMMARY_INFO (ITEMID,CODENO,SPELLNO,SUBJECTID,CUSTOMNO,SUMMARY,CHARGEITEM,UNIT,UNITPRICE,STROKENO,FIXEDPRICE,TYPE,REPORTITEM,CHECKITEM,EXPLAIN1,ESPECIALCHECK,ROLLTYPE,CLINICINVOICEID,INHOSINVOICEID,STOPFLAG,MEDICAREPRICEFIXING,LISITEM,CREATEDATE,CREATEOPERATOR,ACCESSIONMODALITY,ETIOLOGYCHECK,NMEDICARETYPE) VALUES (:ITEMID,:CODENO,:SPELLNO,:SUBJECTID,:CUSTOMNO,:SUMMARY,:CHARGEITEM,:UNIT,:UNITPRICE,:STROKENO,:FIXEDPRICE,:TYPE,:REPORTITEM,:CHECKITEM,:EXPLAIN1,:ESPECIALCHECK,:ROLLTYPE,:CLINICINVOICEID,:INHOSINVOICEID,:STOPFLAG,:MEDICAREPRICEFIXING,:LISITEM,:CREATEDATE,:CREATEOPERATOR,:ACCESSIONMODALITY,:ETIOLOGYCHECK,:NMEDICARETYPE)";
                // Each ParamField pairs a SQL placeholder with a row column of the same name,
                // which is how ExecuteNonQuery is told where each value comes from.
                sqlStruct.ParamFields = new ParamField[] 
                { 
                    new ParamField(":ITEMID", "ITEMID"),
                    new ParamField(":CODENO", "CODENO"),
                    new ParamField(":SPELLNO", "SPELLNO"),
                    new ParamField(":SUBJECTID", "SUBJECTID"),
                    new ParamField(":CUSTOMNO", "CUSTOMNO"),
                    new ParamField(":SUMMARY", "SUMMARY"),
                    new ParamField(":CHARGEITEM", "CHARGEITEM"),
                    new ParamField(":UNIT", "UNIT"),
                    new ParamField(":UNITPRICE", "UNITPRICE"),
                    new ParamField(":STROKENO", "STROKENO"),
                    new ParamField(":FIXEDPRICE", "FIXEDPRICE"),
                    new ParamField(":TYPE", "TYPE"),
                    new ParamField(":REPORTITEM", "REPORTITEM"),
                    new ParamField(":CHECKITEM", "CHECKITEM"),
                    new ParamField(":EXPLAIN1", "EXPLAIN1"),
                    new ParamField(":ESPECIALCHECK", "ESPECIALCHECK"),
                    new ParamField(":ROLLTYPE", "ROLLTYPE"),
                    new ParamField(":CLINICINVOICEID", "CLINICINVOICEID"),
                    new ParamField(":INHOSINVOICEID", "INHOSINVOICEID"),
                    new ParamField(":STOPFLAG", "STOPFLAG"),
                    new ParamField(":MEDICAREPRICEFIXING", "MEDICAREPRICEFIXING"),
                    new ParamField(":LISITEM", "LISITEM"),
                    new ParamField(":CREATEDATE", "CREATEDATE"),
                    new ParamField(":CREATEOPERATOR", "CREATEOPERATOR"),
                    new ParamField(":ACCESSIONMODALITY", "ACCESSIONMODALITY"),
                    new ParamField(":ETIOLOGYCHECK", "ETIOLOGYCHECK"),
                    new ParamField(":NMEDICARETYPE", "NMEDICARETYPE")
                };
                int i;
                // The table is looked up by name; if the DataSet has no table called
                // D_SUMMARY_INFO the indexer returns null and reading Rows throws, which the catch
                // below rewraps. Rows in any state but Added are skipped, and AcceptChanges is not
                // called, so the caller's rows stay Added after a successful insert.
                foreach (DataRow row in entityData.Tables["D_SUMMARY_INFO"].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        i = data.ExecuteNonQuery(row, sqlStruct);
                        // Zero affected rows counts as failure; the throw stops the loop, so rows
                        // after this one are not written, while rows already inserted stay in the
                        // database.
                        if (i == 0)
                        {
                            throw new LogonException("收费项目没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches the LogonException thrown inside the loop, so that exception
                // becomes the inner exception of a new one with the same message.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityData">修改的实体数据</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // DataSet.GetChanges returns null when no table has a pending change, so the
                // method returns without touching the database and without accepting anything.
                if (entityData.GetChanges() == null) return;
                // One SqlStruct is reused for every row; each case sets both SqlString and
                // ParamFields before executing, so nothing from the previous row's statement
                // carries over.
                SqlStruct sqlStruct = new SqlStruct();
                int i, j, k;
                // The loop runs over the copy returned by GetChanges(), not over the live table.
                // The AcceptChanges call runs only after every row in this loop has been written.
                foreach (DataRow row in entityData.Tables[0].GetChanges().Rows)
                {
                    // A change copy holds only Added, Deleted and Modified rows, so these three
                    // cases cover every row the loop sees.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // Unlike insertEntity, this insert also writes EXPLAIN2, EXPLAIN3,
                            // EDITDATE and EDITOPERATOR, so a row added through updateEntity keeps
                            // those values.
                            sqlStruct.SqlString = @"INSERT INTO D_SUMMARY_INFO (ITEMID,CODENO,SPELLNO,SUBJECTID,CUSTOMNO,SUMMARY,CHARGEITEM,UNIT,UNITPRICE,STROKENO,FIXEDPRICE,TYPE,REPORTITEM,CHECKITEM,EXPLAIN1,EXPLAIN2,EXPLAIN3,ESPECIALCHECK,ROLLTYPE,CLINICINVOICEID,INHOSINVOICEID,STOPFLAG,MEDICAREPRICEFIXING,LISITEM,CREATEDATE,CREATEOPERATOR,EDITDATE,EDITOPERATOR,ACCESSIONMODALITY,ETIOLOGYCHECK,NMEDICARETYPE) VALUES (:ITEMID,:CODENO,:SPELLNO,:SUBJECTID,:CUSTOMNO,:SUMMARY,:CHARGEITEM,:UNIT,:UNITPRICE,:STROKENO,:FIXEDPRICE,:TYPE,:REPORTITEM,:CHECKITEM,:EXPLAIN1,:EXPLAIN2,:EXPLAIN3,:ESPECIALCHECK,:ROLLTYPE,:CLINICINVOICEID,:INHOSINVOICEID,:STOPFLAG,:MEDICAREPRICEFIXING,:LISITEM,:CREATEDATE,:CREATEOPERATOR,:EDITDATE,:EDITOPERATOR,:ACCESSIONMODALITY,:ETIOLOGYCHECK,:NMEDICARETYPE)";
                            sqlStruct.ParamFields = new ParamField[] 
                            { 
                                new ParamField(":ITEMID", "ITEMID"),
                                new ParamField(":CODENO", "CODENO"),
                                new ParamField(":SPELLNO", "SPELLNO"),
                                new ParamField(":SUBJECTID", "SUBJECTID"),
                                new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                new ParamField(":SUMMARY", "SUMMARY"),
                                new ParamField(":CHARGEITEM", "CHARGEITEM"),
                                new ParamField(":UNIT", "UNIT"),
                                new ParamField(":UNITPRICE", "UNITPRICE"),
                                new ParamField(":STROKENO", "STROKENO"),
                                new ParamField(":FIXEDPRICE", "FIXEDPRICE"),
                                new ParamField(":TYPE", "TYPE"),
                                new ParamField(":REPORTITEM", "REPORTITEM"),
                                new ParamField(":CHECKITEM", "CHECKITEM"),
                                new ParamField(":EXPLAIN1", "EXPLAIN1"),
                                new ParamField(":EXPLAIN2", "EXPLAIN2"),
                                new ParamField(":EXPLAIN3", "EXPLAIN3"),
                                new ParamField(":ESPECIALCHECK", "ESPECIALCHECK"),
                                new ParamField(":ROLLTYPE", "ROLLTYPE"),
                                new ParamField(":CLINICINVOICEID", "CLINICINVOICEID"),
                                new ParamField(":INHOSINVOICEID", "INHOSINVOICEID"),
                                new ParamField(":STOPFLAG", "STOPFLAG"),
                                new ParamField(":MEDICAREPRICEFIXING", "MEDICAREPRICEFIXING"),
                                new ParamField(":LISITEM", "LISITEM"),
                                new ParamField(":CREATEDATE", "CREATEDATE"),
                                new ParamField(":CREATEOPERATOR", "CREATEOPERATOR"),
                                new ParamField(":EDITDATE", "EDITDATE"),
                                new ParamField(":EDITOPERATOR", "EDITOPERATOR"),
                                new ParamField(":ACCESSIONMODALITY", "ACCESSIONMODALITY"),
                                new ParamField(":ETIOLOGYCHECK", "ETIOLOGYCHECK"),
                                new ParamField(":NMEDICARETYPE", "NMEDICARETYPE")
                            };
                            i = data.ExecuteNonQuery(row, sqlStruct);
                            // A result of 0 throws, which leaves the remaining rows unwritten and
                            // skips the AcceptChanges below.
                            if (i == 0)
                            {
                                throw new LogonException("收费项目没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMID";
                            sqlStruct.ParamFields = new ParamField[] { new ParamField(":ITEMID", "ITEMID") };
                            // Field values of a Deleted row can't be read as current values in
                            // ADO.NET, so RejectChanges restores this copied row to its original
                            // values to make ITEMID readable for the DELETE. Only the copy is
                            // restored; the caller's row stays Deleted until AcceptChanges runs.
                            row.RejectChanges();
                            j = data.ExecuteNonQuery(row, sqlStruct);
                            // Zero deleted rows, for example when the ITEMID is no longer in the
                            // table, is treated as failure.
                            if (j == 0)
                            {
                                throw new LogonException("收费项目没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            //修改时不会更新ITEMID项
                            sqlStruct.SqlString = "UPDATE D_SUMMARY_INFO SET CODENO=:CODENO,SPELLNO=:SPELLNO,SUBJECTID=:SUBJECTID,CUSTOMNO=:CUSTOMNO,SUMMARY=:SUMMARY,CHARGEITEM=:CHARGEITEM,UNIT=:UNIT,UNITPRICE=:UNITPRICE,STROKENO=:STROKENO,FIXEDPRICE=:FIXEDPRICE,TYPE=:TYPE,REPORTITEM=:REPORTITEM,CHECKITEM=:CHECKITEM,ESPECIALCHECK=:ESPECIALCHECK,ROLLTYPE=:ROLLTYPE,CLINICINVOICEID=:CLINICINVOICEID,INHOSINVOICEID=:INHOSINVOICEID,STOPFLAG=:STOPFLAG,EXPLAIN1=:EXPLAIN1,EXPLAIN2=:EXPLAIN2,EXPLAIN3=:EXPLAIN3,MEDICAREPRICEFIXING=:MEDICAREPRICEFIXING,LISITEM=:LISITEM,CREATEDATE=:CREATEDATE,CREATEOPERATOR=:CREATEOPERATOR,EDITDATE=:EDITDATE,EDITOPERATOR=:EDITOPERATOR,ACCESSIONMODALITY=:ACCESSIONMODALITY,ETIOLOGYCHECK=:ETIOLOGYCHECK,NMEDICARETYPE=:NMEDICARETYPE  WHERE ITEMID=:ITEMID";
                            // ITEMID appears here only to fill the WHERE clause; it is not among
                            // the SET columns, so the row is matched by its current ITEMID value.
                            sqlStruct.ParamFields = new ParamField[] { 
                                new ParamField(":CODENO", "CODENO"),
                                new ParamField(":SPELLNO", "SPELLNO"),
                                new ParamField(":SUBJECTID", "SUBJECTID"),
                                new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                new ParamField(":SUMMARY", "SUMMARY"),
                                new ParamField(":CHARGEITEM", "CHARGEITEM"),
                                new ParamField(":UNIT", "UNIT"),
                                new ParamField(":UNITPRICE", "UNITPRICE"),
                                new ParamField(":STROKENO", "STROKENO"),
                                new ParamField(":FIXEDPRICE", "FIXEDPRICE"),
                                new ParamField(":TYPE", "TYPE"),
                                new ParamField(":REPORTITEM", "REPORTITEM"),
                                new ParamField(":CHECKITEM", "CHECKITEM"),
                                new ParamField(":ESPECIALCHECK", "ESPECIALCHECK"),
                                new ParamField(":ROLLTYPE", "ROLLTYPE"),
                                new ParamField(":CLINICINVOICEID", "CLINICINVOICEID"),
                                new ParamField(":INHOSINVOICEID", "INHOSINVOICEID"),
                                new ParamField(":STOPFLAG", "STOPFLAG"),
                                new ParamField(":EXPLAIN1", "EXPLAIN1"),
                                new ParamField(":EXPLAIN2", "EXPLAIN2"),
                                new ParamField(":EXPLAIN3", "EXPLAIN3"),
                                new ParamField(":MEDICAREPRICEFIXING", "MEDICAREPRICEFIXING"),
                                new ParamField(":LISITEM", "LISITEM"),
                                new ParamField(":CREATEDATE", "CREATEDATE"),
                                new ParamField(":CREATEOPERATOR", "CREATEOPERATOR"),
                                new ParamField(":EDITDATE", "EDITDATE"),
                                new ParamField(":EDITOPERATOR", "EDITOPERATOR"),
                                 new ParamField(":ACCESSIONMODALITY", "ACCESSIONMODALITY"),
                                new ParamField(":ITEMID", "ITEMID"),
                                new ParamField(":ETIOLOGYCHECK", "ETIOLOGYCHECK"),
                                new ParamField(":NMEDICARETYPE", "NMEDICARETYPE") };
                            k = data.ExecuteNonQuery(row, sqlStruct);
                            // An UPDATE that matches no ITEMID affects 0 rows and throws, so a
                            // Modified row whose key is gone from the table is reported instead of
                            // being skipped silently.
                            if (k == 0)
                            {
                                throw new LogonException("收费项目没有更新成功！");
                            }
                            break;
                    }
                }
                // This accepts changes on the whole caller DataSet once every row is written. If a
                // row throws, the caller's rows keep their pending state.
                entityData.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Exceptions from GetChanges, the row loop or AcceptChanges all leave here as a
                // LogonException with the original as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">删除的实体数据</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Rows are matched on ITEMID alone, the same key the update path uses.
                sqlStruct.SqlString = "DELETE FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMID";
                sqlStruct.ParamFields = new ParamField[] { new ParamField(":ITEMID", "ITEMID") };
                int i;
                // Every row of the named table is deleted whatever its RowState; an empty table
                // does nothing, and a missing table makes the indexer return null so reading Rows
                // throws and the catch rewraps it.
                foreach (DataRow row in entityData.Tables["D_SUMMARY_INFO"].Rows)
                {
                    i = data.ExecuteNonQuery(row, sqlStruct);
                    // The first row that deletes nothing stops the loop; rows deleted before it
                    // stay deleted.
                    if (i == 0)
                    {
                        throw new LogonException("收费项目没有删除成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>强类型的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string cmdText = "";
                QueryParameterCollection para;
                ChargeItemData myData = new ChargeItemData();
                // This SELECT returns a fixed subset of columns; LISITEM, CREATEDATE,
                // CREATEOPERATOR, EDITDATE, EDITOPERATOR, ACCESSIONMODALITY and ETIOLOGYCHECK are
                // not read, so those columns of the returned table are not filled.
                cmdText = "SELECT D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.SPELLNO,D_SUMMARY_INFO.SUBJECTID,D_SUMMARY_INFO.CUSTOMNO,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.STROKENO,D_SUMMARY_INFO.FIXEDPRICE,D_SUMMARY_INFO.TYPE,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.CHECKITEM,D_SUMMARY_INFO.EXPLAIN1,D_SUMMARY_INFO.ESPECIALCHECK,D_SUMMARY_INFO.ROLLTYPE,D_SUMMARY_INFO.CLINICINVOICEID,D_SUMMARY_INFO.INHOSINVOICEID,D_SUMMARY_INFO.STOPFLAG,D_SUMMARY_INFO.EXPLAIN2,D_SUMMARY_INFO.EXPLAIN3,D_SUMMARY_INFO.MEDICAREPRICEFIXING,D_SUMMARY_INFO.NMEDICARETYPE FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMID";
                para = new QueryParameterCollection(1);
                para.Add(":ITEMID", strKeyValue);
                // ExecuteDataset fills the new typed DataSet under the table name D_SUMMARY_INFO;
                // an ITEMID with no match gives that table no rows rather than a null result.
                data.ExecuteDataset(cmdText, para, myData, "D_SUMMARY_INFO");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键列表中的第一个值查询
        /// </summary>
        /// <param name="KeyValue">主键列表</param>
        /// <returns>返回对应的强类型的数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                string cmdText = "";
                QueryParameterCollection para;
                ChargeItemData myData = new ChargeItemData();
                cmdText = "SELECT D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.SPELLNO,D_SUMMARY_INFO.SUBJECTID,D_SUMMARY_INFO.CUSTOMNO,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.STROKENO,D_SUMMARY_INFO.FIXEDPRICE,D_SUMMARY_INFO.TYPE,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.CHECKITEM,D_SUMMARY_INFO.EXPLAIN1,D_SUMMARY_INFO.ESPECIALCHECK,D_SUMMARY_INFO.ROLLTYPE,D_SUMMARY_INFO.CLINICINVOICEID,D_SUMMARY_INFO.INHOSINVOICEID,D_SUMMARY_INFO.STOPFLAG,D_SUMMARY_INFO.EXPLAIN2,D_SUMMARY_INFO.EXPLAIN3,D_SUMMARY_INFO.MEDICAREPRICEFIXING,D_SUMMARY_INFO.NMEDICARETYPE FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMID";
                para = new QueryParameterCollection(1);
                // Only the first element of the list is used and any others are ignored; an empty
                // list makes the indexer throw ArgumentOutOfRangeException, which the catch
                // rewraps.
                para.Add(":ITEMID", KeyValue[0]);
                data.ExecuteDataset(cmdText, para, myData, "D_SUMMARY_INFO");
                return myData;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找所有
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindAll()
        {
            try
            {
                string sqlCommand = string.Empty;
                ChargeItemData myData = new ChargeItemData();
                // No filter is applied, so every charge item is loaded with all columns, sorted by
                // CODENO.
                sqlCommand = "SELECT * FROM D_SUMMARY_INFO ORDER BY CODENO";
                data.ExecuteDataset(sqlCommand, myData, "D_SUMMARY_INFO");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找所有滚动类型的收费项目
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindAllByRoll()
        {
            try
            {
                // Only rows whose ROLLTYPE is 1 are returned, in whatever order the database
                // yields them.
                string cmdText = "SELECT * FROM D_SUMMARY_INFO WHERE ROLLTYPE=1";
                ChargeItemData myData = new ChargeItemData();
                data.ExecuteDataset(cmdText, myData, "D_SUMMARY_INFO");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科目编号查找收费项目
        /// </summary>
        /// <param name="strKeyValue">科目编号</param>
        /// <returns>数据集</returns>
        public DataSet FindBySubjectID(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string cmdText = "";
                QueryParameterCollection para;
                ChargeItemData myData = new ChargeItemData();

                // A subject can have many charge items, so the returned table may hold any number
                // of rows, each with all columns.
                cmdText = @"SELECT * FROM D_SUMMARY_INFO WHERE SUBJECTID=:SUBJECTID";
                para = new QueryParameterCollection(1);
                para.Add(":SUBJECTID", strKeyValue);
                data.ExecuteDataset(cmdText, para, myData, "D_SUMMARY_INFO");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据收费名称获取itemid
        /// </summary>
        /// <param name="ChargeItem">收费名称</param>
        /// <returns>收费项目编号</returns>
        public string GetItemID(string ChargeItem)
        {
            try
            {
                // The lookup is by charge name, matched exactly against CHARGEITEM.
                string cmdText = "SELECT ITEMID FROM D_SUMMARY_INFO WHERE CHARGEITEM =:CHARGEITEM";
                QueryParameterCollection para = new QueryParameterCollection(1);
                para.Add(":CHARGEITEM", ChargeItem);
                // Convert.ToString turns a null or DBNull result into an empty string, so callers
                // get a string and not null when no row is found.
                return Convert.ToString(data.ExecuteScalar(cmdText, para));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据ItemID查找收费项目
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>数据集</returns>
        public DataSet FindByItemID(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string cmdText = "";
                QueryParameterCollection para;
                ChargeItemData myData = new ChargeItemData();

                // Unlike FindByPrimaryKey, this selects every column of the matching row.
                cmdText = @"SELECT * FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMID";
                para = new QueryParameterCollection(1);
                para.Add(":ItemID", strKeyValue);
                data.ExecuteDataset(cmdText, para, myData, "D_SUMMARY_INFO");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据ItemID查找收费项目
        /// </summary>
        /// <param name="itemID">收费项目编号</param>
        /// <returns>数据集</returns> 
        public DataSet FindByItemID(string itemID)
        {
            try
            {
                //itemID 为以 ',' 分隔的编号列表，逐个绑定为参数
                string[] parts = (itemID ?? "").Split(',');
                // One parameter is bound for each comma separated part.
                QueryParameterCollection para = new QueryParameterCollection(parts.Length);
                // The IN list is built from placeholder names only; the item values themselves
                // travel as bound parameters.
                string inList = "";
                int n = 0;
                for (int p = 0; p < parts.Length; p++)
                {
                    // Placeholders are numbered from 0 in the order of the parts, so three parts
                    // give :ITEMID0, :ITEMID1 and :ITEMID2.
                    string paramName = ":ITEMID" + n;
                    inList += (n == 0 ? "" : ",") + paramName;
                    // Whitespace is trimmed before quotes, so "'A01', 'B02'" yields the values A01
                    // and B02, while "' A01 '" keeps its inner spaces and binds " A01 ". A null or
                    // empty input gives one empty part, so the list always has at least one
                    // placeholder.
                    para.Add(paramName, parts[p].Trim().Trim('\''));
                    n++;
                }
                // For "A01,B02" the text becomes SELECT D_SUMMARY_INFO.*,0 AS MONEY FROM
                // D_SUMMARY_INFO WHERE ITEMID IN (:ITEMID0,:ITEMID1). The constant MONEY column is
                // 0 on every returned row.
                string cmdText = "SELECT D_SUMMARY_INFO.*,0 AS MONEY FROM D_SUMMARY_INFO WHERE ITEMID IN (" + inList + ")";
                ChargeItemData myData = new ChargeItemData();
                // IDs that match no row are left out, and duplicates in the input return each
                // matching row once, because IN matches set membership.
                data.ExecuteDataset(cmdText, para, myData, "D_SUMMARY_INFO");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion
	}
}
