/*
 * Reads and writes the PRS_DESINFECTIONMODE table through an injected IDataAccess, keyed by
 * MODEID. Every statement that names the MODE column comes in two forms chosen by
 * data.DatabaseType: on Oracle MODE is written as a double-quoted identifier, elsewhere unquoted.
 * The write methods run one statement per row of the DataSet's PRS_DESINFECTIONMODE table without
 * checking how many rows were affected, and the lookups return a new DataSet holding a table of
 * that name.
 */
namespace EntityDAO.His.ProvideService
{
    using Sylatro.Data;
    using Sylatro.Framework;
    using System;
    using System.Data;

    public class DesinfectionModeDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor; every method dereferences it, so an instance built
        /// with the parameterless constructor fails on its first call.
        /// </summary>
        private IDataAccess data;

        public DesinfectionModeDAO()
        {
        }

        public DesinfectionModeDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 按主键查找消毒方式
        /// </summary>
        /// <param name="strKeyValue">消毒方式id</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string commandText = "";
                // A double-quoted identifier is matched case-sensitively by Oracle, so the Oracle
                // text relies on the column being stored as uppercase MODE.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    commandText = "SELECT MODEID,\"MODE\",CODENO,SPELLNO,CUSTOMNO,STROKENO from PRS_DESINFECTIONMODE WHERE MODEID=@MODEID";
                }
                else
                {
                    commandText = "SELECT MODEID,MODE,CODENO,SPELLNO,CUSTOMNO,STROKENO from PRS_DESINFECTIONMODE WHERE MODEID=@MODEID";
                }
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@MODEID", strKeyValue);
                DataSet entityData = new DataSet();
                // Returns a plain DataSet with a PRS_DESINFECTIONMODE table; an unknown MODEID
                // yields that table with no rows.
                data.ExecuteDataset(commandText, queryParams,entityData, "PRS_DESINFECTIONMODE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {

                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM PRS_DESINFECTIONMODE  where MODEID=@MODEID";
                ParamField[] parameFields = new ParamField[] {new ParamField("@MODEID","MODEID")};

                sqlStruct.ParamFields = parameFields;
                // Each row's MODEID picks the record to delete; the affected-row count is not
                // checked, so a MODEID that matches nothing passes without error.
                foreach (DataRow entityRow in entityData.Tables["PRS_DESINFECTIONMODE"].Rows)
                {
                    data.ExecuteNonQuery(entityRow, sqlStruct);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // The parameter for the MODE column is named @MODEA, not @MODE, so the SQL texts
                // below and this pairing must be changed together.
                ParamField[] parameFields = new ParamField[] {new ParamField("@MODEID","MODEID"),
                                                              new ParamField("@MODEA","MODE"),
                                                              new ParamField("@CODENO","CODENO"),
                                                              new ParamField("@SPELLNO","SPELLNO"),
                                                              new ParamField("@CUSTOMNO","CUSTOMNO"),
                                                              new ParamField("@STROKENO","STROKENO")};
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    sqlStruct.SqlString = "INSERT INTO PRS_DESINFECTIONMODE"
                        + "("
                        + "MODEID, "
                        + "\"MODE\", "
                        + "CODENO, "
                        + "SPELLNO, "
                        + "CUSTOMNO, "
                        + "STROKENO "
                        + ") "
                        + "values "
                        + "( @MODEID, @MODEA, @CODENO, @SPELLNO, @CUSTOMNO, @STROKENO)";          
                }
                else
                {
                     sqlStruct.SqlString = "INSERT INTO PRS_DESINFECTIONMODE"
	                    + "("
	                    + "MODEID, "
	                    + "MODE, "
	                    + "CODENO, "
	                    + "SPELLNO, "
	                    + "CUSTOMNO, "
	                    + "STROKENO ) "
	                    +"values ( @MODEID, @MODEA, @CODENO, @SPELLNO, @CUSTOMNO, @STROKENO)";
                }
                sqlStruct.ParamFields = parameFields;

                // Every row of the table is inserted whatever its RowState, including Unchanged
                // ones.
                foreach (DataRow entityRow in entityData.Tables["PRS_DESINFECTIONMODE"].Rows)
                {
                    data.ExecuteNonQuery(entityRow, sqlStruct);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // MODEID is bound only for the WHERE clause, so the key itself is never changed by
                // an update.
                ParamField[] parameFields = new ParamField[] {new ParamField("@MODEA","MODE"),
                                                              new ParamField("@CODENO","CODENO"),
                                                              new ParamField("@SPELLNO","SPELLNO"),
                                                              new ParamField("@CUSTOMNO","CUSTOMNO"),
                                                              new ParamField("@STROKENO","STROKENO"),
                                                              new ParamField("@MODEID","MODEID")};

                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    sqlStruct.SqlString = "UPDATE PRS_DESINFECTIONMODE SET \"MODE\"=@MODEA,CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO where MODEID=@MODEID ";
                }
                else
                {    
                    sqlStruct.SqlString = "UPDATE PRS_DESINFECTIONMODE SET MODE=@MODEA,CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO where MODEID=@MODEID ";
                }
                sqlStruct.ParamFields = parameFields;

                // Every row in the table is sent as an UPDATE, not just Modified ones; a row whose
                // MODEID no longer exists is passed over silently.
                foreach (DataRow entityRow in entityData.Tables["PRS_DESINFECTIONMODE"].Rows)
                {
                    data.ExecuteNonQuery(entityRow, sqlStruct);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Unlike the other methods, this one has no try block, so data-layer exceptions reach
            // the caller unchanged.
            string commandText = "";
            DataSet DesinfectionModeDataSet = new DataSet();
            if (data.DatabaseType == DatabaseType.Oracle)
            {
                commandText = "SELECT * FROM PRS_DESINFECTIONMODE ORDER BY \"MODE\"";
            }
            else
            {
                commandText = "SELECT * FROM PRS_DESINFECTIONMODE ORDER BY MODE";
            }
            // Rows come back sorted by the MODE text in the PRS_DESINFECTIONMODE table of the
            // returned DataSet.
            data.ExecuteDataset(commandText, DesinfectionModeDataSet, "PRS_DESINFECTIONMODE");
            return DesinfectionModeDataSet;
        }
    }
}
