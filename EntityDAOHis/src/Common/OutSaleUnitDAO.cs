/*
 * Reads and writes rows of the T_OUTSALE_UNIT table through an IDataAccess, turning DataSet rows
 * into parameterized INSERT, UPDATE and DELETE statements and filling data sets from SELECT
 * queries. The write methods expect the caller's data set to hold a table named T_OUTSALE_UNIT and
 * send one statement per row. updateEntity picks the statement from each row's RowState, while
 * insertEntity and deleteEntity apply a single statement to every row. The lookups differ in what
 * they return: the key lookups and the STROKENO '04' list fill a typed OutSaleUnitData, while the
 * others fill plain DataSets, some with renamed columns. Every query and write method goes through
 * the field set by the IDataAccess constructor and wraps any exception in LogonException.
 */
using System;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Data.OleDb;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
    /// <summary>
    /// OutSaleUnitDAO
    /// </summary>
    public class OutSaleUnitDAO : IEntityDAO
    {
        /// <summary>
        /// Used by every query and write method and never reassigned after construction; a null
        /// value shows up as a LogonException wrapping a NullReferenceException once a method
        /// reaches its data call.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// OutSaleUnitDAO
        /// </summary>
        public OutSaleUnitDAO()
        {
        }

        /// <summary>
        /// The connection this DAO runs every statement through; the parameterless constructor
        /// leaves it unset, so only instances built with this constructor can reach the database.
        /// </summary>
        public OutSaleUnitDAO(IDataAccess data)
        {
            // The reference is stored as given; nothing here checks it for null.
            this.data = data;
        }

        /// <summary>
        /// 新增实体对象到数据库中
        /// </summary>
        /// <param name="entityData">数据集,包含要新增的数据,表名用T_OUTSALE_UNIT</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is built before the loop and reused for every row, since the
                // statement and parameter list are the same for each.
                SqlStruct sqlStruct = new SqlStruct();
                // OUTSALEUNITID is among the columns written, so each row must carry its own key
                // value alongside the other eighteen columns.
                sqlStruct.SqlString = "INSERT INTO T_OUTSALE_UNIT (OUTSALEUNITID,CODENO,SPEELNO,CUSTOMNO,STROKENO,UNITNAME,PERMITNO,PERMITTIMELIMIT,BUSNESSPERMIT,PATENTTIMELIMIT,TAXNO,UNITADD,UNITPHONE,POSTNO,BANK,ACCOUNTS,LINKMAN,LINKPHONE,ARCHIVESTIME) values (@OUTSALEUNITID,@CODENO,@SPEELNO,@CUSTOMNO,@STROKENO,@UNITNAME,@PERMITNO,@PERMITTIMELIMIT,@BUSNESSPERMIT,@PATENTTIMELIMIT,@TAXNO,@UNITADD,@UNITPHONE,@POSTNO,@BANK,@ACCOUNTS,@LINKMAN,@LINKPHONE,@ARCHIVESTIME)";
                // Each entry pairs a placeholder in the statement with the same-named column of
                // T_OUTSALE_UNIT, listed in the order the placeholders appear in the VALUES
                // clause.
                sqlStruct.ParamFields = new ParamField[]{
				   new ParamField("@OUTSALEUNITID", "OUTSALEUNITID"),
				   new ParamField("@CODENO", "CODENO"),
				   new ParamField("@SPEELNO", "SPEELNO"),
				   new ParamField("@CUSTOMNO", "CUSTOMNO"),
				   new ParamField("@STROKENO", "STROKENO"),
				   new ParamField("@UNITNAME", "UNITNAME"),
				   new ParamField("@PERMITNO", "PERMITNO"),
				   new ParamField("@PERMITTIMELIMIT", "PERMITTIMELIMIT"),
				   new ParamField("@BUSNESSPERMIT", "BUSNESSPERMIT"),
				   new ParamField("@PATENTTIMELIMIT", "PATENTTIMELIMIT"),
				   new ParamField("@TAXNO", "TAXNO"),
				   new ParamField("@UNITADD", "UNITADD"),
				   new ParamField("@UNITPHONE", "UNITPHONE"),
				   new ParamField("@POSTNO", "POSTNO"),
				   new ParamField("@BANK", "BANK"),
				   new ParamField("@ACCOUNTS", "ACCOUNTS"),
				   new ParamField("@LINKMAN", "LINKMAN"),
				   new ParamField("@LINKPHONE", "LINKPHONE"),
				   new ParamField("@ARCHIVESTIME", "ARCHIVESTIME")
				};
                // Each row goes in as its own statement, so if a later row fails, earlier rows
                // already sent are not undone by this method.
                foreach (DataRow row in entityData.Tables["T_OUTSALE_UNIT"].Rows)
                {
                    // An empty table sends no statement and the method returns normally; a data
                    // set without a T_OUTSALE_UNIT table fails on the loop and surfaces as
                    // LogonException.
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as LogonException with the original as the inner
                // exception, so callers catch that type whatever the cause.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新数据库中的实体对象
        /// </summary>
        /// <param name="entityData">数据集,包含要更新的数据,表名用T_OUTSALE_UNIT</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Reused across rows; each case below sets both SqlString and ParamFields before
                // executing, so no row runs with the previous row's statement.
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges works on a copy, so the RejectChanges call below does not touch the
                // caller's data set, and the caller still has to accept its own changes
                // afterwards.
                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when nothing in the data set has been added, changed or
                // deleted, so there is nothing to send.
                if (changes == null)
                {
                    return;
                }
                // Unchanged rows are left out of the copy, so a table of three rows where one was
                // edited and one deleted yields two statements, one UPDATE and one DELETE.
                foreach (DataRow row in changes.Tables["T_OUTSALE_UNIT"].Rows)
                {
                    // A row in any state other than the three handled below falls through the
                    // switch and is skipped without a statement.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // Same statement and parameter list as insertEntity, so an added row
                            // here also needs its OUTSALEUNITID filled in.
                            sqlStruct.SqlString = "INSERT INTO T_OUTSALE_UNIT (OUTSALEUNITID,CODENO,SPEELNO,CUSTOMNO,STROKENO,UNITNAME,PERMITNO,PERMITTIMELIMIT,BUSNESSPERMIT,PATENTTIMELIMIT,TAXNO,UNITADD,UNITPHONE,POSTNO,BANK,ACCOUNTS,LINKMAN,LINKPHONE,ARCHIVESTIME) values (@OUTSALEUNITID,@CODENO,@SPEELNO,@CUSTOMNO,@STROKENO,@UNITNAME,@PERMITNO,@PERMITTIMELIMIT,@BUSNESSPERMIT,@PATENTTIMELIMIT,@TAXNO,@UNITADD,@UNITPHONE,@POSTNO,@BANK,@ACCOUNTS,@LINKMAN,@LINKPHONE,@ARCHIVESTIME)";
                            sqlStruct.ParamFields = new ParamField[]{
												 new ParamField("@OUTSALEUNITID","OUTSALEUNITID"),
												 new ParamField("@CODENO","CODENO"),
												 new ParamField("@SPEELNO","SPEELNO"),
												 new ParamField("@CUSTOMNO","CUSTOMNO"),
												 new ParamField("@STROKENO","STROKENO"),
												 new ParamField("@UNITNAME","UNITNAME"),
												 new ParamField("@PERMITNO","PERMITNO"),
												 new ParamField("@PERMITTIMELIMIT","PERMITTIMELIMIT"),
												 new ParamField("@BUSNESSPERMIT","BUSNESSPERMIT"),
												 new ParamField("@PATENTTIMELIMIT","PATENTTIMELIMIT"),
												 new ParamField("@TAXNO","TAXNO"),
												 new ParamField("@UNITADD","UNITADD"),
												 new ParamField("@UNITPHONE","UNITPHONE"),
												 new ParamField("@POSTNO","POSTNO"),
												 new ParamField("@BANK","BANK"),
												 new ParamField("@ACCOUNTS","ACCOUNTS"),
												 new ParamField("@LINKMAN","LINKMAN"),
												 new ParamField("@LINKPHONE","LINKPHONE"),
												 new ParamField("@ARCHIVESTIME","ARCHIVESTIME")
											};
                            data.ExecuteNonQuery(row, sqlStruct);
                            break;
                        case DataRowState.Deleted:
                            // Rows are matched only by OUTSALEUNITID, so the other columns play no
                            // part in which database row is removed.
                            sqlStruct.SqlString = "DELETE FROM T_OUTSALE_UNIT WHERE OUTSALEUNITID=@OUTSALEUNITID";
                            sqlStruct.ParamFields = new ParamField[]{
												 new ParamField("@OUTSALEUNITID", "OUTSALEUNITID")
											};
                            // A deleted row's current values cannot be read, so the change is
                            // rolled back on the copy to bring back the original OUTSALEUNITID
                            // that the DELETE binds.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, sqlStruct);
                            break;
                        case DataRowState.Modified:
                            // Every non-key column is set from the row, not only the ones that
                            // changed, and the target row is found by OUTSALEUNITID.
                            sqlStruct.SqlString = @"UPDATE T_OUTSALE_UNIT SET CODENO=@CODENO,SPEELNO=@SPEELNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,UNITNAME=@UNITNAME,PERMITNO=@PERMITNO,
									            PERMITTIMELIMIT=@PERMITTIMELIMIT,BUSNESSPERMIT=@BUSNESSPERMIT,PATENTTIMELIMIT=@PATENTTIMELIMIT,TAXNO=@TAXNO,
									            UNITADD=@UNITADD,UNITPHONE=@UNITPHONE,POSTNO=@POSTNO,BANK=@BANK,ACCOUNTS=@ACCOUNTS,LINKMAN=@LINKMAN,LINKPHONE=@LINKPHONE,
									            ARCHIVESTIME=@ARCHIVESTIME WHERE OUTSALEUNITID=@OUTSALEUNITID";
                            // The key is listed last, matching where @OUTSALEUNITID appears in the
                            // statement; keep this list in placeholder order when adding columns.
                            sqlStruct.ParamFields = new ParamField[]{
												 new ParamField("@CODENO","CODENO"),
												 new ParamField("@SPEELNO","SPEELNO"),
												 new ParamField("@CUSTOMNO","CUSTOMNO"),
												 new ParamField("@STROKENO","STROKENO"),
												 new ParamField("@UNITNAME","UNITNAME"),
												 new ParamField("@PERMITNO","PERMITNO"),
												 new ParamField("@PERMITTIMELIMIT","PERMITTIMELIMIT"),
												 new ParamField("@BUSNESSPERMIT","BUSNESSPERMIT"),
												 new ParamField("@PATENTTIMELIMIT","PATENTTIMELIMIT"),
												 new ParamField("@TAXNO","TAXNO"),
												 new ParamField("@UNITADD","UNITADD"),
												 new ParamField("@UNITPHONE","UNITPHONE"),
												 new ParamField("@POSTNO","POSTNO"),
												 new ParamField("@BANK","BANK"),
												 new ParamField("@ACCOUNTS","ACCOUNTS"),
												 new ParamField("@LINKMAN","LINKMAN"),
												 new ParamField("@LINKPHONE","LINKPHONE"),
												 new ParamField("@ARCHIVESTIME","ARCHIVESTIME"),
												 new ParamField("@OUTSALEUNITID","OUTSALEUNITID")
											 };
                            // Nothing here checks how many database rows the statement touched, so
                            // a key with no matching row produces no error from this method.
                            data.ExecuteNonQuery(row, sqlStruct);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Statements already run for earlier rows are not undone here, just as in
                // insertEntity.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从数据库中删除实体对象
        /// </summary>
        /// <param name="entityData">数据集,包含要删除的数据,表名用T_OUTSALE_UNIT</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Every row in the table is treated as a key to delete, whatever its RowState,
                // with no RejectChanges step like the Deleted case in updateEntity.
                sqlStruct.SqlString = "DELETE FROM T_OUTSALE_UNIT WHERE OUTSALEUNITID=@OUTSALEUNITID";
                sqlStruct.ParamFields = new ParamField[]{
				   new ParamField("@OUTSALEUNITID", "OUTSALEUNITID")
				};
                foreach (DataRow row in entityData.Tables["T_OUTSALE_UNIT"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取一条数据并返回T_OUTSALE_UNIT表
        /// </summary>
        /// <param name="strKeyValue">主键列的值</param>
        /// <returns>返回包含数据的结果集,返回的结果集表名用T_OUTSALE_UNIT</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection collect;
                // The typed data set receives the result under the table name T_OUTSALE_UNIT given
                // in the ExecuteDataset call.
                OutSaleUnitData outSaleUnitData = new OutSaleUnitData();
                // Selects the same nineteen columns that insertEntity writes, under their own
                // names.
                strSql = @"SELECT T_OUTSALE_UNIT.OUTSALEUNITID,T_OUTSALE_UNIT.CODENO,T_OUTSALE_UNIT.SPEELNO,T_OUTSALE_UNIT.CUSTOMNO,T_OUTSALE_UNIT.STROKENO,T_OUTSALE_UNIT.UNITNAME,T_OUTSALE_UNIT.PERMITNO,T_OUTSALE_UNIT.PERMITTIMELIMIT,T_OUTSALE_UNIT.BUSNESSPERMIT,T_OUTSALE_UNIT.PATENTTIMELIMIT,T_OUTSALE_UNIT.TAXNO,T_OUTSALE_UNIT.UNITADD,T_OUTSALE_UNIT.UNITPHONE,T_OUTSALE_UNIT.POSTNO,T_OUTSALE_UNIT.BANK,T_OUTSALE_UNIT.ACCOUNTS,T_OUTSALE_UNIT.LINKMAN,T_OUTSALE_UNIT.LINKPHONE,T_OUTSALE_UNIT.ARCHIVESTIME from T_OUTSALE_UNIT WHERE OUTSALEUNITID=@OUTSALEUNITID";
                collect = new QueryParameterCollection(1);
                // The key is bound as the single parameter exactly as passed, with whatever type
                // the caller supplies.
                collect.Add("@OUTSALEUNITID", strKeyValue);
                data.ExecuteDataset(strSql, collect, outSaleUnitData, "T_OUTSALE_UNIT");
                // Returned without checking whether a row matched, so callers look at the table's
                // row count to tell a missing key.
                return outSaleUnitData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取一条数据并返回T_OUTSALE_UNIT表
        /// </summary>
        /// <param name="KeyValue">主键列的值</param>
        /// <returns>返回包含数据的结果集,返回的结果集表名用T_OUTSALE_UNIT</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection collect;
                OutSaleUnitData outSaleUnitData = new OutSaleUnitData();
                strSql = @"SELECT T_OUTSALE_UNIT.OUTSALEUNITID,T_OUTSALE_UNIT.CODENO,T_OUTSALE_UNIT.SPEELNO,T_OUTSALE_UNIT.CUSTOMNO,T_OUTSALE_UNIT.STROKENO,T_OUTSALE_UNIT.UNITNAME,T_OUTSALE_UNIT.PERMITNO,T_OUTSALE_UNIT.PERMITTIMELIMIT,T_OUTSALE_UNIT.BUSNESSPERMIT,T_OUTSALE_UNIT.PATENTTIMELIMIT,T_OUTSALE_UNIT.TAXNO,T_OUTSALE_UNIT.UNITADD,T_OUTSALE_UNIT.UNITPHONE,T_OUTSALE_UNIT.POSTNO,T_OUTSALE_UNIT.BANK,T_OUTSALE_UNIT.ACCOUNTS,T_OUTSALE_UNIT.LINKMAN,T_OUTSALE_UNIT.LINKPHONE,T_OUTSALE_UNIT.ARCHIVESTIME from T_OUTSALE_UNIT WHERE OUTSALEUNITID=@OUTSALEUNITID";
                collect = new QueryParameterCollection(1);
                // Only the first element is used: an empty list makes the index throw
                // ArgumentOutOfRangeException, which leaves as LogonException, and extra elements
                // are ignored.
                collect.Add("@OUTSALEUNITID", KeyValue[0]);
                data.ExecuteDataset(strSql, collect, outSaleUnitData, "T_OUTSALE_UNIT");
                return outSaleUnitData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists every unit with columns renamed to OFFICE, OFFICEID and SPELLNO and a constant
        /// OFFICETYPE column, so callers read these rows under those names; OUTSALEUNITID is
        /// returned both as itself and as OFFICEID.
        /// </summary>
        public DataSet FindAllInfo()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // SPEELNO and UNITNAME appear only under their aliases, while OUTSALEUNITID
                // appears twice, so with OFFICETYPE each row has 21 columns and every row carries
                // the same '外售' value.
                sql = @"SELECT OUTSALEUNITID,CODENO,SPEELNO AS SPELLNO,CUSTOMNO,STROKENO,UNITNAME AS OFFICE,PERMITNO,
PERMITTIMELIMIT,BUSNESSPERMIT,PATENTTIMELIMIT,TAXNO,UNITADD,UNITPHONE,
POSTNO,BANK,ACCOUNTS,LINKMAN,LINKPHONE,ARCHIVESTIME,OUTSALEUNITID AS OFFICEID,
'外售' AS OFFICETYPE
FROM T_OUTSALE_UNIT";
                // No table name is passed, so the table name in ds is whatever the data layer
                // gives it.
                data.ExecuteDataset(sql, ds);
                return ds;
            } catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns an untyped DataSet, so the table name is whatever the data layer assigns rather
        /// than T_OUTSALE_UNIT.
        /// </summary>
        public DataSet FindOutSaleUnit(string outSaleUnitId)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection collect = new QueryParameterCollection(1);
                // SELECT * returns whatever columns the table holds under their stored names such
                // as SPEELNO and UNITNAME, unlike the renamed columns of FindAllInfo.
                sql = "SELECT * FROM T_OUTSALE_UNIT WHERE OUTSALEUNITID = @OUTSALEUNITID";
                // The id is bound as a string, whereas FindByPrimaryKey accepts any object.
                collect.Add("@OUTSALEUNITID", outSaleUnitId);
                data.ExecuteDataset(sql, collect, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only units with STROKENO '04' are returned; these two methods treat that code as the
        /// material supplier units.
        /// </summary>
        public DataSet FindMaterialOutSaleUnit()
        {
            try
            {
                string sql = string.Empty;
                OutSaleUnitData ds = new OutSaleUnitData();
                QueryParameterCollection collect = new QueryParameterCollection();
                // The '04' code is written into the SQL text, so the statement takes no
                // parameters.
                sql = "SELECT * FROM T_OUTSALE_UNIT WHERE STROKENO = '04'";
                // The rows go into the same typed data set class and table name as
                // FindByPrimaryKey, but every matching unit is returned instead of one.
                data.ExecuteDataset(sql, ds, "T_OUTSALE_UNIT");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Same filter as above, with only the columns a selection list needs, renamed to OFFICEID,
        /// OFFICE and SPELLNO.
        /// </summary>
        public DataSet FindMaterialUnit()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection collect = new QueryParameterCollection();
                // CODENO, CUSTOMNO and STROKENO keep their own names alongside the three renamed
                // columns.
                sql = "SELECT OUTSALEUNITID AS OFFICEID,UNITNAME AS OFFICE,SPEELNO AS SPELLNO,CODENO,CUSTOMNO,STROKENO FROM T_OUTSALE_UNIT WHERE STROKENO = '04'";
                // Unlike FindAllInfo, the result table is named T_OUTSALE_UNIT even though the
                // data set is untyped.
                data.ExecuteDataset(sql, ds, "T_OUTSALE_UNIT");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
