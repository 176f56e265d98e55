/*
 * Reads and writes bonus object assignments in PER_BONUSOBJECT, each linking an object type, form,
 * head and bonus object id. insertEntity goes through a DataSet's PER_BONUSOBJECT table, sending
 * added rows to an INSERT and deleted rows to a DELETE keyed on all four columns. The read methods
 * fill a BonusObjectData or plain DataSet. Object type 0 is joined to offices in T_OFFICE and type
 * 1 to users in T_USERS. Errors from the database calls are rethrown as LogonException with the
 * original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Runtime.Serialization.Formatters.Binary;
using EntityData.His.Performance;


namespace EntityDAO.His.Performance
{
    public class BonusObjectDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the one-argument constructor, so an instance built with the parameterless
        /// constructor has no access object for the queries.
        /// </summary>
        private IDataAccess data;
        public BonusObjectDAO ()
        {
        }

        public BonusObjectDAO (IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Only rows in Added or Deleted state are sent to the database; Modified and Unchanged
        /// rows are skipped.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlInsert = new Sylatro.Data.SqlStruct();

                sqlInsert.SqlString = "INSERT INTO PER_BONUSOBJECT(OBJECTTYPE,FORMSID,HEADID,BONUSOBJECT)"
                    + " VALUES(@OBJECTTYPE,@FORMSID,@HEADID,@BONUSOBJECT); ";
                // Maps each SQL parameter to the DataRow column of the same name.
                ParamField[] insertFields = {
						new Sylatro.Data.ParamField("@OBJECTTYPE", "OBJECTTYPE"),
						new Sylatro.Data.ParamField("@FORMSID", "FORMSID"),
						new Sylatro.Data.ParamField("@HEADID", "HEADID"),
						new Sylatro.Data.ParamField("@BONUSOBJECT", "BONUSOBJECT")
						};
                sqlInsert.ParamFields = insertFields;

                Sylatro.Data.SqlStruct sqlDelete = new Sylatro.Data.SqlStruct();
                sqlDelete.SqlString = "DELETE FROM PER_BONUSOBJECT "
                    + " WHERE OBJECTTYPE=@OBJECTTYPE AND FORMSID=@FORMSID AND HEADID=@HEADID AND BONUSOBJECT=@BONUSOBJECT; ";
                // The DELETE reuses the insert mapping, so a row is found by matching all four
                // columns.
                sqlDelete.ParamFields = insertFields;

                // Tables["PER_BONUSOBJECT"] is null if the DataSet has no table of that name, and
                // that failure is rethrown as LogonException.
                foreach (DataRow curRow in entityData.Tables["PER_BONUSOBJECT"].Rows)
                {
                    if (curRow.RowState == DataRowState.Added)
                    {
                        data.ExecuteNonQuery(curRow, sqlInsert);
                    }
                    if (curRow.RowState == DataRowState.Deleted)
                    {
                        data.ExecuteNonQuery(curRow, sqlDelete);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Matches only on BONUSOBJECT, so all assignments of that object id across types, forms
        /// and heads are returned.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlInsert = new Sylatro.Data.SqlStruct();

                string sqlQuery = "";
                QueryParameterCollection param;
                BonusObjectData ds = new BonusObjectData();
                sqlQuery = "SELECT * FROM PER_BONUSOBJECT WHERE  BONUSOBJECT=@BONUSOBJECT ";

                param = new QueryParameterCollection(1);
                param.Add("@BONUSOBJECT", strKeyValue);

                // Fills the PER_BONUSOBJECT table of the typed BonusObjectData with the result.
                data.ExecuteDataset(sqlQuery, param, ds, "PER_BONUSOBJECT");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns assignments of one object with form name, head name and a display name from
        /// offices (type 0) or users (type 1). For any other BonusType, strSelect stays empty and
        /// is passed on as is.
        /// </summary>
        public DataSet GetBonusObjectInfoByObjectID(int BonusType, string ObjectID)
        {
            string strSelect = string.Empty;

            if (0 == BonusType)
            {
                strSelect = @"SELECT B.*,T.FORMSNAME,H.HEADNAME,O.OFFICE BONUSOBJECTNAME
                        FROM PER_BONUSOBJECT B,PER_FORMS_TITLE T,PER_FORMS_HEAD H,T_OFFICE O
                        WHERE B.FORMSID=T.FORMSID AND B.HEADID=H.HEADID AND B.BONUSOBJECT=O.OFFICEID
                        AND T.FORMSID=H.FORMSID AND OBJECTTYPE=0 AND BONUSOBJECT=@BONUSOBJECT";
            }
            if (1 == BonusType)
            {
                strSelect = @"SELECT B.*,T.FORMSNAME,H.HEADNAME,U.USERNAME BONUSOBJECTNAME
                    FROM PER_BONUSOBJECT B,PER_FORMS_TITLE T,PER_FORMS_HEAD H,T_USERS U
                    WHERE B.FORMSID=T.FORMSID AND B.HEADID=H.HEADID AND B.BONUSOBJECT=U.USERID
                    AND T.FORMSID=H.FORMSID AND OBJECTTYPE=1 AND BONUSOBJECT=@BONUSOBJECT";
            }

            QueryParameterCollection param = new QueryParameterCollection(1);
            param.Add("@BONUSOBJECT", ObjectID);
            BonusObjectData ds = new BonusObjectData();
            try
            {
                data.ExecuteDataset(strSelect, param, ds, "PER_BONUSOBJECT");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists distinct forms tied to bonus objects. For type 0, ObjectID is a user id, and the
        /// forms returned belong to the offices attached to that user's operators in
        /// T_OFFICEATTACH. For type 1, ObjectID is the user itself.
        /// </summary>
        public DataSet GetFormsTitleInfo(int BonusType, string ObjectID)
        {
            string strSelect = string.Empty;

            if (0 == BonusType)
            {
                strSelect = @"SELECT DISTINCT O.OFFICEID BONUSOBJECTID,O.OFFICE BONUSOBJECT,T.FORMSNAME TITLENAME,T.FORMSID,T.FORMSMETHOD
                              FROM PER_BONUSOBJECT B,PER_FORMS_TITLE T,T_OFFICE O
                               WHERE T.FORMSID=B.FORMSID AND B.BONUSOBJECT=O.OFFICEID AND B.OBJECTTYPE=0 
                               AND B.BONUSOBJECT IN
                                ( SELECT DISTINCT OA.OFFICEID FROM T_OPERATOR O,T_OFFICEATTACH OA WHERE O.OPERATORID=OA.OPERATORID
                                   AND O.USERID=@BONUSOBJECT)
                            ";
            }
            if (1 == BonusType)
            {
                strSelect = @"SELECT DISTINCT U.USERID BONUSOBJECTID,U.USERNAME BONUSOBJECT,T.FORMSNAME TITLENAME,T.FORMSID,T.FORMSMETHOD
                               FROM PER_BONUSOBJECT B,PER_FORMS_TITLE T,T_USERS U
                               WHERE B.BONUSOBJECT=@BONUSOBJECT AND T.FORMSID=B.FORMSID AND B.BONUSOBJECT=U.USERID AND B.OBJECTTYPE=1 ";
            }
            QueryParameterCollection param = new QueryParameterCollection(1);
            param.Add("@BONUSOBJECT", ObjectID);
            try
            {
                // Unlike the other reads, returns the plain DataSet from ExecuteDataset rather
                // than a BonusObjectData.
                return data.ExecuteDataset(strSelect, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
