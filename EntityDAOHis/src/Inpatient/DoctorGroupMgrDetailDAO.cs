/*
 * Reads and writes doctor-group membership rows in the D_GROUPDETAIL table through an injected
 * IDataAccess, and looks up doctors in T_USERS. insertEntity, updateEntity and deleteEntity take a
 * DataSet that must hold a table named D_GROUPDETAIL. updateEntity picks an INSERT, DELETE or
 * UPDATE statement from each changed row's RowState. The other methods run one parameterized
 * SELECT each and return a new DataSet. Every query method runs through the data field, and most
 * of them wrap any failure in a LogonException that keeps the original message and inner
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Inpatient
{
	public class DoctorGroupMgrDetailDAO : IEntityDAO
	{
        /// <summary>
        /// The access object every method sends its SQL through. Only the IDataAccess constructor
        /// sets it.
        /// </summary>
        private IDataAccess data;
		/// <summary>
		/// Leaves data unset, so any query or write method called on an instance made this way
		/// fails inside its try block.
		/// </summary>
		public DoctorGroupMgrDetailDAO()
		{
		}
        public DoctorGroupMgrDetailDAO(IDataAccess data)
        {
            this.data = data;
        }
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				// The same four-column insert that updateEntity uses for Added rows. Each
				// ParamField pairs a parameter with the same-named column of the row being
				// written.
				sqlStruct.SqlString="INSERT INTO D_GROUPDETAIL (ITEMNAME,DOCTORID,INDATE,OUTDATE) values (@ITEMNAME,@DOCTORID,@INDATE,@OUTDATE)";
				sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																	 new Sylatro.Data.ParamField("@ITEMNAME","ITEMNAME"),
																	 new Sylatro.Data.ParamField("@DOCTORID","DOCTORID"),
																	 new Sylatro.Data.ParamField("@INDATE","INDATE"),
																	 new Sylatro.Data.ParamField("@OUTDATE","OUTDATE")};
				// Every row of the table is inserted whatever its RowState, so rows already in the
				// database are inserted again. If the DataSet has no D_GROUPDETAIL table, Tables
				// returns null and the resulting exception is wrapped below.
				foreach(DataRow r in entityData.Tables["D_GROUPDETAIL"].Rows)
				{
                    data.ExecuteNonQuery(r, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				// The LogonException keeps ex as its inner exception, so callers can still reach
				// the original database error.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		/// <summary>
		/// Sends only the changed rows to the database, choosing INSERT, DELETE or UPDATE by
		/// RowState. If the DataSet has no changes, nothing is sent.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for every row; each case below replaces both its
				// SqlString and its ParamFields before executing.
				Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				// GetChanges returns a separate DataSet holding only the Added, Deleted and
				// Modified rows. Rejecting changes on those rows below does not touch entityData,
				// and entityData is never accepted here, so its row states stay as they were.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
					return;
				foreach(DataRow row in changes.Tables["D_GROUPDETAIL"].Rows)
				{
					// Rows in any other state fall through the switch, because there is no default
					// case.
					switch(row.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO D_GROUPDETAIL (ITEMNAME,DOCTORID,INDATE,OUTDATE) values (@ITEMNAME,@DOCTORID,@INDATE,@OUTDATE)";
							sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																				  new Sylatro.Data.ParamField("@ITEMNAME","ITEMNAME"),
																				  new Sylatro.Data.ParamField("@DOCTORID","DOCTORID"),
																				  new Sylatro.Data.ParamField("@INDATE","INDATE"),
																				  new Sylatro.Data.ParamField("@OUTDATE","OUTDATE")};
							data.ExecuteNonQuery(row,sqlStruct);
							break;
                        case DataRowState.Deleted:
							// The three columns ITEMNAME, DOCTORID and INDATE together identify a
							// row, matching the key lookup in FindByPrimaryKey(ArrayList).
							sqlStruct.SqlString="DELETE FROM D_GROUPDETAIL WHERE ITEMNAME=@ITEMNAME AND DOCTORID=@DOCTORID AND INDATE=@INDATE";
							sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																				  new Sylatro.Data.ParamField("@ITEMNAME","ITEMNAME"),
																				  new Sylatro.Data.ParamField("@DOCTORID","DOCTORID"),
																				  new Sylatro.Data.ParamField("@INDATE","INDATE")};
							// A Deleted row has no current values to read. RejectChanges restores
							// the row in the changes copy to its original values, so the
							// parameters can be filled from it. Without this step, reading the
							// columns of the deleted row would throw.
							row.RejectChanges();
                            data.ExecuteNonQuery(row, sqlStruct);
							break;
						case DataRowState.Modified:
							// Only OUTDATE is written back. Edits to ITEMNAME, DOCTORID or INDATE
							// are not written as SET values; those three columns are used only in
							// the WHERE clause.
							sqlStruct.SqlString="UPDATE D_GROUPDETAIL SET OUTDATE=@OUTDATE WHERE ITEMNAME=@ITEMNAME AND DOCTORID=@DOCTORID AND INDATE=@INDATE";
							sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																				  new Sylatro.Data.ParamField("@OUTDATE","OUTDATE"),
																				  new Sylatro.Data.ParamField("@ITEMNAME","ITEMNAME"),
																				  new Sylatro.Data.ParamField("@DOCTORID","DOCTORID"),
																				  new Sylatro.Data.ParamField("@INDATE","INDATE")};
							data.ExecuteNonQuery(row,sqlStruct);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
                string strSql;
                QueryParameterCollection objQueryPara;
                // Uses the same three-column key as the delete branch of updateEntity, but binds
                // the values explicitly instead of through a ParamField list.
                strSql = "DELETE FROM D_GROUPDETAIL WHERE ITEMNAME=@ITEMNAME AND DOCTORID=@DOCTORID AND INDATE=@INDATE";
				foreach(DataRow r in entityData.Tables["D_GROUPDETAIL"].Rows)
				{
                    // Rows in any other state are skipped, so passing a DataSet without deleted
                    // rows sends nothing.
                    if (r.RowState == System.Data.DataRowState.Deleted)
                    {
                        // Deleted rows are read through DataRowVersion.Original, because their
                        // current version no longer exists. Each value is bound as its ToString
                        // text, so INDATE goes to the database as the date's string form rather
                        // than as a DateTime.
                        objQueryPara = new QueryParameterCollection(3);
                        objQueryPara.Add("@ITEMNAME", r["ITEMNAME", DataRowVersion.Original].ToString());//ITEMNAME
                        objQueryPara.Add("@DOCTORID", r["DOCTORID", DataRowVersion.Original].ToString());//DOCTORID
                        objQueryPara.Add("@INDATE", r["INDATE", DataRowVersion.Original].ToString());//INDATE

                        data.ExecuteNonQuery(strSql, objQueryPara);
                    }
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// Looks the rows up by ITEMNAME, the leading key the single value stands for, so every
        /// member row of that group is returned.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                // Fills the typed DoctorGroupMgrDetailData set under the table name D_GROUPDETAIL.
                // Zero rows are returned when no group has that ITEMNAME.
                SqlStruct sqlStruct=new SqlStruct();
				string strSql="";
			    EntityData.His.Inpatient.DoctorGroupMgrDetailData objResultDataSet =new EntityData.His.Inpatient.DoctorGroupMgrDetailData();
				strSql="SELECT D_GROUPDETAIL.ITEMNAME,D_GROUPDETAIL.DOCTORID,D_GROUPDETAIL.INDATE,D_GROUPDETAIL.OUTDATE from D_GROUPDETAIL WHERE ITEMNAME=@ITEMNAME";
                QueryParameterCollection objParams = new QueryParameterCollection(1);
                objParams.Add("@ITEMNAME", strKeyValue);
                data.ExecuteDataset(strSql, objParams, objResultDataSet, "D_GROUPDETAIL"); 
                
                return objResultDataSet;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 获得所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetAll()
        {
            string sqlGetAll;
            DataSet outDataSet = new DataSet();
            // Joins each member row to T_users through DOCTORID = USERID, adding USERNAME. A
            // member whose DOCTORID has no matching USERID is left out of the result.
            sqlGetAll = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID";
            try
            {
                data.ExecuteDataset(sqlGetAll, outDataSet);
                return outDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取ITEMNAME的值
        /// </summary>
        /// <returns></returns>
        public DataSet GetITEMNAME()
        {
            DataSet itemNameDataSet = new DataSet();
            string sqlget;
            // DISTINCT with ORDER BY gives each group name once, in ascending order, even when the
            // group has many members.
            sqlget = "SELECT distinct ITEMNAME FROM D_GROUPDETAIL order by ITEMNAME";
            try
            {
                data.ExecuteDataset(sqlget, itemNameDataSet);
                return itemNameDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取DOCTOR的值
        /// </summary>
        /// <returns></returns>
        public DataSet GetDoctorID()
        {
            DataSet itemNameDataSet = new DataSet();
            string sqlget;
            QueryParameterCollection objParams = new QueryParameterCollection(1);
            // WORKKIND must equal this fixed literal for a user to be listed.
            objParams.Add("@WKD","临床医生");
            // The join to T_OFFICE adds the office name. A user whose OFFICEID has no T_OFFICE row
            // is not returned.
            sqlget = "SELECT TU.CODENO,TU.USERID,TU.USERNAME,TU.SPELLNO,TF.OFFICE FROM T_USERS TU,T_OFFICE TF WHERE TU.WORKKIND = @WKD AND TU.OFFICEID=TF.OFFICEID";
            try
            {
                data.ExecuteDataset(sqlget, objParams, itemNameDataSet, "T_USERS");
                return itemNameDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据USER ID 查询USER NAME
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetDoctorName(string id)
        {
            DataSet itemNameDataSet = new DataSet();
            string sqlget;
            QueryParameterCollection objParams = new QueryParameterCollection(2);
            // This WORKKIND literal differs from the one in GetDoctorID, so a user listed there
            // matches here only if their WORKKIND equals this value. The result has zero rows or
            // one row per matching USERID.
            objParams.Add("@WKD", "医师");
            objParams.Add("@ID", id);
            sqlget = "SELECT USERNAME FROM T_USERS WHERE WORKKIND = @WKD AND USERID = @ID";
            try
            {
                data.ExecuteDataset(sqlget, objParams,itemNameDataSet,"T_USERS");
                return itemNameDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// query
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <param name="str3"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        public DataSet GetAnyBody(string str1, DateTime str2, string str3, char c)
        {
            // The char c chooses which filters apply. str1 filters ITEMNAME, str2 filters OUTDATE,
            // and str3 filters DOCTORID; parameters a case does not use are ignored. Cases 1, 2, 3
            // and 5 match OUTDATE equal to str2, while cases 4, 6 and 7 match OUTDATE different
            // from str2.
            string sqlGetAnyBody;
            DataSet qryDataSet = new DataSet();
            try
            {
                // Any c outside '1' to '7' runs no query and returns the empty DataSet created
                // above.
                switch (c)
                {
                    case '1':
                        {
                            QueryParameterCollection objParams = new QueryParameterCollection(2);

                            objParams.Add("@str1", str1);
                            objParams.Add("@str2", str2);
                            sqlGetAnyBody = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID " +
                                "AND DG.ITEMNAME = @str1 AND DG.OUTDATE = @str2";

                            qryDataSet.Clear();
                            data.ExecuteDataset(sqlGetAnyBody, objParams, qryDataSet, "D_GROUPDETAIL");

                            break;
                        }
                    case '2':
                        {
                            QueryParameterCollection objParams = new QueryParameterCollection(3);

                            objParams.Add("@str1", str1);
                            objParams.Add("@str2", str2);
                            objParams.Add("@str3", str3);
                            sqlGetAnyBody = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID " +
                                "AND DG.ITEMNAME = @str1 AND DG.DOCTORID = @str3 AND DG.OUTDATE = @str2";
                            qryDataSet.Clear();
                            data.ExecuteDataset(sqlGetAnyBody, objParams, qryDataSet, "D_GROUPDETAIL");
                            break;
                        }
                    case '3':
                        {
                            QueryParameterCollection objParams = new QueryParameterCollection(2);

                            objParams.Add("@str2", str2);
                            objParams.Add("@str3", str3);
                            sqlGetAnyBody = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID " +
                                "AND DG.DOCTORID = @str3 AND DG.OUTDATE = @str2";

                            qryDataSet.Clear();
                            data.ExecuteDataset(sqlGetAnyBody, objParams, qryDataSet, "D_GROUPDETAIL");
                            break;
                        }
                    case '4':
                        {
                            QueryParameterCollection objParams = new QueryParameterCollection(2);

                            objParams.Add("@str2", str2);
                            objParams.Add("@str3", str3);
                            // Under SQL comparison rules, <> never matches a NULL OUTDATE. For
                            // example, with c = '4' and str3 = "D01", the result holds D01's rows
                            // whose OUTDATE is set and differs from str2, and D01's rows with no
                            // OUTDATE are left out. The same holds for cases 6 and 7.
                            sqlGetAnyBody = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID " +
                                "AND DG.DOCTORID = @str3 AND DG.OUTDATE <> @str2";
                            qryDataSet.Clear();
                            data.ExecuteDataset(sqlGetAnyBody, objParams, qryDataSet, "D_GROUPDETAIL");
                            break;
                        }
                    case '5':
                        {
                            QueryParameterCollection objParams = new QueryParameterCollection(1);

                            objParams.Add("@str2",str2);
                            sqlGetAnyBody = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID " +
                               "AND DG.OUTDATE = @str2";
                            qryDataSet.Clear();
                            data.ExecuteDataset(sqlGetAnyBody, objParams, qryDataSet, "D_GROUPDETAIL");
                            break;
                        }
                    case '6':
                        {
                            QueryParameterCollection objParams = new QueryParameterCollection(1);

                            objParams.Add("@str2", str2);
                            sqlGetAnyBody = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID " +
                               "AND DG.OUTDATE <> @str2";

                            qryDataSet.Clear();
                            data.ExecuteDataset(sqlGetAnyBody, objParams, qryDataSet, "D_GROUPDETAIL");
                            break;
                        }
                    case '7':
                        {
                            QueryParameterCollection objParams = new QueryParameterCollection(2);

                            objParams.Add("@str1", str1);
                            objParams.Add("@str2", str2);
                            sqlGetAnyBody = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID " +
                                "AND DG.ITEMNAME = @str1 AND DG.OUTDATE <> @str2";
                            qryDataSet.Clear();
                            data.ExecuteDataset(sqlGetAnyBody, objParams, qryDataSet, "D_GROUPDETAIL");
                            break;
                        }
                }
                // Results from every case land in a table named D_GROUPDETAIL, so callers read
                // them the same way whichever filter was used.
                return qryDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// KeyValue must hold ITEMNAME, DOCTORID and INDATE at indexes 0, 1 and 2, in that order. A
        /// shorter list throws, and the exception is wrapped below. Unlike the single-value
        /// overload, this overload matches at most the rows sharing all three values.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                EntityData.His.Inpatient.DoctorGroupMgrDetailData objResultDataSet = new EntityData.His.Inpatient.DoctorGroupMgrDetailData();
                strSql = "SELECT D_GROUPDETAIL.ITEMNAME,D_GROUPDETAIL.DOCTORID,D_GROUPDETAIL.INDATE,D_GROUPDETAIL.OUTDATE from D_GROUPDETAIL WHERE ITEMNAME=@ITEMNAME AND DOCTORID=@DOCTORID AND INDATE=@INDATE";
                QueryParameterCollection objParams = new QueryParameterCollection(3);

                objParams.Add("@ITEMNAME", KeyValue[0]);
                objParams.Add("@DOCTORID", KeyValue[1]);
                objParams.Add("@INDATE", KeyValue[2]);
                data.ExecuteDataset(strSql, objParams, objResultDataSet, "D_GROUPDETAIL");
                return objResultDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据USERNAME查找DOCTORID
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public DataSet FindDoctorId(string username)
        {
            try
            {
                string sqlstr = "";
                DataSet dataset = new DataSet();
                QueryParameterCollection objParams = null;

                // This query marks its parameter with a colon, while the other methods use @. The
                // name given to Add must match the placeholder as written.
                sqlstr = "select USERID from T_users where USERNAME = :USERNAME";
                objParams = new QueryParameterCollection(1);
                // Every user with this USERNAME is returned, so duplicate names give several
                // USERID rows and an unknown name gives none.
                objParams.Add(":USERNAME", username);
                data.ExecuteDataset(sqlstr, objParams, dataset);
                return dataset;
            }
            catch (Exception ex)
            {
                // Unlike most methods here, this rethrows a plain Exception carrying only the
                // message, so the original exception and its stack trace are not passed on.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 根据ITEMNAME查找组详细信息
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public DataSet FindOneTeam(string team)
        {
            try
            {
                string sqlstr = "";
                DataSet dataset = new DataSet();
                QueryParameterCollection objParams = null;

                // Returns the same columns as GetAll, limited to one ITEMNAME. Unlike
                // FindByPrimaryKey(object), this adds USERNAME and leaves out members with no
                // matching T_users row.
                sqlstr = "SELECT DG.ITEMNAME,DG.DOCTORID,TU.USERNAME,DG.INDATE,DG.OUTDATE FROM D_GROUPDETAIL DG,T_users TU where DG.DOCTORID=TU.USERID AND ITEMNAME =@ITEMNAME";

                objParams = new QueryParameterCollection(1);
                objParams.Add("@ITEMNAME", team);
                data.ExecuteDataset(sqlstr, objParams, dataset);
                return dataset;
            }
            catch (Exception ex)
            {
                // Like FindDoctorId, this keeps only the message and drops the inner exception.
                throw new Exception(ex.Message);
            }
        }

    }
}
