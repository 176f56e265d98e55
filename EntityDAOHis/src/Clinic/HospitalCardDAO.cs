/*
 * Saves and loads hospital card records in H_HOSPITAL_CARD, keyed by DIAGNOSEID, using an
 * IDataAccess given to the constructor. Insert and update run one parameterised statement per row
 * of the DataSet's H_HOSPITAL_CARD table. Both stop with a LogonException when a statement touches
 * no row. The lookup runs a plain query and lets its exceptions pass unchanged. Unlike the other
 * DAOs here, this class does not implement IEntityDAO.
 */
namespace EntityDAO.His.Clinic
{
    using System;
    using System.Data;
    using System.Data.OracleClient;
    using System.Data.SqlClient;
    using EntityData.His.Clinic;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;

    public class HospitalCardDAO
    {
        /// <summary>
        /// Null unless the IDataAccess constructor was used; every method dereferences it.
        /// </summary>
        private IDataAccess data = null;

        public HospitalCardDAO()
        {
        }

        public HospitalCardDAO(IDataAccess data)
        {
            this.data = data;
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                 // Every column, DIAGNOSEID included, is read from the row, so the caller sets the
                 // diagnosis id before inserting.
                 sqlStruct.SqlString = "INSERT INTO H_HOSPITAL_CARD (DIAGNOSEID,INHOSCONDITION,OPERATIONNAME,DESIGNINHOSDATE,ISOLATIONMETHOD,TRANSFERMETHOD,FOOD,REMARKS,DOCTRONAME,DOCTORID,CONTACTPERSON,INHOSOFFICE) values (:DIAGNOSEID,:INHOSCONDITION,:OPERATIONNAME,:DESIGNINHOSDATE,:ISOLATIONMETHOD,:TRANSFERMETHOD,:FOOD,:REMARKS,:DOCTRONAME,:DOCTORID,:CONTACTPERSON,:INHOSOFFICE)";

                sqlStruct.ParamFields = new ParamField[] { new ParamField(":DIAGNOSEID", "DIAGNOSEID"), new ParamField(":INHOSCONDITION", "INHOSCONDITION"), new ParamField(":OPERATIONNAME", "OPERATIONNAME"), new ParamField(":DESIGNINHOSDATE", "DESIGNINHOSDATE"), new ParamField(":ISOLATIONMETHOD", "ISOLATIONMETHOD"), new ParamField(":TRANSFERMETHOD", "TRANSFERMETHOD"), new ParamField(":FOOD", "FOOD"), new ParamField(":REMARKS", "REMARKS"), new ParamField(":DOCTRONAME", "DOCTRONAME"), new ParamField(":DOCTORID", "DOCTORID"), new ParamField(":CONTACTPERSON", "CONTACTPERSON"), new ParamField(":INHOSOFFICE", "INHOSOFFICE") };

                int isSuccess;

                // If the DataSet has no H_HOSPITAL_CARD table the indexer yields null and the loop
                // throws; the catch below rewraps that like any other error.
                foreach (DataRow r in entityData.Tables["H_HOSPITAL_CARD"].Rows)
                {
                    isSuccess = data.ExecuteNonQuery(r, sqlStruct);

                    if (isSuccess == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            SqlStruct sqlStruct = new SqlStruct();

            try
            {
                // DIAGNOSEID is only the match key and is never changed; its ParamField comes
                // last, in the same order as the placeholders in the statement. A diagnosis with
                // no card row gives a count of 0 and an error, so this method cannot create a
                // card.
                sqlStruct.SqlString = "UPDATE H_HOSPITAL_CARD SET INHOSCONDITION=:INHOSCONDITION,OPERATIONNAME=:OPERATIONNAME,DESIGNINHOSDATE=:DESIGNINHOSDATE,ISOLATIONMETHOD=:ISOLATIONMETHOD,TRANSFERMETHOD=:TRANSFERMETHOD,FOOD=:FOOD,REMARKS=:REMARKS,DOCTRONAME=:DOCTRONAME,DOCTORID=:DOCTORID,CONTACTPERSON=:CONTACTPERSON,INHOSOFFICE=:INHOSOFFICE WHERE DIAGNOSEID=:DIAGNOSEID";
                sqlStruct.ParamFields = new ParamField[] { new ParamField(":INHOSCONDITION", "INHOSCONDITION"), new ParamField(":OPERATIONNAME", "OPERATIONNAME"), new ParamField(":DESIGNINHOSDATE", "DESIGNINHOSDATE"), new ParamField(":ISOLATIONMETHOD", "ISOLATIONMETHOD"), new ParamField(":TRANSFERMETHOD", "TRANSFERMETHOD"), new ParamField(":FOOD", "FOOD"), new ParamField(":REMARKS", "REMARKS"), new ParamField(":DOCTRONAME", "DOCTRONAME"), new ParamField(":DOCTORID", "DOCTORID"), new ParamField(":CONTACTPERSON", "CONTACTPERSON"), new ParamField(":INHOSOFFICE", "INHOSOFFICE"), new ParamField(":DIAGNOSEID", "DIAGNOSEID") };

                int isSuccess;

                foreach (DataRow r in entityData.Tables["H_HOSPITAL_CARD"].Rows)
                {

                    isSuccess = data.ExecuteNonQuery(r, sqlStruct);

                    if (isSuccess == 0)
                    {
                        throw new LogonException("数据更新失败!");
                    }
                }

            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }


        public DataSet FindInfoByDiag(string DiagnoseID)
        {
            // There is no try block here, so failures reach the caller without the LogonException
            // wrapping that insert and update apply.
            string strSQL = "select * from H_HOSPITAL_CARD where DIAGNOSEID=:DIAGNOSEID";

            DataSet dsInfo = new DataSet();

            QueryParameterCollection parameCollection = new QueryParameterCollection(1);
            parameCollection.Add(":DIAGNOSEID", DiagnoseID);

            // No table name is passed, so the name of the filled table is left to the data access
            // layer.
            data.ExecuteDataset(strSQL, parameCollection, dsInfo);

            return dsInfo;
        }
    }
}
