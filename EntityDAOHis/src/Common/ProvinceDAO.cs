/*
 * Reads and writes rows of the T_PROVINCE table by turning DataSet rows into parameterized SQL,
 * run through the IDataAccess object given to the constructor. The write methods read the DataSet
 * table named T_PROVINCE and choose a statement from each row's RowState. updateEntity handles
 * inserts, deletes and updates in one pass. The find methods fill a new ProvinceData under that
 * same table name and return it. Every method rethrows any failure, including a statement that
 * touches zero rows, as a LogonException that keeps the message and the inner exception.
 */
using Sylatro.Data;
using Sylatro.Framework;
using System;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    ///<summary>
    ///业务数据访问Province实体，为实体数据模块提供存取服务
    ///</summary>
    public class ProvinceDAO : IEntityDAO
    {
        /// <summary>
        /// Every method uses this for all database work, and only the one-argument constructor sets
        /// it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any later call fails with a null reference that the method rethrows
        /// as LogonException. Real use needs the one-argument constructor.
        /// </summary>
        public ProvinceDAO()
        {
        }

        public ProvinceDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One statement object and one parameter list are built before the loop and reused
                // for every added row.
                SqlStruct SqlStr = new SqlStruct();
                SqlStr.SqlString = "INSERT INTO T_PROVINCE (PROVINCEID,CODENO,SPEELNO,CUSTOMNO,STROKENO,PROVINCE) values (:PROVINCEID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:PROVINCE)";
                // Each ParamField pairs a placeholder with the column name of the same spelling,
                // one per inserted column.
                ParamField[] param = new ParamField[6];
                param[0] = new ParamField(":PROVINCEID", "PROVINCEID");
                param[1] = new ParamField(":CODENO", "CODENO");
                param[2] = new ParamField(":SPEELNO", "SPEELNO");
                param[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                param[4] = new ParamField(":STROKENO", "STROKENO");
                param[5] = new ParamField(":PROVINCE", "PROVINCE");
                SqlStr.ParamFields = param;
                int res;
                // The table must exist under the name T_PROVINCE; a missing table gives a null
                // reference, which is rewrapped below. Rows in any state but Added are skipped,
                // and no row state is changed here, so a second call would insert the same rows
                // again.
                foreach (DataRow dataRow in entityData.Tables["T_PROVINCE"].Rows)
                {
                    if (dataRow.RowState == DataRowState.Added)
                    {
                        res = this.data.ExecuteNonQuery(dataRow, SqlStr);
                        // Zero rows affected counts as failure and stops the loop, and rows
                        // inserted before it are not undone by this method. Example: with three
                        // added rows, a zero on the second leaves the first written and the third
                        // untried.
                        if (res == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // This also catches the LogonException thrown just above and wraps it again with
                // the same message.
                throw new LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One statement object is reused across rows. Each case below sets both the SQL
                // text and its parameters before running, so nothing from the previous row's case
                // carries over.
                SqlStruct SqlStr = new SqlStruct();
                foreach (DataRow dataRow in entityData.Tables["T_PROVINCE"].Rows)
                {
                    // Rows that are Unchanged or Detached match no case and are passed over.
                    switch (dataRow.RowState)
                    {
                        case DataRowState.Added:
                            SqlStr.SqlString = "INSERT INTO T_PROVINCE (PROVINCEID,CODENO,SPEELNO,CUSTOMNO,STROKENO,PROVINCE) values (:PROVINCEID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:PROVINCE)";
                            ParamField[] param = new ParamField[6];
                            param[0] = new ParamField(":PROVINCEID", "PROVINCEID");
                            param[1] = new ParamField(":CODENO", "CODENO");
                            param[2] = new ParamField(":SPEELNO", "SPEELNO");
                            param[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            param[4] = new ParamField(":STROKENO", "STROKENO");
                            param[5] = new ParamField(":PROVINCE", "PROVINCE");
                            SqlStr.ParamFields = param;
                            int addCount = this.data.ExecuteNonQuery(dataRow,SqlStr);
                            if (addCount == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            SqlStr.SqlString = "DELETE FROM T_PROVINCE WHERE PROVINCEID=:PROVINCEID";
                            ParamField[] param1 = new ParamField[1];
                            param1[0] = new ParamField(":PROVINCEID", "PROVINCEID");
                            SqlStr.ParamFields = param1;
                            // ADO.NET does not let a Deleted row's current values be read, so the
                            // row is first restored to its original values to let PROVINCEID be
                            // bound. The row returns to Unchanged and stays in the table.
                            dataRow.RejectChanges();
                            int deleteCount = this.data.ExecuteNonQuery(dataRow, SqlStr);
                            if (deleteCount == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            SqlStr.SqlString = "UPDATE T_PROVINCE SET CODENO=:CODENO,SPEELNO=:SPEELNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,PROVINCE=:PROVINCE WHERE PROVINCEID=:PROVINCEID";
                            ParamField[] param2 = new ParamField[6];
                            param2[0] = new ParamField(":CODENO", "CODENO");
                            param2[1] = new ParamField(":SPEELNO", "SPEELNO");
                            param2[2] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            param2[3] = new ParamField(":STROKENO", "STROKENO");
                            param2[4] = new ParamField(":PROVINCE", "PROVINCE");
                            // PROVINCEID comes last, after the SET columns, where the WHERE clause
                            // places it. It is the key and this statement never changes it.
                            param2[5] = new ParamField(":PROVINCEID", "PROVINCEID");
                            SqlStr.ParamFields = param2;
                            int modifyCount = this.data.ExecuteNonQuery(dataRow, SqlStr);
                            if (modifyCount == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
                // This runs only after every row has succeeded and marks the added and modified
                // rows Unchanged; rows restored above stay in the table as Unchanged. A failure
                // earlier skips this step and leaves every state as it was.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                SqlStr.SqlString = "DELETE FROM T_PROVINCE WHERE PROVINCEID=:PROVINCEID";
                ParamField[] param = new ParamField[1];
                param[0] = new ParamField(":PROVINCEID", "PROVINCEID");
                SqlStr.ParamFields = param;
                int res;
                // Every row of the table is deleted by its PROVINCEID, whatever its RowState, and
                // a row that matches nothing in the database stops the loop with an exception.
                foreach (DataRow dataRow in entityData.Tables["T_PROVINCE"].Rows)
                {
                    res = this.data.ExecuteNonQuery(dataRow, SqlStr);
                    if (res == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                string strSql = "";
                strSql = "SELECT T_PROVINCE.PROVINCEID,T_PROVINCE.CODENO,T_PROVINCE.SPEELNO,T_PROVINCE.CUSTOMNO,T_PROVINCE.STROKENO,T_PROVINCE.PROVINCE from T_PROVINCE WHERE PROVINCEID=:PROVINCEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":PROVINCEID", strKeyValue);
                // A new ProvinceData is filled and returned, so the result is never null.
                ProvinceData ds = new ProvinceData();
                data.ExecuteDataset(strSql, parameters, ds, "T_PROVINCE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                string strSql = "";
                strSql = "SELECT T_PROVINCE.PROVINCEID,T_PROVINCE.CODENO,T_PROVINCE.SPEELNO,T_PROVINCE.CUSTOMNO,T_PROVINCE.STROKENO,T_PROVINCE.PROVINCE from T_PROVINCE WHERE PROVINCEID=:PROVINCEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Only the first element is used as the key and any others are ignored. An empty
                // list throws ArgumentOutOfRangeException and a null list gives a null reference;
                // both are rewrapped as LogonException.
                parameters.Add(":PROVINCEID", KeyValue[0]);
                ProvinceData ds = new ProvinceData();
                data.ExecuteDataset(strSql, parameters, ds, "T_PROVINCE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByCustom(object strValue)
        {
            try
            {
                string strSql;
                ProvinceData ds = new ProvinceData();
                SqlStruct SqlStr = new SqlStruct();
                // The one placeholder is reused across five columns, so a single parameter is
                // added. A row is returned when any one of the five columns matches.
                strSql = "SELECT * FROM T_PROVINCE WHERE CODENO LIKE :STRVALUE OR SPEELNO LIKE ";
                strSql += ":STRVALUE OR CUSTOMNO LIKE :STRVALUE OR ";
                strSql += " STROKENO LIKE :STRVALUE OR PROVINCE LIKE :STRVALUE";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Appending % makes this a prefix match: "10" becomes "10%" and matches "10" or
                // "105" in any of the columns. A null value becomes just "%", which matches every
                // non-null value. Any % or _ already in the value also acts as a wildcard.
                parameters.Add(":STRVALUE",strValue+"%");
                data.ExecuteDataset(strSql, parameters, ds, "T_PROVINCE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                // Rows come back ordered by PROVINCEID, and this ExecuteDataset overload takes no
                // parameters.
                string strSql = "SELECT * FROM T_PROVINCE ORDER BY PROVINCEID";
                ProvinceData productData = new ProvinceData();
                data.ExecuteDataset(strSql, productData, "T_PROVINCE");
                return productData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
