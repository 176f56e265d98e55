/*
 * Reads and writes template records in the E_PADTEMPLATE table through the IDataAccess object
 * handed to the constructor, which is the only state the class keeps. The write methods take
 * either a DataSet whose E_PADTEMPLATE rows (or the first row of its first table) supply the
 * column values, or a bare template id. They run parameterized INSERT, UPDATE or DELETE statements
 * one record at a time and treat an affected-row count of zero as a failure. The read methods
 * build SELECT statements filtered on TEMPLATEID, PADNAMEID, PADOFFICEID, OWNERID, TEMPLATETYPE or
 * STATUS, several of them joined to T_OFFICE and E_PADTYPE, and fill a result table named
 * E_PADTEMPLATE. Each data method catches any exception and rethrows it as a LogonException
 * wrapping the original, so callers see one exception type for database errors, missing tables or
 * columns, and zero-count failures alike.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 表单模板
    /// </summary>
	public class EPadTemplateDAO : IEntityDAO
	{
		/// <summary>
		/// 数据访问对象
		/// </summary>
		private IDataAccess data ;

		/// <summary>
		/// 表单模板类缺省构造函数
		/// </summary>
		public EPadTemplateDAO()
		{
		}
		/// <summary>
		/// 表单模板类构造函数
		/// </summary>
		/// <param name="data">数据访问对象</param>
		public EPadTemplateDAO( IDataAccess data )
		{
			// The parameterless constructor leaves data unset. Every method then fails on its
			// first data call and throws a LogonException.
			this.data = data;
        }
        #region "insertEntity"
        /// <summary>
        /// 表单模板类新增记录函数
        /// </summary>
        /// <param name="entityData">新增的表单模板记录</param>
        /// <returns>无</returns>
        public void insertEntity( DataSet entityData )
        {
        
			// Each row is sent as its own statement, in table order. Nothing in this method groups
			// them, so when a later row fails, this method does not undo the rows already sent
			// before it, and the caller sees only the wrapped error for the failing row.
			try
			{
				// The SqlStruct pairs the INSERT text with its list of ParamField mappings. It is
				// built once before the loop and handed unchanged to ExecuteNonQuery for every
				// row.
				SqlStruct ss = new SqlStruct (); 
				// This insert leaves AUDITOPERATOR, AUDITTIME and AUDITOPINION out, so new rows
				// get whatever the table supplies for those columns.
				ss.SqlString = "INSERT INTO E_PADTEMPLATE (TEMPLATENAME,PADNAMEID,FILEPATH,TEMPLATEID,PADOFFICEID,OWNERID,FILENAME,TEMPLATETYPE,COMMENTARY,APPOPERATORID,APPTIME,STATUS) values (@TEMPLATENAME,@PADNAMEID,@FILEPATH,@TEMPLATEID,@PADOFFICEID,@OWNERID,@FILENAME,@TEMPLATETYPE,@COMMENTARY,@APPOPERATORID,@APPTIME,@STATUS)" ;
				// The array length must equal the number of entries filled below. Adding a column
				// to the INSERT means growing this array, adding a ParamField for it, and making
				// sure every incoming row carries that column.
				ss.ParamFields=new Sylatro.Data.ParamField[12];
				// Each ParamField pairs a SQL parameter name with the DataRow column that supplies
				// its value. In this file the column name is always the parameter name without its
				// leading @.
				ss.ParamFields[0]=new Sylatro.Data.ParamField("@TEMPLATENAME","TEMPLATENAME");
				ss.ParamFields[1]=new Sylatro.Data.ParamField("@PADNAMEID","PADNAMEID");
				ss.ParamFields[2]=new Sylatro.Data.ParamField("@FILEPATH","FILEPATH");
				ss.ParamFields[3]=new Sylatro.Data.ParamField("@TEMPLATEID","TEMPLATEID");
				ss.ParamFields[4]=new Sylatro.Data.ParamField("@PADOFFICEID","PADOFFICEID");
				ss.ParamFields[5]=new Sylatro.Data.ParamField("@OWNERID","OWNERID");
				ss.ParamFields[6]=new Sylatro.Data.ParamField("@FILENAME","FILENAME");
				ss.ParamFields[7]=new Sylatro.Data.ParamField("@TEMPLATETYPE","TEMPLATETYPE");
				ss.ParamFields[8]=new Sylatro.Data.ParamField("@COMMENTARY","COMMENTARY");
				ss.ParamFields[9]=new Sylatro.Data.ParamField("@APPOPERATORID","APPOPERATORID");
				ss.ParamFields[10]=new Sylatro.Data.ParamField("@APPTIME","APPTIME");
				ss.ParamFields[11]=new Sylatro.Data.ParamField("@STATUS","STATUS");


				// Only the table named E_PADTEMPLATE is read. A DataSet without it throws here,
				// and the error is rewrapped below. Every row is inserted whatever its RowState.
				foreach(DataRow dr in entityData.Tables["E_PADTEMPLATE"].Rows)
				{
					// ExecuteNonQuery takes its values from dr through the ParamField column
					// names. Each row must therefore have all twelve columns named above.
					int AffectRow = data.ExecuteNonQuery ( dr, ss ) ;
					// ExecuteNonQuery returns the number of records the statement touched. A
					// single-row INSERT that reports 0 is treated as a failed insert rather than
					// passed over.
					if (AffectRow == 0)
					{	 
						// The loop stops at the first row that reports 0, so later rows of the
						// same table are never attempted in this call.
						throw new LogonException ( "记录没有新增成功！" ) ;
					}
				}
			}
			catch ( Exception e )
			{
				// Wraps everything, including the LogonException above, so the message is kept and
				// the cause sits in the inner exception.
				throw new LogonException ( e.Message, e ) ;
			}
        }
        #endregion
        #region "updateEntity"
        /// <summary>
        /// 表单模板类更新记录函数
        /// </summary>
        /// <param name="entityData">修改过的表单模板记录</param>
        /// <returns>无</returns>       
        public void updateEntity( DataSet entityData )
        {
			// Applies the DataSet's pending edits to the database. Each changed row of
			// E_PADTEMPLATE becomes an INSERT, DELETE or UPDATE according to its RowState, run one
			// at a time in the order the rows appear in the changes copy.
			try
			{
				// One SqlStruct serves every row. Each case replaces both SqlString and
				// ParamFields before executing, so a case that set only one of them would reuse
				// the other from the row before.
				SqlStruct ss = new SqlStruct ();



				// GetChanges returns null when entityData has no pending changes. In that case
				// nothing is written and the call returns as a no-op.
				// Only Added, Deleted and Modified rows reach the switch. Any other state falls
				// through with no statement run.
				DataSet changes = entityData.GetChanges();
				// The method never calls AcceptChanges on entityData. After a successful call the
				// caller's DataSet still reports the same rows as Added, Modified or Deleted, so
				// passing it to updateEntity again would resend the same statements.
				if (changes == null)
				{
					return;
				}
				// The table is looked up by the name E_PADTEMPLATE in the changes copy. The
				// caller's DataSet must use that table name, as every Find method in this class
				// does for its result table.
				foreach(DataRow dr in changes.Tables["E_PADTEMPLATE"].Rows)
				{
					// The copied row keeps the RowState it had in entityData, so the switch sees
					// the caller's own edit state.
					switch(dr.RowState)
					{
					// The Added case binds fifteen parameters, three more than insertEntity. Rows
					// added through this path supply the audit columns as well as the twelve that
					// insertEntity reads.
					case DataRowState.Added :
						// Unlike insertEntity, this insert also writes the audit columns
						// AUDITOPERATOR, AUDITTIME and AUDITOPINION.
						ss.SqlString="INSERT INTO E_PADTEMPLATE (TEMPLATENAME,PADNAMEID,FILEPATH,TEMPLATEID,PADOFFICEID,OWNERID,FILENAME,TEMPLATETYPE,COMMENTARY,APPOPERATORID,APPTIME,AUDITOPERATOR,AUDITTIME,STATUS,AUDITOPINION) values (@TEMPLATENAME,@PADNAMEID,@FILEPATH,@TEMPLATEID,@PADOFFICEID,@OWNERID,@FILENAME,@TEMPLATETYPE,@COMMENTARY,@APPOPERATORID,@APPTIME,@AUDITOPERATOR,@AUDITTIME,@STATUS,@AUDITOPINION)";
                        // The array is rebuilt on each Added row because a Deleted row earlier in
                        // the loop may have replaced it with a one-slot array.
                        ss.ParamFields = new Sylatro.Data.ParamField[15];
						ss.ParamFields[0]=new Sylatro.Data.ParamField("@TEMPLATENAME","TEMPLATENAME");
						ss.ParamFields[1]=new Sylatro.Data.ParamField("@PADNAMEID","PADNAMEID");
						ss.ParamFields[2]=new Sylatro.Data.ParamField("@FILEPATH","FILEPATH");
						ss.ParamFields[3]=new Sylatro.Data.ParamField("@TEMPLATEID","TEMPLATEID");
						ss.ParamFields[4]=new Sylatro.Data.ParamField("@PADOFFICEID","PADOFFICEID");
						ss.ParamFields[5]=new Sylatro.Data.ParamField("@OWNERID","OWNERID");
						ss.ParamFields[6]=new Sylatro.Data.ParamField("@FILENAME","FILENAME");
						ss.ParamFields[7]=new Sylatro.Data.ParamField("@TEMPLATETYPE","TEMPLATETYPE");
						ss.ParamFields[8]=new Sylatro.Data.ParamField("@COMMENTARY","COMMENTARY");
						ss.ParamFields[9]=new Sylatro.Data.ParamField("@APPOPERATORID","APPOPERATORID");
						ss.ParamFields[10]=new Sylatro.Data.ParamField("@APPTIME","APPTIME");
						ss.ParamFields[11]=new Sylatro.Data.ParamField("@AUDITOPERATOR","AUDITOPERATOR");
						ss.ParamFields[12]=new Sylatro.Data.ParamField("@AUDITTIME","AUDITTIME");
						ss.ParamFields[13]=new Sylatro.Data.ParamField("@STATUS","STATUS");
						ss.ParamFields[14]=new Sylatro.Data.ParamField("@AUDITOPINION","AUDITOPINION");

						// A count of 0 stops the loop at this row. Rows earlier in the same call
						// have already been sent by then.
						int AffectRow = data.ExecuteNonQuery ( dr, ss ) ;
						if (AffectRow == 0)
						{	 
							throw new LogonException ( "记录没有新增成功！" ) ;
						}
						break ;
						
					// A Deleted row removes the record whose TEMPLATEID the row held when it was
					// loaded. The other columns play no part in the match.
					case DataRowState.Deleted :
						ss.SqlString="DELETE FROM E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                        // The ParamFields array shrinks to a single slot for the DELETE. The next
                        // Added or Modified row rebuilds it at fifteen.
                        ss.ParamFields = new Sylatro.Data.ParamField[1];
						ss.ParamFields[0]=new Sylatro.Data.ParamField("@TEMPLATEID","TEMPLATEID");
						// A deleted row's current values can no longer be read, so its changes are
						// rejected first to bring back the original values and let TEMPLATEID be
						// bound. The row belongs to the copy made by GetChanges, so this does not
						// touch the rows in entityData.
						dr.RejectChanges () ;

						// Example: a row is loaded with TEMPLATEID T1, edited to T2 and then
						// deleted in the DataSet. RejectChanges restores T1, so the DELETE runs
						// with T1 and removes the stored record T1.
						int DelAffectRow = data.ExecuteNonQuery ( dr, ss ) ;
						// Zero affected rows means no stored record had that TEMPLATEID, for
						// instance because it was already removed elsewhere. The whole call then
						// fails, and the rows after this one are not processed.
						if (DelAffectRow == 0)
                        {
							throw new LogonException ( "记录没有删除成功！" ) ;
						}
						break ;
						
					// A Modified row rewrites all fourteen non-key columns from the row, not only
					// the ones that were edited. A value changed in the database since the row was
					// loaded is overwritten with the row's value.
					case DataRowState.Modified :
						// TEMPLATEID is only in the WHERE clause, so an update never changes a
						// template's key. A row whose key no longer matches any record affects 0
						// rows and throws.
						ss.SqlString="UPDATE E_PADTEMPLATE SET TEMPLATENAME=@TEMPLATENAME,PADNAMEID=@PADNAMEID,FILEPATH=@FILEPATH,PADOFFICEID=@PADOFFICEID,OWNERID=@OWNERID,FILENAME=@FILENAME,TEMPLATETYPE=@TEMPLATETYPE,COMMENTARY=@COMMENTARY,APPOPERATORID=@APPOPERATORID,APPTIME=@APPTIME,AUDITOPERATOR=@AUDITOPERATOR,AUDITTIME=@AUDITTIME,STATUS=@STATUS,AUDITOPINION=@AUDITOPINION  WHERE TEMPLATEID=@TEMPLATEID";;
                        // The Modified list puts TEMPLATEID at index 6, where the Added list has
                        // it at index 3. Entries are identified by the parameter names they carry.
                        ss.ParamFields = new Sylatro.Data.ParamField[15];
						ss.ParamFields[0]=new Sylatro.Data.ParamField("@TEMPLATENAME","TEMPLATENAME");
						ss.ParamFields[1]=new Sylatro.Data.ParamField("@PADNAMEID","PADNAMEID");
						ss.ParamFields[2]=new Sylatro.Data.ParamField("@FILEPATH","FILEPATH");
						ss.ParamFields[3]=new Sylatro.Data.ParamField("@PADOFFICEID","PADOFFICEID");
						ss.ParamFields[4]=new Sylatro.Data.ParamField("@OWNERID","OWNERID");
						ss.ParamFields[5]=new Sylatro.Data.ParamField("@FILENAME","FILENAME");
						ss.ParamFields[6]=new Sylatro.Data.ParamField("@TEMPLATEID","TEMPLATEID");
						ss.ParamFields[7]=new Sylatro.Data.ParamField("@TEMPLATETYPE","TEMPLATETYPE");
						ss.ParamFields[8]=new Sylatro.Data.ParamField("@COMMENTARY","COMMENTARY");
						ss.ParamFields[9]=new Sylatro.Data.ParamField("@APPOPERATORID","APPOPERATORID");
						ss.ParamFields[10]=new Sylatro.Data.ParamField("@APPTIME","APPTIME");
						ss.ParamFields[11]=new Sylatro.Data.ParamField("@AUDITOPERATOR","AUDITOPERATOR");
						ss.ParamFields[12]=new Sylatro.Data.ParamField("@AUDITTIME","AUDITTIME");
						ss.ParamFields[13]=new Sylatro.Data.ParamField("@STATUS","STATUS");
						ss.ParamFields[14]=new Sylatro.Data.ParamField("@AUDITOPINION","AUDITOPINION");

						int UpdAffectRow = data.ExecuteNonQuery ( dr, ss ) ;
						// Zero means no record has the row's TEMPLATEID. Rows after it in the
						// changes copy are not processed, while rows before it have already been
						// written.
						if (UpdAffectRow == 0)
						{	 
							throw new LogonException ( "记录没有更新成功！" ) ;
						}
						break ;
					}
				}
			}
			catch ( Exception e )
			{
				// Every failure is wrapped here, including the LogonException thrown inside the
				// loop. Callers therefore always get a LogonException whose inner exception
				// carries the first error.
				throw new LogonException ( e.Message, e ) ;
			}
        
        }
        #endregion
		#region "update"
		/// <summary>
		/// Writes only the first row of the first table and ignores any other rows or tables. The
		/// values are read straight from the row, not through ParamFields.
		/// </summary>
		public void update( DataSet entityData )
		{
			// RowState is not consulted, so the first row is written whether or not it was edited.
			// If that row is marked Deleted, its values cannot be read and the method throws
			// before any SQL runs.
			try
			{
				string sql = "";
				// A capacity of 15 matches the fifteen Add calls below, one for each placeholder
				// in the UPDATE.
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection( 15 );

				// The statement text is the same UPDATE that updateEntity uses for Modified rows.
				// Both write paths therefore change the same fourteen columns and key on
				// TEMPLATEID.
				sql="UPDATE E_PADTEMPLATE SET TEMPLATENAME=@TEMPLATENAME,PADNAMEID=@PADNAMEID,FILEPATH=@FILEPATH,PADOFFICEID=@PADOFFICEID,OWNERID=@OWNERID,FILENAME=@FILENAME,TEMPLATETYPE=@TEMPLATETYPE,COMMENTARY=@COMMENTARY,APPOPERATORID=@APPOPERATORID,APPTIME=@APPTIME,AUDITOPERATOR=@AUDITOPERATOR,AUDITTIME=@AUDITTIME,STATUS=@STATUS,AUDITOPINION=@AUDITOPINION  WHERE TEMPLATEID=@TEMPLATEID";;
				// ToString turns a DBNull column into an empty string, so a null text field is
				// stored as an empty string here.
				queryParameterCollection.Add("@TEMPLATENAME",(object)entityData.Tables[0].Rows[0]["TEMPLATENAME"].ToString());
				// Each Tables[0].Rows[0] access is evaluated afresh. With an empty DataSet or an
				// empty first table, the first such access fails with an index error, which the
				// catch rewraps. Every non-date column is passed as a string, whatever its type in
				// the DataSet.
				queryParameterCollection.Add("@PADNAMEID",(object)entityData.Tables[0].Rows[0]["PADNAMEID"].ToString());
				queryParameterCollection.Add("@FILEPATH",(object)entityData.Tables[0].Rows[0]["FILEPATH"].ToString());
				queryParameterCollection.Add("@PADOFFICEID",(object)entityData.Tables[0].Rows[0]["PADOFFICEID"].ToString());
				queryParameterCollection.Add("@OWNERID",(object)entityData.Tables[0].Rows[0]["OWNERID"].ToString());
				queryParameterCollection.Add("@FILENAME",(object)entityData.Tables[0].Rows[0]["FILENAME"].ToString());
				// TEMPLATEID picks the record to update. If it matches none, the count is 0 and
				// the method throws.
				queryParameterCollection.Add("@TEMPLATEID",(object)entityData.Tables[0].Rows[0]["TEMPLATEID"].ToString());
				queryParameterCollection.Add("@TEMPLATETYPE",(object)entityData.Tables[0].Rows[0]["TEMPLATETYPE"].ToString());
				queryParameterCollection.Add("@COMMENTARY",(object)entityData.Tables[0].Rows[0]["COMMENTARY"].ToString());
				queryParameterCollection.Add("@APPOPERATORID",(object)entityData.Tables[0].Rows[0]["APPOPERATORID"].ToString());
				// Convert.ToDateTime on the string form fails with FormatException when the column
				// is null or empty. APPTIME and AUDITTIME must hold a value, or the update throws
				// and nothing is written.
				queryParameterCollection.Add("@APPTIME",(object)Convert.ToDateTime(entityData.Tables[0].Rows[0]["APPTIME"].ToString()));
				queryParameterCollection.Add("@AUDITOPERATOR",(object)entityData.Tables[0].Rows[0]["AUDITOPERATOR"].ToString());
				// Example: a DateTime column is turned into its default text form and parsed
				// straight back. That form keeps whole seconds, so a stored value such as
				// 10:15:30.750 is sent as 10:15:30.
				queryParameterCollection.Add("@AUDITTIME",(object)Convert.ToDateTime(entityData.Tables[0].Rows[0]["AUDITTIME"].ToString()));
				queryParameterCollection.Add("@STATUS",(object)entityData.Tables[0].Rows[0]["STATUS"].ToString());
				queryParameterCollection.Add("@AUDITOPINION",(object)entityData.Tables[0].Rows[0]["AUDITOPINION"].ToString());


				// The SQL names the parameters in a different order from the order they are added.
				// Matching therefore relies on the parameter names.
				int affectRow = data.ExecuteNonQuery( sql, queryParameterCollection );
				// An UPDATE never creates a record, so a TEMPLATEID that is not yet stored cannot
				// be written through this method.
				if( affectRow == 0 )
				{	 
					throw new LogonException( "记录没有更新成功！" );
				}
			}
			catch( Exception e )
			{
				throw new LogonException( e.Message, e );
			}

		}
		#endregion
        #region "deleteEntity"
        /// <summary>
        /// 表单模板类删除记录函数
        /// </summary>
        /// <param name="entityData">被删除的表单模板记录</param>
        /// <returns>无</returns>
        public void deleteEntity( DataSet entityData )
        {
 			// Deletes by key only. The DELETE matches on TEMPLATEID, so the other columns of each
 			// row are not compared with what is stored.
 			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString="DELETE FROM E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";;
				// One slot and one ParamField, so TEMPLATEID is the only value read from each row.
				ss.ParamFields=new Sylatro.Data.ParamField[1];
				ss.ParamFields[0]=new Sylatro.Data.ParamField("@TEMPLATEID","TEMPLATEID");

				// Every row of E_PADTEMPLATE is deleted by its TEMPLATEID whatever its RowState. A
				// row already marked Deleted cannot have its current values read.
				foreach(DataRow dr in entityData.Tables["E_PADTEMPLATE"].Rows)
				{
					// An id that is already gone affects 0 rows and throws. Calling this twice on
					// the same rows fails the second time.
					int AffectRow = data.ExecuteNonQuery ( dr, ss ) ;
					if (AffectRow == 0)
					{	 
						throw new LogonException ( "记录没有删除成功！" ) ;
					}
				}
			}
			catch ( Exception e )
			{
				throw new LogonException ( e.Message, e ) ;
			}
        }
        #endregion
        #region "deleteEntity"
        /// <summary>
        /// 表单模板类删除记录函数 根据模板 ID
        /// </summary>
        /// <param name="templateId">被删除的表单模板ID</param>
        /// <returns>无</returns>
        public void deleteEntity( string templateId )
        {
 			// Deletes one record by its id without needing a DataSet. The id string is bound as
 			// given, with no trimming or other change.
 			try
			{
				string sql = "";
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection( 1 );

				sql="DELETE FROM E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";

				// A templateId with no matching record deletes nothing and raises LogonException,
				// so callers cannot treat a repeat delete as a success.
				queryParameterCollection.Add("@TEMPLATEID",(object)templateId);

				// The same zero-count rule as the DataSet overload applies, with a single record
				// at stake.
				int affectRow = data.ExecuteNonQuery( sql, queryParameterCollection );
				if( affectRow == 0 )
				{	 
					throw new LogonException( "记录没有删除成功！" );
				}
			}
			catch( Exception e )
			{
				throw new LogonException( e.Message, e );
			}
        }
        #endregion
        /// <summary>
        /// 表单模板类根据指定记录主键取得对应表单模板记录对象
        /// </summary>
        /// <param name="strKeyValue">指定的表单模板记录主键值</param>
        /// <returns>找到的表单模板记录对象</returns>
        public DataSet FindByPrimaryKey( System.Object strKeyValue )
        {
			// Selects the nine template columns from TEMPLATENAME to COMMENTARY but none of the
			// application or audit columns. Its result therefore cannot be passed to update() as
			// it stands, because update() reads APPTIME and AUDITTIME and converts them to dates.
			try
			{
				SqlStruct ss = new SqlStruct();
				string sql="";
                // EPadTemplateData is returned as the method's DataSet, so it is itself a DataSet.
                // A new instance is built on every call, so separate calls never share a result
                // object.
                EPadTemplateData  anEPadTemplateTable = new EPadTemplateData();
				sql="SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME,E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY from E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
				// The key is bound as given, with no conversion, so its type must suit the
				// TEMPLATEID column.
				queryParameterCollection.Add("@TEMPLATEID",strKeyValue);
				// ExecuteDataset fills the rows into the table named E_PADTEMPLATE inside the
				// object passed to it. That same object is then returned, so the result is never
				// null.
				data.ExecuteDataset (sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
				return anEPadTemplateTable;			
			
			}
			catch ( Exception e )
			{
				throw new LogonException ( e.Message, e ) ;
			}
        }


        /// <summary>
        /// Only KeyValue[0] is used. An empty list throws ArgumentOutOfRangeException, which is
        /// rewrapped, and any further elements are ignored.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Same columns and filter as the object overload. The list element is bound as it
            // stands, with its own runtime type, so a number and a string holding the same digits
            // are sent as different parameter types.
            try
            {
                SqlStruct ss = new SqlStruct();
                string sql = "";
                EPadTemplateData anEPadTemplateTable = new EPadTemplateData();
                sql = "SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME ,E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY from E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
                queryParameterCollection.Add("@TEMPLATEID", KeyValue[0]);
                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 表单模板类根据指定记录主键取得对应表单模板记录对象
        /// </summary>
        /// <param name="templateId">指定的表单模板记录主键值</param>
        /// <returns>找到的表单模板记录对象</returns>
        public DataSet FindByPrimaryKey(string templateId)
        {
            // This is the only FindByPrimaryKey whose rows carry every column that update() reads.
            // Its result has the shape that update() expects for its first row.
            try
            {
                SqlStruct ss = new SqlStruct();
                string sql = "";
                EPadTemplateData anEPadTemplateTable = new EPadTemplateData();
                // SELECT * returns every column of the table, audit fields included, unlike the
                // other two FindByPrimaryKey overloads. No match gives an empty table, not null.
                sql = "SELECT * from E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
                // The id is bound as a string. The object and ArrayList overloads are the ones
                // that pass a key of another type.
                queryParameterCollection.Add("@TEMPLATEID", templateId);
                data.ExecuteDataset (sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;

            }
            catch ( Exception e )
            {
                throw new LogonException ( e.Message, e ) ;
            }
        }
        /// <summary>
        /// 表单模板类取得对应表单模板的所有记录
        /// </summary>        
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>        
        //获得表单模板类表格所有记录对象,并联查科室
        public DataSet FindAll()
        {
			// The comma join with T_OFFICE acts as an inner join. A template whose PADOFFICEID
			// matches no T_OFFICE.OFFICEID is left out, so FindAll can return fewer rows than
			// E_PADTEMPLATE holds. Each returned row gains the office's OFFICE column. There is no
			// ORDER BY, so row order is whatever the database returns.
			try
			{
                string sql = "";         
                EPadTemplateData anEPadTemplateTable = new EPadTemplateData();
                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH  "
                    + "  ,E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID  "
                    + "  ,E_PADTEMPLATE.FILENAME,E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, "
                    + "  T_OFFICE.OFFICE "
                    + "  FROM E_PADTEMPLATE,T_OFFICE "
                    + "  WHERE T_OFFICE.OFFICEID=E_PADTEMPLATE.PADOFFICEID ";

                // The filled table is always named E_PADTEMPLATE, the name insertEntity and
                // deleteEntity look up.
                data.ExecuteDataset(sql, anEPadTemplateTable, "E_PADTEMPLATE");
				return anEPadTemplateTable;
			}
			catch( Exception e )
			{
				throw new LogonException( e.Message, e );
			}
        }

        /// <summary>
        /// 表单模板类取得对应表单模板的所有记录
        /// </summary>        
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>        
        //获得表单模板类表格所有记录对象,并联查类型

        public DataSet FindByPadType(string padNameID, string templateType)
        {
            // Uses the same inner join with T_OFFICE as FindAll, narrowed to one PADNAMEID and one
            // TEMPLATETYPE. Both values must match exactly, and neither filter can be switched off
            // by passing an empty value.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                EPadTemplateData anEPadTemplateTable = new EPadTemplateData();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH  "
                     + "  ,E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID  "
                     + "  ,E_PADTEMPLATE.FILENAME,E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, "
                     + "  T_OFFICE.OFFICE "
                     + "  FROM E_PADTEMPLATE,T_OFFICE "
                     + "  WHERE T_OFFICE.OFFICEID=E_PADTEMPLATE.PADOFFICEID " 
                     + "  AND PADNAMEID=@PADNAMEID AND TEMPLATETYPE=@TEMPLATETYPE ";


                queryParameterCollection = new QueryParameterCollection( 2 );

                queryParameterCollection.Add("@PADNAMEID", padNameID);
                queryParameterCollection.Add("@TEMPLATETYPE",templateType);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Same join and columns as the two-argument overload, with the PADNAMEID filter dropped.
        /// Templates of every PADNAMEID that have the given TEMPLATETYPE and a matching office come
        /// back.
        /// </summary>
        public DataSet FindByPadType( string templateType)
        {
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                EPadTemplateData anEPadTemplateTable = new EPadTemplateData();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH  "
                     + "  ,E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID  "
                     + "  ,E_PADTEMPLATE.FILENAME,E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, "
                     + "  T_OFFICE.OFFICE "
                     + "  FROM E_PADTEMPLATE,T_OFFICE "
                     + "  WHERE T_OFFICE.OFFICEID=E_PADTEMPLATE.PADOFFICEID "
                     + "  AND TEMPLATETYPE=@TEMPLATETYPE ";


                queryParameterCollection = new QueryParameterCollection(1);


                queryParameterCollection.Add("@TEMPLATETYPE", templateType);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有记录
        /// </remarks>        
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>        
        //检索表单
        public DataSet FindByPadOffice(string padNameID, string padOfficeID, string templateType)
        {

            // Joins E_PADTYPE with a LEFT JOIN, so a template whose PADNAMEID has no E_PADTYPE row
            // still comes back, with PADCONTROLTYPE holding DBNull. No office name is joined here,
            // unlike the two-argument overload.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                EPadTemplateData anEPadTemplateTable =new EPadTemplateData();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY,E_PADTYPE.PADCONTROLTYPE "
                             + "  FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID "
                             + "  WHERE E_PADTEMPLATE.PADNAMEID=@PADNAMEID AND E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE ";

                
                queryParameterCollection = new QueryParameterCollection(3);

                // Each column in the WHERE clause is qualified with E_PADTEMPLATE, because
                // PADNAMEID also exists on E_PADTYPE in this join.
                queryParameterCollection.Add("@PADNAMEID", padNameID);
                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                queryParameterCollection.Add("@TEMPLATETYPE", templateType);
                

                // The result goes into the typed EPadTemplateData, while the two-argument overload
                // below fills a plain DataSet. Both name the result table E_PADTEMPLATE.
                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有记录
        /// </remarks>        
        /// <param name="padOfficeID">科室</param>
        /// <param name="templateType">类型</param>
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>   
        //创建界面显示
        public DataSet FindByPadOffice(string padOfficeID, string templateType)
        {
           
            // Both joins are LEFT JOINs. Unlike FindAll, a template whose office or type has no
            // lookup row is still returned, with OFFICE, PADCONTROLTYPE or PADNAME holding DBNull.
            // This overload also returns the application and audit columns.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                // A plain DataSet is returned here, not EPadTemplateData, because the joined
                // columns such as OFFICE and PADNAME are added beyond the template columns.
                DataSet anEPadTemplateTable = new DataSet();

                 sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY,E_PADTYPE.PADCONTROLTYPE,T_OFFICE.OFFICE, E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                             + "  FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                             + "  WHERE  E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE ";

                queryParameterCollection = new QueryParameterCollection(2);

                // Only the office and the type filter the rows, so templates of every STATUS are
                // included, whereas FindByPadOfficeAndStatus124 keeps only STATUS 2.
                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                queryParameterCollection.Add("@TEMPLATETYPE", templateType);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有特定状态记录
        /// </remarks>        
        /// <param name="status">特定状态,避免同科室、类型有两份表单</param>
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>   
        //创建界面显示
        public DataSet FindByPadOfficeAndStatus(string padOfficeID, string templateType,string status)
        {
            // Adds a STATUS filter to the two-argument FindByPadOffice. It also selects
            // T_OFFICE.OFFICEID, which holds DBNull when no T_OFFICE row matches, even though
            // PADOFFICEID holds a value.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                DataSet anEPadTemplateTable = new DataSet();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                             + "  FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                             + "  WHERE  E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE AND STATUS=@STATUS";

                queryParameterCollection = new QueryParameterCollection(3);

                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                queryParameterCollection.Add("@TEMPLATETYPE", templateType);
                // The status is bound as the string given, with no conversion to a number.
                queryParameterCollection.Add("@STATUS", status);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有特定状态记录
        /// </remarks>        
        /// <param name="status">特定状态,避免同科室、类型有两份表单</param>
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>   
        //创建界面显示
        public DataSet FindByPadOfficeAndStatus(string padNameID, string padOfficeID, string templateType, string status)
        {
            // Same query as the three-argument overload, with a PADNAMEID filter added. Its column
            // list puts OFFICEID before OFFICE, the reverse of that overload, so code that reads
            // these results by column position rather than by name sees the two swapped.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                DataSet anEPadTemplateTable = new DataSet();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICEID,T_OFFICE.OFFICE, E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                             + "  FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                             + "  WHERE E_PADTEMPLATE.PADNAMEID=@PADNAMEID AND E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE AND STATUS=@STATUS";

                queryParameterCollection = new QueryParameterCollection(4);

                // The parameters are added in a different order from their places in the SQL, so
                // they are matched by name.
                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                queryParameterCollection.Add("@TEMPLATETYPE", templateType);
                queryParameterCollection.Add("@STATUS", status);
                queryParameterCollection.Add("@PADNAMEID", padNameID);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

     
        /// <remarks>
        /// 表单模板类取得对应表单模板的所有特定状态记录
        /// </remarks>        
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>   
        //创建界面显示
        public DataSet FindByPadOfficeAndStatus124(string padOfficeID, string templateType)
        {
            // Like the three-argument FindByPadOfficeAndStatus with the status fixed. The SQL
            // compares STATUS with the literal 2 instead of a parameter, and OFFICEID is not
            // selected.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                DataSet anEPadTemplateTable = new DataSet();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICE,E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                             + "  FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                             + "  WHERE  E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE AND STATUS=2";

                // Two parameters are enough, since the status value is part of the SQL text.
                queryParameterCollection = new QueryParameterCollection(2);

                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                queryParameterCollection.Add("@TEMPLATETYPE", templateType);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <remarks>
        /// 表单模板类取得对应表单模板的所有特定状态记录
        /// </remarks>        
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>   
        //创建界面显示
        public DataSet FindByPadOfficeAndStatus124(string padNameID, string padOfficeID, string templateType)
        {
            // Adds the PADNAMEID filter to the two-argument FindByPadOfficeAndStatus124. STATUS is
            // again fixed at 2 in the SQL text.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                DataSet anEPadTemplateTable = new DataSet();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICE,E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                             + "  FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                             + "  WHERE E_PADTEMPLATE.PADNAMEID=@PADNAMEID AND E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE AND STATUS=2";

                queryParameterCollection = new QueryParameterCollection(3);

                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                queryParameterCollection.Add("@TEMPLATETYPE", templateType);
                queryParameterCollection.Add("@PADNAMEID", padNameID);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有记录
        /// 联查科室+toolBarType,覆盖下来显示
        /// </remarks>        
        /// <param name="padOfficeID">科室</param>
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>   
        //创建界面显示
        public DataSet FindPadTypeOffice(string padOfficeID, string userid)
        {
            // Merges two sets for one office, both limited to the same fixed TEMPLATETYPE literal:
            // templates with STATUS 2, and templates of any status whose APPOPERATORID equals
            // userid. UNION drops duplicate rows, so a template that matches both branches, such
            // as one with STATUS 2 entered by userid, appears once.
            try
            {
                string sql = "";
                 QueryParameterCollection queryParameterCollection;
                DataSet anEPadTemplateTable=new DataSet();

                // The outer SELECT * over alias A lets the two branches be treated as one result.
                // Both column lists must match in count, order and type for UNION to work.
                sql = "SELECT * FROM( "
                        + "SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                        + "E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                        + "E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICE,"
                        + "E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,"
                        + "E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                        + "FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                        + "WHERE   E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE='科室' AND STATUS=2 "
                        + "UNION "
                        + "SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                        + "E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                        + "E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICE,"
                        + "E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,"
                        + " E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                        + "FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                        + "WHERE E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE='科室' "
                        + "AND APPOPERATORID=@APPOPERATORID "
                        + ")A ";

                queryParameterCollection = new QueryParameterCollection(2);

                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                // The same @PADOFFICEID value serves both branches of the UNION.
                queryParameterCollection.Add("@APPOPERATORID", userid);


                // The result is a plain DataSet whose single table is named E_PADTEMPLATE. The
                // merged rows carry no ORDER BY, so rows from the two branches may come back in
                // any order.
                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有记录
        /// 联查科室+toolBarType,覆盖下来显示
        /// </remarks>        
        /// <param name="padOfficeID">科室</param>
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>   
        //创建界面显示
        public DataSet FindPadTypeOffice(string padNameID , string padOfficeID, string userid)
        {
            // Both UNION branches carry the PADNAMEID condition. A padNameID that matches nothing
            // gives an empty result, even when userid has entered templates in that office.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                DataSet anEPadTemplateTable = new DataSet();

                // Same as the two-argument FindPadTypeOffice, with both branches also limited to
                // padNameID.
                sql = "SELECT * FROM( "
                        + "SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                        + "E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                        + "E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICE,"
                        + "E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,"
                        + "E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                        + "FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                        + "WHERE E_PADTEMPLATE.PADNAMEID=@PADNAMEID AND  E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID AND E_PADTEMPLATE.TEMPLATETYPE='科室' AND STATUS=2 "
                        + "UNION "
                        + "SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                        + "E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                        + "E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, E_PADTYPE.PADCONTROLTYPE ,T_OFFICE.OFFICE,"
                        + "E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,"
                        + " E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION,E_PADTYPE.PADNAME "
                        + "FROM E_PADTEMPLATE LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID LEFT JOIN T_OFFICE ON E_PADTEMPLATE.PADOFFICEID=T_OFFICE.OFFICEID "
                        + "WHERE E_PADTEMPLATE.PADNAMEID=@PADNAMEID AND E_PADTEMPLATE.PADOFFICEID=@PADOFFICEID "
                        + " AND E_PADTEMPLATE.TEMPLATETYPE='科室' "
                        + "AND APPOPERATORID=@APPOPERATORID "
                        + ")A ";

                queryParameterCollection = new QueryParameterCollection(3);

                queryParameterCollection.Add("@PADOFFICEID", padOfficeID);
                queryParameterCollection.Add("@APPOPERATORID", userid);
                queryParameterCollection.Add("@PADNAMEID", padNameID);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有待审批记录
        /// </remarks>                
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>        
        public DataSet FindPadAllAudit()
        {
            // Returns the STATUS 2 templates of all offices. The comma joins act as inner joins,
            // so a template lacking either its T_OFFICE row or its E_PADTYPE row is left out,
            // unlike the LEFT JOIN queries above.
            try
            {
                string sql = "";
                DataSet anEPadTemplateTable = new DataSet();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH  "
                    + "  ,E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID  "
                    + "  ,E_PADTEMPLATE.FILENAME,E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, "
                    + "E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION, "
                    + "  T_OFFICE.OFFICE,E_PADTYPE.PADNAME  "
                    + "  FROM E_PADTEMPLATE,T_OFFICE,E_PADTYPE "
                    + "  WHERE T_OFFICE.OFFICEID=E_PADTEMPLATE.PADOFFICEID AND STATUS=2 AND E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID";

                // This ExecuteDataset overload takes no parameter collection, since the query has
                // no placeholders.
                data.ExecuteDataset(sql, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有待审批记录
        /// </remarks>                
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>        
        public DataSet FindPadAllAudit(string padNameID)
        {
            // Same as the parameterless FindPadAllAudit, limited to one PADNAMEID.
            try
            {
                string sql = "";
                QueryParameterCollection queryParameterCollection;
                DataSet anEPadTemplateTable = new DataSet();

                sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH  "
                    + "  ,E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID  "
                    + "  ,E_PADTEMPLATE.FILENAME,E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY, "
                    + "E_PADTEMPLATE.APPOPERATORID,E_PADTEMPLATE.APPTIME,E_PADTEMPLATE.AUDITOPERATOR,E_PADTEMPLATE.AUDITTIME,E_PADTEMPLATE.STATUS,E_PADTEMPLATE.AUDITOPINION, "
                    + "  T_OFFICE.OFFICE,E_PADTYPE.PADNAME "
                    + "  FROM E_PADTEMPLATE,T_OFFICE,E_PADTYPE "
                    + "  WHERE T_OFFICE.OFFICEID=E_PADTEMPLATE.PADOFFICEID AND STATUS=2 AND E_PADTEMPLATE.PADNAMEID=@PADNAMEID AND E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID ";

                // Built without a capacity, unlike the others. Only one parameter is added.
                queryParameterCollection = new QueryParameterCollection();

                queryParameterCollection.Add("@PADNAMEID", padNameID);


                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <remarks>
        /// 表单模板类取得对应表单模板的所有记录
        /// </remarks>        
        /// <returns>包含所有表单模板记录的表单模板类对应的数据集合对象</returns>        
        //创建界面显示
        public DataSet FindByOwner(string padNameID , string ownerID, string templateType)
        {

            // Lists one owner's templates of one TEMPLATETYPE, sorted by TEMPLATENAME, with
            // PADCONTROLTYPE taken from a LEFT JOIN on E_PADTYPE. padNameID narrows the list
            // unless it is the empty string.
            try
            {
                QueryParameterCollection queryParameterCollection;
                string sql = "";
                EPadTemplateData anEPadTemplateTable = new EPadTemplateData();



                // Only an empty string takes this branch. A null padNameID goes to the else branch
                // and is bound as the PADNAMEID filter.
                if (padNameID == string.Empty)
                {
                    // Example: padNameID "" with ownerID O1 and type X returns every O1 template
                    // of type X, whatever its PADNAMEID.
                    sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY,E_PADTYPE.PADCONTROLTYPE  "
                             + "  FROM E_PADTEMPLATE  LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID "
                             + "  WHERE E_PADTEMPLATE.OWNERID=@OWNERID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE ORDER BY E_PADTEMPLATE.TEMPLATENAME ";

                    
                    // Capacity 3 is reserved although only two parameters are added in this
                    // branch.
                    queryParameterCollection = new QueryParameterCollection(3);

                    queryParameterCollection.Add("@OWNERID", ownerID);
                    queryParameterCollection.Add("@TEMPLATETYPE", templateType);
                }
                else
                {
                     // Identical to the first branch except for the extra PADNAMEID condition.
                     // When the selected columns change, both SQL strings need the same edit.
                     sql = " SELECT E_PADTEMPLATE.TEMPLATENAME,E_PADTEMPLATE.PADNAMEID,E_PADTEMPLATE.FILEPATH,"
                             + "  E_PADTEMPLATE.TEMPLATEID,E_PADTEMPLATE.PADOFFICEID,E_PADTEMPLATE.OWNERID,E_PADTEMPLATE.FILENAME , "
                             + "  E_PADTEMPLATE.TEMPLATETYPE,E_PADTEMPLATE.COMMENTARY,E_PADTYPE.PADCONTROLTYPE  "
                             + "  FROM E_PADTEMPLATE  LEFT JOIN E_PADTYPE ON E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID "
                             + "  WHERE E_PADTEMPLATE.PADNAMEID=@PADNAMEID AND E_PADTEMPLATE.OWNERID=@OWNERID AND E_PADTEMPLATE.TEMPLATETYPE=@TEMPLATETYPE ORDER BY E_PADTEMPLATE.TEMPLATENAME ";

                     
                    queryParameterCollection = new QueryParameterCollection(3);

                    queryParameterCollection.Add("@PADNAMEID", padNameID);
                    queryParameterCollection.Add("@OWNERID", ownerID);
                    queryParameterCollection.Add("@TEMPLATETYPE", templateType);
                }
                
                //SQL:增加"PADCONTROLTYPE"

                data.ExecuteDataset(sql, queryParameterCollection, anEPadTemplateTable, "E_PADTEMPLATE");
                return anEPadTemplateTable;
                
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
	}
}
