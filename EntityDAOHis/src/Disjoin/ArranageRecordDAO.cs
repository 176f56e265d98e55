/*
 * Reads and writes doctor schedule entries in T_ARRANAGE_RECORD through the IDataAccess handed to
 * the constructor, and every method reaches the database through that one data field. DataSet
 * writes pair a SqlStruct holding SQL text with ParamField entries that tie each placeholder to a
 * column of the row passed to ExecuteNonQuery. Keyed commands and queries bind their values
 * through a QueryParameterCollection instead. The counter methods change one column of an entry
 * matched by office, doctor, shift and date; some then read the new value back with a second
 * statement, and some throw when no row changed. The doctor lists join schedule, user,
 * technical-post and register-type rows, can narrow titles by a system setting or drop entries off
 * duty at the current clock time, and put a row built from the user with USERID '-1' first.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Disjoin
{
	/// <summary>
	/// Data access for schedule entries in T_ARRANAGE_RECORD, keyed by office, doctor, shift type
	/// and date.
	/// </summary>
	public class ArranageRecordDAO:IEntityDAO
	{
        /// <summary>
        /// The one IDataAccess every query and command goes through. Only the constructor that
        /// takes it sets it, so after the parameterless constructor it stays null. The first call
        /// to it inside a method then raises NullReferenceException, which that method's catch
        /// rethrows as LogonException.
        /// </summary>
        private IDataAccess data;

        public ArranageRecordDAO()
        {

        }

        /// <summary>
        /// Every method uses data, so only this constructor leaves the object ready for use.
        /// </summary>
        public ArranageRecordDAO(IDataAccess data)
        {
            // The reference is stored as given, and no null check is made here; a null argument
            // only shows up on the first database call.
            this.data = data; 
        }
        /// <summary>
        /// 插入entityData
        /// </summary>	
        public void insertEntity(DataSet entityData)
        {
            try
            {
            // One SqlStruct carries both the SQL text and the placeholder-to-column map, and the
            // same instance is passed with every row of the loop below.
            SqlStruct sMapStruct=new SqlStruct();
			sMapStruct.SqlString="INSERT INTO T_ARRANAGE_RECORD " 
				+"(BESPOKEMAX,BESPOKEREMAIN,DOCTORID,EXECDATE,FLAG,OFFDUTY,OFFICEID,ONDUTY,OPERATDATE,OPERATORID,REGISTMAX,REGISTREMAIN,REMARK,WEEKNUM,WORKTYPE,BESPEAKREGISTERAMOUNT,EXPERTSPECIALNUM,EXPERTSPECIALREGISTER,BECLINICMAKEMAX,BECLINICMAKEMIN) values "
				+"(@BESPOKEMAX,@BESPOKEREMAIN,@DOCTORID,@EXECDATE,@FLAG,@OFFDUTY,@OFFICEID,@ONDUTY,@OPERATDATE,@OPERATORID,@REGISTMAX,@REGISTREMAIN,@REMARK,@WEEKNUM,@WORKTYPE,@BESPEAKREGISTERAMOUNT,@EXPERTSPECIALNUM,@EXPERTSPECIALREGISTER,@BECLINICMAKEMAX,@BECLINICMAKEMIN)";

			// Each ParamField pairs a placeholder in the statement with the name of a column in
			// the row given to ExecuteNonQuery. There are twenty, one per placeholder, so adding a
			// column to the INSERT means adding it to the column list, the values list and this
			// array, and growing the array size.
			ParamField[] sParamFields=new ParamField[20];
			sParamFields[0]=new ParamField("@BESPOKEMAX","BESPOKEMAX");
			sParamFields[1]=new ParamField("@BESPOKEREMAIN","BESPOKEREMAIN");
			sParamFields[2]=new ParamField("@DOCTORID","DOCTORID");
			sParamFields[3]=new ParamField("@EXECDATE","EXECDATE");
			sParamFields[4]=new ParamField("@FLAG","FLAG");
			sParamFields[5]=new ParamField("@OFFDUTY","OFFDUTY");
			sParamFields[6]=new ParamField("@OFFICEID","OFFICEID");
			sParamFields[7]=new ParamField("@ONDUTY","ONDUTY");
			sParamFields[8]=new ParamField("@OPERATDATE","OPERATDATE");
			sParamFields[9]=new ParamField("@OPERATORID","OPERATORID");
			sParamFields[10]=new ParamField("@REGISTMAX","REGISTMAX");
			sParamFields[11]=new ParamField("@REGISTREMAIN","REGISTREMAIN");
			sParamFields[12]=new ParamField("@REMARK","REMARK");
			sParamFields[13]=new ParamField("@WEEKNUM","WEEKNUM");
			sParamFields[14]=new ParamField("@WORKTYPE","WORKTYPE");
			sParamFields[15]=new ParamField("@BESPEAKREGISTERAMOUNT","BESPEAKREGISTERAMOUNT");
			sParamFields[16]=new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM");
			sParamFields[17]=new ParamField("@EXPERTSPECIALREGISTER","EXPERTSPECIALREGISTER");
			sParamFields[18]=new ParamField("@BECLINICMAKEMAX","BECLINICMAKEMAX");
			sParamFields[19]=new ParamField("@BECLINICMAKEMIN","BECLINICMAKEMIN");

            // The map is attached once, before the loop, because the statement and its columns are
            // the same for every row.
            sMapStruct.ParamFields=sParamFields;
			// Every row in the table is inserted, whatever its row state; a duplicate key makes
			// the database call throw, which surfaces as LogonException.
			foreach(DataRow curRow in entityData.Tables["T_ARRANAGE_RECORD"].Rows)
			{
				// Rows are sent one statement at a time in table order, and the first failure
				// leaves the loop; rows before it have already been executed and later rows are
				// not tried. If the data set has no table named T_ARRANAGE_RECORD, the Tables
				// indexer returns null, and reading Rows throws NullReferenceException, which ends
				// as LogonException.
				this.data.ExecuteNonQuery(curRow,sMapStruct);
			}
            }
            catch (Exception ex)
            {
                // All errors are rethrown as LogonException with the original exception kept as
                // the inner exception; every method here follows this.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新entityData
        /// </summary>	
        public void updateEntity(DataSet entityData)
        {
            try
            {
            // GetChanges returns a new DataSet with only the Added, Deleted and Modified rows, or
            // null when nothing changed; in that case the loop expression throws and the call ends
            // as LogonException. The rows iterated belong to that copy, so RejectChanges below
            // acts on the copy, and entityData keeps its own row states. One SqlStruct is shared,
            // but each case sets both SqlString and ParamFields before executing, so nothing from
            // the previous row's statement carries over.
            SqlStruct sMapStruct=new SqlStruct();
			// Only changed rows are sent. Each row state maps to its own statement, all keyed by
			// office, doctor, shift and date.
			foreach(DataRow curRow in entityData.GetChanges().Tables["T_ARRANAGE_RECORD"].Rows)
			{
				// Three row states have a case. GetChanges does not return Unchanged rows, so in
				// practice every row reaching the switch is handled by one of them.
				switch(curRow.RowState)
				{
					case DataRowState.Added:
						sMapStruct.SqlString="INSERT INTO T_ARRANAGE_RECORD " 
							+"(BESPOKEMAX,BESPOKEREMAIN,DOCTORID,EXECDATE,FLAG,OFFDUTY,OFFICEID,ONDUTY,OPERATDATE,OPERATORID,REGISTMAX,REGISTREMAIN,REMARK,WEEKNUM,WORKTYPE,BESPEAKREGISTERAMOUNT,EXPERTSPECIALNUM,EXPERTSPECIALREGISTER,BECLINICMAKEMAX,BECLINICMAKEMIN) values "
							+"(@BESPOKEMAX,@BESPOKEREMAIN,@DOCTORID,@EXECDATE,@FLAG,@OFFDUTY,@OFFICEID,@ONDUTY,@OPERATDATE,@OPERATORID,@REGISTMAX,@REGISTREMAIN,@REMARK,@WEEKNUM,@WORKTYPE,@BESPEAKREGISTERAMOUNT,@EXPERTSPECIALNUM,@EXPERTSPECIALREGISTER,@BECLINICMAKEMAX,@BECLINICMAKEMIN)";
						// The Added case binds the same twenty columns in the same order as
						// insertEntity, so a new row reaches the database with the same statement
						// insertEntity would use.
						ParamField[] sParamFields=new ParamField[20];
						sParamFields[0]=new ParamField("@BESPOKEMAX","BESPOKEMAX");
						sParamFields[1]=new ParamField("@BESPOKEREMAIN","BESPOKEREMAIN");
						sParamFields[2]=new ParamField("@DOCTORID","DOCTORID");
						sParamFields[3]=new ParamField("@EXECDATE","EXECDATE");
						sParamFields[4]=new ParamField("@FLAG","FLAG");
						sParamFields[5]=new ParamField("@OFFDUTY","OFFDUTY");
						sParamFields[6]=new ParamField("@OFFICEID","OFFICEID");
						sParamFields[7]=new ParamField("@ONDUTY","ONDUTY");
						sParamFields[8]=new ParamField("@OPERATDATE","OPERATDATE");
						sParamFields[9]=new ParamField("@OPERATORID","OPERATORID");
						sParamFields[10]=new ParamField("@REGISTMAX","REGISTMAX");
						sParamFields[11]=new ParamField("@REGISTREMAIN","REGISTREMAIN");
						sParamFields[12]=new ParamField("@REMARK","REMARK");
						sParamFields[13]=new ParamField("@WEEKNUM","WEEKNUM");
						sParamFields[14]=new ParamField("@WORKTYPE","WORKTYPE");
						sParamFields[15]=new ParamField("@BESPEAKREGISTERAMOUNT","BESPEAKREGISTERAMOUNT");
						sParamFields[16]=new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM");
						sParamFields[17]=new ParamField("@EXPERTSPECIALREGISTER","EXPERTSPECIALREGISTER");
						sParamFields[18]=new ParamField("@BECLINICMAKEMAX","BECLINICMAKEMAX");
						sParamFields[19]=new ParamField("@BECLINICMAKEMIN","BECLINICMAKEMIN");
						sMapStruct.ParamFields=sParamFields;
						// One INSERT per added row; a duplicate key makes this call throw and
						// stops the loop, leaving later rows unsent.
						this.data.ExecuteNonQuery(curRow,sMapStruct);
						break;
					case DataRowState.Deleted:
						// The four columns office, doctor, shift and date together identify one
						// schedule entry.
						sMapStruct.SqlString="DELETE FROM T_ARRANAGE_RECORD WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
						// Only the four key columns are bound for the delete; the other sixteen
						// values of the row play no part in which entry is removed.
						ParamField[] sParamFields1=new ParamField[4];
						sParamFields1[0]=new ParamField("@OFFICEID","OFFICEID");
						sParamFields1[1]=new ParamField("@DOCTORID","DOCTORID");
						sParamFields1[2]=new ParamField("@WORKTYPE","WORKTYPE");
						sParamFields1[3]=new ParamField("@EXECDATE","EXECDATE");
						sMapStruct.ParamFields=sParamFields1;
						// A deleted row's current values cannot be read, so the delete is undone
						// in memory to restore the original key values that the DELETE binds.
						curRow.RejectChanges();
						// After RejectChanges the row in the copy is back in the Unchanged state
						// with its earlier values, which are what the four key parameters are
						// filled from. The row in entityData itself is still marked deleted.
						this.data.ExecuteNonQuery(curRow,sMapStruct);
						break;
					case DataRowState.Modified:
						// Key columns are used only in the WHERE clause, so this update can never
						// move an entry to another key.
						sMapStruct.SqlString="UPDATE T_ARRANAGE_RECORD SET BESPOKEMAX=@BESPOKEMAX,BESPOKEREMAIN=@BESPOKEREMAIN,FLAG=@FLAG,OFFDUTY=@OFFDUTY,ONDUTY=@ONDUTY,OPERATDATE=@OPERATDATE,OPERATORID=@OPERATORID,REGISTMAX=@REGISTMAX,REGISTREMAIN=@REGISTREMAIN,REMARK=@REMARK,WEEKNUM=@WEEKNUM,BESPEAKREGISTERAMOUNT=@BESPEAKREGISTERAMOUNT,EXPERTSPECIALNUM=@EXPERTSPECIALNUM,EXPERTSPECIALREGISTER=@EXPERTSPECIALREGISTER,BECLINICMAKEMAX =@BECLINICMAKEMAX,BECLINICMAKEMIN =@BECLINICMAKEMIN  WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
						// Twenty entries: the sixteen SET values first, then the four key columns
						// for the WHERE clause. BESPEAKREGISTERAMOUNT is among the SET values
						// here, while the UPDATE in UpdateArrangeRecord leaves that column out.
						ParamField[] sParamFields2=new ParamField[20];
						sParamFields2[0]=new ParamField("@BESPOKEMAX","BESPOKEMAX");
						sParamFields2[1]=new ParamField("@BESPOKEREMAIN","BESPOKEREMAIN");
						sParamFields2[2]=new ParamField("@FLAG","FLAG");
						sParamFields2[3]=new ParamField("@OFFDUTY","OFFDUTY");
						sParamFields2[4]=new ParamField("@ONDUTY","ONDUTY");
						sParamFields2[5]=new ParamField("@OPERATDATE","OPERATDATE");
						sParamFields2[6]=new ParamField("@OPERATORID","OPERATORID");
						sParamFields2[7]=new ParamField("@REGISTMAX","REGISTMAX");
						sParamFields2[8]=new ParamField("@REGISTREMAIN","REGISTREMAIN");
						sParamFields2[9]=new ParamField("@REMARK","REMARK");
						sParamFields2[10]=new ParamField("@WEEKNUM","WEEKNUM");
						sParamFields2[11]=new ParamField("@BESPEAKREGISTERAMOUNT","BESPEAKREGISTERAMOUNT");
						sParamFields2[12]=new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM");
						sParamFields2[13]=new ParamField("@EXPERTSPECIALREGISTER","EXPERTSPECIALREGISTER");
						sParamFields2[14]=new ParamField("@BECLINICMAKEMAX","BECLINICMAKEMAX");
						sParamFields2[15]=new ParamField("@BECLINICMAKEMIN","BECLINICMAKEMIN");
						sParamFields2[16]=new ParamField("@OFFICEID","OFFICEID");
						sParamFields2[17]=new ParamField("@DOCTORID","DOCTORID");
						sParamFields2[18]=new ParamField("@WORKTYPE","WORKTYPE");
						sParamFields2[19]=new ParamField("@EXECDATE","EXECDATE");
						sMapStruct.ParamFields=sParamFields2;
						// The entry changed is the one whose key equals the values bound for the
						// four key columns. Key edits are handled in UpdateArrangeRecord, which
						// matches by the Original key and checks whether the new key is taken
						// first.
						this.data.ExecuteNonQuery(curRow,sMapStruct);
						break;
				}
			}
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除entityData
        /// </summary>	
        public void deleteEntity(DataSet entityData)
        {
            try
            {
			// The same four-key DELETE is used for every row, and, unlike updateEntity, the row
			// state is not checked; rows are deleted from the database whether they are Unchanged,
			// Added or Modified in the data set.
			SqlStruct sMapStruct=new SqlStruct();
			sMapStruct.SqlString="DELETE  FROM T_ARRANAGE_RECORD WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
			ParamField[] sParamFields=new ParamField[4];
			sParamFields[0]=new ParamField("@OFFICEID","OFFICEID");
			sParamFields[1]=new ParamField("@DOCTORID","DOCTORID");
			sParamFields[2]=new ParamField("@WORKTYPE","WORKTYPE");
			sParamFields[3]=new ParamField("@EXECDATE","EXECDATE");
			sMapStruct.ParamFields=sParamFields;
			
			// Deletes one entry per row, keyed by its current office, doctor, shift and date
			// values.
			foreach(DataRow curRow in entityData.Tables["T_ARRANAGE_RECORD"].Rows)
			{
				// Only the database is changed; the rows of entityData keep their values and
				// states after the call. A key with no matching entry deletes nothing, and no
				// affected-row count is checked, so that case raises no error.
				this.data.ExecuteNonQuery(curRow,sMapStruct);
			}
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据主键值获取实体数据
        /// </summary>	
        /// <param name="strKeyValue">参数主键值,根据需要，请自己提供此参数的类型,需要的话请自己增加此参数类型的重载</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
			SqlStruct sMapStruct=new SqlStruct();
            string strSql="";
            string strTable=""; 
            QueryParameterCollection Collection;
			// ArranageRecordData is the data set the result is loaded into, under the table name
			// T_ARRANAGE_RECORD, and it is returned typed as a plain DataSet.
			EntityData.His.Disjoin.ArranageRecordData entityData=new EntityData.His.Disjoin.ArranageRecordData();
			strSql="SELECT T_ARRANAGE_RECORD.BESPOKEMAX,T_ARRANAGE_RECORD.BESPOKEREMAIN,T_ARRANAGE_RECORD.DOCTORID,T_ARRANAGE_RECORD.EXECDATE,T_ARRANAGE_RECORD.FLAG,T_ARRANAGE_RECORD.OFFDUTY,T_ARRANAGE_RECORD.OFFICEID,T_ARRANAGE_RECORD.ONDUTY,T_ARRANAGE_RECORD.OPERATDATE,T_ARRANAGE_RECORD.OPERATORID,T_ARRANAGE_RECORD.REGISTMAX,T_ARRANAGE_RECORD.REGISTREMAIN,T_ARRANAGE_RECORD.REMARK,T_ARRANAGE_RECORD.WEEKNUM,T_ARRANAGE_RECORD.WORKTYPE from T_ARRANAGE_RECORD WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
			// The same single value is bound to all four key columns, so a match needs a row whose
			// office, doctor, shift and date all equal it.
			Collection=new QueryParameterCollection(4);
			Collection.Add("@OFFICEID",strKeyValue);
			Collection.Add("@DOCTORID",strKeyValue);
			Collection.Add("@WORKTYPE",strKeyValue);
			Collection.Add("@EXECDATE",strKeyValue);
			// Only the first fifteen columns are selected; BESPEAKREGISTERAMOUNT,
			// EXPERTSPECIALNUM, EXPERTSPECIALREGISTER, BECLINICMAKEMAX and BECLINICMAKEMIN are not
			// read by this query.
			this.data.ExecuteDataset(strSql,Collection,entityData,"T_ARRANAGE_RECORD");
			return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键值获取实体数据
        /// </summary>	
        /// <param name="KeyValue">参数主键值,根据需要，请自己提供此参数的类型,需要的话请自己增加此参数类型的重载</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
			SqlStruct sMapStruct=new SqlStruct();
            string strSql="";
            string strTable=""; 
            QueryParameterCollection Collection;
			EntityData.His.Disjoin.ArranageRecordData entityData=new EntityData.His.Disjoin.ArranageRecordData();
			// Same fifteen-column SELECT as the single-value overload; only the way the four
			// parameters are filled differs.
			strSql="SELECT T_ARRANAGE_RECORD.BESPOKEMAX,T_ARRANAGE_RECORD.BESPOKEREMAIN,T_ARRANAGE_RECORD.DOCTORID,T_ARRANAGE_RECORD.EXECDATE,T_ARRANAGE_RECORD.FLAG,T_ARRANAGE_RECORD.OFFDUTY,T_ARRANAGE_RECORD.OFFICEID,T_ARRANAGE_RECORD.ONDUTY,T_ARRANAGE_RECORD.OPERATDATE,T_ARRANAGE_RECORD.OPERATORID,T_ARRANAGE_RECORD.REGISTMAX,T_ARRANAGE_RECORD.REGISTREMAIN,T_ARRANAGE_RECORD.REMARK,T_ARRANAGE_RECORD.WEEKNUM,T_ARRANAGE_RECORD.WORKTYPE from T_ARRANAGE_RECORD WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
			Collection=new QueryParameterCollection(4);
			// The list must hold exactly four items in the order office, doctor, shift, date.
			Collection.Add("@OFFICEID",KeyValue[0]);
			Collection.Add("@DOCTORID",KeyValue[1]);
			Collection.Add("@WORKTYPE",KeyValue[2]);
			Collection.Add("@EXECDATE",KeyValue[3]);
			 
			// A list shorter than four items makes the ArrayList indexer throw
			// ArgumentOutOfRangeException before the query runs, which ends as LogonException;
			// items after the fourth are ignored.
			this.data.ExecuteDataset(strSql,Collection,entityData,"T_ARRANAGE_RECORD");
			// UpdateArrangeRecord passes a row's current key values here and reads
			// Tables[0].Rows.Count of the result to decide whether the new key is already in use.
			return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有实例的slq
        /// </summary>
        public DataSet FindAll()
        {
            try 
            {
                // The inner join on T_USERS and T_OFFICE gives the doctor's own office as
                // CURRENTOFFICE, while ARRANGEOFFICE is the office of the schedule entry.
                string strSql = "SELECT t.*,t4.OFFICE AS ARRANGEOFFICE\r\n" +
							       "\t\t\t\t\t\t\t   FROM\t(SELECT t0.*,t1.OFFICE AS CURRENTOFFICE,t2.USERNAME,t2.ROLE\r\n" +
							       "\t\t\t\t\t\t\t\t     from T_ARRANAGE_RECORD t0,T_OFFICE  t1 ,T_USERS t2 where  t0.DOCTORID=t2.USERID and t1.OFFICEID=t2.OFFICEID) t,T_OFFICE t4 \r\n" +
							       "\t\t\t\t\t\t\t   WHERE t.OFFICEID=t4.OFFICEID\r\n" +
							       "\t\t\t\t\t\t\t   ORDER BY t.EXECDATE,t.OFFICEID";
                // The joined result, with the extra columns USERNAME, ROLE, CURRENTOFFICE and
                // ARRANGEOFFICE, is loaded into a plain DataSet under the table name
                // T_ARRANAGE_RECORD.
                DataSet dataCond = new DataSet();

                // This overload takes no parameter collection because the query has no
                // placeholders. Entries whose DOCTORID has no T_USERS row, whose doctor's office
                // has no T_OFFICE row, or whose own office has no T_OFFICE row, are left out by
                // the joins.
                this.data.ExecuteDataset(strSql, dataCond, "T_ARRANAGE_RECORD");

                // Rows come back sorted by EXECDATE and then by the entry's OFFICEID, as the ORDER
                // BY in the text sets.
                return dataCond;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            
        }

        public DataSet FindByTime(DateTime beginTime, DateTime endTime)
        {
            try 
            {
                string strSql  = "";

                // Two parameters for the start and end of the range; the query shares FindAll's
                // joins and ordering and adds only the two EXECDATE bounds.
                QueryParameterCollection Collection = new QueryParameterCollection(2);
                strSql = "SELECT t.*,t4.OFFICE AS ARRANGEOFFICE\r\n" +
					       "\t\t\t\t\t    FROM (SELECT t0.*,t1.OFFICE AS CURRENTOFFICE,t2.USERNAME,t2.ROLE\r\n" +
					       "\t\t\t\t\t\t\t  from T_ARRANAGE_RECORD t0,T_OFFICE  t1 ,T_USERS t2 where  t0.DOCTORID=t2.USERID and t1.OFFICEID=t2.OFFICEID) t,T_OFFICE t4 \r\n" +
					       "\t\t\t\t\t\tWHERE t.OFFICEID=t4.OFFICEID AND t.EXECDATE >= @BEGINTIME AND t.EXECDATE <= @ENDTIME \r\n" +
					       "\t\t\t\t\t\tORDER BY t.EXECDATE,t.OFFICEID";

                // Only the date part is bound, and both ends are inclusive; e.g. the 1st to the
                // 3rd gives three days.
                Collection.Add("@BEGINTIME", beginTime.Date);
                Collection.Add("@ENDTIME", endTime.Date);

                DataSet dataCond = new DataSet();

                // The result lands in a new plain DataSet with the same extra joined columns as
                // FindAll.
                this.data.ExecuteDataset(strSql, Collection, dataCond, "T_ARRANAGE_RECORD");

                return dataCond;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByTime(DateTime beginTime, DateTime endTime,string officeID)
        {
            try 
            {
                SqlStruct sMapStruct = new SqlStruct();
                string strSql  = "";

                // The office filter is on t.OFFICEID, the entry's own office, not on the doctor's
                // CURRENTOFFICE, so a doctor scheduled outside their own office is listed under
                // the office of the entry.
                strSql = "SELECT t.*,t4.OFFICE AS ARRANGEOFFICE\r\n" +
					       "\t\t\t\t\t\tFROM\r\n" +
					       "\t\t\t\t\t\t\t(SELECT t0.*,t1.OFFICE AS CURRENTOFFICE,t2.USERNAME,t2.ROLE\r\n" +
					       "\t\t\t\t\t\t\t from T_ARRANAGE_RECORD t0,T_OFFICE  t1 ,T_USERS t2 where  t0.DOCTORID=t2.USERID and t1.OFFICEID=t2.OFFICEID) t,T_OFFICE t4 \r\n" +
        			        "                        WHERE t.OFFICEID=t4.OFFICEID AND t.EXECDATE >= @BEGINTIME AND t.EXECDATE <= @ENDTIME \r\n" +
					       "\t\t\t\t\t\t    AND t.OFFICEID=@OFFICEID \r\n" +
					       "\t\t\t\t\t\tORDER BY t.EXECDATE,t.OFFICEID";

                QueryParameterCollection Collection = new QueryParameterCollection(3);
                Collection.Add("@BEGINTIME", beginTime.Date);
                Collection.Add("@ENDTIME", endTime.Date);
                // officeID is bound as a string and compared with the entry's OFFICEID; the two
                // date bounds are cut to midnight as in the two-argument overload.
                Collection.Add("@OFFICEID", officeID);

                DataSet dataCond = new DataSet();
                // Filled into a new DataSet under the table name T_ARRANAGE_RECORD, sorted by date
                // and then office.
                this.data.ExecuteDataset(strSql, Collection, dataCond, "T_ARRANAGE_RECORD");

                return dataCond;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改挂号实际人数
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="doctorid"></param>
        /// <param name="worktype"></param>
        /// <param name="date"></param>
        public int RecordUserArranage(string officeid, string doctorid,string worktype, DateTime date)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                string strTable = "";
                QueryParameterCollection Collection;
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();

                // Adds 1 to the registration count and then reads it back; the two statements run
                // separately, so the value read may already include other concurrent changes.
                strSql = "UPDATE  T_ARRANAGE_RECORD SET REGISTREMAIN=REGISTREMAIN+1 WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
                // The same four-value collection is reused for the SELECT that follows, which has
                // the same WHERE clause, so both statements target the same entry.
                Collection = new QueryParameterCollection(4);
                Collection.Add("@OFFICEID", officeid);
                Collection.Add("@DOCTORID", doctorid);
                Collection.Add("@WORKTYPE", worktype);
                Collection.Add("@EXECDATE", date.Date);
                // The affected-row count is not checked, unlike the five-argument overload; with
                // no matching entry nothing is incremented and the read below finds no row.
                this.data.ExecuteNonQuery(strSql, Collection);
                strSql = "SELECT REGISTREMAIN FROM T_ARRANAGE_RECORD WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
                // If ExecuteScalar returns null because no row matches, ToString throws
                // NullReferenceException and the caller receives LogonException instead of a
                // count.
                string number = this.data.ExecuteScalar(strSql, Collection).ToString();
                // Convert.ToInt16 throws once the count exceeds 32767.
                int i = Convert.ToInt16(number);
                // e.g. a stored count of 6 becomes 7, and 7 is returned.
                return i;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int RecordUserArranage(string officeid, string doctorid, string worktype, DateTime date, int amount)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();

                // QueryPara carries five values for the UPDATE, with @AMOUNT first; QueryPara1
                // repeats only the four key values, because the SELECT has no @AMOUNT placeholder.
                QueryParameterCollection QueryPara = new QueryParameterCollection(5);
                QueryParameterCollection QueryPara1 = new QueryParameterCollection(4);

                // amount may be negative to take registrations back; e.g. a count of 5 with amount
                // -2 becomes 3.
                strSql = "UPDATE T_ARRANAGE_RECORD SET REGISTREMAIN=REGISTREMAIN+@AMOUNT WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";

                // amount is bound as an int and added as given, so zero leaves the count unchanged
                // while still counting as an affected row.
                QueryPara.Add("@AMOUNT", amount);
                QueryPara.Add("@OFFICEID", officeid);
                QueryPara.Add("@DOCTORID", doctorid);
                QueryPara.Add("@WORKTYPE", worktype);
                QueryPara.Add("@EXECDATE", date.Date);

                // i is the number of rows the UPDATE changed, as returned by ExecuteNonQuery.
                int i=this.data.ExecuteNonQuery(strSql, QueryPara);
                // Zero affected rows means no schedule entry has this key, so it fails instead of
                // reading back a missing count.
                if(0==i)
                {
                    throw new Exception("数据更新失败！");
                }

                strSql = "SELECT REGISTREMAIN FROM T_ARRANAGE_RECORD WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";

                // The same four key values as the UPDATE, so the read targets the entry just
                // changed.
                QueryPara1.Add("@OFFICEID", officeid);
                QueryPara1.Add("@DOCTORID", doctorid);
                QueryPara1.Add("@WORKTYPE", worktype);
                QueryPara1.Add("@EXECDATE", date.Date);

                // Convert.ToInt32 of the text accepts counts up to 2147483647, a wider range than
                // the Int16 conversion in the four-argument overload; a count left negative by a
                // negative amount is returned as it is.
                int nNumber = Convert.ToInt32(this.data.ExecuteScalar(strSql, QueryPara1).ToString());

                return nNumber;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int UpdateExpertSpecialNum(string officeid, string doctorid, string worktype, DateTime date)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                string strTable = "";
                QueryParameterCollection Collection;
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();

                // Adds 1 to EXPERTSPECIALREGISTER for the entry with this four-column key, then
                // reads the new value back with a second statement using the same parameters.
                strSql = "UPDATE  T_ARRANAGE_RECORD SET EXPERTSPECIALREGISTER=EXPERTSPECIALREGISTER+1 WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
                Collection = new QueryParameterCollection(3);
                Collection.Add("@OFFICEID", officeid);
                Collection.Add("@DOCTORID", doctorid);
                Collection.Add("@WORKTYPE", worktype);
                Collection.Add("@EXECDATE", date.Date);
                // The affected-row count is ignored; an unmatched key changes nothing and leaves
                // the outcome to the read below.
                this.data.ExecuteNonQuery(strSql, Collection);
                strSql = "SELECT EXPERTSPECIALREGISTER FROM T_ARRANAGE_RECORD WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
                // The cast to int requires the scalar to come back boxed as Int32; a null result
                // or another numeric type throws here.
                int i = (int)this.data.ExecuteScalar(strSql, Collection);
                // e.g. a stored value of 2 becomes 3, and 3 is returned.
                return i;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int RecordUserArranage(string officeid, string doctorid, DateTime date)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                string strTable = "";
                QueryParameterCollection Collection;
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();

                // Without a shift filter, this increments every shift that doctor has in the
                // office on that date.
                strSql = "UPDATE  T_ARRANAGE_RECORD SET REGISTREMAIN=REGISTREMAIN+1 WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  EXECDATE=@EXECDATE";
                // Three key values only; the same collection then drives the SELECT below.
                Collection = new QueryParameterCollection(3);
                Collection.Add("@OFFICEID", officeid);
                Collection.Add("@DOCTORID", doctorid);
                Collection.Add("@EXECDATE", date.Date);
                this.data.ExecuteNonQuery(strSql, Collection);
                // When several shifts match, ExecuteScalar returns the value from the first row
                // only.
                strSql = "SELECT REGISTREMAIN FROM T_ARRANAGE_RECORD WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID   AND EXECDATE=@EXECDATE";
                int i = (int)this.data.ExecuteScalar(strSql, Collection);
                return i;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int UpdateBespeakRecord(string officeid, string doctorid,string worktype, DateTime date)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                string strTable = "";
                QueryParameterCollection Collection;
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();

                // The same pattern as the four-argument RecordUserArranage, but on BESPOKEREMAIN:
                // add 1 for the four-column key, then read the value back with the same
                // collection.
                strSql = "UPDATE  T_ARRANAGE_RECORD SET BESPOKEREMAIN=BESPOKEREMAIN+1 WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
                Collection = new QueryParameterCollection(3);
                Collection.Add("@OFFICEID", officeid);
                Collection.Add("@DOCTORID", doctorid);
                Collection.Add("@WORKTYPE", worktype);
                Collection.Add("@EXECDATE", date.Date);
                // No affected-row check is made; with no matching entry the read below finds no
                // row and the call ends as LogonException.
                this.data.ExecuteNonQuery(strSql, Collection);
                strSql = "SELECT BESPOKEREMAIN FROM T_ARRANAGE_RECORD WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND  WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
                string number = this.data.ExecuteScalar(strSql, Collection).ToString();
                // Convert.ToInt16 caps the returned count at 32767, as in RecordUserArranage, and
                // throws above it.
                int i = Convert.ToInt16(number);
                return i;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int UpdateArrangeRecord(DataSet entityData)
        {
			// num is 0 when every Modified row was written, and it becomes 1 once any row is
			// skipped because its new key is already taken. It does not count how many were
			// skipped.
			int num=0;
            try
            {
                // With no pending changes GetChanges returns null, and the loop expression throws,
                // which ends as LogonException. The SqlStruct serves the in-place updates only;
                // rows whose key changed are written with their own SQL and
                // QueryParameterCollection.
                SqlStruct sqlstruct = new SqlStruct();
				// GetChanges returns only added, modified or deleted rows; only Modified rows are
				// handled here, and added or deleted rows are ignored.
				foreach(DataRow curRow in entityData.GetChanges().Tables["T_ARRANAGE_RECORD"].Rows)
				{
					if(curRow.RowState!=DataRowState.Modified)
						continue;
					// Reading the Original version works here because only Modified rows get past
					// the check above; these are the key values the row was loaded with.
					ArrayList originalPKList=new ArrayList();
					originalPKList.Add(curRow["OFFICEID",DataRowVersion.Original]);
					originalPKList.Add(curRow["DOCTORID",DataRowVersion.Original]);
					originalPKList.Add(curRow["WORKTYPE",DataRowVersion.Original]);
					originalPKList.Add(curRow["EXECDATE",DataRowVersion.Original]);
					// The Current version holds the key as edited, e.g. the same office, doctor
					// and date with a shift different from the Original one.
					ArrayList PKDataList=new ArrayList();
					PKDataList.Add(curRow["OFFICEID",DataRowVersion.Current]);
					PKDataList.Add(curRow["DOCTORID",DataRowVersion.Current]);
					PKDataList.Add(curRow["WORKTYPE",DataRowVersion.Current]);
					PKDataList.Add(curRow["EXECDATE",DataRowVersion.Current]);
					// The switch has a single case, which every row reaching it matches, since
					// rows in other states were skipped above.
					switch(curRow.RowState)
					{
						case DataRowState.Modified:
							// Only when all four key columns (office, doctor, shift, date) are
							// unchanged can the row be updated in place by its key.
							if(originalPKList[0].Equals(PKDataList[0])&&originalPKList[1].Equals(PKDataList[1])&&originalPKList[2].Equals(PKDataList[2])&&originalPKList[3].Equals(PKDataList[3]))
							{
								// The WHERE binds the key columns, whose current values equal the
								// Original ones in this branch, so the entry is found by its
								// unchanged key.
								sqlstruct.SqlString="UPDATE T_ARRANAGE_RECORD SET BESPOKEMAX=@BESPOKEMAX,BESPOKEREMAIN=@BESPOKEREMAIN,FLAG=@FLAG,\r\n"  
                                +"                                                            OFFDUTY=@OFFDUTY,ONDUTY=@ONDUTY,OPERATDATE=@OPERATDATE,OPERATORID=@OPERATORID,REGISTMAX=@REGISTMAX,\r\n"  
                                +"                                                            REGISTREMAIN=@REGISTREMAIN,REMARK=@REMARK,WEEKNUM=@WEEKNUM,EXPERTSPECIALNUM=@EXPERTSPECIALNUM,\r\n"  
                                +"                                                            EXPERTSPECIALREGISTER=@EXPERTSPECIALREGISTER ,BECLINICMAKEMAX =@BECLINICMAKEMAX,BECLINICMAKEMIN=@BECLINICMAKEMIN\r\n"  
                                +"                                                        WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";
								// Nineteen entries: fifteen SET values and the four key columns.
								// BESPEAKREGISTERAMOUNT is not in the SET list, so this path does
								// not write that column, unlike updateEntity.
								ParamField[] sParamFields=new ParamField[19];
								sParamFields[0]=new ParamField("@BESPOKEMAX","BESPOKEMAX");
								sParamFields[1]=new ParamField("@BESPOKEREMAIN","BESPOKEREMAIN");
								sParamFields[2]=new ParamField("@FLAG","FLAG");
								sParamFields[3]=new ParamField("@OFFDUTY","OFFDUTY");
								sParamFields[4]=new ParamField("@ONDUTY","ONDUTY");
								sParamFields[5]=new ParamField("@OPERATDATE","OPERATDATE");
								sParamFields[6]=new ParamField("@OPERATORID","OPERATORID");
								sParamFields[7]=new ParamField("@REGISTMAX","REGISTMAX");
								sParamFields[8]=new ParamField("@REGISTREMAIN","REGISTREMAIN");
								sParamFields[9]=new ParamField("@REMARK","REMARK");
								sParamFields[10]=new ParamField("@WEEKNUM","WEEKNUM");
								sParamFields[11]=new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM");
								sParamFields[12]=new ParamField("@EXPERTSPECIALREGISTER","EXPERTSPECIALREGISTER");
								sParamFields[13]=new ParamField("@BECLINICMAKEMAX","BECLINICMAKEMAX");
								sParamFields[14]=new ParamField("@BECLINICMAKEMIN","BECLINICMAKEMIN");
								sParamFields[15]=new ParamField("@OFFICEID","OFFICEID");
								sParamFields[16]=new ParamField("@DOCTORID","DOCTORID");
								sParamFields[17]=new ParamField("@WORKTYPE","WORKTYPE");
								sParamFields[18]=new ParamField("@EXECDATE","EXECDATE");
								sqlstruct.ParamFields=sParamFields;
								this.data.ExecuteNonQuery(curRow,sqlstruct);
								
							}
							else
							{
								// The key was changed, so first check whether a row already exists
								// under the new key; moving onto it would give two entries for one
								// key.
								DataSet originaldata=this.FindByPrimaryKey(PKDataList);
								// A count of zero means no entry holds the new key, and the row is
								// moved below; any row found sends control to the else branch.
								if(!(originaldata.Tables[0].Rows.Count>0))
								{
									// Rewrites the key columns themselves, matching the row by its
									// original key values that are passed with the ORG suffix.
									string strModified="UPDATE T_ARRANAGE_RECORD \r\n"
										+"\t\t\t\t\t\t\t\t\t\t\t\t\t\t    SET OFFICEID=:OFFICEID,DOCTORID=:DOCTORID, WORKTYPE=:WORKTYPE,EXECDATE=:EXECDATE, \r\n"
										+"\t\t\t\t\t\t\t\t\t\t\t\t\t\t    BESPOKEMAX=:BESPOKEMAX,BESPOKEREMAIN=:BESPOKEREMAIN,FLAG=:FLAG,OFFDUTY=:OFFDUTY,ONDUTY=:ONDUTY,\r\n" 
										+"                                                            OPERATDATE=:OPERATDATE,OPERATORID=:OPERATORID,REGISTMAX=:REGISTMAX,REGISTREMAIN=:REGISTREMAIN,\r\n"
										+"                                                            REMARK=:REMARK,WEEKNUM=:WEEKNUM,EXPERTSPECIALNUM=:EXPERTSPECIALNUM ,\r\n"
										+"                                                            EXPERTSPECIALREGISTER=:EXPERTSPECIALREGISTER ,BECLINICMAKEMAX =:BECLINICMAKEMAX,BECLINICMAKEMIN=:BECLINICMAKEMIN\r\n"
										+"\t\t\t\t\t\t\t\t\t\t\t\t\t\tWHERE OFFICEID=:OFFICEIDORG AND DOCTORID=:DOCTORIDORG AND WORKTYPE=:WORKTYPEORG \r\n"
										+"                                                            AND EXECDATE=:EXECDATEORG";
									// Twenty-three values: the nineteen columns written by the SET
									// list, then the four Original key values for the WHERE. The
									// placeholders in this statement start with ':', and the names
									// added to qpara carry the same prefix.
									QueryParameterCollection qpara=new QueryParameterCollection(23);
									// curRow[name] on a Modified row reads the Current version, so
									// the key columns are set to their new values while the ORG
									// parameters below carry the Original ones.
									qpara.Add(":OFFICEID",curRow["OFFICEID"]);
									qpara.Add(":DOCTORID",curRow["DOCTORID"]);
									qpara.Add(":WORKTYPE",curRow["WORKTYPE"]);
									qpara.Add(":EXECDATE",curRow["EXECDATE"]);
									qpara.Add(":BESPOKEMAX",curRow["BESPOKEMAX"]);
									qpara.Add(":BESPOKEREMAIN",curRow["BESPOKEREMAIN"]);
									qpara.Add(":FLAG",curRow["FLAG"]);
									qpara.Add(":ONDUTY",curRow["ONDUTY"]);
									qpara.Add(":OFFDUTY",curRow["OFFDUTY"]);
									qpara.Add(":OPERATDATE",curRow["OPERATDATE"]);
									qpara.Add(":OPERATORID",curRow["OPERATORID"]);
									qpara.Add(":REGISTMAX",curRow["REGISTMAX"]);
									qpara.Add(":REGISTREMAIN",curRow["REGISTREMAIN"]);
									qpara.Add(":REMARK",curRow["REMARK"]);
									qpara.Add(":WEEKNUM",curRow["WEEKNUM"]);
									qpara.Add(":EXPERTSPECIALNUM",curRow["EXPERTSPECIALNUM"]);
									qpara.Add(":EXPERTSPECIALREGISTER",curRow["EXPERTSPECIALREGISTER"]);
									qpara.Add(":BECLINICMAKEMAX",curRow["BECLINICMAKEMAX"]);
									qpara.Add(":BECLINICMAKEMIN",curRow["BECLINICMAKEMIN"]);
									// originalPKList holds the Original key versions read at the
									// top of the loop, in the order office, doctor, shift, date.
									qpara.Add(":OFFICEIDORG",originalPKList[0]);
									qpara.Add(":DOCTORIDORG",originalPKList[1]);
									qpara.Add(":WORKTYPEORG",originalPKList[2]);
									qpara.Add(":EXECDATEORG",originalPKList[3]);
									// The affected-row count is not checked, so an Original key no
									// longer in the table updates nothing and raises no error. As
									// on the in-place path, BESPEAKREGISTERAMOUNT is not part of
									// the SET list.
									this.data.ExecuteNonQuery(strModified,qpara);
								}
								else
								{
									// The new key is already taken: this row is skipped and 1 is
									// returned so the caller can report the clash. Later rows are
									// still processed.
									num=1;
								}
							}
							break;
			
					}
				}


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
			// The flag covers the whole batch: 1 means at least one row was skipped, not which
			// one. entityData itself is not accepted or otherwise changed here, so its rows keep
			// their Modified state.
			return num;
		}

        public DataSet FindDoctorInfo(string officeID, DateTime time)
        {
            try
            {
                string strSql = "";
                string _constr2 = "";
                DataSet result = new DataSet();
                QueryParameterCollection Collection = new QueryParameterCollection();
                // When the system setting is "0", only doctors whose title contains 主任医师 or 副主任医师
                // are listed; the fragment is a fixed literal, not user input.
                if ("0" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊挂号是否显示普通医师排班信息"].DefaultValue)
                {
                    _constr2 = " AND (E.TECHNICALPOST LIKE '%主任医师%' OR E.TECHNICALPOST LIKE '%副主任医师%')";
                }
                // Rows come from T_ARRANAGE_RECORD for the given office and date with FLAG 正常,
                // joined to the doctor's user row, its technical post by ROLE and that post's
                // register type; an entry whose doctor lacks any of these rows is left out. The
                // optional title fragment from the setting sits before the office and date
                // conditions.
                strSql = "SELECT T.*,E.TECHNICALPOST,U.USERNAME,E.CANQUEUE,U.CODENO,U.SPELLNO,U.CUSTOMNO,U.WORKKIND,U.USERID, U.STROKENO,Y.REGISTERCLASS,Y.REGISTERFEE ,Y.EXAMINEMONEY,Y.MEDICALRECORDFEE,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY FROM T_ARRANAGE_RECORD T,T_USERS U,E_TECHNICALPOST E ,T_REGISTER_TYPE Y  WHERE T.DOCTORID=U.USERID AND U.ROLE = E.TECHNICALPOST AND T.FLAG='正常' AND E.REGISTERTYPEID=Y.REGISTERTYPEID " + _constr2 + " AND T.OFFICEID=@OFFICEID AND T.EXECDATE=@EXECDATE ";
                Collection.Add("@OFFICEID", officeID);
                // Only the date part is bound, so the time of day in time plays no part in which
                // entries are fetched; the on-duty filter below uses the clock instead.
                Collection.Add("@EXECDATE", time.Date);
				// ExecuteDataset fills result with one table, so Tables[0] below is the
				// T_ARRANAGE_RECORD table just loaded.
				this.data.ExecuteDataset(strSql, Collection, result, "T_ARRANAGE_RECORD");
                // An empty result gives i = -1, and the loop below does not run.
                int i = result.Tables[0].Rows.Count - 1;
                // Walks backwards so that calling Delete on a row never shifts the index of a row
                // not yet visited. Rows marked deleted stay in the table until AcceptChanges
                // below.
                while (i >= 0)
                {
                    // Any row whose ONDUTY or OFFDUTY fails to parse as a date is left in the
                    // result unfiltered, because the exception is swallowed.
                    try
                    {
                        // A shift whose start time of day is later than its end crosses midnight,
                        // so "now" counts as on duty if it is after the start or before the end;
                        // e.g. 20:00–08:00 keeps the row at 23:00 and at 03:00 but drops it at
                        // 12:00.
                        if (Convert.ToDateTime(result.Tables[0].Rows[i]["ONDUTY"].ToString()).TimeOfDay > Convert.ToDateTime(result.Tables[0].Rows[i]["OFFDUTY"].ToString()).TimeOfDay)
                        {
                            if (!((System.DateTime.Now.TimeOfDay >= Convert.ToDateTime(result.Tables[0].Rows[i]["ONDUTY"].ToString()).TimeOfDay && System.DateTime.Now.TimeOfDay <= Convert.ToDateTime("23:59:59").TimeOfDay)
                                || (System.DateTime.Now.TimeOfDay >= Convert.ToDateTime("00:00:00").TimeOfDay && System.DateTime.Now.TimeOfDay < Convert.ToDateTime(result.Tables[0].Rows[i]["OFFDUTY"].ToString()).TimeOfDay)))
                            {
                                // Delete only marks the row; it stays at index i until
                                // AcceptChanges, so the indexes still to visit are unchanged.
                                result.Tables[0].Rows[i].Delete();
                            }
                        }
                        else
                        {
                            // For a same-day shift the window is start inclusive and end
                            // exclusive; e.g. 08:00–12:00 keeps the row at 08:00 and drops it at
                            // 12:00.
                            if (Convert.ToDateTime(result.Tables[0].Rows[i]["OFFDUTY"].ToString()).TimeOfDay <= System.DateTime.Now.TimeOfDay || Convert.ToDateTime(result.Tables[0].Rows[i]["ONDUTY"].ToString()).TimeOfDay > System.DateTime.Now.TimeOfDay)
                            {
                                // The row is marked deleted when the clock is at or past its end
                                // time or still before its start time.
                                result.Tables[0].Rows[i].Delete();
                            }
                        }
                    }
                    catch
                    {
                    }
                    // i moves down whether the row was kept, deleted or failed to parse, so each
                    // row is visited once.
                    i--;
                }
                // Deleted rows are only marked until this call; without it the caller would still
                // see them, in the Deleted state, and a later GetChanges would treat them as
                // deletions.
                result.AcceptChanges();
                // Looks up the catch-all doctor stored as USERID '-1'; it is only added when such
                // a user exists and its STOPFLAG is 0.
                strSql = " SELECT  REGISTERCLASS,REGISTERFEE,T.EXAMINEMONEY ,MEDICALRECORDFEE,U.USERNAME,U.USERID,U.CODENO ,U.SPELLNO ,U.CUSTOMNO ,U.STROKENO,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY,0 as BESPEAKREGISTERAMOUNT  FROM T_REGISTER_TYPE T, E_TECHNICALPOST E,T_USERS U  WHERE  T.REGISTERTYPEID = E.REGISTERTYPEID AND U.ROLE = E.TECHNICALPOST AND USERID='-1' AND U.STOPFLAG = 0";
                // This parameterless overload returns a new DataSet; its first table holds the
                // '-1' user joined to its technical post and register type, with
                // BESPEAKREGISTERAMOUNT fixed at 0.
                DataSet defaultRegisterTypeInfo = this.data.ExecuteDataset(strSql);
                // When several rows come back, only the first is used for the catch-all row; with
                // none, the result holds only the doctors kept above.
                if (defaultRegisterTypeInfo.Tables[0].Rows.Count > 0)
                {
                    // The catch-all row always goes first, at index 0, and is dated today
                    // regardless of the time argument. Its CODENO is taken from USERNAME.
                    DataRow row = result.Tables[0].NewRow();
                    string[] weeks = "日,一,二,三,四,五,六".Split(new char[] { ',' });
                    // DayOfWeek is 0 for Sunday, so the array starts with 日; e.g. a Wednesday
                    // gives index 3 and the text 星期三.
                    row["WEEKNUM"] = "星期" + weeks[(int)System.DateTime.Now.DayOfWeek];
                    // The catch-all row gets shift 全天 and the office that was asked for, so it is
                    // listed under the requested office whatever office the '-1' user belongs to.
                    row["WORKTYPE"] = "全天";
                    row["EXECDATE"] = System.DateTime.Now.Date;
                    row["OFFICEID"] = officeID;
                    row["TECHNICALPOST"] = "";
                    // DOCTORID is the USERID read back from the lookup, so registrations against
                    // this row use that user's id.
                    row["DOCTORID"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERID"];
                    row["USERNAME"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    row["CANQUEUE"] = "0";
                    row["CODENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    row["SPELLNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["SPELLNO"];
                    row["CUSTOMNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["CUSTOMNO"];
                    row["STROKENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["STROKENO"];
                    // Counters start at zero. REGISTMAX, ONDUTY, OFFDUTY and FLAG are not set, so
                    // they keep their column defaults in the new row.
                    row["REGISTREMAIN"] = "0";
                    row["BESPOKEMAX"] = "0";
                    row["BESPOKEREMAIN"] = "0";
                    row["BESPEAKREGISTERAMOUNT"] = "0";
                    // Fee columns come from the register type joined to the '-1' user's technical
                    // post.
                    row["REGISTERCLASS"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERCLASS"];
                    row["REGISTERFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERFEE"];
                    row["EXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["EXAMINEMONEY"];
                    row["DOCTOREXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["DOCTOREXAMINEMONEY"];
                    row["MEDICALRECORDFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["MEDICALRECORDFEE"];
                    // InsertAt puts the new row at index 0 in the Added state; it is not accepted
                    // afterwards, so GetChanges on the returned set would report it as an added
                    // row.
                    result.Tables[0].Rows.InsertAt(row, 0);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindDoctorInfoForAutoRegister(string officeID, DateTime time)
        {
            try
            {
                string strSql = "";
                string _constr2 = "";
                DataSet result = new DataSet();
                QueryParameterCollection Collection = new QueryParameterCollection();
                if ("0" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊挂号是否显示普通医师排班信息"].DefaultValue)
                {
                    _constr2 = " AND (E.TECHNICALPOST LIKE '%主任医师%' OR E.TECHNICALPOST LIKE '%副主任医师%')";
                }
                // Differs from FindDoctorInfo by also joining T_OFFICE on the doctor's own office
                // (U.OFFICEID) to return OFFICE and OFFICEADDRESS, and by selecting a constant 0
                // as BESPEAKREGISTERAMOUNT; a doctor whose user row has no matching office is left
                // out.
                strSql = "SELECT T.*,E.TECHNICALPOST,U.USERNAME,E.CANQUEUE,U.CODENO,U.SPELLNO,U.CUSTOMNO,U.WORKKIND,U.USERID, U.STROKENO,Y.REGISTERCLASS,Y.REGISTERFEE ,Y.EXAMINEMONEY,Y.MEDICALRECORDFEE,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY,F.OFFICEADDRESS,F.OFFICE,0 as BESPEAKREGISTERAMOUNT  FROM T_ARRANAGE_RECORD T,T_USERS U,E_TECHNICALPOST E ,T_REGISTER_TYPE Y,T_OFFICE F  WHERE T.DOCTORID=U.USERID AND U.ROLE = E.TECHNICALPOST AND T.FLAG='正常' AND E.REGISTERTYPEID=Y.REGISTERTYPEID AND U.OFFICEID=F.OFFICEID " + _constr2 + " AND T.OFFICEID=@OFFICEID AND T.EXECDATE=@EXECDATE ";
                Collection.Add("@OFFICEID", officeID);
                Collection.Add("@EXECDATE", time.Date);
				// As in FindDoctorInfo, the result has one table, and only the date part of time
				// selects entries.
				this.data.ExecuteDataset(strSql, Collection, result, "T_ARRANAGE_RECORD");
                int i = result.Tables[0].Rows.Count - 1;
                // Iterates from the last row down so that Delete never disturbs indexes still to
                // be visited.
                while (i >= 0)
                {
                    try
                    {
                        // Same cross-midnight rule as FindDoctorInfo: when the start time of day
                        // is after the end, "now" is on duty either after the start or before the
                        // end.
                        if (Convert.ToDateTime(result.Tables[0].Rows[i]["ONDUTY"].ToString()).TimeOfDay > Convert.ToDateTime(result.Tables[0].Rows[i]["OFFDUTY"].ToString()).TimeOfDay)
                        {
                            if (!((System.DateTime.Now.TimeOfDay >= Convert.ToDateTime(result.Tables[0].Rows[i]["ONDUTY"].ToString()).TimeOfDay && System.DateTime.Now.TimeOfDay <= Convert.ToDateTime("23:59:59").TimeOfDay)
                                || (System.DateTime.Now.TimeOfDay >= Convert.ToDateTime("00:00:00").TimeOfDay && System.DateTime.Now.TimeOfDay < Convert.ToDateTime(result.Tables[0].Rows[i]["OFFDUTY"].ToString()).TimeOfDay)))
                            {
                                result.Tables[0].Rows[i].Delete();
                            }
                        }
                        else
                        {
                            // For a shift that does not cross midnight, the row stays only while
                            // the start is at or before now and now is before the end. A shift
                            // whose start equals its end lands here and is always dropped, since
                            // one of the two tests holds at any time.
                            if (Convert.ToDateTime(result.Tables[0].Rows[i]["OFFDUTY"].ToString()).TimeOfDay <= System.DateTime.Now.TimeOfDay || Convert.ToDateTime(result.Tables[0].Rows[i]["ONDUTY"].ToString()).TimeOfDay > System.DateTime.Now.TimeOfDay)
                            {
                                result.Tables[0].Rows[i].Delete();
                            }
                        }
                    }
                    catch
                    {
                    }
                    i--;
                }
                // Drops the rows marked deleted above, so that only doctors on duty now are
                // returned.
                result.AcceptChanges();
                // The catch-all USERID '-1' row is added only when it exists and is not stopped.
                strSql = " SELECT  REGISTERCLASS,REGISTERFEE,T.EXAMINEMONEY ,MEDICALRECORDFEE,U.USERNAME,U.USERID,U.CODENO ,U.SPELLNO ,U.CUSTOMNO ,U.STROKENO,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY FROM T_REGISTER_TYPE T, E_TECHNICALPOST E,T_USERS U  WHERE  T.REGISTERTYPEID = E.REGISTERTYPEID AND U.ROLE = E.TECHNICALPOST AND USERID='-1' AND U.STOPFLAG = 0";
                // The same '-1' lookup as FindDoctorInfo, without the constant
                // BESPEAKREGISTERAMOUNT column; the catch-all row sets that column itself.
                DataSet defaultRegisterTypeInfo = this.data.ExecuteDataset(strSql);
                if (defaultRegisterTypeInfo.Tables[0].Rows.Count > 0)
                {
                    // This catch-all row leaves BESPOKEMAX, OFFICE and OFFICEADDRESS unset, so
                    // they hold column defaults, and it gives REGISTREMAIN and
                    // BESPEAKREGISTERAMOUNT as numbers rather than text.
                    DataRow row = result.Tables[0].NewRow();
                    string[] weeks = "日,一,二,三,四,五,六".Split(new char[] { ',' });
                    row["WEEKNUM"] = "星期" + weeks[(int)System.DateTime.Now.DayOfWeek];
                    row["WORKTYPE"] = "全天";
                    row["EXECDATE"] = System.DateTime.Now.Date;
                    row["OFFICEID"] = officeID;
                    row["TECHNICALPOST"] = "";
                    row["DOCTORID"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERID"];
                    row["USERNAME"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    row["CANQUEUE"] = "0";
                    row["CODENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    row["SPELLNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["SPELLNO"];
                    row["CUSTOMNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["CUSTOMNO"];
                    row["STROKENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["STROKENO"];
                    row["REGISTREMAIN"] = 0;
                    row["BESPOKEREMAIN"] = "0";
                    row["BESPEAKREGISTERAMOUNT"] = 0;
                    row["REGISTERCLASS"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERCLASS"];
                    row["REGISTERFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERFEE"];
                    row["EXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["EXAMINEMONEY"];
                    row["DOCTOREXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["DOCTOREXAMINEMONEY"];
                    row["MEDICALRECORDFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["MEDICALRECORDFEE"];
                    // Inserted first, ahead of the on-duty doctors kept above, and left in the
                    // Added state.
                    result.Tables[0].Rows.InsertAt(row, 0);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindDoctorInfoWithOutArr(string officeID)
        {
            try
            {
                SqlStruct sMapStruct = new SqlStruct();
                string strSql = "";

				// Lists every user in the office whose WORKKIND contains 医, whether or not they
				// have a schedule entry, with fixed limits of 100 and counts of 0.
				strSql = " SELECT '' as WEEKNUM,'全天' as WORKTYPE, current date as EXECDATE ,U.OFFICEID ,U.userid as doctorid,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY,0 as REGISTREMAIN,0 as BESPOKEREMAIN ,100 as registmax ,100 as BESPOKEmax,  E.TECHNICALPOST,U.USERNAME,E.CANQUEUE,U.CODENO,U.SPELLNO,U.CUSTOMNO,  U.STROKENO,Y.REGISTERCLASS,Y.REGISTERFEE ,Y.EXAMINEMONEY,Y.MEDICALRECORDFEE,0 as BESPEAKREGISTERAMOUNT  FROM T_USERS U,E_TECHNICALPOST E ,T_REGISTER_TYPE Y  WHERE"
					      +"  U.ROLE = E.TECHNICALPOST  AND E.REGISTERTYPEID=Y.REGISTERTYPEID AND U.WORKKIND LIKE '%医%'"
					      +" AND U.OFFICEID=@OFFICEID ";


				QueryParameterCollection QueryPara = new QueryParameterCollection(1);
				QueryPara.Add("@OFFICEID", officeID);

				DataSet dataCond = new DataSet();
				// The table is named T_ARRANAGE_RECORD although the query reads no schedule rows;
				// FLAG and the duty times are not in the result, and no time-of-day filter is
				// applied. EXECDATE in these rows comes from the database's current date
				// expression, while the catch-all row below uses the application clock.
				this.data.ExecuteDataset(strSql, QueryPara, dataCond, "T_ARRANAGE_RECORD");

				// This lookup has no STOPFLAG condition, so a stopped '-1' user is still used, and
				// it selects no DOCTOREXAMINEMONEY column.
				strSql = " SELECT  REGISTERCLASS,REGISTERFEE,T.EXAMINEMONEY,MEDICALRECORDFEE,U.USERNAME,U.USERID,U.CODENO ,U.SPELLNO ,U.CUSTOMNO ,U.STROKENO FROM T_REGISTER_TYPE T, E_TECHNICALPOST E,T_USERS U  WHERE  T.REGISTERTYPEID = E.REGISTERTYPEID AND U.ROLE = E.TECHNICALPOST  AND USERID='-1' ";

                DataSet defaultRegisterTypeInfo = this.data.ExecuteDataset(strSql);
                // Unlike the other lookups, this one requires the catch-all '-1' user and throws
                // when it is missing, because the returned list must start with it.
                if (defaultRegisterTypeInfo.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("请先在人员信息中维护一条 userid=-1 的默认数据,并维护其职称 ");
                }

                

                //为门诊医生添加人为职称“无”的医生

                DataRow nrow = dataCond.Tables[0].NewRow();
                // The same Sunday-first order as the split string in FindDoctorInfo, indexed by
                // DayOfWeek.
                string[] weeks = {"日","一","二","三","四","五","六"};
                nrow["WEEKNUM"] ="星期"+weeks[(int)DateTime.Now.DayOfWeek];
                nrow["WORKTYPE"] = "全天";
                nrow["EXECDATE"] = DateTime.Now.Date;
                nrow["OFFICEID"] = officeID;
                nrow["TECHNICALPOST"] = "";
                // DOCTORID takes the USERID from the lookup, and USERNAME is copied again into
                // CODENO below.
                nrow["DOCTORID"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERID"];
                nrow["USERNAME"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                nrow["CANQUEUE"] = "0";
                nrow["CODENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                nrow["SPELLNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["SPELLNO"];
                nrow["CUSTOMNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["CUSTOMNO"];
                nrow["STROKENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["STROKENO"];
                nrow["REGISTREMAIN"] = 0;
                nrow["BESPOKEREMAIN"] = "0";
                nrow["BESPEAKREGISTERAMOUNT"] = 0;
                nrow["REGISTERCLASS"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERCLASS"];
                nrow["REGISTERFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERFEE"];
                nrow["EXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["EXAMINEMONEY"];
                // DOCTOREXAMINEMONEY takes the register type's EXAMINEMONEY here, since this
                // lookup does not select the user's own amount.
                nrow["DOCTOREXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["EXAMINEMONEY"];
                nrow["MEDICALRECORDFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["MEDICALRECORDFEE"];
                // The catch-all row goes first, so callers see it at index 0, followed by the
                // office's users in the order the query returned them.
                dataCond.Tables[0].Rows.InsertAt(nrow,0);
            
                return dataCond;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindExamine(DateTime beginTime, DateTime endTime,string officeID)
        {
            try 
            {
                SqlStruct sMapStruct = new SqlStruct();
                string strSql  = "";

			    // DISTINCT collapses duplicate combinations of office, doctor, shift, date and
			    // duty times. Entries whose FLAG is 停止 are dropped, but any other FLAG passes,
			    // which is wider than the FLAG = 正常 test of the doctor lists; the '-1' user is
			    // excluded. Rows come sorted by shift, then user name.
			    strSql = " SELECT DISTINCT T4.OFFICE AS OFFICE,T4.OFFICEID,T.EXAMINENAME,T.USERNAME,T.DOCTORID,T.ROLE, "
					      +" T.WORKTYPE,T.EXECDATE,T.ONDUTY,T.OFFDUTY "
					      +" FROM "
					      +" (SELECT T0.*,T1.OFFICE AS CURRENTOFFICE,T2.USERNAME,T2.ROLE,T2.EXAMINENAME "
					      +" FROM T_ARRANAGE_RECORD T0,T_OFFICE  T1 ,T_USERS T2 WHERE "
					      +" T0.DOCTORID=T2.USERID AND T1.OFFICEID=T2.OFFICEID AND T0.FLAG<>'停止' AND T2.USERID<>'-1') "
					      +"  T,T_OFFICE T4 "
					      +" WHERE T.OFFICEID=T4.OFFICEID AND T.EXECDATE >= @BEGINTIME AND T.EXECDATE <= @ENDTIME "
					      +" AND T.OFFICEID=@OFFICEID "
					      +"  ORDER BY WORKTYPE,USERNAME ";

                    QueryParameterCollection Collection = new QueryParameterCollection(3);
                    // Both bounds are cut to midnight before binding, as in FindByTime.
                    Collection.Add("@BEGINTIME", beginTime.Date);
                    Collection.Add("@ENDTIME", endTime.Date);
                    Collection.Add("@OFFICEID", officeID);

                    DataSet dataCond = new DataSet();
                    // Filled into a new plain DataSet under the table name T_ARRANAGE_RECORD.
                    this.data.ExecuteDataset(strSql, Collection, dataCond, "T_ARRANAGE_RECORD");

                    return dataCond;
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
        }

        public DataSet FindDoctorExaminesInfo(DateTime beginTime, DateTime endTime, string officeID, string _type)
        {
            try
            {
                SqlStruct sMapStruct = new SqlStruct();
                string strSql = "";
                // The default fragment keeps rows whose T.ROLE, taken from T_USERS, equals one of
                // the four listed titles.
                string _constr = "AND (T.ROLE = '门诊医师' or T.ROLE = '主治医师' or T.ROLE = '住院医师' or T.ROLE = '医士')";
                // Only the exact text 专家 selects titles other than the four ordinary ones; any
                // other value lists the ordinary titles.
                if (_type == "专家")
                {
                    _constr = "and (T.ROLE <> '门诊医师' and T.ROLE <> '主治医师' and T.ROLE <> '住院医师' and T.ROLE <> '医士')";
                }
                // The same query as FindExamine, except that the '-1' user is not excluded and the
                // title fragment is appended before ORDER BY; e.g. _type 专家 with a role of 主任医师
                // keeps the row, while 门诊医师 drops it.
                strSql = " SELECT DISTINCT T4.OFFICE AS OFFICE,T4.OFFICEID,T.EXAMINENAME,T.USERNAME,T.DOCTORID,T.ROLE, "
                      + " T.WORKTYPE,T.EXECDATE,T.ONDUTY,T.OFFDUTY "
                      + " FROM "
                      + " (SELECT T0.*,T1.OFFICE AS CURRENTOFFICE,T2.USERNAME,T2.ROLE,T2.EXAMINENAME "
                      + " FROM T_ARRANAGE_RECORD T0,T_OFFICE  T1 ,T_USERS T2 WHERE "
                      + " T0.DOCTORID=T2.USERID AND T1.OFFICEID=T2.OFFICEID AND T0.FLAG<>'停止') "
                      + " T,T_OFFICE T4 "
                      + " WHERE T.OFFICEID=T4.OFFICEID AND T.EXECDATE >= @BEGINTIME AND T.EXECDATE <= @ENDTIME "
                      + " AND T.OFFICEID=@OFFICEID " + _constr + " ORDER BY WORKTYPE,USERNAME ";

                QueryParameterCollection Collection = new QueryParameterCollection(3);
                Collection.Add("@BEGINTIME", beginTime.Date);
                Collection.Add("@ENDTIME", endTime.Date);
                Collection.Add("@OFFICEID", officeID);

                DataSet dataCond = new DataSet();
                // The result goes into a new DataSet under the table name T_ARRANAGE_RECORD,
                // ordered by shift and user name.
                this.data.ExecuteDataset(strSql, Collection, dataCond, "T_ARRANAGE_RECORD");

                return dataCond;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindDoctorExaminesInfo(DateTime beginTime, DateTime endTime, string officeID)
        {
            // The text 普通 is not 专家, so this overload lists the four ordinary titles; any value
            // other than 专家 would give the same result.
            return FindDoctorExaminesInfo(beginTime, endTime, officeID, "普通");
        }

        /// <summary>
        /// 门诊医生排班
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public DataSet FindAllDoctorInfo(string officeID, DateTime time)
        {
            // The callback appends the single-date condition and binds time.Date; e.g. a time of
            // 15:40 selects every 正常 entry of that day in the office, whether or not the doctor is
            // on duty at 15:40.
            return FindAllDoctorAction(officeID, time, para =>
            {
                string _constr2 = " AND T.EXECDATE=@EXECDATE ";
                para.Add("@EXECDATE", time.Date);
                return _constr2;
            });
        }

        public DataSet FindAllDoctorInfo(string officeID, DateTime starttime, DateTime endtime, string doctorid)
        {
            // The start date is also passed as time, which the base query does not use. Both date
            // parameters are always added even when only one is used.
            return FindAllDoctorAction(officeID, starttime, para =>
            {
                string strSql = string.Empty;
                // Equal start and end filter on one exact date; otherwise the range includes both
                // ends.
                if (endtime == starttime)
                    strSql = " AND T.EXECDATE=@STARTDATE  AND T.DOCTORID=@DOCTORID";
                else
                    strSql = " AND T.EXECDATE>=@STARTDATE AND T.EXECDATE<=@ENDDATE AND T.DOCTORID=@DOCTORID";
                para.Add("@STARTDATE", starttime.Date);
                para.Add("@ENDDATE", endtime.Date);
                // The doctor filter narrows the schedule rows to one doctor, but
                // FindAllDoctorAction still inserts the '-1' catch-all row in front of them.
                para.Add("@DOCTORID", doctorid);
                return strSql;
            });
        }

        /// <summary>
        /// Builds the shared query for the office, lets the callback append its own filter and
        /// parameters, and puts the catch-all '-1' doctor first. Unlike FindDoctorInfo, nothing is
        /// filtered by the current time.
        /// </summary>
        private DataSet FindAllDoctorAction(string officeID, DateTime time, Func<QueryParameterCollection,string> action)
        {
            try
            {
                string strSql = "";
                string _constr2 = "";
                DataSet result = new DataSet();
                QueryParameterCollection Collection = new QueryParameterCollection();
                if ("0" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊挂号是否显示普通医师排班信息"].DefaultValue)
                {
                    _constr2 = " AND (E.TECHNICALPOST LIKE '%主任医师%' OR E.TECHNICALPOST LIKE '%副主任医师%')";
                }
                // The base text ends with the office condition and has no date filter, so the
                // fragment the callback returns has to start with AND; without a date condition
                // every 正常 entry of the office would be returned.
                strSql = "SELECT T.*,E.TECHNICALPOST,U.USERNAME,E.CANQUEUE,U.CODENO,U.SPELLNO,U.CUSTOMNO, U.STROKENO,Y.REGISTERCLASS,Y.REGISTERFEE ,Y.EXAMINEMONEY,Y.MEDICALRECORDFEE,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY,0 as BESPEAKREGISTERAMOUNT  FROM T_ARRANAGE_RECORD T,T_USERS U,E_TECHNICALPOST E ,T_REGISTER_TYPE Y  WHERE T.DOCTORID=U.USERID AND U.ROLE = E.TECHNICALPOST AND T.FLAG='正常' AND E.REGISTERTYPEID=Y.REGISTERTYPEID " + _constr2 + " AND T.OFFICEID=@OFFICEID ";

                // The callback receives this same collection, so the values it adds are bound
                // together with @OFFICEID when the combined text runs.
                Collection.Add("@OFFICEID", officeID);

                //回调
                strSql += action(Collection);

                // The query runs only after the callback has returned its SQL fragment and added
                // its parameters.
                this.data.ExecuteDataset(strSql, Collection, result, "T_ARRANAGE_RECORD");
                strSql = " SELECT  REGISTERCLASS,REGISTERFEE,T.EXAMINEMONEY ,MEDICALRECORDFEE,U.USERNAME,U.USERID,U.CODENO ,U.SPELLNO ,U.CUSTOMNO ,U.STROKENO,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY FROM T_REGISTER_TYPE T, E_TECHNICALPOST E,T_USERS U  WHERE  T.REGISTERTYPEID = E.REGISTERTYPEID AND U.ROLE = E.TECHNICALPOST AND USERID='-1' AND U.STOPFLAG = 0";
                // The lookup requires STOPFLAG = 0; with no such user no catch-all row is added,
                // and the result holds only the schedule rows.
                DataSet defaultRegisterTypeInfo = this.data.ExecuteDataset(strSql);
                //为门诊医生添加人为职称“无”的医生
                if (defaultRegisterTypeInfo.Tables[0].Rows.Count > 0)
                {
                    // The row uses today's date and 星期 plus today's weekday even when the callback
                    // asked for a range or another date, so it does not match the date filter
                    // applied to the other rows.
                    DataRow nrow = result.Tables[0].NewRow();
                    string[] weeks = { "日", "一", "二", "三", "四", "五", "六" };
                    nrow["WEEKNUM"] = "星期" + weeks[(int)DateTime.Now.DayOfWeek];
                    nrow["WORKTYPE"] = "全天";
                    nrow["EXECDATE"] = DateTime.Now.Date;
                    nrow["OFFICEID"] = officeID;
                    nrow["TECHNICALPOST"] = "";
                    nrow["DOCTORID"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERID"];
                    nrow["USERNAME"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    nrow["CANQUEUE"] = "0";
                    nrow["CODENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    nrow["SPELLNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["SPELLNO"];
                    nrow["CUSTOMNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["CUSTOMNO"];
                    nrow["STROKENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["STROKENO"];
                    nrow["REGISTREMAIN"] = 0;
                    nrow["BESPOKEREMAIN"] = "0";
                    nrow["BESPEAKREGISTERAMOUNT"] = 0;
                    nrow["REGISTERCLASS"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERCLASS"];
                    nrow["REGISTERFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERFEE"];
                    nrow["EXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["EXAMINEMONEY"];
                    nrow["DOCTOREXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["DOCTOREXAMINEMONEY"];
                    nrow["MEDICALRECORDFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["MEDICALRECORDFEE"];
                    result.Tables[0].Rows.InsertAt(nrow, 0);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAllDoctorInfo(string officeID, DateTime time,string workType)
        {
            try
            {
                string strSql = "";
                string _constr2 = "";
                DataSet result = new DataSet();
                QueryParameterCollection Collection = new QueryParameterCollection();
                if ("0" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊挂号是否显示普通医师排班信息"].DefaultValue)
                {
                    _constr2 = " AND (E.TECHNICALPOST LIKE '%主任医师%' OR E.TECHNICALPOST LIKE '%副主任医师%')";
                }
                // Returns every scheduled doctor of that shift type regardless of the current
                // time; the catch-all row is still marked 全天.
                strSql = "SELECT T.*,E.TECHNICALPOST,U.USERNAME,E.CANQUEUE,U.CODENO,U.SPELLNO,U.CUSTOMNO, U.STROKENO,Y.REGISTERCLASS,Y.REGISTERFEE ,Y.EXAMINEMONEY,Y.MEDICALRECORDFEE,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY,0 as BESPEAKREGISTERAMOUNT  FROM T_ARRANAGE_RECORD T,T_USERS U,E_TECHNICALPOST E ,T_REGISTER_TYPE Y  WHERE T.DOCTORID=U.USERID AND U.ROLE = E.TECHNICALPOST AND T.FLAG='正常'" + _constr2 + " AND E.REGISTERTYPEID=Y.REGISTERTYPEID AND T.WORKTYPE = @WORKTYPE AND T.OFFICEID=@OFFICEID AND T.EXECDATE=@EXECDATE ";

                // Three values: shift type, office and date; the date is cut to midnight like the
                // other lookups.
                Collection.Add("@WORKTYPE", workType);
                Collection.Add("@OFFICEID", officeID);
                Collection.Add("@EXECDATE", time.Date);
				this.data.ExecuteDataset(strSql, Collection, result, "T_ARRANAGE_RECORD");
                strSql = " SELECT  REGISTERCLASS,REGISTERFEE,T.EXAMINEMONEY ,MEDICALRECORDFEE,U.USERNAME,U.USERID,U.CODENO ,U.SPELLNO ,U.CUSTOMNO ,U.STROKENO,U.EXAMINEMONEY AS DOCTOREXAMINEMONEY FROM T_REGISTER_TYPE T, E_TECHNICALPOST E,T_USERS U  WHERE  T.REGISTERTYPEID = E.REGISTERTYPEID AND U.ROLE = E.TECHNICALPOST AND USERID='-1' AND U.STOPFLAG = 0";

                DataSet defaultRegisterTypeInfo = this.data.ExecuteDataset(strSql);
                if (defaultRegisterTypeInfo.Tables[0].Rows.Count > 0)
                {
                    DataRow nrow = result.Tables[0].NewRow();
                    string[] weeks = { "日", "一", "二", "三", "四", "五", "六" };

                    nrow["WEEKNUM"] = "星期" + weeks[(int)DateTime.Now.DayOfWeek];
                    nrow["WORKTYPE"] = "全天";
                    nrow["EXECDATE"] = DateTime.Now.Date;
                    nrow["OFFICEID"] = officeID;
                    nrow["TECHNICALPOST"] = "";
                    nrow["DOCTORID"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERID"];
                    nrow["USERNAME"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    nrow["CANQUEUE"] = "0";
                    nrow["CODENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["USERNAME"];
                    nrow["SPELLNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["SPELLNO"];
                    nrow["CUSTOMNO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["CUSTOMNO"];
                    nrow["STROKENO"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["STROKENO"];
                    nrow["REGISTREMAIN"] = 0;
                    nrow["BESPOKEREMAIN"] = "0";
                    nrow["BESPEAKREGISTERAMOUNT"] = 0;
                    nrow["REGISTERCLASS"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERCLASS"];
                    nrow["REGISTERFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["REGISTERFEE"];
                    nrow["EXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["EXAMINEMONEY"];
                    nrow["DOCTOREXAMINEMONEY"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["DOCTOREXAMINEMONEY"];
                    nrow["MEDICALRECORDFEE"] = defaultRegisterTypeInfo.Tables[0].Rows[0]["MEDICALRECORDFEE"];
                    result.Tables[0].Rows.InsertAt(nrow, 0);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public DataSet FindArranageInfo(string officeID, string doctorID, DateTime date)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Without a shift condition this returns every shift the doctor has in the office
                // on that date, with all columns of the table.
                strSql = "SELECT * FROM T_ARRANAGE_RECORD  WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND EXECDATE=@EXECDATE";

                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@EXECDATE", date.Date);

                this.data.ExecuteDataset(strSql, QueryPara, entity, "T_ARRANAGE_RECORD");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindArranageInfo(string officeID, string doctorID, DateTime date, string workType)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Adding WORKTYPE makes the filter the full four-column key, the same key
                // updateEntity and the counter methods match by.
                strSql = "SELECT * FROM T_ARRANAGE_RECORD  WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND EXECDATE=@EXECDATE AND WORKTYPE = @WORKTYPE";

                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@EXECDATE", date.Date);
                QueryPara.Add("@WORKTYPE", workType);

                this.data.ExecuteDataset(strSql, QueryPara, entity, "T_ARRANAGE_RECORD");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void UpdateBespokeRemain(string officeID, string doctorID, string worktype, DateTime date, int bespokeRemain)
        {
            try
            {
                int result = 0;
                string strSql = "";
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // bespokeRemain is added as given, so a negative value lowers the count; e.g. 4
                // with -1 becomes 3.
                strSql = "UPDATE T_ARRANAGE_RECORD SET BESPOKEREMAIN = BESPOKEREMAIN + @BESPOKEREMAIN WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";

                QueryPara.Add("@BESPOKEREMAIN", bespokeRemain);
                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@WORKTYPE", worktype);
                QueryPara.Add("@EXECDATE", date.Date);

                result = this.data.ExecuteNonQuery(strSql, QueryPara);

                // Zero affected rows means no entry for this key; it is reported as an error
                // instead of being ignored.
                if (0 == result)
                {
                    throw new Exception("数据更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void UpdateRegistMax(string officeID, string doctorID, string worktype, DateTime date, int amount)
        {
            try
            {
                int result = 0;
                string strSql = "";
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Subtracts amount from REGISTREMAIN, not from REGISTMAX; e.g. a count of 10 with
                // amount 3 becomes 7.
                strSql = "UPDATE T_ARRANAGE_RECORD SET REGISTREMAIN = REGISTREMAIN - @REGISTMAX WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";

                // The value bound to @REGISTMAX is amount, and since it is subtracted, a negative
                // amount raises REGISTREMAIN; e.g. 10 with -2 becomes 12.
                QueryPara.Add("@REGISTMAX", amount);
                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@WORKTYPE", worktype);
                QueryPara.Add("@EXECDATE", date.Date);

                result = this.data.ExecuteNonQuery(strSql, QueryPara);

                // No matching entry changes zero rows, which is turned into an error here.
                if (0 == result)
                {
                    throw new Exception("数据更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void UpdateRegistMax(string officeID, string doctorID, DateTime date, int amount)
        {
            try
            {
                //amount为正 加上总额，否则减去总额
                int result = 0;
                string strSql = "";
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Only the entry whose ONDUTY to OFFDUTY window contains the time of day of date
                // is changed; a positive amount raises REGISTMAX and a negative one lowers it.
                strSql = "UPDATE T_ARRANAGE_RECORD SET REGISTMAX = REGISTMAX + @AMOUNT WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND EXECDATE=@EXECDATE AND ONDUTY <= @TIME AND @TIME <= OFFDUTY";

                QueryPara.Add("@AMOUNT", amount);
                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@EXECDATE", date.Date);
                // Only the time-of-day part of date is bound here, while its date part goes to
                // EXECDATE.
                QueryPara.Add("@TIME", date.TimeOfDay);

                // Both ends of the window are inclusive here, so a time equal to OFFDUTY still
                // matches, while the doctor lists drop a row at its end time. Every entry whose
                // window holds the time is changed, so overlapping shifts are all adjusted.
                result = this.data.ExecuteNonQuery(strSql, QueryPara);

                // Fails when no shift covers that time, for example outside duty hours.
                if (0 == result)
                {
                    throw new Exception("数据更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void UpdateBespeakRegistAmount(string officeID, string doctorID, DateTime date, int amount)
        {
            //amount为正 加上总额，否则减去总额
                try
            {
                int result = 0;
                string strSql = "";
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // The same time-window match as UpdateRegistMax; e.g. with 08:00–12:00, a date at
                // 10:30 updates that entry and one at 13:00 updates nothing, which throws.
                strSql = "UPDATE T_ARRANAGE_RECORD SET BESPEAKREGISTERAMOUNT = BESPEAKREGISTERAMOUNT + @AMOUNT WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND EXECDATE=@EXECDATE AND ONDUTY <= @TIME AND @TIME <= OFFDUTY";

                // A positive amount raises BESPEAKREGISTERAMOUNT and a negative one lowers it;
                // e.g. 5 with -1 becomes 4.
                QueryPara.Add("@AMOUNT", amount);
                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@EXECDATE", date.Date);
                QueryPara.Add("@TIME", date.TimeOfDay);

                result = this.data.ExecuteNonQuery(strSql, QueryPara);

                if (0 == result)
                {
                    throw new Exception("数据更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void UpdateBespeakRegistAmount(string officeID, string doctorID, DateTime date, int amount, string workType)
        {
            try
            {
                int result = 0;
                string strSql = "";
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Matches by shift type instead of by time of day, so it works at any hour.
                strSql = "UPDATE T_ARRANAGE_RECORD SET BESPEAKREGISTERAMOUNT = BESPEAKREGISTERAMOUNT + @AMOUNT WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND EXECDATE=@EXECDATE AND WORKTYPE = @WORKTYPE";

                QueryPara.Add("@AMOUNT", amount);
                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@EXECDATE", date.Date);
                QueryPara.Add("@WORKTYPE", workType);

                // Matching the full four-column key changes the entry with that key; zero rows
                // throws below, as in the time-based overload.
                result = this.data.ExecuteNonQuery(strSql, QueryPara);

                if (0 == result)
                {
                    throw new Exception("数据更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindArranageWorkTypeInfo(string officeID, string doctorID, DateTime date)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // The same query and result as the three-argument FindArranageInfo: every shift
                // type the doctor has in the office on that date.
                strSql = "SELECT * FROM T_ARRANAGE_RECORD  WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND EXECDATE=@EXECDATE";

                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@EXECDATE", date.Date);

                this.data.ExecuteDataset(strSql, QueryPara, entity, "T_ARRANAGE_RECORD");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindBespokeMainInfo(DateTime date)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Entries for that date that allow appointments but have none booked yet.
                strSql = "SELECT * FROM T_ARRANAGE_RECORD  WHERE EXECDATE=@EXECDATE AND BESPOKEMAX > 0 AND BESPOKEREMAIN = 0";

                QueryPara.Add("@EXECDATE", date.Date);

                // The date is the only scope, so matching entries of every office and doctor on
                // that day are returned.
                this.data.ExecuteDataset(strSql, QueryPara, entity, "T_ARRANAGE_RECORD");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindArranageDoctorInfo(string officeID, DateTime date, string workType)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // SELECT * over the join returns the columns of both T_ARRANAGE_RECORD and
                // T_USERS, loaded into ArranageRecordData; only entries with FLAG 正常 whose doctor
                // has a user row are included.
                strSql = "SELECT * FROM T_ARRANAGE_RECORD A,T_USERS B WHERE A.OFFICEID=@OFFICEID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE AND FLAG = '正常' AND A.DOCTORID = B.USERID";

                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@WORKTYPE", workType);
                // The date is sent as text in this fixed format instead of as a date value, so the
                // database has to compare it as text or convert it.
                QueryPara.Add("@EXECDATE", date.Date.ToString("yyyy-MM-dd-HH.mm.ss"));

                // date.Date is midnight, so the formatted text always ends in -00.00.00, and the
                // HH.mm.ss part carries no time information.
                this.data.ExecuteDataset(strSql, QueryPara, entity, "T_ARRANAGE_RECORD");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindArranageDoctorInfo( DateTime date, string workType)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Covers every office and adds the office name from T_OFFICE; entries whose office
                // has no T_OFFICE row or whose doctor has no user row are left out.
                strSql = "SELECT A.*,B.*,C.OFFICE FROM T_ARRANAGE_RECORD A,T_USERS B,T_OFFICE C WHERE WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE AND FLAG = '正常' AND A.DOCTORID = B.USERID AND A.OFFICEID = C.OFFICEID";

                QueryPara.Add("@WORKTYPE", workType);
                // Bound as text in the same yyyy-MM-dd-HH.mm.ss form as the three-argument
                // overload.
                QueryPara.Add("@EXECDATE", date.Date.ToString("yyyy-MM-dd-HH.mm.ss"));

                this.data.ExecuteDataset(strSql, QueryPara, entity, "T_ARRANAGE_RECORD");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 预约就诊记录加1
        /// </summary>
        public void UpdateBespokeBeclinic(string officeID, string doctorID, string worktype, DateTime date)
        {
            try
            {
                int result = 0;
                string strSql = "";
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Adds 1 to the appointment visit count; zero affected rows means no matching
                // entry and is reported as an error.
                strSql = "UPDATE T_ARRANAGE_RECORD SET BECLINICMAKEMIN = BECLINICMAKEMIN + 1 WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";

                QueryPara.Add("@OFFICEID", officeID);
                QueryPara.Add("@DOCTORID", doctorID);
                QueryPara.Add("@WORKTYPE", worktype);
                QueryPara.Add("@EXECDATE", date.Date);

                // Unlike the increments that read the value back, this returns nothing to the
                // caller.
                result = this.data.ExecuteNonQuery(strSql, QueryPara);

                if (0 == result)
                {
                    throw new Exception("数据更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 医生当天预约记录减1
        /// </summary>
        /// <param name="doctorid"></param>
        /// <param name="officeid"></param>
        /// <param name="execdate"></param>
        /// <returns></returns>
        public DataSet FindArrageDoctor(string doctorid,string officeid,DateTime execdate)
        {
            try
            {
                string strSql = "";
                EntityData.His.Disjoin.ArranageRecordData entity = new EntityData.His.Disjoin.ArranageRecordData();
                QueryParameterCollection QueryPara = new QueryParameterCollection();

                // Although named Find, this lowers the appointment count by 1 for every shift the
                // doctor has on that day and returns an empty data set.
                strSql = " update  T_ARRANAGE_RECORD set BESPOKEREMAIN=BESPOKEREMAIN-1 where DOCTORID=@doctorid and date(EXECDATE)=@EXECDATE and officeid=@officeid";
                   
              
                // The placeholders in this statement are lower-case, and the names added here
                // match them.
                QueryPara.Add("@doctorid", doctorid);
                QueryPara.Add("@officeid", officeid);
                // The full date and time is bound here and compared with date(EXECDATE), so unlike
                // other methods the time part is not stripped.
                QueryPara.Add("@EXECDATE", execdate);

                // The UPDATE runs through ExecuteDataset and no affected-row count is taken, so an
                // unmatched doctor, office or day raises no error.
                this.data.ExecuteDataset(strSql, QueryPara, entity, "T_ARRANAGE_RECORD");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
