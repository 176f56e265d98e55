/*
 * Reads and writes the opening package stock rows of PRS_PACKAGEINITIALIZE through the IDataAccess
 * held in the data field, which is the only state the methods share. Insert, update and delete
 * each build one SqlStruct that maps SQL placeholders to column names of the typed
 * PackageInitializeData table, then run that statement once for each row of the caller's table.
 * The lookups fill a new PackageInitializeData and return it. Every method catches any exception
 * and rethrows it as LogonException, with the original kept as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.ProvideService;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// Data access for opening package stock rows in PRS_PACKAGEINITIALIZE, keyed by INITIALIZENO.
    /// Needs the IDataAccess from the second constructor to work.
    /// </summary>
    public class PackageInitializeDAO : IEntityDAO
    {
        /// <summary>
        /// Holds the data access that every method uses; it stays null unless the second
        /// constructor runs, and a null here surfaces as a wrapped LogonException on the first
        /// method call.
        /// </summary>
        private IDataAccess data;

        #region 构造函数

        /// <summary>
        /// Leaves data null, so an instance built this way fails on any method call.
        /// </summary>
        public PackageInitializeDAO()
        {
        }

        public PackageInitializeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion

        #region IDAO接口实现

        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // INITIALIZENO is taken from the row like every other column, so the caller must
                // fill the key before inserting.
                sqlStruct.SqlString = @"INSERT INTO PRS_PACKAGEINITIALIZE (AMOUNT,BATCHSERIAL,DESINFECTIONPRICE,INITIALIZENO,MONEY,OFFICEID,OPERATEDATE,OPERATORID,PACKAGEID,PROVIDEPRICE,STOREROOMID,VALIDITYDATE,BELONGOFFICEID) values (@AMOUNT,@BATCHSERIAL,@DESINFECTIONPRICE,@INITIALIZENO,@MONEY,@OFFICEID,@OPERATEDATE,@OPERATORID,@PACKAGEID,@PROVIDEPRICE,@STOREROOMID,@VALIDITYDATE,@BELONGOFFICEID)";
                // Each ParamField pairs a placeholder with the column it reads from each row;
                // adding a column means editing both the SQL text and this array of 13 entries.
                sqlStruct.ParamFields = new ParamField[] {
                    new ParamField("@AMOUNT",PackageInitializeData.PRS_PACKAGEINITIALIZE.AMOUNT_FIELD),
                    new ParamField("@BATCHSERIAL",PackageInitializeData.PRS_PACKAGEINITIALIZE.BATCHSERIAL_FIELD),
                    new ParamField("@DESINFECTIONPRICE",PackageInitializeData.PRS_PACKAGEINITIALIZE.DESINFECTIONPRICE_FIELD),
                    new ParamField("@INITIALIZENO",PackageInitializeData.PRS_PACKAGEINITIALIZE.INITIALIZENO_FIELD),
                    new ParamField("@MONEY",PackageInitializeData.PRS_PACKAGEINITIALIZE.MONEY_FIELD),
                    new ParamField("@OFFICEID",PackageInitializeData.PRS_PACKAGEINITIALIZE.OFFICEID_FIELD),
                    new ParamField("@OPERATEDATE",PackageInitializeData.PRS_PACKAGEINITIALIZE.OPERATEDATE_FIELD),
                    new ParamField("@OPERATORID",PackageInitializeData.PRS_PACKAGEINITIALIZE.OPERATORID_FIELD),
                    new ParamField("@PACKAGEID",PackageInitializeData.PRS_PACKAGEINITIALIZE.PACKAGEID_FIELD),
                    new ParamField("@PROVIDEPRICE",PackageInitializeData.PRS_PACKAGEINITIALIZE.PROVIDEPRICE_FIELD),
                    new ParamField("@STOREROOMID",PackageInitializeData.PRS_PACKAGEINITIALIZE.STOREROOMID_FIELD),
                    new ParamField("@VALIDITYDATE",PackageInitializeData.PRS_PACKAGEINITIALIZE.VALIDITYDATE_FIELD),
                    new ParamField("@BELONGOFFICEID",PackageInitializeData.PRS_PACKAGEINITIALIZE.BELONGOFFICEID_FIELD)};
               
                // Looking up a table name the DataSet lacks gives null and fails inside the try;
                // an empty table inserts nothing. Rows run as separate statements, so if the third
                // row fails, the first two have already been sent.
                foreach (DataRow row in entityData.Tables[PackageInitializeData.PRS_PACKAGEINITIALIZE.TableName].Rows)
                {
                    // The affected row count is ignored here, so a row that inserts nothing does
                    // not raise an error.
                    data.ExecuteNonQuery(row, sqlStruct);
                }
               
            }
            catch (Exception e)
            {
                // The message is copied from the caught exception and the original stays as the
                // inner exception, so callers see only LogonException whatever went wrong.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// INITIALIZENO appears only in the WHERE clause, never in SET, so this method cannot
        /// change a row's key; every other column is overwritten with the row's values.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "UPDATE PRS_PACKAGEINITIALIZE SET AMOUNT=@AMOUNT,BATCHSERIAL=@BATCHSERIAL,DESINFECTIONPRICE=@DESINFECTIONPRICE,MONEY=@MONEY,OFFICEID=@OFFICEID,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,PACKAGEID=@PACKAGEID,PROVIDEPRICE=@PROVIDEPRICE,STOREROOMID=@STOREROOMID,VALIDITYDATE = @VALIDITYDATE,BELONGOFFICEID = @BELONGOFFICEID WHERE INITIALIZENO=@INITIALIZENO";
                // Here @INITIALIZENO sits between @STOREROOMID and @VALIDITYDATE, while the SQL
                // uses it last, so parameters are matched by name and not by position.
                sqlStruct.ParamFields = new ParamField[] { 
                new ParamField("@AMOUNT",PackageInitializeData.PRS_PACKAGEINITIALIZE.AMOUNT_FIELD),
                new ParamField("@BATCHSERIAL",PackageInitializeData.PRS_PACKAGEINITIALIZE.BATCHSERIAL_FIELD),
                new ParamField("@DESINFECTIONPRICE",PackageInitializeData.PRS_PACKAGEINITIALIZE.DESINFECTIONPRICE_FIELD),
                new ParamField("@MONEY",PackageInitializeData.PRS_PACKAGEINITIALIZE.MONEY_FIELD),
                new ParamField("@OFFICEID",PackageInitializeData.PRS_PACKAGEINITIALIZE.OFFICEID_FIELD),
                new ParamField("@OPERATEDATE",PackageInitializeData.PRS_PACKAGEINITIALIZE.OPERATEDATE_FIELD),
                new ParamField("@OPERATORID",PackageInitializeData.PRS_PACKAGEINITIALIZE.OPERATORID_FIELD),
                new ParamField("@PACKAGEID",PackageInitializeData.PRS_PACKAGEINITIALIZE.PACKAGEID_FIELD),
                new ParamField("@PROVIDEPRICE",PackageInitializeData.PRS_PACKAGEINITIALIZE.PROVIDEPRICE_FIELD),
                new ParamField("@STOREROOMID",PackageInitializeData.PRS_PACKAGEINITIALIZE.STOREROOMID_FIELD),
                new ParamField("@INITIALIZENO", PackageInitializeData.PRS_PACKAGEINITIALIZE.INITIALIZENO_FIELD),
                new ParamField("@VALIDITYDATE",PackageInitializeData.PRS_PACKAGEINITIALIZE.VALIDITYDATE_FIELD),
                new ParamField("@BELONGOFFICEID",PackageInitializeData.PRS_PACKAGEINITIALIZE.BELONGOFFICEID_FIELD)};
              
                // Every row in the table is written regardless of RowState, so unchanged rows are
                // rewritten too; a row whose INITIALIZENO matches nothing is silently skipped.
                foreach (DataRow row in entityData.Tables[PackageInitializeData.PRS_PACKAGEINITIALIZE.TableName].Rows)
                {
                    // A failure partway through is thrown after earlier rows have already been
                    // updated.
                    data.ExecuteNonQuery(row, sqlStruct);
                }
              
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only INITIALIZENO is read from each row; the other columns play no part in the delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // With no RowState filter, a row left in the table by mistake is deleted in the
                // database as well.
                sqlStruct.SqlString = @"DELETE FROM PRS_PACKAGEINITIALIZE WHERE INITIALIZENO=@INITIALIZENO";
                sqlStruct.ParamFields = new ParamField[] {
                     new ParamField("@INITIALIZENO", PackageInitializeData.PRS_PACKAGEINITIALIZE.INITIALIZENO_FIELD)};

                // Every row in the table is deleted by its INITIALIZENO, whatever its RowState;
                // rows marked Deleted would not yield a readable key here.
                foreach (DataRow row in entityData.Tables[PackageInitializeData.PRS_PACKAGEINITIALIZE.TableName].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
                
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns a PackageInitializeData whose PRS_PACKAGEINITIALIZE table holds at most the rows
        /// matching the key; an unknown key gives an empty table, not an error.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection cols = null;
                PackageInitializeData packageInitializeData = new PackageInitializeData();

                // VALIDITYDATE and BELONGOFFICEID are selected too, so the result carries every
                // column that insert and update write.
                strSql = "SELECT PRS_PACKAGEINITIALIZE.AMOUNT,PRS_PACKAGEINITIALIZE.BATCHSERIAL,PRS_PACKAGEINITIALIZE.DESINFECTIONPRICE,PRS_PACKAGEINITIALIZE.INITIALIZENO,PRS_PACKAGEINITIALIZE.MONEY,PRS_PACKAGEINITIALIZE.OFFICEID,PRS_PACKAGEINITIALIZE.OPERATEDATE,PRS_PACKAGEINITIALIZE.OPERATORID,PRS_PACKAGEINITIALIZE.PACKAGEID,PRS_PACKAGEINITIALIZE.PROVIDEPRICE,PRS_PACKAGEINITIALIZE.STOREROOMID,PRS_PACKAGEINITIALIZE.VALIDITYDATE,PRS_PACKAGEINITIALIZE.BELONGOFFICEID from PRS_PACKAGEINITIALIZE WHERE INITIALIZENO=@INITIALIZENO";
                // Capacity 1 matches the single key parameter.
                cols = new QueryParameterCollection(1);
                cols.Add("@INITIALIZENO", strKeyValue);
                // The result is loaded into the named table of the fresh typed DataSet, so its
                // columns line up with the typed field names used by insert and update.
                data.ExecuteDataset(strSql, cols, packageInitializeData, PackageInitializeData.PRS_PACKAGEINITIALIZE.TableName);

                // A new DataSet is built on every call, so results from earlier calls are not
                // shared or merged.
                return packageInitializeData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only the first element of the list is used as the key; an empty list throws, wrapped as
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // A null list fails on the index below and surfaces as LogonException like any other
            // error; elements after the first are ignored.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection cols = null;
                PackageInitializeData packageInitializeData = new PackageInitializeData();

                strSql = "SELECT PRS_PACKAGEINITIALIZE.AMOUNT,PRS_PACKAGEINITIALIZE.BATCHSERIAL,PRS_PACKAGEINITIALIZE.DESINFECTIONPRICE,PRS_PACKAGEINITIALIZE.INITIALIZENO,PRS_PACKAGEINITIALIZE.MONEY,PRS_PACKAGEINITIALIZE.OFFICEID,PRS_PACKAGEINITIALIZE.OPERATEDATE,PRS_PACKAGEINITIALIZE.OPERATORID,PRS_PACKAGEINITIALIZE.PACKAGEID,PRS_PACKAGEINITIALIZE.PROVIDEPRICE,PRS_PACKAGEINITIALIZE.STOREROOMID,PRS_PACKAGEINITIALIZE.VALIDITYDATE,PRS_PACKAGEINITIALIZE.BELONGOFFICEID from PRS_PACKAGEINITIALIZE WHERE INITIALIZENO=@INITIALIZENO";
                cols = new QueryParameterCollection(1);
                // KeyValue[0] is passed as is, with no type conversion, so it must be a value the
                // INITIALIZENO column accepts.
                cols.Add("@INITIALIZENO", KeyValue[0]);
                data.ExecuteDataset(strSql, cols, packageInitializeData, PackageInitializeData.PRS_PACKAGEINITIALIZE.TableName);

                return packageInitializeData;
              
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// Filters on A.OFFICEID, not BELONGOFFICEID, so a row belonging to another office but
        /// recorded under this one is returned.
        /// </summary>
        public DataSet FindAll(string officeId)
        {
            try
            {
                string strSql = "";
                PackageInitializeData packageInitializeData = new PackageInitializeData();
                // Unlike the key lookups, this collection uses the default capacity; it holds only
                // the @OFFICEID parameter.
                QueryParameterCollection cols = new QueryParameterCollection();

                // Inner join with the dictionary, so stock rows whose package is missing from the
                // dictionary are not returned. Newest INITIALIZENO comes first. The joined columns
                // all land in the single PRS_PACKAGEINITIALIZE table of the result.
                strSql = "SELECT * FROM PRS_PACKAGEINITIALIZE A,PRS_PACKAGEDICTIONARY_RECORD  B WHERE A.PACKAGEID = B.PACKAGEID AND A.OFFICEID = @OFFICEID ORDER BY INITIALIZENO DESC";
                cols.Add("@OFFICEID", officeId);
                // Dictionary columns joined from B are loaded into the same PRS_PACKAGEINITIALIZE
                // table, so callers find them next to the stock columns rather than in a table of
                // their own.
                data.ExecuteDataset(strSql, cols, packageInitializeData, PackageInitializeData.PRS_PACKAGEINITIALIZE.TableName);

                return packageInitializeData;

            }
            catch (Exception e)
            {
                // A failure in the join query is wrapped the same way as in every other method.
                throw new LogonException(e.Message, e);
            }

        }
        #endregion
    }
}
