/*
 * Reads and writes rows of PRS_DESINFECTIONSTATE through an injected IDataAccess, as an
 * IEntityDAO. The find methods fill a new DataSet table named PRS_DESINFECTIONSTATE. The insert,
 * update and delete methods take a DataSet holding a table of that same name and run one
 * parameterized statement for each of its rows. Every method rethrows whatever the data layer
 * raises.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;



namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// PrsDesinfectionState
    ///</summary>
    /// 
    public class PrsDesinfectionStateDAO : IEntityDAO
    {
        /// <summary>
        /// Data-access object that every method sends its SQL through; it is set only by the
        /// constructor, so the instance cannot run any query until one is supplied.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Construcor with parameters.
        /// </summary>
        /// <param name="data">IDataAccess interface.</param>
        public PrsDesinfectionStateDAO(IDataAccess data)
        {
            //Do not delete or modify the following code.
            //BEGIN
            this.data = data;
            //END
        }

        public DataSet FindAllPrsDesinfectionState()
        {
            try
            {

                string strSql;

                DataSet ds = new DataSet();

                // Rows are sorted by STATE only, so rows that share a STATE value come back in no
                // defined order among themselves.
                strSql = "SELECT * FROM PRS_DESINFECTIONSTATE ORDER BY STATE";

                data.ExecuteDataset(strSql, ds, "PRS_DESINFECTIONSTATE");
                return ds;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// find PrsDesinfectionState by the specified primary key.
        /// </summary>
        /// <param name="strKeyValue">primary key</param>
        /// <returns>data source</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "";

                // Only these six columns are read, and nothing in this method treats a key with no
                // match as an error; the caller gets whatever table ExecuteDataset fills.
                strSql = "SELECT STATEID,STATE,CODENO,SPELLNO,STROKENO,CUSTOMNO FROM PRS_DESINFECTIONSTATE WHERE STATEID=@STATEID";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                DataSet ds = new DataSet();
                parm.Add("@STATEID", strKeyValue);

                data.ExecuteDataset(strSql, parm, ds, "PRS_DESINFECTIONSTATE");
                return ds;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// find PrsDesinfectionState by the specified primary key array.
        /// </summary>
        /// <param name="strKeyValue">primary key array</param>
        /// <returns>data source</returns>
        public DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            try
            {
                string strSql = "";

                strSql = "SELECT STATEID,STATE,CODENO,SPELLNO,STROKENO,CUSTOMNO FROM PRS_DESINFECTIONSTATE WHERE STATEID=@STATEID";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                DataSet ds = new DataSet();
                // Only the first element of the list is used as STATEID and any further elements
                // are ignored; an empty list makes the ArrayList indexer throw
                // ArgumentOutOfRangeException, which is rethrown.
                parm.Add("@STATEID", strKeyValue[0]);

                data.ExecuteDataset(strSql, parm, ds, "PRS_DESINFECTIONSTATE");
                return ds;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// delete PrsDesinfectionState.
        /// </summary>
        /// <param name="entityData">PrsDesinfectionState data</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // Every row in the PRS_DESINFECTIONSTATE table is deleted by its STATEID whatever
                // its RowState, and the affected count is not checked, so a row that matches
                // nothing passes silently.
                ss.SqlString = "DELETE FROM PRS_DESINFECTIONSTATE where STATEID=@STATEID";
                // Each ParamField pairs a statement parameter with the row column its value is
                // read from when ExecuteNonQuery(row, ss) runs.
                ss.ParamFields = new ParamField[]{
                        new ParamField("@STATEID","STATEID")
                };
                // A DataSet without a table of this name makes the Tables lookup return null, and
                // the loop then throws.
                foreach (DataRow row in entityData.Tables["PRS_DESINFECTIONSTATE"].Rows)
                {
                    this.data.ExecuteNonQuery(row, ss);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// delete PrsDesinfectionState by the specified primary key.
        /// </summary>
        /// <param name="strKeyValue">primary key</param>
        /// <returns> void</returns>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Deletes straight by key without reading the row first; a key that matches no row
                // is not reported.
                string strSql = "DELETE FROM PRS_DESINFECTIONSTATE WHERE STATEID=@STATEID";
                QueryParameterCollection parm = new QueryParameterCollection(1);

                parm.Add("@STATEID", strKeyValue);
                data.ExecuteNonQuery(strSql, parm);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// new PrsDesinfectionState.
        /// </summary>
        /// <param name="entityData">PrsDesinfectionState data</param>
        /// <returns> void</returns>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "INSERT INTO PRS_DESINFECTIONSTATE" +
                    "(" +
                    "STATEID," +
                    "STATE," +
                    "CODENO," +
                    "SPELLNO," +
                    "STROKENO," +
                    "CUSTOMNO" +
                    ") VALUES (" +
                    "@STATEID," +
                    "@STATE," +
                    "@CODENO," +
                    "@SPELLNO," +
                    "@STROKENO," +
                    "@CUSTOMNO" +
                    ")";
                ss.ParamFields = new ParamField[]{
                        new ParamField("@STATEID","STATEID"),
                        new ParamField("@STATE","STATE"),
                        new ParamField("@CODENO","CODENO"),
                        new ParamField("@SPELLNO","SPELLNO"),
                        new ParamField("@STROKENO","STROKENO"),
                        new ParamField("@CUSTOMNO","CUSTOMNO")
                };
                // Rows are sent one statement at a time in table order, so if one insert fails,
                // rows before it have already been sent by this method.
                foreach (DataRow row in entityData.Tables["PRS_DESINFECTIONSTATE"].Rows)
                {
                    this.data.ExecuteNonQuery(row, ss);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Rewrites the five non-key columns of every row in the table, matched on STATEID; rows
        /// are sent regardless of RowState, so unchanged rows are written back with their own
        /// values and the affected count is ignored.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE PRS_DESINFECTIONSTATE SET " +
                    "STATE=@STATE," +
                    "CODENO=@CODENO," +
                    "SPELLNO=@SPELLNO," +
                    "STROKENO=@STROKENO," +
                    "CUSTOMNO=@CUSTOMNO" +
                    " WHERE STATEID=@STATEID";
                ss.ParamFields = new ParamField[]{
                        new ParamField("@STATE","STATE"),
                        new ParamField("@CODENO","CODENO"),
                        new ParamField("@SPELLNO","SPELLNO"),
                        new ParamField("@STROKENO","STROKENO"),
                        new ParamField("@CUSTOMNO","CUSTOMNO"),
                        new ParamField("@STATEID","STATEID")
                };
                foreach (DataRow row in entityData.Tables["PRS_DESINFECTIONSTATE"].Rows)
                {
                    this.data.ExecuteNonQuery(row, ss);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
