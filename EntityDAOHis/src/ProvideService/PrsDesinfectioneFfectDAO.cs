/*
 * Reads and writes rows of the PRS_DESINFECTIONEFFECT table through the IDataAccess given to the
 * constructor. The lookups fill a new DataSet under the table name PRS_DESINFECTIONEFFECT. The
 * insert, update and delete methods expect a DataSet with a table of that same name and run one
 * parameterized statement for each of its rows. Every method catches any exception and throws it
 * again, so the caller receives an exception of the original type.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His.ProvideService
{
	/// <summary>
	/// 消毒效果维护
	/// </summary>
	public class PrsDesinfectioneFfectDAO : IEntityDAO
	{
		/// <summary>
		/// Data access object set once by the constructor and used by every query; nothing else in
		/// the class assigns it.
		/// </summary>
		private IDataAccess data;
		public PrsDesinfectioneFfectDAO(IDataAccess data)
		{
			this.data = data;
		}


		/// <summary>
		/// Returns the whole table sorted by EFFECT. The DataSet is created here, so the result is
		/// never null, even when the table holds no rows.
		/// </summary>
		public System.Data.DataSet FindAllPrsDesinfectioneFfect()
		{
			try
			{
				string strSql;
				DataSet returnSet = new DataSet();
				strSql = "SELECT * FROM PRS_DESINFECTIONEFFECT ORDER BY EFFECT";
				data.ExecuteDataset(strSql,returnSet,"PRS_DESINFECTIONEFFECT"); 
				return returnSet;
			}
				catch(System.Exception ex)
			{
				throw ex;
			}
		}
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parms;
                DataSet returnSet = new System.Data.DataSet();
                strSql = "SELECT EFFECTID,EFFECT,CODENO,SPELLNO,STROKENO,CUSTOMNO FROM PRS_DESINFECTIONEFFECT WHERE EFFECTID=@EFFECTID";
                parms = new QueryParameterCollection(1);
                parms.Add("@EFFECTID", strKeyValue);
                data.ExecuteDataset(strSql, parms,returnSet, "PRS_DESINFECTIONEFFECT");
                return returnSet;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same lookup as the object overload, but takes the key from the first list
        /// element. An empty list makes strKeyValue[0] throw ArgumentOutOfRangeException, which is
        /// then rethrown.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList strKeyValue)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parms;
                DataSet returnSet = new System.Data.DataSet();
                strSql = "SELECT EFFECTID,EFFECT,CODENO,SPELLNO,STROKENO,CUSTOMNO FROM PRS_DESINFECTIONEFFECT WHERE EFFECTID=@EFFECTID";
                parms = new QueryParameterCollection(1);
                parms.Add("@EFFECTID", strKeyValue[0]);
                data.ExecuteDataset(strSql, parms,returnSet, "PRS_DESINFECTIONEFFECT");
                return returnSet;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
		public void deleteEntity(System.Data.DataSet entityData)
		{
			 try
            {
				SqlStruct objDeleteCommand = new SqlStruct();
				objDeleteCommand.SqlString = "DELETE FROM PRS_DESINFECTIONEFFECT where EFFECTID=@EFFECTID";
				ParamField[] tmpParamFields = new ParamField[1];
				tmpParamFields[0] = new ParamField("@EFFECTID", "EFFECTID");
				objDeleteCommand.ParamFields = tmpParamFields;
				foreach (DataRow dataRow in entityData.Tables["PRS_DESINFECTIONEFFECT"].Rows)
				{
					this.data.ExecuteNonQuery(dataRow, objDeleteCommand);
				}
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
		}

        /// <summary>
        /// Deletes by a single key value without needing a DataSet. Unlike deleteEntity, it runs
        /// exactly one statement.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "DELETE FROM PRS_DESINFECTIONEFFECT WHERE EFFECTID=@EFFECTID";
				QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@EFFECTID", strKeyValue);
               this.data.ExecuteNonQuery(strSql, parms);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
         }

        /// <summary>
        /// Inserts each row of the set's PRS_DESINFECTIONEFFECT table. The six ParamFields pair
        /// every placeholder in the INSERT with the row column of the same name, including the key
        /// EFFECTID.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
		{
			 try
            {	
				SqlStruct objInsertCommand = new SqlStruct();
				objInsertCommand.SqlString = "INSERT INTO PRS_DESINFECTIONEFFECT(EFFECTID,EFFECT,CODENO,SPELLNO,STROKENO,CUSTOMNO) VALUES (@EFFECTID,@EFFECT,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO)";
				ParamField[] tmpParamFields = new ParamField[6];
				tmpParamFields[0] = new ParamField("@EFFECTID", "EFFECTID");
				tmpParamFields[1] = new ParamField("@EFFECT", "EFFECT");
				tmpParamFields[2] = new ParamField("@CODENO", "CODENO");
				tmpParamFields[3] = new ParamField("@SPELLNO", "SPELLNO");
				tmpParamFields[4] = new ParamField("@STROKENO", "STROKENO");
				tmpParamFields[5] = new ParamField("@CUSTOMNO", "CUSTOMNO");
				objInsertCommand.ParamFields = tmpParamFields;
				foreach(DataRow dataRow in entityData.Tables["PRS_DESINFECTIONEFFECT"].Rows)
				{
					this.data.ExecuteNonQuery(dataRow,objInsertCommand);
				}
				 
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
		}
        /// <summary>
        /// Updates each row matched by EFFECTID, rewriting the other five columns from that row.
        /// EFFECTID appears only in the WHERE clause, so this method cannot change a row's key.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
		{
			 try
            {	
				SqlStruct objUpdateCommand = new SqlStruct();
				objUpdateCommand.SqlString = "UPDATE PRS_DESINFECTIONEFFECT SET EFFECT=@EFFECT,CODENO=@CODENO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO WHERE EFFECTID=@EFFECTID";
				ParamField[] tmpParamFields = new ParamField[6];
				tmpParamFields[0] = new ParamField("@EFFECT", "EFFECT");
				tmpParamFields[1] = new ParamField("@CODENO", "CODENO");
				tmpParamFields[2] = new ParamField("@SPELLNO", "SPELLNO");
				tmpParamFields[3] = new ParamField("@STROKENO", "STROKENO");
				tmpParamFields[4] = new ParamField("@CUSTOMNO", "CUSTOMNO");
				tmpParamFields[5] = new ParamField("@EFFECTID", "EFFECTID");
				objUpdateCommand.ParamFields = tmpParamFields;
				foreach(DataRow dataRow in entityData.Tables["PRS_DESINFECTIONEFFECT"].Rows)
				{
					this.data.ExecuteNonQuery(dataRow,objUpdateCommand);
				}
             }
            catch (System.Exception ex)
            {
                throw ex;
            }
		}
	}
}
