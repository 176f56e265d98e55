/*
 * Maps each ITEMIDHIS to an ITEMIDMED in the I_ITEMRELATIONJB table, and every delete, update and
 * key lookup here finds a row by ITEMIDHIS alone. Insert, update and delete walk the
 * I_ITEMRELATIONJB table of a DataSet and run one statement per row through the shared
 * IDataAccess. The FindAll overloads join the relation to S_SicknessCode or T_CODEX_DETAIL, and
 * GetItemIDMed resolves a single id. ImportNewData seeds relation rows for sickness codes that
 * have none yet, and those rows have no ITEMIDMED until updated. Every failure is rethrown as
 * LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
	public class MIItemRelationJBDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. With the parameterless constructor it stays
		/// null, so each method fails, and the failure is rethrown as LogonException.
		/// </summary>
		private IDataAccess data;
		
		public MIItemRelationJBDAO()
		{
		}

		public MIItemRelationJBDAO(IDataAccess data)
		{
            this.data = data;
		}

		#region IEntityDAO members

        /// <summary>
        /// Inserts every row of the I_ITEMRELATIONJB table whatever its RowState, taking all eight
        /// columns from the row, TRANDT included.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO I_ITEMRELATIONJB (ITEMIDHIS,ITEMIDMED,OPID,IMPORTDT,TRANDT,PRE1,PRE2,PRE3) values (@ITEMIDHIS,@ITEMIDMED,@OPID,@IMPORTDT,@TRANDT,@PRE1,@PRE2,@PRE3)";
                sqlStruct.ParamFields = new ParamField[] {
                 new ParamField("@ITEMIDHIS","ITEMIDHIS"),
                 new ParamField("@ITEMIDMED","ITEMIDMED"),
                 new ParamField("@OPID","OPID"),
                 new ParamField("@IMPORTDT","IMPORTDT"),
                 new ParamField("@TRANDT","TRANDT"),
                 new ParamField("@PRE1","PRE1"),
                 new ParamField("@PRE2","PRE2"),
                 new ParamField("@PRE3","PRE3")
                };

                foreach (System.Data.DataRow row in entityData.Tables["I_ITEMRELATIONJB"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Sends only pending changes. GetChanges returns a copy with the added, deleted and
        /// modified rows, and each RowState selects the statement; rows in other states match no
        /// case and are skipped. The shared SqlStruct gets a new SqlString and ParamFields in every
        /// case before use.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                if (entityData.GetChanges() == null)
                    return;
                SqlStruct sqlStruct = new SqlStruct();
                foreach (System.Data.DataRow row
                     in entityData.GetChanges().Tables["I_ITEMRELATIONJB"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:

                            sqlStruct.SqlString = "INSERT INTO I_ITEMRELATIONJB (ITEMIDHIS,ITEMIDMED,OPID,IMPORTDT,TRANDT,PRE1,PRE2,PRE3) values (@ITEMIDHIS,@ITEMIDMED,@OPID,@IMPORTDT,@TRANDT,@PRE1,@PRE2,@PRE3)";
                            sqlStruct.ParamFields = new ParamField[] {
                     new ParamField("@ITEMIDHIS","ITEMIDHIS"),
                     new ParamField("@ITEMIDMED","ITEMIDMED"),
                     new ParamField("@OPID","OPID"),
                     new ParamField("@IMPORTDT","IMPORTDT"),
                     new ParamField("@TRANDT","TRANDT"),
                     new ParamField("@PRE1","PRE1"),
                     new ParamField("@PRE2","PRE2"),
                     new ParamField("@PRE3","PRE3")
                    };

                            data.ExecuteNonQuery(row, sqlStruct);

                            break;

                        case DataRowState.Deleted:

                            sqlStruct.SqlString = "DELETE FROM I_ITEMRELATIONJB WHERE ITEMIDHIS=@ITEMIDHIS";
                            sqlStruct.ParamFields = new ParamField[]{
								new ParamField("@ITEMIDHIS","ITEMIDHIS")
							};
                            // A Deleted row's current values can't be read. Rejecting the change
                            // on this copy brings back the original ITEMIDHIS for the DELETE's
                            // parameter.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, sqlStruct);

                            break;

                        case DataRowState.Modified:

                            // TRANDT is set to the database's current timestamp rather than taken
                            // from the row, so it has no ParamField. ITEMIDHIS is not updated; it
                            // is only used to find the row.
                            sqlStruct.SqlString = "UPDATE I_ITEMRELATIONJB SET ITEMIDMED=@ITEMIDMED,OPID=@OPID,IMPORTDT=@IMPORTDT,TRANDT=CURRENT TIMESTAMP,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3 WHERE ITEMIDHIS=@ITEMIDHIS";
                            sqlStruct.ParamFields = new ParamField[]{
                                 new ParamField("@ITEMIDMED","ITEMIDMED"),
                                 new ParamField("@OPID","OPID"),
                                 new ParamField("@IMPORTDT","IMPORTDT"),
                                 new ParamField("@PRE1","PRE1"),
                                 new ParamField("@PRE2","PRE2"),
                                 new ParamField("@PRE3","PRE3"),
								new ParamField("@ITEMIDHIS","ITEMIDHIS")
                            };

                            data.ExecuteNonQuery(row, sqlStruct);

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		/// <summary>
		/// Deletes by ITEMIDHIS alone, so each dataset row removes every table row that shares that
		/// id.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM I_ITEMRELATIONJB WHERE ITEMIDHIS=@ITEMIDHIS";
                sqlStruct.ParamFields = new ParamField[]{
					 new ParamField("@ITEMIDHIS","ITEMIDHIS")
				};

                foreach (System.Data.DataRow row in entityData.Tables["I_ITEMRELATIONJB"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Runs the same query as the ArrayList overload, with the whole key being this one
		/// ITEMIDHIS value.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlstring = "";
				QueryParameterCollection parameters;
                MIItemRelationJBData findDS = new MIItemRelationJBData();
                sqlstring = "SELECT I_ITEMRELATIONJB.ITEMIDHIS,I_ITEMRELATIONJB.ITEMIDMED,I_ITEMRELATIONJB.OPID,I_ITEMRELATIONJB.IMPORTDT,I_ITEMRELATIONJB.TRANDT,I_ITEMRELATIONJB.PRE1,I_ITEMRELATIONJB.PRE2,I_ITEMRELATIONJB.PRE3 from I_ITEMRELATIONJB WHERE ITEMIDHIS=@ITEMIDHIS";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@ITEMIDHIS", strKeyValue);
                data.ExecuteDataset(sqlstring, parameters, (System.Data.DataSet)findDS, "I_ITEMRELATIONJB");
				return findDS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Only KeyValue[0] is used, as ITEMIDHIS. An empty list throws
		/// ArgumentOutOfRangeException, which is rethrown as LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlstring = "";
				QueryParameterCollection parameters;
                MIItemRelationJBData findDS = new MIItemRelationJBData();
                sqlstring = "SELECT I_ITEMRELATIONJB.ITEMIDHIS,I_ITEMRELATIONJB.ITEMIDMED,I_ITEMRELATIONJB.OPID,I_ITEMRELATIONJB.IMPORTDT,I_ITEMRELATIONJB.TRANDT,I_ITEMRELATIONJB.PRE1,I_ITEMRELATIONJB.PRE2,I_ITEMRELATIONJB.PRE3 from I_ITEMRELATIONJB WHERE ITEMIDHIS=@ITEMIDHIS";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@ITEMIDHIS", KeyValue[0]);
                data.ExecuteDataset(sqlstring, parameters, (System.Data.DataSet)findDS, "I_ITEMRELATIONJB");
				return findDS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        //查询所有
        public DataSet FindAll()
        {
            try
            {
                string sqlstring;
                MIItemRelationJBData dsfind = new MIItemRelationJBData();

                // An inner join with S_SicknessCode on ITEMIDHIS = SICKNESSID, so relation rows
                // whose id has no sickness code are left out. All columns of both tables land in
                // the dataset's I_ITEMRELATIONJB table, sorted by ITEMIDHIS.
                sqlstring = @"
                        SELECT I_ITEMRELATIONJB.* ,S_SicknessCode.* from I_ITEMRELATIONJB,S_SicknessCode
                        where I_ITEMRELATIONJB.ITEMIDHIS=S_SicknessCode.SICKNESSID 
                        ORDER BY I_ITEMRELATIONJB.ITEMIDHIS";
                data.ExecuteDataset(sqlstring, dsfind, "I_ITEMRELATIONJB");
                return dsfind;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the relations of one CLINICTYPE joined to T_CODEX_DETAIL on LEECHDOMDETAILNO.
        /// Codex columns such as TRADENAME, SPECS and RetailPrice are added beside the relation
        /// columns, sorted by ITEMIDHIS.
        /// </summary>
        public DataSet FindAll(int clinicType)
        {
            try
            {
                string sqlstring;
                QueryParameterCollection parameters;
                MIItemRelationJBData dsfind = new MIItemRelationJBData();

                sqlstring = "SELECT I_ITEMRELATIONJB.ITEMIDHIS,I_ITEMRELATIONJB.ITEMIDMED,I_ITEMRELATIONJB.OPID,I_ITEMRELATIONJB.IMPORTDT,I_ITEMRELATIONJB.TRANDT,I_ITEMRELATIONJB.PRE1,I_ITEMRELATIONJB.PRE2,I_ITEMRELATIONJB.PRE3 ";
                // Each appended fragment begins with a space or a tab so the pieces don't run
                // together. Without the tab on the next line, SpellNo and from would fuse into
                // SpellNofrom.
                sqlstring += " ,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.RetailPrice,T_CODEX_DETAIL.ProductArea,T_CODEX_DETAIL.SpellNo";
                sqlstring += "\tfrom I_ITEMRELATIONJB,T_CODEX_DETAIL ";
                sqlstring += " WHERE I_ITEMRELATIONJB.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO AND I_ITEMRELATIONJB.CLINICTYPE=@CLINICTYPE";
                sqlstring += " ORDER BY I_ITEMRELATIONJB.ITEMIDHIS";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@CLINICTYPE", clinicType);

                data.ExecuteDataset(sqlstring, parameters, dsfind, "I_ITEMRELATIONJB");
                return dsfind;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Returns the ITEMIDMED of the first row matching ITEMIDHIS. A DBNull value gives an empty
        /// string, as for rows added by ImportNewData, which sets only ItemIDhis and ImportDT,
        /// unless the column has a default.
        /// </summary>
        public string GetItemIDMed(string itemid)
		{
            try
            {
                string sqlstring;
                SqlStruct sqlStruct = new SqlStruct();
                QueryParameterCollection parameters;
                DataSet dsfind = new DataSet();
                sqlstring = "SELECT ITEMIDMED FROM I_ITEMRELATIONJB WHERE ItemIDhis=@ITEMIDHIS";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@ITEMIDHIS", itemid);
                data.ExecuteDataset(sqlstring, parameters, dsfind, "I_ITEMRELATIONJB");
                // A fresh DataSet holds only the table just filled, so Tables[0] is that result.
                // When no row matches, the error naming the id is caught below and wrapped again
                // in LogonException.
                if (dsfind.Tables[0].Rows.Count < 1)
                    throw new Exception("未检测到病种项目对应关系信息:" + itemid);
                return dsfind.Tables[0].Rows[0]["ITEMIDMED"].ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

        /// <summary>
        /// Works like the single-argument lookup but also restricts the match to one CLINICTYPE,
        /// and its no-match error message differs.
        /// </summary>
        public string GetItemIDMed(string itemid, int clinicType)
        {
            try
            {
                string sqlstring;
                SqlStruct sqlStruct = new SqlStruct();
                QueryParameterCollection parameters;
                DataSet dsfind = new DataSet();
                sqlstring = "SELECT ITEMIDMED FROM I_ITEMRELATIONJB WHERE ItemIDhis=@ITEMIDHIS AND CLINICTYPE=@CLINICTYPE";
                parameters = new QueryParameterCollection(2);
                parameters.Add("@ITEMIDHIS", itemid);
                parameters.Add("@CLINICTYPE", clinicType);
                data.ExecuteDataset(sqlstring, parameters, dsfind, "I_ITEMRELATIONJB");

                if (dsfind.Tables[0].Rows.Count < 1)
                    throw new Exception("未检测到药品项目对应关系信息:" + itemid);
                return dsfind.Tables[0].Rows[0]["ITEMIDMED"].ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 导入新增数据，以关系表为主
        /// </summary>
        public void ImportNewData()
        {
            try
            {
                string sqlstring;
                SqlStruct sqlStruct = new SqlStruct();
                // Inserts one relation row for each SICKNESSID in S_SicknessCode that has no row
                // yet, setting only ItemIDhis, and ImportDT to the current timestamp. The NOT
                // EXISTS filter makes the call repeatable: with codes A, B and C and only A
                // present, B and C are inserted, and a second call inserts nothing.
                sqlstring = "INSERT INTO I_ITEMRELATIONJB (ItemIDhis,ImportDT) ";
                sqlstring += " SELECT SICKNESSID,CURRENT TIMESTAMP FROM S_SicknessCode ";
                sqlstring += " WHERE  NOT EXISTS(";
                sqlstring += "SELECT ITEMIDHIS FROM I_ITEMRELATIONJB WHERE I_ITEMRELATIONJB.ITEMIDHIS=S_SicknessCode.SICKNESSID ";
                sqlstring += ")";

                data.ExecuteNonQuery(sqlstring);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        #endregion


    }
}
