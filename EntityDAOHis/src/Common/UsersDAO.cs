/*
 * Reads and writes user records in T_USERS, usually joined to T_OFFICE and in places to
 * T_OPERATOR, T_OFFICEATTACH, E_TECHNICALPOST or T_DOCTOR_DETAIL. Every method goes through the
 * one IDataAccess in the data field, so an instance must be built with the constructor that takes
 * it. The DataSet-based write methods walk the rows of the "T_USERS" table. For each row they run
 * one statement from a SqlStruct that pairs SQL text with ParamField mappings, and they stop at
 * the first row that affects nothing. Queries bind their arguments through a
 * QueryParameterCollection and fill a new UsersData or a plain DataSet. Most methods rewrap any
 * exception in a LogonException that keeps the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Framework;
using Sylatro.ExceptionManagement;

using Sylatro.Data;

namespace EntityDAO.His.Common 
{
    /// <summary>
    /// Data access for T_USERS. Every method uses the IDataAccess passed to the constructor; the
    /// parameterless constructor leaves it null, so any call on such an instance throws.
    /// </summary>
    public class UsersDAO : IEntityDAO
    {
        /// <summary>
        /// No lock guards this reference, so every call on an instance goes through the same
        /// IDataAccess object, including the Close calls in GetVestDept and GetOffice.
        /// </summary>
        IDataAccess data;

        /// <summary>
        /// Nothing in this class assigns data after construction, so an object built here keeps a
        /// null data field for its whole life.
        /// </summary>
        public UsersDAO()
        { }

        /// <summary>
        /// The argument is stored without a null check, so passing null gives the same object as
        /// the parameterless constructor.
        /// </summary>
        public UsersDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts only rows in the Added state; rows in any other state are skipped. The first row
        /// that inserts nothing stops the loop, and rows already inserted before it are not undone
        /// here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The column list and the placeholder list run in the same order, 23 of each.
            // STOPFLAG, STOPDATE and STOPOPERATOR are not written here, although the Modified
            // branch of updateEntity writes them.
            string sqlStr = "INSERT INTO T_USERS (USERID,CODENO,SPELLNO,CUSTOMNO,STROKENO,USERNAME,SEX,BIRTHDAY,NATION,DIPLOMA,OFFICEID,LABORAGENO,DUTY,ROLE,VESTDEPT,EXAMINEMONEY,REGISTERLIMITNO,BESPEAKLIMITNO,PLEDGEMONEY,WORKKIND,PRESCRIPTIONRIGHT,EXAMINENAME,CONTROLAREA) values (:USERID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:USERNAME,:SEX,:BIRTHDAY,:NATION,:DIPLOMA,:OFFICEID,:LABORAGENO,:DUTY,:ROLE,:VESTDEPT,:EXAMINEMONEY,:REGISTERLIMITNO,:BESPEAKLIMITNO,:PLEDGEMONEY,:WORKKIND,:PRESCRIPTIONRIGHT,:EXAMINENAME,:CONTROLAREA)";

			// The array length must equal the number of placeholders in sqlStr. Adding a column
			// means changing the SQL and this size, and adding an entry at the next free index,
			// 23.
			ParamField[] paramFields = new ParamField[23];

			// Each ParamField pairs a placeholder in sqlStr with a column name of the row handed
			// to ExecuteNonQuery. Here the two names are the same apart from the leading colon.
			paramFields[0] = new ParamField(":USERID", "USERID");
			paramFields[1] = new ParamField(":CODENO", "CODENO");
			paramFields[2] = new ParamField(":SPELLNO", "SPELLNO");
			paramFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
			paramFields[4] = new ParamField(":STROKENO", "STROKENO");
			paramFields[5] = new ParamField(":USERNAME", "USERNAME");
			paramFields[6] = new ParamField(":SEX", "SEX");
			paramFields[7] = new ParamField(":BIRTHDAY", "BIRTHDAY");
			paramFields[8] = new ParamField(":NATION", "NATION");
			paramFields[9] = new ParamField(":DIPLOMA", "DIPLOMA");
			paramFields[10] = new ParamField(":OFFICEID", "OFFICEID");
            paramFields[11] = new ParamField(":LABORAGENO", "LABORAGENO");
			paramFields[12] = new ParamField(":DUTY", "DUTY");
			paramFields[13] = new ParamField(":ROLE", "ROLE");
			paramFields[14] = new ParamField(":VESTDEPT", "VESTDEPT");
            paramFields[15] = new ParamField(":EXAMINEMONEY", "EXAMINEMONEY");
            paramFields[16] = new ParamField(":REGISTERLIMITNO", "REGISTERLIMITNO");
            paramFields[17] = new ParamField(":BESPEAKLIMITNO", "BESPEAKLIMITNO");
            paramFields[18] = new ParamField(":PLEDGEMONEY", "PLEDGEMONEY");
            paramFields[19] = new ParamField(":WORKKIND", "WORKKIND");
            paramFields[20] = new ParamField(":PRESCRIPTIONRIGHT", "PRESCRIPTIONRIGHT");
            paramFields[21] = new ParamField(":EXAMINENAME", "EXAMINENAME");
            paramFields[22] = new ParamField(":CONTROLAREA", "CONTROLAREA");

			// Built once before the loop because the SQL text and the mappings are the same for
			// every row.
			SqlStruct sqlstruct = new SqlStruct();

			sqlstruct.SqlString = sqlStr;
			sqlstruct.ParamFields = paramFields;

			try
			{
				// Holds the result of the latest ExecuteNonQuery call; a zero result is taken as a
				// failed insert.
				int iTotal = 0;
				// Throws if the DataSet has no T_USERS table.
				foreach(DataRow dr in entityData.Tables["T_USERS"].Rows)
				{
					// Worked case: a table holding one Added, one Modified and one Unchanged row
					// runs exactly one INSERT. The Modified row's changes are not sent here;
					// updateEntity is the method that handles them.
					if(dr.RowState == DataRowState.Added)
					{
						// The whole row is passed, so the values bound to the placeholders are
						// taken from the columns named in paramFields.
						iTotal = data.ExecuteNonQuery(dr,sqlstruct);
						if (iTotal == 0)
						{
							throw new LogonException("记录没有新增成功！");
						}
					}
				}

			}
			catch(Exception e)
			{
				// Every failure, including the one thrown above, is rewrapped so callers always
				// see a LogonException carrying the original as inner exception.
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Applies each row by its RowState: Added inserts, Deleted deletes by USERID, Modified
        /// updates all editable columns. Unchanged and Detached rows are ignored. A failure stops
        /// processing part way, leaving earlier rows already written.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Declared once and reassigned in each switch branch before the SqlStruct is refreshed
            // with it.
            string sqlStr;
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                ParamField[] paramFields;

                // As in insertEntity, a DataSet without a "T_USERS" table throws here, and the
                // caller receives that as a LogonException.
                foreach (DataRow dr in entityData.Tables["T_USERS"].Rows)
                {
                    // The same SqlStruct instance is reused; SqlString and ParamFields are reset
                    // in every branch before use.
                    switch (dr.RowState)
                    {
                        // This branch repeats insertEntity's SQL and its 23 mappings. A column
                        // added to one must be added to the other so that both insert paths write
                        // the same fields.
                        case DataRowState.Added:
                            sqlStr = "INSERT INTO T_USERS (USERID,CODENO,SPELLNO,CUSTOMNO,STROKENO,USERNAME,SEX,BIRTHDAY,NATION,DIPLOMA,OFFICEID,LABORAGENO,DUTY,ROLE,VESTDEPT,EXAMINEMONEY,REGISTERLIMITNO,BESPEAKLIMITNO,PLEDGEMONEY,WORKKIND,PRESCRIPTIONRIGHT,EXAMINENAME,CONTROLAREA) values (:USERID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:USERNAME,:SEX,:BIRTHDAY,:NATION,:DIPLOMA,:OFFICEID,:LABORAGENO,:DUTY,:ROLE,:VESTDEPT,:EXAMINEMONEY,:REGISTERLIMITNO,:BESPEAKLIMITNO,:PLEDGEMONEY,:WORKKIND,:PRESCRIPTIONRIGHT,:EXAMINENAME,:CONTROLAREA)";
                            paramFields = new ParamField[23];

                            paramFields[0] = new ParamField(":USERID", "USERID");
                            paramFields[1] = new ParamField(":CODENO", "CODENO");
                            paramFields[2] = new ParamField(":SPELLNO", "SPELLNO");
                            paramFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            paramFields[4] = new ParamField(":STROKENO", "STROKENO");
                            paramFields[5] = new ParamField(":USERNAME", "USERNAME");
                            paramFields[6] = new ParamField(":SEX", "SEX");
                            paramFields[7] = new ParamField(":BIRTHDAY", "BIRTHDAY");
                            paramFields[8] = new ParamField(":NATION", "NATION");
                            paramFields[9] = new ParamField(":DIPLOMA", "DIPLOMA");
                            paramFields[10] = new ParamField(":OFFICEID", "OFFICEID");
                            paramFields[11] = new ParamField(":LABORAGENO", "LABORAGENO");
                            paramFields[12] = new ParamField(":DUTY", "DUTY");
                            paramFields[13] = new ParamField(":ROLE", "ROLE");
                            paramFields[14] = new ParamField(":VESTDEPT", "VESTDEPT");
                            paramFields[15] = new ParamField(":EXAMINEMONEY", "EXAMINEMONEY");
                            paramFields[16] = new ParamField(":REGISTERLIMITNO", "REGISTERLIMITNO");
                            paramFields[17] = new ParamField(":BESPEAKLIMITNO", "BESPEAKLIMITNO");
                            paramFields[18] = new ParamField(":PLEDGEMONEY", "PLEDGEMONEY");
                            paramFields[19] = new ParamField(":WORKKIND", "WORKKIND");
                            paramFields[20] = new ParamField(":PRESCRIPTIONRIGHT", "PRESCRIPTIONRIGHT");
                            paramFields[21] = new ParamField(":EXAMINENAME", "EXAMINENAME");
                            paramFields[22] = new ParamField(":CONTROLAREA", "CONTROLAREA");

                            sqlstruct.SqlString = sqlStr;
                            sqlstruct.ParamFields = paramFields;

                            // Each case uses its own counter name (iTotal, iTotal2, iTotal3)
                            // because all switch sections share one scope in C#. Reusing a name in
                            // a later section would not compile.
                            int iTotal = data.ExecuteNonQuery(dr, sqlstruct);
                            if (iTotal == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStr = "DELETE FROM T_USERS WHERE USERID=:USERID";
                            paramFields = new ParamField[1];

                            paramFields[0] = new ParamField(":USERID", "USERID");

                            sqlstruct.SqlString = sqlStr;
                            sqlstruct.ParamFields = paramFields;

                            // The row is marked Deleted, so its column values can no longer be
                            // read; RejectChanges restores them so the USERID parameter can be
                            // bound. Afterwards the row is back in its unchanged state in the
                            // DataSet, not deleted.
                            dr.RejectChanges();
                            int iTotal2 = data.ExecuteNonQuery(dr, sqlstruct);
                            if (iTotal2 == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // Unlike the insert, the update also writes STOPFLAG, STOPDATE and
                            // STOPOPERATOR, so the row must carry those columns.
                            sqlStr = "UPDATE T_USERS SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,USERNAME=:USERNAME,SEX=:SEX,BIRTHDAY=:BIRTHDAY,NATION=:NATION,DIPLOMA=:DIPLOMA,OFFICEID=:OFFICEID,LABORAGENO=:LABORAGENO,DUTY=:DUTY,ROLE=:ROLE,VESTDEPT=:VESTDEPT,EXAMINEMONEY=:EXAMINEMONEY,REGISTERLIMITNO=:REGISTERLIMITNO,BESPEAKLIMITNO=:BESPEAKLIMITNO,PLEDGEMONEY=:PLEDGEMONEY,WORKKIND=:WORKKIND,PRESCRIPTIONRIGHT=:PRESCRIPTIONRIGHT,STOPFLAG=:STOPFLAG,STOPDATE=:STOPDATE,STOPOPERATOR=:STOPOPERATOR,EXAMINENAME=:EXAMINENAME,CONTROLAREA=:CONTROLAREA  WHERE USERID=:USERID";
                            // 26 is the 25 SET columns plus USERID for the WHERE clause; the
                            // entries below follow the SET order.
                            paramFields = new ParamField[26];

                            paramFields[0] = new ParamField(":CODENO", "CODENO");
                            paramFields[1] = new ParamField(":SPELLNO", "SPELLNO");
                            paramFields[2] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            paramFields[3] = new ParamField(":STROKENO", "STROKENO");
                            paramFields[4] = new ParamField(":USERNAME", "USERNAME");
                            paramFields[5] = new ParamField(":SEX", "SEX");
                            paramFields[6] = new ParamField(":BIRTHDAY", "BIRTHDAY");
                            paramFields[7] = new ParamField(":NATION", "NATION");
                            paramFields[8] = new ParamField(":DIPLOMA", "DIPLOMA");
                            paramFields[9] = new ParamField(":OFFICEID", "OFFICEID");
                            paramFields[10] = new ParamField(":LABORAGENO", "LABORAGENO");
                            paramFields[11] = new ParamField(":DUTY", "DUTY");
                            paramFields[12] = new ParamField(":ROLE", "ROLE");
                            paramFields[13] = new ParamField(":VESTDEPT", "VESTDEPT");
                            paramFields[14] = new ParamField(":EXAMINEMONEY", "EXAMINEMONEY");
                            paramFields[15] = new ParamField(":REGISTERLIMITNO", "REGISTERLIMITNO");
                            paramFields[16] = new ParamField(":BESPEAKLIMITNO", "BESPEAKLIMITNO");
                            paramFields[17] = new ParamField(":PLEDGEMONEY", "PLEDGEMONEY");
                            paramFields[18] = new ParamField(":WORKKIND", "WORKKIND");
                            paramFields[19] = new ParamField(":PRESCRIPTIONRIGHT", "PRESCRIPTIONRIGHT");
                            paramFields[20] = new ParamField(":STOPFLAG", "STOPFLAG");
                            paramFields[21] = new ParamField(":STOPDATE", "STOPDATE");
                            paramFields[22] = new ParamField(":STOPOPERATOR", "STOPOPERATOR");
                            paramFields[23] = new ParamField(":EXAMINENAME", "EXAMINENAME");
                            paramFields[24] = new ParamField(":CONTROLAREA", "CONTROLAREA");
                            // USERID is bound last because it appears only in the WHERE clause;
                            // the order here must match the ParamField array size of 26.
                            paramFields[25] = new ParamField(":USERID", "USERID");

                            sqlstruct.SqlString = sqlStr;
                            sqlstruct.ParamFields = paramFields;

                            // Zero means no T_USERS row has this row's USERID. An edit to a user
                            // that is already gone from the database therefore fails here instead
                            // of being skipped.
                            int iTotal3 = data.ExecuteNonQuery(dr, sqlstruct);
                            if (iTotal3 == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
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
		/// Deletes every row in T_USERS by its USERID regardless of RowState.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			// Built once, as in insertEntity, since every row uses the same statement and the same
			// key mapping.
			string sqlStr = "DELETE FROM T_USERS WHERE USERID=:USERID";
			ParamField[] paramFields = new ParamField[1];

			paramFields[0] = new ParamField(":USERID", "USERID");

			SqlStruct sqlstruct = new SqlStruct();

			sqlstruct.SqlString = sqlStr;
			sqlstruct.ParamFields = paramFields;

			try
			{
				int iTotal = 0;
				// Every row is sent whatever its RowState. There is no RejectChanges step as in
				// updateEntity's Deleted branch, so the USERID column must be readable in each row
				// as it is passed.
				foreach(DataRow dr in entityData.Tables["T_USERS"].Rows)
				{
					iTotal = data.ExecuteNonQuery(dr,sqlstruct);
					// The first USERID that matches nothing stops the loop, and rows deleted
					// before it stay deleted.
					if (iTotal == 0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}


		/// <summary>
		/// The inner join with T_OFFICE means a user whose OFFICEID has no T_OFFICE row returns an
		/// empty result.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();

				string sqlStr = "";
                // Selects 22 T_USERS columns plus OFFICE from T_OFFICE, with no EXAMINENAME or
                // STOP columns. Compared with the ArrayList overload it adds PRESCRIPTIONRIGHT and
                // OFFICE.
                sqlStr = " SELECT T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO, T_USERS.CUSTOMNO,T_USERS.STROKENO,T_USERS.USERNAME,  T_USERS.SEX,T_USERS.BIRTHDAY,T_USERS.NATION,T_USERS.DIPLOMA, T_USERS.OFFICEID,T_USERS.LABORAGENO,T_USERS.DUTY,T_USERS.ROLE,  T_USERS.VESTDEPT,T_USERS.EXAMINEMONEY,T_USERS.REGISTERLIMITNO, T_USERS.BESPEAKLIMITNO,T_USERS.PLEDGEMONEY,T_USERS.WORKKIND,T_USERS.PRESCRIPTIONRIGHT, T_OFFICE.OFFICE As OFFICE,T_USERS.CONTROLAREA  from T_USERS , T_OFFICE WHERE T_USERS.OFFICEID =T_OFFICE.OFFICEID  and T_USERS.USERID=:USERID";

				QueryParameterCollection parameters = new QueryParameterCollection(1);
				// The key is bound as the object it arrives as, with no conversion, so its type
				// must suit the USERID column for the data provider.
				parameters.Add(":USERID", strKeyValue);

				// A new UsersData is created on each call and handed to the caller; nothing in
				// this class keeps a reference to it.
				DataSet DS=new EntityData.His.Common.UsersData();

				data.ExecuteDataset(sqlStr, parameters,DS,"T_USERS");

				return DS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}


        			/// <summary>
		/// 按主键查询用户信息
		/// </summary>
		/// <param name="KeyValue">由T_USERS表的主键组成的ArrayList</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			try 
			{ 
				SqlStruct sqlstruct = new SqlStruct();

				string sqlStr = "";
                // There is no join to T_OFFICE here, so a user whose OFFICEID matches no office is
                // still found, unlike in the object overload. The result holds 21 columns, without
                // PRESCRIPTIONRIGHT or OFFICE.
                sqlStr = "SELECT T_USERS.USERID, T_USERS.CODENO, T_USERS.SPELLNO, T_USERS.CUSTOMNO, T_USERS.STROKENO,T_USERS.USERNAME, T_USERS.SEX, T_USERS.BIRTHDAY, T_USERS.NATION, T_USERS.DIPLOMA, T_USERS.OFFICEID,T_USERS.LABORAGENO, T_USERS.DUTY, T_USERS.ROLE, T_USERS.VESTDEPT, T_USERS.EXAMINEMONEY,T_USERS.REGISTERLIMITNO, T_USERS.BESPEAKLIMITNO,T_USERS.PLEDGEMONEY,T_USERS.WORKKIND ,T_USERS.CONTROLAREA from T_USERS WHERE USERID=:USERID";

				QueryParameterCollection parameters = new QueryParameterCollection(1);
				// Only the first element is used; an empty list throws.
				parameters.Add(":USERID", KeyValue[0]);

				DataSet DS=new EntityData.His.Common.UsersData();

				// The table is filled under the name "T_USERS", the table callers read.
				data.ExecuteDataset(sqlStr, parameters,DS,"T_USERS");

				return DS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}
         
		/// <summary>
		/// The inner join on OFFICEID drops users whose office is missing. The SQL matches
		/// FindAllRsUserFilter's apart from spacing, so both return the same rows.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string sqlStr="";

                sqlStr = " SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID ";
                
                DataSet dsUsers=new EntityData.His.Common.UsersData();
				data.ExecuteDataset(sqlStr,dsUsers,"T_USERS");

				return dsUsers;
			}
			catch(Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// Keeps only users whose WORKKIND equals one of three exact strings. Rows come back in no
        /// set order because there is no ORDER BY, and the outer SELECT * only wraps the union as
        /// alias A.
        /// </summary>
        public DataSet FindAllByWorkkind()
        {
            try
            {
                string sqlStr = "";


                // Three branches with disjoint WORKKIND values, so UNION ALL yields no duplicate
                // rows.
                sqlStr = " SELECT *  FROM (  " +
                         " SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID  " +
                         " AND T_USERS.WORKKIND='临床医生'  " +
                         " UNION ALL  " +
                         " SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID  " +
                         " AND T_USERS.WORKKIND='检验医生'  " +
                         " UNION ALL  " +
                         " SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID  " +
                         " AND T_USERS.WORKKIND='医师'  " +
                         " ) A ";

                DataSet dsUsers = new EntityData.His.Common.UsersData();
                data.ExecuteDataset(sqlStr, dsUsers, "T_USERS");
                return dsUsers;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Same query text as FindAll apart from spacing and letter case, filled into the same kind
        /// of UsersData.
        /// </summary>
        public DataSet FindAllRsUserFilter()
        {
            
            try 
            {
                string sqlStr="";
                sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE " +
                         "where T_USERS.OFFICEID = T_OFFICE.OFFICEID ";
                         
                DataSet dsUsers=new EntityData.His.Common.UsersData();

                data.ExecuteDataset(sqlStr,dsUsers,"T_USERS");

                return dsUsers;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }


		/// <summary>
		/// Returns one VESTDEPT row per user with duplicates kept, so ten users in two departments
		/// give ten rows. The result is a plain DataSet, not a UsersData.
		/// </summary>
		public DataSet GetVestDept()
		{
			try
			{
				string sqlStr="";
				sqlStr = "SELECT VESTDEPT FROM T_USERS";

				DataSet dsUsers = new DataSet();
				data.ExecuteDataset(sqlStr,dsUsers,"T_USERS");

				// Closes the shared connection after the read; later calls on this instance depend
				// on IDataAccess reopening it.
				data.Close();
				return dsUsers;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// GROUP BY on both selected columns, with no aggregate, returns each distinct USERID and
		/// OFFICEID pair once among users of the given VESTDEPT.
		/// </summary>
		public DataSet GetOffice(string VestDept)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				QueryParameterCollection parameters;

				string sqlStr = "";
				sqlStr = "SELECT USERID,OFFICEID FROM T_USERS WHERE VESTDEPT= :VESTDEPT GROUP BY USERID, OFFICEID";

				parameters = new QueryParameterCollection(1);
				parameters.Add(":VESTDEPT", VestDept);
				
				DataSet DS=new EntityData.His.Common.UsersData();
				data.ExecuteDataset(sqlStr, parameters,DS,"T_USERS");

				// As in GetVestDept, the connection is closed only on success. When ExecuteDataset
				// throws, the catch rethrows without ever reaching Close.
				data.Close();
				return DS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// Same SQL and binding as FindByOfficeID, so both methods return the same rows for the
        /// same ID.
        /// </summary>
        public DataSet FindByOffice(string condition)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				QueryParameterCollection parameters;
                // Filtering on T_OFFICE.OFFICEID gives the same rows as filtering on
                // T_USERS.OFFICEID because the join makes them equal. It also requires the office
                // to exist.
                string sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE where T_USERS.OFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICEID =:OFFICEID";

				parameters = new QueryParameterCollection(1);
				parameters.Add(":OFFICEID", condition);

				DataSet DS=new EntityData.His.Common.UsersData();
				data.ExecuteDataset(sqlStr, parameters,DS,"T_USERS");

				return DS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 根据科室ID查询用户
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindByOfficeID(string OfficeID)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection parameters;
                string sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE where T_USERS.OFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICEID=:OFFICEID";

                parameters = new QueryParameterCollection(1);
                parameters.Add(":OFFICEID", OfficeID);

                DataSet DS = new EntityData.His.Common.UsersData();
                data.ExecuteDataset(sqlStr, parameters, DS, "T_USERS");

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByVestDept(string condition)
		{
            string sqlStr = "";
			try
			{
                // The condition argument is not used; all users are returned.
                sqlStr = "SELECT * FROM T_USERS";

                // The full T_USERS table is loaded with no join, so OFFICE is absent, unlike in
                // most of the other UsersData queries here.
                DataSet DS = new EntityData.His.Common.UsersData();
				data.ExecuteDataset(sqlStr, DS,"T_USERS");

				return DS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 根据可使用科室类型操作员结构数据集
        /// </summary>
        /// <param name="iDepartmentMark">1:取得临床科室和医技科室的医生信息；
        ///                                 2:取得所有科室的医生信息；
        ///                                 3:取得医生站的医生信息；
        ///                                 4:取得所有开具药品的医生</param>
        /// <returns></returns>
        public DataSet FindUsersByVestDept(int iDepartmentMark)
        {
            // Stays empty for any iDepartmentMark other than 1 to 4, since no case matches and
            // there is no default. That empty text is what reaches ExecuteDataset.
            string strSql = "";
            switch (iDepartmentMark)
            {
                case 1:
                    // Case 1 keeps users whose office has one of two OFFICETYPE values and whose
                    // WORKKIND contains the given character anywhere. Case 2 drops the office-type
                    // test, and neither case looks at STOPFLAG.
                    strSql = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE " +
                        "WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID " +
                        "AND (T_OFFICE.OFFICETYPE ='临床' OR T_OFFICE.OFFICETYPE ='医技') " +
                        "AND T_USERS.WORKKIND LIKE '%医%'";
                    break;
                case 2:
                    strSql = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE " +
                        "WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID " +
                        "AND T_USERS.WORKKIND LIKE '%医%'";
                    break;
                // Cases 3 and 4 share the test of SERVICEOBJECT against the same two values.
                case 3:
                    strSql = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE " +
                        "WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID " +
                        "AND (SERVICEOBJECT = '门诊病人' OR SERVICEOBJECT = '门诊和住院病人') " +
                        "AND T_USERS.WORKKIND LIKE '%医%'";
                    break;
                case 4:
                    // Case 4 replaces the WORKKIND test with PRESCRIPTIONRIGHT=1 and adds STOPFLAG
                    // = 0. Any active user with prescription right therefore qualifies, whatever
                    // their WORKKIND.
                    strSql = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE " +
                       "WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID " +
                       "AND (SERVICEOBJECT = '门诊病人' OR SERVICEOBJECT = '门诊和住院病人') " +
                       "AND T_USERS.PRESCRIPTIONRIGHT=1 AND T_USERS.STOPFLAG = 0";
                    break;
            } 
           
            // The try starts after the switch, which only assigns strings, so every failure
            // wrapped here comes from ExecuteDataset.
            try
            {
                DataSet DS = new EntityData.His.Common.UsersData();
                data.ExecuteDataset(strSql, DS, "T_USERS");

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Worked case: "zh" becomes "zh%" and matches a user whose USERID, CODENO, SPELLNO,
        /// CUSTOMNO, STROKENO or USERNAME starts with zh. A null condition becomes "%" because C#
        /// concatenation treats null as empty, so it matches rows where any of those columns is
        /// non-null.
        /// </summary>
        public DataSet FindByCustom(string condition)
		{
			try
			{
				string sqlStr="";
				SqlStruct sqlstruct = new SqlStruct();

				sqlStr = "SELECT * FROM T_USERS WHERE USERID LIKE :CONDITION OR " +
					" CODENO LIKE :CONDITION OR SPELLNO LIKE :CONDITION OR " +
					"CUSTOMNO LIKE :CONDITION OR STROKENO LIKE :CONDITION OR USERNAME LIKE :CONDITION";

				QueryParameterCollection parameters = new QueryParameterCollection(1);
				// A prefix match: the input is followed by %, and the same parameter is tested
				// against six columns. Wildcards typed by the caller are kept.
				parameters.Add(":CONDITION", condition + "%");

				DataSet DS=new EntityData.His.Common.UsersData();
				data.ExecuteDataset(sqlStr, parameters,DS,"T_USERS");

				return DS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// USERNAME is not the key, so several users with the same name give several rows. Any
        /// failure throws before the return, so a null ds is never returned.
        /// </summary>
        public DataSet FindOfficeByUserName(string UsersName)
        {
            DataSet ds = null;
            string sqlStr = "SELECT A.*,B.OFFICE FROM T_USERS A,T_OFFICE B WHERE A.USERNAME = :USERNAME AND A.OFFICEID=B.OFFICEID";

            try
            {
                ds = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":USERNAME", UsersName);
                data.ExecuteDataset(sqlStr, parameters, ds, "T_USERS");
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

            return ds;
        }

		public decimal GetUserPledgeMoney(string UsersName)
		{
			object data_result;
			// Matches on USERNAME, not USERID, so the name passed must equal the stored name
			// exactly.
			string sqlStr = "SELECT PLEDGEMONEY FROM T_USERS WHERE USERNAME = :USERNAME";

			try
			{
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":USERNAME", UsersName);

				data_result = data.ExecuteScalar(sqlStr, parameters);
				// A missing user gives null and is turned into 0; a NULL PLEDGEMONEY arrives as
				// DBNull, which Convert.ToDecimal also turns into 0.
				if(data_result == null)
				{
					data_result=0;
				}

				return Convert.ToDecimal(data_result);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        public string GetUserNameByID(string UsersID)
        {
            try
            {
                // Only the empty string is rejected here; a null ID passes this check and goes to
                // the query.
                if (UsersID == string.Empty)
                {
                    // Thrown inside the try, so the caller receives it wrapped in a second
                    // LogonException that carries the same message.
                    throw new LogonException("传入的参数不正确!");
                }
                string sqlStr = "SELECT USERNAME FROM T_USERS WHERE USERID = :USERID";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":USERID", UsersID);

                object objTemp;
                objTemp = data.ExecuteScalar(sqlStr, parameters);
                // An unknown ID returns an empty string instead of throwing, unlike
                // FindUserNameByOperatorId.
                if (objTemp == null)
                {
                    return "";
                }
                else
                {
                    // A NULL USERNAME arrives as DBNull, whose ToString is the empty string, so it
                    // also yields "".
                    return objTemp.ToString();
                }
            }
            catch (Exception e)
            {
				throw new LogonException(e.Message,e);
            }
        }

		/// <summary>
		/// Rows with a NULL PLEDGEMONEY fail the comparison and are left out, as are rows at zero
		/// or below.
		/// </summary>
		public DataSet FindAllByCautioner()
		{
			try
			{
				string sqlStr="";
				sqlStr = "SELECT * FROM T_USERS WHERE PLEDGEMONEY > 0";

				DataSet dsUsers=new EntityData.His.Common.UsersData();

				data.ExecuteDataset(sqlStr, dsUsers,"T_USERS");

				return dsUsers;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Follows the operator to its user by USERID, and the user to E_TECHNICALPOST by ROLE. An
		/// operator whose user's ROLE matches no TECHNICALPOST gives an empty result. The result
		/// goes into a plain DataSet through the overload without a table name.
		/// </summary>
		public DataSet FindRoleDoctor(string operatorID)
		{
			try
			{
                string sqlStr = string.Empty;

                DataSet dsUsers = new DataSet();
                sqlStr = "SELECT T_OPERATOR.OPERATORNAME,E_TECHNICALPOST.* FROM T_OPERATOR,T_USERS,E_TECHNICALPOST where T_OPERATOR.USERID=T_USERS.USERID "
                         + "and T_USERS.Role=E_TECHNICALPOST.TECHNICALPOST and T_OPERATOR.OPERATORID =:OPERATORID";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OPERATORID", operatorID);
                
                data.ExecuteDataset(sqlStr, parameters, dsUsers);
                return dsUsers;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// All four joins are inner, so a user needs an operator row, an existing office and a ROLE
		/// found in E_TECHNICALPOST to appear. A user with two operator rows appears twice because
		/// there is no DISTINCT. The two NOT LIKE tests drop WORKKIND values that start with either
		/// prefix, and only STOPFLAG=0 users remain.
		/// </summary>
		public DataSet FindMainDoctor()
		{
			DataSet dsOperator;
			string sqlStr = string.Empty;

			try
			{
				dsOperator = new DataSet();
                sqlStr = " SELECT A.USERNAME,A.USERID,A.SEX,B.OPERATORID,C.OFFICE,C.OFFICEID,  A.CODENO,A.SPELLNO,D.TECHNICALPOST,A.CONTROLAREA  FROM T_USERS A , T_OPERATOR B,T_OFFICE C,E_TECHNICALPOST D  WHERE A.USERID=B.USERID AND A.OFFICEID = C.OFFICEID AND ((A.WORKKIND NOT LIKE '实习%')) AND ((A.WORKKIND NOT LIKE '进修%')) AND A.ROLE = D.TECHNICALPOST AND A.STOPFLAG=0 ";
				
				data.ExecuteDataset(sqlStr,dsOperator);
				return dsOperator;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// The OR lets a doctor through when their office is attached to the operator or when the
        /// office name contains the given substring. An operator with no attached offices still
        /// gets the doctors of offices whose names match.
        /// </summary>
        public DataSet FindMedOrdDoctor(string OperatorID)
        {
            DataSet dsOperator;
            string sqlStr = string.Empty;

            try
            {
                dsOperator = new DataSet();
                sqlStr = "SELECT T_USERS.* FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_USERS.WORKKIND='临床医生' AND (T_OFFICE.OFFICEID in (select OFFICEID from T_OFFICEATTACH where OPERATORID=:OPERATORID) OR T_OFFICE.OFFICE LIKE '%手术%')";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OPERATORID", OperatorID);

                data.ExecuteDataset(sqlStr, parameters, dsOperator);
                return dsOperator;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		/// <summary>
		/// The placeholder is spelled :OPERATROID both in the SQL and in the Add call, and the two
		/// spellings must stay identical. The filter is on OPERATORID, joined back to the user and
		/// then to the user's office.
		/// </summary>
		public DataSet FindByUserID(string OperatroNo)
		{
			try
			{
				string sqlStr="";

                sqlStr = "SELECT * FROM T_USERS,T_OPERATOR,T_OFFICE WHERE OPERATORID =:OPERATROID AND T_USERS.USERID = T_OPERATOR.USERID AND T_USERS.OFFICEID = T_OFFICE.OFFICEID";

				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":OPERATROID", OperatroNo);

				DataSet DS=new EntityData.His.Common.UsersData();
				data.ExecuteDataset(sqlStr, parameters,DS,"T_USERS");

				return DS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }


        /// <summary>
        /// Substring match on WORKKIND with no join and no STOPFLAG test, so users without a valid
        /// office and stopped users are included.
        /// </summary>
        public DataSet FindDoctor()
        {
            try
            {
                string sqlStr = string.Empty;

                sqlStr = "SELECT * FROM T_USERS WHERE (WORKKIND LIKE '%医%')";

                DataSet DS = new EntityData.His.Common.UsersData();
                data.ExecuteDataset(sqlStr, DS, "T_USERS");

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Matches the office by name, not by ID, so all offices sharing a name contribute doctors.
        /// STOPFLAG is not checked.
        /// </summary>
        public DataSet FindDoctorByOffice(string officeName)
        {
            try
            {
                string sqlStr = string.Empty;

                sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = :OFFICE AND (T_USERS.WORKKIND LIKE '%医%')";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OFFICE", officeName);

                DataSet DS = new EntityData.His.Common.UsersData();
                data.ExecuteDataset(sqlStr, parameters, DS, "T_USERS");

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Goes through the user's operators and their office attachments, not through
        /// T_USERS.OFFICEID. A doctor attached to the office but assigned elsewhere is therefore
        /// returned, and a user with several operator rows attached to the office is repeated.
        /// </summary>
        public DataSet FindDoctorByOfficeID(string officeID)
        {
            try
            {
                string sqlStr = string.Empty;

                DataSet DS = new DataSet();

                // The strings join with no space between the closing parenthesis and AND, which
                // still parses because the parenthesis ends the token.
                sqlStr = " SELECT * FROM T_USERS A,T_OPERATOR B,T_OFFICEATTACH C WHERE A.STOPFLAG=0 "
                    + "AND A.USERID=B.USERID AND B.OPERATORID=C.OPERATORID AND (A.WORKKIND LIKE '%医%')"
                    + "AND C.OFFICEID=:OFFICEID ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OFFICEID", officeID);

                data.ExecuteDataset(sqlStr, parameters, DS);

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Two independent queries fill two tables, "DoctorOffice" and "DoctorInfo", in one plain
        /// DataSet. DISTINCT in the first query collapses the offices to one row each.
        /// </summary>
        public DataSet FindAllDoctorInfo()
        {
            try
            {
                string sqlStr = string.Empty;

                DataSet data_result = new DataSet();

                // Exact match on WORKKIND, unlike the LIKE filter in the second query of this
                // method, so the two tables can list different sets of doctors.
                sqlStr = "SELECT DISTINCT OFFICE,T_OFFICE.OFFICEID FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_USERS.WORKKIND = '医'";
                data.ExecuteDataset(sqlStr, data_result, "DoctorOffice");

                sqlStr = "SELECT USERNAME,USERID,OFFICEID,CUSTOMNO,CODENO,SPELLNO FROM T_USERS WHERE T_USERS.WORKKIND LIKE '%医%'";
                data.ExecuteDataset(sqlStr, data_result, "DoctorInfo");

                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Exact USERID match joined to the user's office; SELECT * brings the columns of both
        /// tables into the "T_USERS" table of the UsersData.
        /// </summary>
        public DataSet FindByUserInfo(string userID)
        {
            try
            {
                string sqlStr = "";

                sqlStr = "SELECT * FROM T_USERS,T_OFFICE WHERE T_USERS.USERID = :USERID AND T_USERS.OFFICEID = T_OFFICE.OFFICEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":USERID", userID);

                DataSet DS = new EntityData.His.Common.UsersData();
                data.ExecuteDataset(sqlStr, parameters, DS, "T_USERS");

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns active users whose WORKKIND equals one exact value, each with their office name,
        /// in a plain DataSet under the table name "T_USERS".
        /// </summary>
        public DataSet FindClinicDoctor()
        {
            string sqlStr = string.Empty;
            try
            {
                sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_USERS.WORKKIND = '临床医生' AND T_USERS.STOPFLAG = 0";

                DataSet DS = new DataSet();

                data.ExecuteDataset(sqlStr, DS, "T_USERS");

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询临床医生
        /// </summary>
        /// <param name="strname">专家 ,普通 </param>
        /// <returns></returns>
        public DataSet FindClinicDoctor(string strname, string operatorid)
        {
            // Three strname cases times two operatorid cases give six SQL texts. With an empty or
            // null operatorid the parameter collection stays empty; otherwise offices come from
            // the operator's T_OFFICEATTACH rows. Worked case: strname "普通" with operatorid ""
            // runs the query with the two <> tests and no parameter.
            string sqlStr = string.Empty;
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                if (strname == "专家")
                {
                    if (string.IsNullOrEmpty(operatorid))
                    {
                        sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_USERS.WORKKIND = '临床医生' AND T_USERS.STOPFLAG = 0 "
                       + "AND  (T_USERS.ROLE = '主任医师 ' or T_USERS.ROLE =  '副主任医师')";
                    }
                    else
                    {
                        sqlStr = " SELECT T_USERS.*,T_OFFICE.OFFICE  FROM T_USERS,T_OFFICE ,T_OFFICEATTACH "
                            + " WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID "
                            + " AND T_OFFICEATTACH.OPERATORID=:OPERATORID "
                            + " AND T_USERS.WORKKIND = '临床医生' AND T_USERS.STOPFLAG = 0 "
                            + " AND  (T_USERS.ROLE = '主任医师 ' OR T_USERS.ROLE =  '副主任医师') ";
                        parameters.Add(":OPERATORID", operatorid);
                    }
                }
                else if (strname == "普通")
                {
                    if (string.IsNullOrEmpty(operatorid))
                    {
                        // A <> comparison is not true for NULL, so a user with no ROLE is left out
                        // here and also out of the first branch. Only the final branches, which
                        // have no role test, include such users.
                        sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_USERS.WORKKIND = '临床医生' AND T_USERS.STOPFLAG = 0 "
                            + " AND  (T_USERS.ROLE <> '主任医师 ' and  T_USERS.ROLE <>  '副主任医师')";
                    }
                    else
                    {
                        sqlStr = " SELECT T_USERS.*,T_OFFICE.OFFICE  FROM T_USERS,T_OFFICE ,T_OFFICEATTACH "
                            + " WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID "
                            + " AND T_OFFICEATTACH.OPERATORID=:OPERATORID "
                            + " AND T_USERS.WORKKIND = '临床医生' AND T_USERS.STOPFLAG = 0 "
                            + " AND  (T_USERS.ROLE <> '主任医师 ' and  T_USERS.ROLE <>  '副主任医师') ";
                        parameters.Add(":OPERATORID", operatorid);
                    }
                }
                else
                {
                    // Any other strname value returns all active clinical doctors without a title
                    // filter.
                    if (string.IsNullOrEmpty(operatorid))
                    {
                        sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_USERS.WORKKIND = '临床医生' AND T_USERS.STOPFLAG = 0";
                    }
                    else
                    {
                        sqlStr = " SELECT T_USERS.*,T_OFFICE.OFFICE  FROM T_USERS,T_OFFICE ,T_OFFICEATTACH "
                            + " WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID "
                            + " AND T_OFFICEATTACH.OPERATORID=:OPERATORID "
                            + " AND T_USERS.WORKKIND = '临床医生' AND T_USERS.STOPFLAG = 0 ";
                        parameters.Add(":OPERATORID", operatorid);
                    }
                }
                DataSet DS = new DataSet();

                data.ExecuteDataset(sqlStr, parameters, DS, "T_USERS");

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Exact WORKKIND match; FindUserInfoForLike is the substring variant of this method.
        /// </summary>
        public DataSet FindUserInfo(string workKind)
        {
            string sqlStr = string.Empty;

            try
            {
                DataSet data_result = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                sqlStr = "SELECT * FROM T_USERS WHERE WORKKIND = :WORKKIND";
                parameters.Add(":WORKKIND", workKind);

                data.ExecuteDataset(sqlStr, parameters, data_result, "T_USERS");

                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        } 
        
        public DataSet FindUserInfoForLike(string workKind)
        {
            string sqlStr = string.Empty;

            try
            {
                DataSet data_result = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                sqlStr = "SELECT * FROM T_USERS WHERE WORKKIND Like :WORKKIND";
                // Worked case: "医" becomes "%医%". An empty or null workKind gives "%%", which
                // matches every row whose WORKKIND is not NULL.
                parameters.Add(":WORKKIND", "%" + workKind + "%");

                data.ExecuteDataset(sqlStr, parameters, data_result, "T_USERS");

                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        } 

        public DataSet FindUserInfo(string workKind, string officeid)
        {
            string sqlStr = string.Empty;

            try
            {
                DataSet data_result = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // An empty workKind drops the WORKKIND filter; a null workKind does not equal ""
                // and is bound as the filter value.
                if (workKind != "")
                {
                    sqlStr = "SELECT * FROM T_USERS WHERE WORKKIND = :WORKKIND AND OFFICEID=:OFFICEID";
                    parameters.Add(":WORKKIND", workKind);
                }
                else
                {
                    sqlStr = "SELECT * FROM T_USERS WHERE  OFFICEID=:OFFICEID";
                }
                // In both branches OFFICEID is added after WORKKIND, the same order in which the
                // placeholders appear in each SQL text.
                parameters.Add(":OFFICEID", officeid);
                data.ExecuteDataset(sqlStr, parameters, data_result, "T_USERS");

                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        } 


        /// <summary>
        /// Users appear only if their office exists and has the given OFFICETYPE. Each branch
        /// builds its own collection, sized to match its own placeholders.
        /// </summary>
        public DataSet FindUsers(string officeType, string workKind)
        {
            try
            {
                string sqlStr = string.Empty;
                DataSet data_result = new DataSet();
                // Only null drops the WORKKIND filter here, unlike the empty-string test in
                // FindUserInfo.
                if (workKind == null)
                {
                    sqlStr = "SELECT T_USERS.* FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE = :OFFICETYPE ";
                    QueryParameterCollection parameters = new QueryParameterCollection(1);
                    parameters.Add(":OFFICETYPE", officeType);

                    data.ExecuteDataset(sqlStr, parameters, data_result);

                }
                else
                {
                    sqlStr = "SELECT T_USERS.* FROM T_USERS,T_OFFICE WHERE T_USERS.OFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE = :OFFICETYPE AND T_USERS.WORKKIND = :WORKKIND";
                    QueryParameterCollection parameters = new QueryParameterCollection(2);
                    parameters.Add(":OFFICETYPE", officeType);
                    parameters.Add(":WORKKIND", workKind);

                    data.ExecuteDataset(sqlStr, parameters, data_result);

                }
                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        } 

        /// <summary>
        /// Follows the same empty-string rule as FindUserInfo(workKind, officeid), and a user with
        /// several operators appears once per operator. T_USERS.* and T_OPERATOR.* both carry
        /// CODENO, so the operator's code is also selected under the separate alias OPERATORCODENO.
        /// </summary>
        public DataSet FindUserOperatorInfo(string workKind,string officeid)
        {
            string sqlStr = string.Empty;

            try
            {
                DataSet data_result = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                if (workKind != "")
                {
                    sqlStr = "SELECT T_USERS.*,T_OPERATOR.*,T_OPERATOR.CODENO AS OPERATORCODENO FROM T_USERS,T_OPERATOR WHERE T_USERS.USERID = T_OPERATOR.USERID AND WORKKIND = :WORKKIND AND OFFICEID=:OFFICEID";
                    parameters.Add(":WORKKIND", workKind);
                }
                else
                {
                    sqlStr = "SELECT T_USERS.*,T_OPERATOR.*,T_OPERATOR.CODENO AS OPERATORCODENO FROM T_USERS,T_OPERATOR WHERE T_USERS.USERID = T_OPERATOR.USERID AND OFFICEID=:OFFICEID";
                }
                parameters.Add(":OFFICEID", officeid);
                data.ExecuteDataset(sqlStr, parameters, data_result);

                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Exact WORKKIND match combined with an office name that contains either of two
        /// substrings; STOPFLAG is not checked.
        /// </summary>
        public DataSet FindOperationNurse()
        {
            string sqlStr = string.Empty;

            try
            {
                DataSet data_result = new DataSet();
                sqlStr = " SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.WORKKIND='护士'  AND T_USERS.OFFICEID=T_OFFICE.OFFICEID AND (T_OFFICE.OFFICE LIKE '%手术%' OR T_OFFICE.OFFICE LIKE '%麻醉%')";

                data.ExecuteDataset(sqlStr, data_result);

                return data_result;
            }
            catch (Exception e)
            {
                // Wraps in a plain Exception, unlike most methods here.
                throw new Exception( e.Message, e);
            }
        }
        
        /// <summary>
        /// PRESCRIPTIONRIGHT=1 with no STOPFLAG test, so stopped users with the right are included,
        /// unlike case 4 of FindUsersByVestDept.
        /// </summary>
        public DataSet FindAllUsersByPrescriptionRight()
        {
             try
            {
                string sqlStr="";
                sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE " +
                         "where T_USERS.OFFICEID = T_OFFICE.OFFICEID and T_USERS.PRESCRIPTIONRIGHT=1";

                DataSet dsUsers = new EntityData.His.Common.UsersData();
                data.ExecuteDataset(sqlStr, dsUsers, "T_USERS");

                return dsUsers;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        
        /// <summary>
        /// Adds an office filter to the parameterless overload; the office must exist for the join
        /// to keep any row.
        /// </summary>
        public DataSet FindAllUsersByPrescriptionRight(string officeID)
        {
            try
            {
                string sqlStr = "";
                DataSet dsUsers = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                sqlStr = "SELECT T_USERS.*,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE " +
                         "where T_USERS.OFFICEID = T_OFFICE.OFFICEID and T_USERS.PRESCRIPTIONRIGHT=1 AND T_OFFICE.OFFICEID = :OFFICEID";
                parameters.Add(":OFFICEID", officeID);

                data.ExecuteDataset(sqlStr, parameters, dsUsers, "T_USERS");

                return dsUsers;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// No try block: database errors reach the caller unwrapped.
        /// </summary>
        public DataSet FindDoctorExaminesInfo(string officeid)
        {
            // DISTINCT across the eleven output columns removes repeated rows, and only four exact
            // ROLE values qualify. The office filter is applied outside the derived table T, and
            // rows come back sorted by USERNAME.
            DataSet data_result = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            string sqlStr = string.Empty;

			// TECHNICALPOST is filled from WORKKIND, not from E_TECHNICALPOST.
			sqlStr = " SELECT DISTINCT T.USERNAME,T.USERID AS DOCTORID,T.SEX,T.OFFICE,T.OFFICEID  "
			+ " ,T.CODENO,T.SPELLNO,T.WORKKIND AS TECHNICALPOST,T.EXAMINENAME,T.WORKKIND,T.ROLE  "
			+ " FROM ("
			+ " SELECT A.USERNAME,A.USERID,A.SEX,C.OFFICE,C.OFFICEID,A.CODENO,A.SPELLNO  "
			+ " ,A.EXAMINENAME,A.WORKKIND,A.ROLE  "
			+ " FROM T_USERS A,T_OFFICE C  "
			+ " WHERE A.OFFICEID=C.OFFICEID AND (A.ROLE = '门诊医师' or A.ROLE = '主治医师' or A.ROLE = '住院医师' or A.ROLE = '医士')  "
			+ " )  "
			+ " T WHERE OFFICEID=:OFFICEID ORDER BY USERNAME ";
            parameters.Add(":OFFICEID",officeid);
            data.ExecuteDataset(sqlStr, parameters, data_result, "T_USERS");

            return data_result;
        }

		/// <summary>
		/// Builds an UPDATE from a Hashtable of column names to values and returns the result of
		/// ExecuteNonQuery. A zero result, when no USERID matches, is returned rather than thrown,
		/// unlike in updateEntity. Hashtable order is not fixed, but each key gets its index at the
		/// same moment as its value, so the pairs always match.
		/// </summary>
		public int UpdatebyKey(string keyValue,Hashtable values) 
		{
			try
			{
				string sqlStr="update T_USERS set ";
				QueryParameterCollection parameters = new QueryParameterCollection();
				int index = 0;
				foreach(DictionaryEntry entry in values)
				{
					// Column names come straight from the Hashtable keys and are concatenated into
					// the SQL text, so callers must pass only T_USERS column names. Each value is
					// bound as :P0, :P1, ... in enumeration order, e.g. two entries give "update
					// T_USERS set A = :P0,B = :P1".
					sqlStr =sqlStr + entry.Key.ToString()+" = :P"+ index +"," ;
					// Every value is sent as its string form, so dates and numbers rely on the
					// database converting text; a null value throws here because ToString is
					// called on it.
					parameters.Add(":P" + index, entry.Value.ToString());
					index++;
				}

				//得到SQL语句
                sqlStr = sqlStr.Substring(0, sqlStr.LastIndexOf(","));
				sqlStr= sqlStr+" where USERID = :USERID";
				// USERID is bound last as :USERID, a name that cannot clash with the :P0, :P1 ...
				// names added in the loop.
				parameters.Add(":USERID", keyValue);

               return data.ExecuteNonQuery(sqlStr, parameters);
			}
			catch(Exception e)
			{
				// Wraps in a plain Exception, unlike most methods here.
				throw new Exception(e.Message, e);
			}
		}

        public DataSet FindDoctorInfo(string officeId, string registerTypeId)
        {
            try
            {
                string sqlStr = "";
                DataSet data_result = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // A user appears once for each E_TECHNICALPOST row whose TECHNICALPOST equals
                // their ROLE and whose REGISTERTYPEID matches; results are sorted by USERNAME.
                sqlStr = "SELECT U.* FROM E_TECHNICALPOST E,T_USERS U WHERE E.TECHNICALPOST = U.ROLE AND E.REGISTERTYPEID = :REGISTERTYPEID AND U.OFFICEID = :OFFICEID ORDER BY U.USERNAME";
                parameters.Add(":OFFICEID", officeId);
                parameters.Add(":REGISTERTYPEID", registerTypeId);
                data.ExecuteDataset(sqlStr, parameters, data_result, "T_USERS");

                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据用户名查询用户信息
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public DataSet FindUserIdByUserName(string UserName, string OfficeId)
        {            
            try
            {
                string sqlStr = "";
                DataSet data_result = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Both the name and the office must match exactly, and the method returns complete
                // T_USERS rows, not only the ID.
                sqlStr = "SELECT * FROM T_USERS WHERE USERNAME = :USERNAME AND OFFICEID = :OFFICEID";
                parameters.Add(":USERNAME", UserName);
                parameters.Add(":OFFICEID", OfficeId);
                data.ExecuteDataset(sqlStr, parameters, data_result, "T_USERS");

                return data_result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 医技医师实验室检验结果提交醒目
        /// </summary>
        /// <param name="strUserID"></param>
        /// <returns></returns>
        public DataSet FindExamineNameByUseID(string strUserID)
        {
            try
            {
                string strSql = "";
                DataSet dsUsers = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();

                // Selects one column for the given user into a plain DataSet; an unknown ID gives
                // no rows rather than an error.
                strSql = "SELECT EXAMINENAME FROM T_USERS WHERE USERID = :USERID ";
                parameters.Add(":USERID", strUserID);

                data.ExecuteDataset(strSql, parameters, dsUsers);
                return dsUsers;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //按科室取用户信息
        public DataSet FindUserByOfficeID(string strOfficeID)
        {
            try
            {
                string strSql = "";
                // OFFICE comes from the attached office T, which is the office in the filter, not
                // necessarily the user's own OFFICEID.
                DataSet dsUsers = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();

				// DISTINCT removes duplicates arising when a user has several operators attached
				// to the same office.
				strSql= " SELECT DISTINCT U.USERID,U.USERNAME,U.SPELLNO,SEX,U.OFFICEID,U.EXAMINENAME,  T.OFFICE FROM T_OFFICEATTACH  OA  INNER JOIN T_OPERATOR O ON OA.OPERATORID=O.OPERATORID  INNER JOIN T_USERS U ON O.USERID=U.USERID  INNER JOIN T_OFFICE T ON OA.OFFICEID=T.OFFICEID  WHERE OA.OFFICEID=:OfficeID ";
                parameters.Add(":OfficeID", strOfficeID);

                data.ExecuteDataset(strSql, parameters, dsUsers);
                return dsUsers;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //按科室和岗位取用户信息
        public DataSet FindUserByOfficeID(string strOfficeID, string workKind)
        {
            try
            {
                string strSql = "";
                DataSet dsUsers = new EntityData.His.Common.UsersData();
                QueryParameterCollection parameters = new QueryParameterCollection();

				// Returns seven identifying columns into the "T_USERS" table of a UsersData.
				// WORKKIND is matched as a substring, so an empty workKind keeps every user with a
				// non-NULL WORKKIND.
				strSql= " SELECT DISTINCT U.CODENO,U.SPELLNO,U.CUSTOMNO,U.STROKENO,U.USERNAME,U.SEX,U.USERID  FROM T_OFFICEATTACH  OA  INNER JOIN T_OPERATOR O ON OA.OPERATORID=O.OPERATORID  INNER JOIN T_USERS U ON O.USERID=U.USERID  INNER JOIN T_OFFICE T ON OA.OFFICEID=T.OFFICEID  WHERE OA.OFFICEID=:OfficeID "+
				"AND U.WORKKIND Like :WORKKIND ";

                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":WORKKIND", "%" + workKind + "%");
                data.ExecuteDataset(strSql, parameters, dsUsers, "T_USERS");
                return dsUsers;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //根据科室ID和操作员ID更新检查医生姓名
        public int UpdateExamineByOfficeIDAndUserID(string strOfficeID, string strUserID, string strExamineName)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Both USERID and OFFICEID must match, so a user recorded under another office is
                // not updated and 0 is returned without an exception.
                strSql = " update T_USERS set EXAMINENAME=:ExamineName where USERID=:userID and OFFICEID=:OfficeID";

                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":userID", strUserID);
                parameters.Add(":OfficeID", strOfficeID);

                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过用户ID取得用户的姓名
        /// </summary>
        /// <param name="USERID"></param>
        /// <returns></returns>
        public DataSet FindUserNameByUserID(string USERID)
        {
            try
            {
                string strSql = "";
                DataSet dsUsers = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();

                // Returns every T_USERS column for the ID in a plain DataSet, and the caller reads
                // the name from it.
                strSql = "SELECT * FROM T_USERS WHERE USERID = :USERID ";
                parameters.Add(":USERID", USERID);

                data.ExecuteDataset(strSql, parameters, dsUsers);
                return dsUsers;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过operatorid 取到医师
        /// </summary>
        /// <param name="operatorid"></param>
        /// <returns></returns>
        public string FindUserNameByOperatorId(string operatorid)
        {
            try
            {
                string sql = "";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // The = comparison needs the subquery to return at most one USERID. An OPERATORID
                // with several T_OPERATOR rows makes the database reject the statement.
                sql = "SELECT USERNAME FROM T_USERS WHERE USERID = (SELECT USERID FROM T_OPERATOR WHERE OPERATORID=:OPERATORID) ";
                parameters.Add(":OPERATORID", operatorid);

                // ExecuteScalar yields null when the operator has no matching user, and ToString
                // on it throws, so an unknown operator ID surfaces as a LogonException rather than
                // an empty name.
                return data.ExecuteScalar(sql, parameters).ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取当前操作员控制区号
        /// </summary>
        /// <param name="UserID">操作员ID</param>
        /// <returns>控制区号</returns>
        public string FindControlAreaByUserID(string UserID)
        {
            try
            {
                string sql = "";
                QueryParameterCollection parameters = new QueryParameterCollection();
                sql = "SELECT CONTROLAREA FROM T_USERS WHERE USERID =:USERID ";
                parameters.Add(":USERID", UserID);

                // As in FindUserNameByOperatorId, a user ID with no row makes ExecuteScalar return
                // null and ToString throw; a row whose CONTROLAREA is NULL comes back as DBNull
                // and yields an empty string.
                return data.ExecuteScalar(sql, parameters).ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照制作人ID和科室ID获取医生
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindDoctorByOfficeID(string userID, string officeID)
        {
            // Set only by the first query and read by the second. The two queries run in separate
            // try blocks, so a failure in either one is wrapped on its own.
            bool isCategory = false;
            try
            {
                string sqlStr = string.Empty;
                // Worked case: a doctor in one group of three members counts 3, and a doctor in
                // two groups of two counts 4. Only zero versus non-zero matters below.
                sqlStr = "SELECT COUNT(*) FROM T_DOCTOR_DETAIL WHERE GROUPID IN( SELECT GROUPID FROM T_DOCTOR_DETAIL P WHERE P.GROUPDOCTORID=:DOCTORID)";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":DOCTORID", userID);
                // Counts every member of every group the doctor belongs to; any count above zero
                // switches the second query to group-restricted results.
                int iLength = Convert.ToInt32(data.ExecuteScalar(sqlStr, parameters));
                if (iLength > 0)
                {
                    isCategory = true;
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            try
            {
                string sqlStr = string.Empty;
                DataSet DS = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(); 
                // Without group membership all active doctors attached to the office are returned;
                // with it only those sharing a group with userID.
                if (!isCategory)
                {
                    sqlStr = " SELECT * FROM T_USERS A,T_OPERATOR B,T_OFFICEATTACH C WHERE A.STOPFLAG=0 "
                   + "AND A.USERID=B.USERID AND B.OPERATORID=C.OPERATORID AND (A.WORKKIND LIKE '%医%')"
                   + "AND C.OFFICEID=:OFFICEID ";
                    parameters.Add(":OFFICEID", officeID);
                }
                else
                {
                    // Restricts the result to users listed in any group the given doctor belongs
                    // to. That includes the doctor, when active and attached to the office.
                    sqlStr = "SELECT * FROM T_USERS A,T_OPERATOR B,T_OFFICEATTACH C WHERE A.STOPFLAG=0 "
                       + "AND A.USERID=B.USERID AND B.OPERATORID=C.OPERATORID AND (A.WORKKIND LIKE '%医%') "
                       + "AND C.OFFICEID=:OFFICEID AND A.USERID IN( SELECT GROUPDOCTORID FROM T_DOCTOR_DETAIL  "
                       + "WHERE GROUPID IN (SELECT A.GROUPID FROM T_DOCTOR_DETAIL A WHERE A.GROUPDOCTORID=:USERID )) ";
                    parameters.Add(":USERID", userID);
                    parameters.Add(":OFFICEID", officeID);
                }

                // This overload returns the DataSet built by ExecuteDataset; DS above is never
                // filled.
                return data.ExecuteDataset(sqlStr, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Offices come from the operator's T_OFFICEATTACH rows, but doctors are matched on their
        /// own T_USERS.OFFICEID. The IN subquery means an office attached twice does not repeat
        /// users.
        /// </summary>
        public DataSet FindDoctorByOfficeIDRoot(string operationID)
        {
            try
            {
                string sqlStr = string.Empty;

                DataSet DS = new DataSet();

                // Interns and trainees are excluded by prefix after the broad '%医%' match.
                sqlStr = "SELECT T_USERS.* FROM T_USERS WHERE  T_USERS.STOPFLAG=0 AND T_USERS.OFFICEID in (SELECT OFFICEID FROM T_OFFICEATTACH where OPERATORID= :OPERATORID ) "
                    +"AND (T_USERS.WORKKIND LIKE '%医%') AND (T_USERS.WORKKIND NOT LIKE '实习%')  AND (T_USERS.WORKKIND NOT LIKE '进修%')";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OPERATORID", operationID);

                data.ExecuteDataset(sqlStr, parameters, DS);

                return DS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
	}
}
