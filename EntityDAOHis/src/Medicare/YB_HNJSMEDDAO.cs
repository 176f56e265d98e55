/*
 * Writes YB_HNJSMED rows from a DataSet and reads them back by the INHOSID and CURRENTINHOSMARK
 * pair, through an IDataAccess given to the constructor. Write methods build a SqlStruct whose
 * ParamFields pair each parameter with the DataRow column of the same name, then run it once for
 * each row. Insert and update failures are written to the Register log before being rethrown as
 * LogonException; the other methods only rethrow.
 */
using System;
using Sylatro.LoggingService;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System.Data.OracleClient;

namespace EntityDAO.His.Medicare
{
 public   class YB_HNJSMEDDAO
    {
        IDataAccess data;
        /// <summary>
        /// Created only by the IDataAccess constructor. The parameterless constructor leaves both
        /// this field and data null, so such an instance cannot run any method here.
        /// </summary>
        LogService log;
        public YB_HNJSMEDDAO(IDataAccess data)
        {
            this.data = data;
            this.log = LogService.Createinstance("Register");
        }
        public YB_HNJSMEDDAO()
        {
        }
        #region 实体层方法

        public void InsertEntity(DataSet entityData)
        {



            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "insert into  YB_HNJSMED (INHOSID,CURRENTINHOSMARK,LEECHDOMNO,FEETYPEID,MEDICARETYPEID,DETAILACCOUNTID) values (@INHOSID,@CURRENTINHOSMARK,@LEECHDOMNO,@FEETYPEID,@MEDICARETYPEID,@DETAILACCOUNTID)";


                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@INHOSID", "INHOSID"), 
                    new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                    new ParamField("@LEECHDOMNO", "LEECHDOMNO"),
                    new ParamField("@FEETYPEID", "FEETYPEID"),
                    new ParamField("@MEDICARETYPEID", "MEDICARETYPEID"),
                    new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID")
               };

                // Every row of the YB_HNJSMED table is inserted regardless of its RowState.
                foreach (System.Data.DataRow dataRow in entityData.Tables["YB_HNJSMED"].Rows)
                {

                    this.data.ExecuteNonQuery(dataRow, sqlStruct);

                }

            }
            catch (Exception e)
            {

                // The message is logged before the rethrow, so it is recorded even if the caller
                // swallows the LogonException.
                this.log.Info(e.Message);
                throw new LogonException(e.Message, e);
            }
        }
        public void UpdateEntity(DataSet entityData)
        {



             

            try
            {
                SqlStruct sqlStruct = new SqlStruct();


                // Only MEDICARETYPEID changes, and the other five columns together locate the row.
                // A row whose five key values are not already stored updates nothing.
                sqlStruct.SqlString = "update YB_HNJSMED set MEDICARETYPEID=@MEDICARETYPEID where INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK and LEECHDOMNO=@LEECHDOMNO and DETAILACCOUNTID=@DETAILACCOUNTID and FEETYPEID=@FEETYPEID";


                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@INHOSID", "INHOSID"), 
                    new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                    new ParamField("@LEECHDOMNO", "LEECHDOMNO"),
                    new ParamField("@FEETYPEID", "FEETYPEID"),
                    new ParamField("@MEDICARETYPEID", "MEDICARETYPEID"),
                    new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID")
               };


                // Every row is sent regardless of RowState, so unchanged rows are rewritten with
                // their own MEDICARETYPEID.
                foreach (System.Data.DataRow dataRow in entityData.Tables["YB_HNJSMED"].Rows)
                {

                    this.data.ExecuteNonQuery(dataRow, sqlStruct);


                }

            }
            catch (Exception e)
            {

                this.log.Info(e.Message);
                throw new LogonException(e.Message, e);
            }
        }
       

  

        public void deleteEntity( DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Deletes by INHOSID and CURRENTINHOSMARK only. One input row therefore removes
                // every record sharing that pair, whatever its other columns hold.
                sqlStruct.SqlString = "DELETE from YB_HNJSMED WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                sqlStruct.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"), new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK") };
                // Uses the DataSet's first table rather than a named one, so the caller's table
                // may have any name.
                foreach (System.Data.DataRow dataRow in entityData.Tables[0].Rows)
                {
                    this.data.ExecuteNonQuery(dataRow, sqlStruct);
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="InhosID">The InhosID.</param>
        /// <param name="CURRENTINHOSMARK">The CURRENTINHOSMARK.</param>
        /// <returns></returns>
        public DataSet SelectEntity(string InhosID, int CURRENTINHOSMARK)
        {
            try
            {

                string docString = "select * from YB_HNJSMED WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";

                DataSet retDs = new DataSet();

                QueryParameterCollection queryParams = new QueryParameterCollection(1);
                // Both values must match. When nothing does, the returned DataSet holds an empty
                // result rather than being null.
                queryParams.Add("@INHOSID", InhosID);

                queryParams.Add("@CURRENTINHOSMARK", CURRENTINHOSMARK);
                this.data.ExecuteDataset(docString, queryParams, retDs);
                return retDs;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        //获取所有实体
        public DataSet FindAll()
        {
            try
            {

                // Returns every row with no filter or ordering, in a plain DataSet whose table
                // name ExecuteDataset chooses.
                string strSql = "select * from YB_HNJSMED";

              DataSet ds = new DataSet();
                this.data.ExecuteDataset(strSql,  ds);
                return ds;

               

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        #endregion
    }
}
