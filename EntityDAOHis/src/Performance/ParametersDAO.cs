/*
 * Reads and writes rows of the PER_PARAMETERS database table through the IDataAccess passed to the
 * constructor. Insert, update and delete each build one parameterized statement and run it once
 * for every row of the "PER_PARAMETERS" table inside the DataSet passed in, binding parameters
 * from the row's columns. The lookups run a SELECT against the same table and return it filled
 * into a DataSet under the same table name. Each method catches any exception and rethrows it as a
 * LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using Sylatro.Framework ;
using EntityData.His.Performance;
using Sylatro.ExceptionManagement ;
using Sylatro.Data ;

namespace EntityDAO.His.Performance
{
    /// <summary>
    /// 类 名 称:ParametersDAO.cs, ParametersDAO
    /// </summary>
    public class ParametersDAO: IEntityDAO
    {
        /// <summary>
        /// Every method dereferences this field inside its try block, so with the parameterless
        /// constructor each call fails with a LogonException wrapping a NullReferenceException.
        /// </summary>
        private IDataAccess data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ParametersDAO()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>	
        public ParametersDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region IEntityDAO 成员

        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // The SqlStruct pairs the SQL text with ParamField entries, and each ParamField
                // pairs an @ parameter with the same-named column, so the input table needs all
                // twelve columns listed here.
                SqlStruct myStruct = new SqlStruct();
                myStruct.SqlString = @"INSERT INTO PER_PARAMETERS(PARAMID,PARAMNAME,PARAMSTYPE,CONSULTVALUE,LOSSADDVALUE,PARAMVALUE,PARAMLEVEL,SPELLNO,CUSTOMNO,STROKENO,CODENO,COMMENTARY) VALUES(@PARAMID,@PARAMNAME,@PARAMSTYPE,@CONSULTVALUE,@LOSSADDVALUE,@PARAMVALUE,@PARAMLEVEL,@SPELLNO,@CUSTOMNO,@STROKENO,@CODENO,@COMMENTARY);";
                myStruct.ParamFields = new ParamField[] {	
					new ParamField("@PARAMID","PARAMID"),
					new ParamField("@PARAMNAME","PARAMNAME"),
					new ParamField("@PARAMSTYPE","PARAMSTYPE"),
					new ParamField("@CONSULTVALUE","CONSULTVALUE"),
					new ParamField("@LOSSADDVALUE","LOSSADDVALUE"),
					new ParamField("@PARAMVALUE","PARAMVALUE"),
					new ParamField("@PARAMLEVEL","PARAMLEVEL"),
					new ParamField("@SPELLNO","SPELLNO"),
					new ParamField("@CUSTOMNO","CUSTOMNO"),
					new ParamField("@STROKENO","STROKENO"),
					new ParamField("@CODENO","CODENO"),
					new ParamField("@COMMENTARY","COMMENTARY")};
                // If the DataSet has no table named PER_PARAMETERS the indexer returns null and
                // the loop throws; an empty table executes nothing and raises no error. Rows run
                // one at a time in table order, and an exception stops the loop at the failing
                // row.
                foreach (DataRow dataRow in entityData.Tables["PER_PARAMETERS"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, myStruct);
                }
            }
            catch (Exception innerException)
            {
                // All failures, including database errors, surface to callers as LogonException,
                // with the message copied from the original exception.
                throw new LogonException(innerException.Message, innerException);
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct myStruct = new SqlStruct();
                // PARAMID appears only in the WHERE clause, so an update can never change a key.
                // The affected-row count is not checked, so a row whose PARAMID matches nothing is
                // passed over silently.
                myStruct.SqlString = @"UPDATE PER_PARAMETERS SET PARAMNAME=@PARAMNAME,PARAMSTYPE=@PARAMSTYPE,CONSULTVALUE=@CONSULTVALUE,LOSSADDVALUE=@LOSSADDVALUE,PARAMVALUE=@PARAMVALUE,PARAMLEVEL=@PARAMLEVEL,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,CODENO=@CODENO,COMMENTARY=@COMMENTARY WHERE PARAMID=@PARAMID ";
                myStruct.ParamFields = new ParamField[] {  
					new ParamField("@PARAMID","PARAMID"),
					new ParamField("@PARAMNAME","PARAMNAME"),
					new ParamField("@PARAMSTYPE","PARAMSTYPE"),
					new ParamField("@CONSULTVALUE","CONSULTVALUE"),
					new ParamField("@LOSSADDVALUE","LOSSADDVALUE"),
					new ParamField("@PARAMVALUE","PARAMVALUE"),
					new ParamField("@PARAMLEVEL","PARAMLEVEL"),
					new ParamField("@SPELLNO","SPELLNO"),
					new ParamField("@CUSTOMNO","CUSTOMNO"),
					new ParamField("@STROKENO","STROKENO"),
					new ParamField("@CODENO","CODENO"),
					new ParamField("@COMMENTARY","COMMENTARY")};
                foreach (DataRow dataRow in entityData.Tables["PER_PARAMETERS"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, myStruct);
                }
            }
            catch (Exception innerException)
            {
                throw new LogonException(innerException.Message, innerException);
            }
        }


        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct myStruct = new SqlStruct();
                // Only the PARAMID column of each row is read; the other columns may hold
                // anything.
                myStruct.SqlString = "DELETE FROM PER_PARAMETERS WHERE PARAMID=@PARAMID";
                myStruct.ParamFields = new ParamField[] { new ParamField("@PARAMID", "PARAMID") };
                foreach (DataRow dataRow in entityData.Tables["PER_PARAMETERS"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, myStruct);
                }
            }
            catch (Exception innerException)
            {
                throw new LogonException(innerException.Message, innerException);
            }

        }
        /// <summary>
        /// The result is a ParametersData instance returned as a DataSet, with matching rows loaded
        /// into its PER_PARAMETERS table.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct myStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection coll;
                ParametersData parametersData = new ParametersData();
                strSql = "SELECT * FROM PER_PARAMETERS WHERE PARAMID=@PARAMID ";
                coll = new QueryParameterCollection(1);
                coll.Add("@PARAMID", strKeyValue);

                data.ExecuteDataset(strSql, coll, parametersData, "PER_PARAMETERS");
                return parametersData;
            }
            catch (Exception innerException)
            {
                throw new LogonException(innerException.Message, innerException);
            }
        }

        /// <summary>
        /// Deletes by a single key string rather than a DataSet.
        /// </summary>
        public void DeleteAppconfigerInfo(string configerid)
        {

            try
            {

                int intRowAffected = 0;


                string strSql = "";

                QueryParameterCollection coll = new QueryParameterCollection();
                strSql = "DELETE FROM PER_PARAMETERS WHERE PARAMID=@PARAMID  ";
                coll.Add("@PARAMID", configerid);

                intRowAffected = data.ExecuteNonQuery(strSql, coll);
                // Zero affected rows means no PER_PARAMETERS row had this PARAMID. The
                // LogonException thrown here is caught by the catch below and wrapped once more,
                // so callers see an outer LogonException with the same message.
                if (intRowAffected == 0)
                {
                    throw new LogonException("删除没有成功！");
                }
            }

            catch (Exception innerException)
            {
                throw new LogonException(innerException.Message, innerException);
            }
        }

        /// <summary>
        /// Only KeyValue[0] is used and any further elements are ignored. An empty list throws
        /// ArgumentOutOfRangeException, which reaches the caller wrapped in LogonException.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct myStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection coll;
                ParametersData parametersData = new ParametersData();
                strSql = "SELECT * FROM PER_PARAMETERS WHERE PARAMID=@PARAMID ";
                coll = new QueryParameterCollection(1);
                coll.Add("@PARAMID", KeyValue[0]);

                data.ExecuteDataset(strSql, coll, parametersData, "PER_PARAMETERS");
                return parametersData;
            }
            catch (Exception innerException)
            {
                throw new LogonException(innerException.Message, innerException);
            }
        }

        /// <summary>
        /// Returns a plain DataSet with every row sorted by PARAMID, filled under the table name
        /// PER_PARAMETERS.
        /// </summary>
        public DataSet FindAll()
        {

            DataSet ds = new DataSet();
            string strSql = "SELECT * FROM PER_PARAMETERS ORDER BY PARAMID";

            try
            {
                data.ExecuteDataset(strSql, ds, "PER_PARAMETERS");
                return ds;
            }
            catch (Exception innerException)
            {
                throw new LogonException(innerException.Message, innerException);
            }

        }
        #endregion

    }//end ParametersDAO
}
