/*
 * Maps the T_DOCTORINFO table to DataSets that carry a table of the same name, through a shared
 * data-access object held by the instance. Writes bind each SQL placeholder to the row column of
 * the same name. insertEntity and deleteEntity act on every row they are given. updateEntity sends
 * only pending changes, choosing INSERT, DELETE or UPDATE from each row's state. The lookup
 * methods all run the same single-key SELECT and return a freshly filled DoctorInfoData.
 * UpdateInfo updates the first row and falls back to an insert when no row matched.
 */
namespace EntityDAO.His.Common
{

    /**//// <summary>
    /// 人员信息业务实体访问DAO类。
    ///</summary>
    public class DoctorInfoDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Data-access object used by every method; it is null after the parameterless constructor,
        /// so any call then fails with a NullReferenceException until a connection-bearing instance
        /// is used instead.
        /// </summary>
        private Sylatro.Data.IDataAccess data;

        /// <summary>
        /// Leaves the data-access field unset; methods called on such an instance fail as soon as
        /// they reach the database.
        /// </summary>
        public DoctorInfoDAO()
        { }

        /// <summary>
        /// Stores the caller's data-access object, which all later reads and writes go through.
        /// </summary>
        public DoctorInfoDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts every row of the T_DOCTORINFO table regardless of its RowState, so rows already
        /// stored or marked deleted are sent as inserts too.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // One statement and parameter map is built once and reused for every row, since
                // only the row values change between executions.
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                sqlStruct.SqlString = @"INSERT INTO T_DOCTORINFO (USERID,AGE,IDENTITYCARDID,JOINWORKDATE,PROFESSIONTYPE,PROFESSIONAREA,QUALIFICATIONID,EXECUTEID,OCCUPYWORKDATE,REMARK,GRADUATESCHOOL,SPECIALITY,SCIENCEFRUIT,RESUME) values (:USERID,:AGE,:IDENTITYCARDID,:JOINWORKDATE,:PROFESSIONTYPE,:PROFESSIONAREA,:QUALIFICATIONID,:EXECUTEID,:OCCUPYWORKDATE,:REMARK,:GRADUATESCHOOL,:SPECIALITY,:SCIENCEFRUIT,:RESUME)";
                // Each ParamField pairs a placeholder in the SQL with the DataRow column that
                // supplies its value; a column missing from the row surfaces as an exception from
                // the execute call.
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
			{    new Sylatro.Data.ParamField(":USERID","USERID"),
                 new Sylatro.Data.ParamField(":AGE","AGE"),
                 new Sylatro.Data.ParamField(":IDENTITYCARDID","IDENTITYCARDID"),
                 new Sylatro.Data.ParamField(":JOINWORKDATE","JOINWORKDATE"),
                 new Sylatro.Data.ParamField(":PROFESSIONTYPE","PROFESSIONTYPE"),
                 new Sylatro.Data.ParamField(":PROFESSIONAREA","PROFESSIONAREA"),
                 new Sylatro.Data.ParamField(":QUALIFICATIONID","QUALIFICATIONID"),
                 new Sylatro.Data.ParamField(":EXECUTEID","EXECUTEID"),
                 new Sylatro.Data.ParamField(":OCCUPYWORKDATE","OCCUPYWORKDATE"),
                 new Sylatro.Data.ParamField(":REMARK","REMARK"),
                 new Sylatro.Data.ParamField(":GRADUATESCHOOL","GRADUATESCHOOL"),
                 new Sylatro.Data.ParamField(":SPECIALITY","SPECIALITY"),
                 new Sylatro.Data.ParamField(":SCIENCEFRUIT","SCIENCEFRUIT"),
                 new Sylatro.Data.ParamField(":RESUME","RESUME")
			};
                // Looking up a table name absent from the DataSet yields null, so a DataSet
                // without T_DOCTORINFO ends in a NullReferenceException, which the catch below
                // wraps.
                foreach (System.Data.DataRow dr in entityData.Tables["T_DOCTORINFO"].Rows)
                {
                    // Rows run one at a time with no transaction here, so a failure partway leaves
                    // earlier rows inserted.
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (System.Exception eu)
            {
                // Any failure, including database errors and missing tables, reaches the caller as
                // a LogonException carrying the original message and inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(eu.Message, eu);
            }
        }

        /// <summary>
        /// Replays the pending edits of the T_DOCTORINFO table onto the database, one statement per
        /// changed row, chosen by that row's state.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct;
                // GetChanges returns a separate copy holding only Added, Deleted and Modified
                // rows. When nothing has changed it returns null, and the method then does
                // nothing. The caller's DataSet is not accepted here, so its
                // row states remain pending after a successful call.
                System.Data.DataSet changes = entityData.GetChanges();
                // A null result means no row was added, modified or deleted, so there is nothing
                // to send.
                if (changes == null)
                {
                    return;
                }
                // The changes copy holds only Added, Deleted and Modified rows, so Unchanged rows
                // never reach the switch.
                foreach (System.Data.DataRow dr in changes.Tables["T_DOCTORINFO"].Rows)
                {
                    // Each branch builds its own statement because the three operations bind
                    // different placeholder sets.
                    switch (dr.RowState)
                    {
                        case System.Data.DataRowState.Added:
                            // An Added row carries all fourteen columns, including the USERID key,
                            // so it is inserted in full.
                            sqlStruct = new Sylatro.Data.SqlStruct();
                            sqlStruct.SqlString = @"INSERT INTO T_DOCTORINFO (USERID,AGE,IDENTITYCARDID,JOINWORKDATE,PROFESSIONTYPE,PROFESSIONAREA,QUALIFICATIONID,EXECUTEID,OCCUPYWORKDATE,REMARK,GRADUATESCHOOL,SPECIALITY,SCIENCEFRUIT,RESUME) values (:USERID,:AGE,:IDENTITYCARDID,:JOINWORKDATE,:PROFESSIONTYPE,:PROFESSIONAREA,:QUALIFICATIONID,:EXECUTEID,:OCCUPYWORKDATE,:REMARK,:GRADUATESCHOOL,:SPECIALITY,:SCIENCEFRUIT,:RESUME)";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
							{    new Sylatro.Data.ParamField(":USERID","USERID"),
                                 new Sylatro.Data.ParamField(":AGE","AGE"),
                                 new Sylatro.Data.ParamField(":IDENTITYCARDID","IDENTITYCARDID"),
                                 new Sylatro.Data.ParamField(":JOINWORKDATE","JOINWORKDATE"),
                                 new Sylatro.Data.ParamField(":PROFESSIONTYPE","PROFESSIONTYPE"),
                                 new Sylatro.Data.ParamField(":PROFESSIONAREA","PROFESSIONAREA"),
                                 new Sylatro.Data.ParamField(":QUALIFICATIONID","QUALIFICATIONID"),
                                 new Sylatro.Data.ParamField(":EXECUTEID","EXECUTEID"),
                                 new Sylatro.Data.ParamField(":OCCUPYWORKDATE","OCCUPYWORKDATE"),
                                 new Sylatro.Data.ParamField(":REMARK","REMARK"),
                                 new Sylatro.Data.ParamField(":GRADUATESCHOOL","GRADUATESCHOOL"),
                                 new Sylatro.Data.ParamField(":SPECIALITY","SPECIALITY"),
                                 new Sylatro.Data.ParamField(":SCIENCEFRUIT","SCIENCEFRUIT"),
                                 new Sylatro.Data.ParamField(":RESUME","RESUME")
							};
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        // A Deleted row only needs its key to locate the stored record.
                        case System.Data.DataRowState.Deleted:
                            sqlStruct = new Sylatro.Data.SqlStruct();
                            sqlStruct.SqlString = @"DELETE T_DOCTORINFO WHERE USERID=:USERID";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
							{    new Sylatro.Data.ParamField(":USERID","USERID")
							};
                            // A row in Deleted state throws when its current values are read, so
                            // rejecting the change restores it to Unchanged with its original
                            // values, letting USERID be read for binding; this touches only the
                            // changes copy, not the caller's DataSet.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        // A Modified row overwrites every non-key column of the record whose
                        // USERID matches the row's current USERID value.
                        case System.Data.DataRowState.Modified:
                            sqlStruct = new Sylatro.Data.SqlStruct();
                            sqlStruct.SqlString = @"UPDATE T_DOCTORINFO SET AGE=:AGE,IDENTITYCARDID=:IDENTITYCARDID,JOINWORKDATE=:JOINWORKDATE,PROFESSIONTYPE=:PROFESSIONTYPE,PROFESSIONAREA=:PROFESSIONAREA,QUALIFICATIONID=:QUALIFICATIONID,EXECUTEID=:EXECUTEID,OCCUPYWORKDATE=:OCCUPYWORKDATE,REMARK=:REMARK,GRADUATESCHOOL=:GRADUATESCHOOL,SPECIALITY=:SPECIALITY,SCIENCEFRUIT=:SCIENCEFRUIT,RESUME=:RESUME WHERE USERID=:USERID";
                            // The parameters follow the order the placeholders appear in the
                            // statement, with USERID last for the WHERE clause.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
							{   new Sylatro.Data.ParamField(":AGE","AGE"),
                                new Sylatro.Data.ParamField(":IDENTITYCARDID","IDENTITYCARDID"),
                                new Sylatro.Data.ParamField(":JOINWORKDATE","JOINWORKDATE"),
                                new Sylatro.Data.ParamField(":PROFESSIONTYPE","PROFESSIONTYPE"),
                                new Sylatro.Data.ParamField(":PROFESSIONAREA","PROFESSIONAREA"),
                                new Sylatro.Data.ParamField(":QUALIFICATIONID","QUALIFICATIONID"),
                                new Sylatro.Data.ParamField(":EXECUTEID","EXECUTEID"),
                                new Sylatro.Data.ParamField(":OCCUPYWORKDATE","OCCUPYWORKDATE"),
                                new Sylatro.Data.ParamField(":REMARK","REMARK"),
                                new Sylatro.Data.ParamField(":GRADUATESCHOOL","GRADUATESCHOOL"),
                                new Sylatro.Data.ParamField(":SPECIALITY","SPECIALITY"),
                                new Sylatro.Data.ParamField(":SCIENCEFRUIT","SCIENCEFRUIT"),
                                new Sylatro.Data.ParamField(":RESUME","RESUME"),
			                    new Sylatro.Data.ParamField(":USERID","USERID")
							};
                            int count = data.ExecuteNonQuery(dr, sqlStruct);                             break;
                    }
                }
            }
            catch (System.Exception eu)
            {
                // Wrapping here means a failure on any row aborts the remaining rows; statements
                // already run for earlier rows stay applied.
                throw new Sylatro.ExceptionManagement.LogonException(eu.Message, eu);
            }
        }

        /// <summary>
        /// Deletes by USERID every row of the T_DOCTORINFO table, whatever its RowState, reading
        /// each row's current USERID value.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                // The statement and its single key parameter are shared by all rows, as in
                // insertEntity.
                sqlStruct.SqlString = @"DELETE T_DOCTORINFO WHERE USERID=:USERID";
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
			{    new Sylatro.Data.ParamField(":USERID","USERID")
			};

                // Every row is visited, so a DataSet holding rows to keep must be filtered before
                // this call.
                foreach (System.Data.DataRow dr in entityData.Tables["T_DOCTORINFO"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (System.Exception eu)
            {
                // Errors are wrapped the same way as in the other write methods.
                throw new Sylatro.ExceptionManagement.LogonException(eu.Message, eu);
            }
        }


        /**//// <summary>
        /// 根据主键装载人员信息信息

        ///</summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Runs a SELECT on USERID with the key value bound as a parameter, filling a new
            // DoctorInfoData.
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                string strSqlString = "";
                Sylatro.Data.QueryParameterCollection paramCollection;

                EntityData.His.Common.DoctorInfoData doctorInfoData = new EntityData.His.Common.DoctorInfoData();

                // The column list matches the fourteen columns written by the insert statements,
                // so the result can be edited and passed back to the write methods.
                strSqlString = @"SELECT T_DOCTORINFO.USERID,T_DOCTORINFO.AGE,T_DOCTORINFO.IDENTITYCARDID,T_DOCTORINFO.JOINWORKDATE,T_DOCTORINFO.PROFESSIONTYPE,T_DOCTORINFO.PROFESSIONAREA,T_DOCTORINFO.QUALIFICATIONID,T_DOCTORINFO.EXECUTEID,T_DOCTORINFO.OCCUPYWORKDATE,T_DOCTORINFO.REMARK,T_DOCTORINFO.GRADUATESCHOOL,T_DOCTORINFO.SPECIALITY,T_DOCTORINFO.SCIENCEFRUIT,T_DOCTORINFO.RESUME " +
                                   " from T_DOCTORINFO WHERE USERID=:USERID";

                // The collection is sized for the single key parameter the query uses.
                paramCollection = new Sylatro.Data.QueryParameterCollection(1);
                // The key is passed as an object unchanged, so its type must be one the database
                // can compare with USERID.
                paramCollection.Add(":USERID", strKeyValue);

                // Results are loaded into the T_DOCTORINFO table of the new DataSet, the table
                // name every write method in this class reads from.
                data.ExecuteDataset(strSqlString, paramCollection, doctorInfoData, "T_DOCTORINFO");



                // A fresh DataSet is returned on each call, so callers never share result state.
                return doctorInfoData;

            }
            catch (System.Exception eu)
            {
                throw new Sylatro.ExceptionManagement.LogonException(eu.Message, eu);
            }
        }

        /**//// <summary>
        /// 根据主键装载人员信息信息

        ///</summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Same query as the object overload, taking the key from a list.
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                string strSqlString = "";
                Sylatro.Data.QueryParameterCollection paramCollection;

                EntityData.His.Common.DoctorInfoData doctorInfoData = new EntityData.His.Common.DoctorInfoData();

                strSqlString = @"SELECT T_DOCTORINFO.USERID,T_DOCTORINFO.AGE,T_DOCTORINFO.IDENTITYCARDID,T_DOCTORINFO.JOINWORKDATE,T_DOCTORINFO.PROFESSIONTYPE,T_DOCTORINFO.PROFESSIONAREA,T_DOCTORINFO.QUALIFICATIONID,T_DOCTORINFO.EXECUTEID,T_DOCTORINFO.OCCUPYWORKDATE,T_DOCTORINFO.REMARK,T_DOCTORINFO.GRADUATESCHOOL,T_DOCTORINFO.SPECIALITY,T_DOCTORINFO.SCIENCEFRUIT,T_DOCTORINFO.RESUME " +
                                   " from T_DOCTORINFO WHERE USERID=:USERID";

                paramCollection = new Sylatro.Data.QueryParameterCollection(1);
                // Only the first element is used as the key; any further elements are ignored, and
                // an empty list throws an ArgumentOutOfRangeException that the catch below wraps.
                paramCollection.Add(":USERID", KeyValue[0]);

                data.ExecuteDataset(strSqlString, paramCollection, doctorInfoData, "T_DOCTORINFO");



                return doctorInfoData;
            }
            catch (System.Exception eu)
            {
                throw new Sylatro.ExceptionManagement.LogonException(eu.Message, eu);
            }
        }


        /// <summary>
        /// 根据用户ID获取医务人员信息
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByUserID(string UserID)
        {
            // Runs the same single-key SELECT as FindByPrimaryKey, typed for a string user ID.
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                string strSqlString = "";
                Sylatro.Data.QueryParameterCollection paramCollection;

                EntityData.His.Common.DoctorInfoData doctorInfoData = new EntityData.His.Common.DoctorInfoData();

                strSqlString = @"SELECT T_DOCTORINFO.USERID,T_DOCTORINFO.AGE,T_DOCTORINFO.IDENTITYCARDID,T_DOCTORINFO.JOINWORKDATE,T_DOCTORINFO.PROFESSIONTYPE,T_DOCTORINFO.PROFESSIONAREA,T_DOCTORINFO.QUALIFICATIONID,T_DOCTORINFO.EXECUTEID,T_DOCTORINFO.OCCUPYWORKDATE,T_DOCTORINFO.REMARK,T_DOCTORINFO.GRADUATESCHOOL,T_DOCTORINFO.SPECIALITY,T_DOCTORINFO.SCIENCEFRUIT,T_DOCTORINFO.RESUME " +
                                   " from T_DOCTORINFO WHERE USERID=:USERID";

                paramCollection = new Sylatro.Data.QueryParameterCollection(1);
                // The user ID is bound as a parameter rather than joined into the SQL text.
                paramCollection.Add(":USERID", UserID);

                data.ExecuteDataset(strSqlString, paramCollection, doctorInfoData, "T_DOCTORINFO");

                // Callers receive a DoctorInfoData whose T_DOCTORINFO table holds the rows the
                // query returned.
                return doctorInfoData;

            }
            catch (System.Exception eu)
            {
                throw new Sylatro.ExceptionManagement.LogonException(eu.Message, eu);
            }
        }
        /// <summary>
        /// Upserts one record: it updates by USERID and inserts only when the update reports zero
        /// affected rows. Only the first row of the DataSet's first table is used, whatever that
        /// table is named, and errors are not wrapped here, so an empty table throws
        /// IndexOutOfRangeException straight to the caller.
        /// </summary>
        public void UpdateInfo(System.Data.DataSet doctorInfoData)
        {
            // The same SqlStruct object is reused for the fallback insert by replacing both its
            // text and its parameters.
            Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
            sqlStruct.SqlString = @"UPDATE T_DOCTORINFO SET AGE=:AGE,IDENTITYCARDID=:IDENTITYCARDID,JOINWORKDATE=:JOINWORKDATE,PROFESSIONTYPE=:PROFESSIONTYPE,PROFESSIONAREA=:PROFESSIONAREA,QUALIFICATIONID=:QUALIFICATIONID,EXECUTEID=:EXECUTEID,OCCUPYWORKDATE=:OCCUPYWORKDATE,REMARK=:REMARK,GRADUATESCHOOL=:GRADUATESCHOOL,SPECIALITY=:SPECIALITY,SCIENCEFRUIT=:SCIENCEFRUIT,RESUME=:RESUME WHERE USERID=:USERID";
            sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
			{   new Sylatro.Data.ParamField(":AGE","AGE"),
                new Sylatro.Data.ParamField(":IDENTITYCARDID","IDENTITYCARDID"),
                new Sylatro.Data.ParamField(":JOINWORKDATE","JOINWORKDATE"),
                new Sylatro.Data.ParamField(":PROFESSIONTYPE","PROFESSIONTYPE"),
                new Sylatro.Data.ParamField(":PROFESSIONAREA","PROFESSIONAREA"),
                new Sylatro.Data.ParamField(":QUALIFICATIONID","QUALIFICATIONID"),
                new Sylatro.Data.ParamField(":EXECUTEID","EXECUTEID"),
                new Sylatro.Data.ParamField(":OCCUPYWORKDATE","OCCUPYWORKDATE"),
                new Sylatro.Data.ParamField(":REMARK","REMARK"),
                new Sylatro.Data.ParamField(":GRADUATESCHOOL","GRADUATESCHOOL"),
                new Sylatro.Data.ParamField(":SPECIALITY","SPECIALITY"),
                new Sylatro.Data.ParamField(":SCIENCEFRUIT","SCIENCEFRUIT"),
                new Sylatro.Data.ParamField(":RESUME","RESUME"),
            new Sylatro.Data.ParamField(":USERID", "USERID")
			};
            // The returned count is the number of records the UPDATE changed; for example, a
            // USERID with no stored record gives 0 and leads to the insert below.
            int count = data.ExecuteNonQuery(doctorInfoData.Tables[0].Rows[0], sqlStruct);
            // Update runs before insert so an existing record is never duplicated; with a unique
            // USERID a matched update affects 1 row and no insert follows.
            if (count == 0)
            {
                sqlStruct.SqlString = @"INSERT INTO T_DOCTORINFO (USERID,AGE,IDENTITYCARDID,JOINWORKDATE,PROFESSIONTYPE,PROFESSIONAREA,QUALIFICATIONID,EXECUTEID,OCCUPYWORKDATE,REMARK,GRADUATESCHOOL,SPECIALITY,SCIENCEFRUIT,RESUME) values (:USERID,:AGE,:IDENTITYCARDID,:JOINWORKDATE,:PROFESSIONTYPE,:PROFESSIONAREA,:QUALIFICATIONID,:EXECUTEID,:OCCUPYWORKDATE,:REMARK,:GRADUATESCHOOL,:SPECIALITY,:SCIENCEFRUIT,:RESUME)";
                // The parameter list must be replaced along with the SQL, since the insert binds
                // USERID first and the update's list no longer fits its placeholders.
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
			{    new Sylatro.Data.ParamField(":USERID","USERID"),
                 new Sylatro.Data.ParamField(":AGE","AGE"),
                 new Sylatro.Data.ParamField(":IDENTITYCARDID","IDENTITYCARDID"),
                 new Sylatro.Data.ParamField(":JOINWORKDATE","JOINWORKDATE"),
                 new Sylatro.Data.ParamField(":PROFESSIONTYPE","PROFESSIONTYPE"),
                 new Sylatro.Data.ParamField(":PROFESSIONAREA","PROFESSIONAREA"),
                 new Sylatro.Data.ParamField(":QUALIFICATIONID","QUALIFICATIONID"),
                 new Sylatro.Data.ParamField(":EXECUTEID","EXECUTEID"),
                 new Sylatro.Data.ParamField(":OCCUPYWORKDATE","OCCUPYWORKDATE"),
                 new Sylatro.Data.ParamField(":REMARK","REMARK"),
                 new Sylatro.Data.ParamField(":GRADUATESCHOOL","GRADUATESCHOOL"),
                 new Sylatro.Data.ParamField(":SPECIALITY","SPECIALITY"),
                 new Sylatro.Data.ParamField(":SCIENCEFRUIT","SCIENCEFRUIT"),
                 new Sylatro.Data.ParamField(":RESUME","RESUME")
			};
                // Inserts the same first row that the update found no match for, using all
                // fourteen columns.
                data.ExecuteNonQuery(doctorInfoData.Tables[0].Rows[0], sqlStruct);
            }
        }
    }

}
