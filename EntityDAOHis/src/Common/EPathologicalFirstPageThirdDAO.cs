/*
 * Writes and reads rows of the E_PATHOLOGICALFIRSTPAGE_THIRD table through the IDataAccess object
 * passed to the constructor, the only state the class holds. Each record is keyed by the pair
 * INHOSID and CURRENTINHOSMARK. insertEntity writes every row of a DataSet's first table.
 * updateEntity replays the pending changes of a DataSet as INSERT, DELETE or UPDATE statements,
 * and deleteEntity removes the record named by a table's first row. The lookup methods select by
 * INHOSID alone or by both key columns. Every method catches any exception, including the
 * LogonException it throws itself when a statement affects no row, and rethrows it as a new
 * LogonException with the same message and the original as inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	///病案首页第三部分DAO。
	/// </summary>
	public class EPathologicalFirstPageThirdDAO :IEntityDAO
	{
		//相关数据层
		IDataAccess data;
		/// <summary>
		/// 默认构造器
		/// </summary>
		public EPathologicalFirstPageThirdDAO(){}


		/// <summary>
		/// 构造器
		/// </summary>
		/// <param name="data">数据层实体</param>
		public EPathologicalFirstPageThirdDAO(IDataAccess data)
		{
			// This is the only place the data field is set. An object built with the parameterless
			// constructor keeps data null, so every method below then fails with a
			// NullReferenceException, which its catch block wraps as a LogonException.
			this.data=data;
		}

		/// <summary>
		/// Inserts every row of the first table of entityData, whatever that table is named and
		/// whatever each row's RowState, using one shared statement built once before the loop. A
		/// row whose insert reports zero affected rows stops the loop with an exception. This
		/// method starts no transaction of its own, so whether rows inserted earlier survive a
		/// later failure depends on the data layer it was given.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The collection is created here, but values reach the statement only through the
				// row and the ParamFields array of sqlInfo.
				QueryParameterCollection pList = new QueryParameterCollection();
				// One SqlStruct serves every row, because the statement text and its parameter
				// list are the same for each insert.
				SqlStruct sqlInfo=new SqlStruct();
				// The 72 columns are 12 single fields followed by 12 groups of five numbered
				// fields, suffixes 0 to 4 (12 + 12 × 5 = 72). Adding or removing a column means
				// editing this column list, the VALUES list and the ParamFields array together.
				// The same three edits are needed in the Added and Modified branches of
				// updateEntity.
				sqlInfo.SqlString ="INSERT INTO E_PATHOLOGICALFIRSTPAGE_THIRD (INHOSID,CURRENTINHOSMARK,CASEID,OPERATORDATETIME,OPERATOR,ISLATROGENICPNEUMOTHORAX,ISLATROGENICPENETRATING,ISFALLINHOSPITAL,FALLINHOSPITALDEGREE,ISSURGICALPATHOLOGYCONDITION,INTERVALDAYS,WEIGHTLEVEL,OPSHANDLENO_0,OPSHANDLENO_1,OPSHANDLENO_2,OPSHANDLENO_3,OPSHANDLENO_4,OPSDATE_0,OPSDATE_1,OPSDATE_2,OPSDATE_3,OPSDATE_4,OPSHANDLENAME_0,OPSHANDLENAME_1,OPSHANDLENAME_2,OPSHANDLENAME_3,OPSHANDLENAME_4,NARCOSISLEVLE_0,NARCOSISLEVLE_1,NARCOSISLEVLE_2,NARCOSISLEVLE_3,NARCOSISLEVLE_4,OPSLEVEL_1,OPSLEVEL_0,OPSLEVEL_2,OPSLEVEL_3,OPSLEVEL_4,OPSBACK_0,OPSBACK_1,OPSBACK_2,OPSBACK_3,OPSBACK_4,PERIOPERATIVEPERIOD_0,PERIOPERATIVEPERIOD_1,PERIOPERATIVEPERIOD_2,PERIOPERATIVEPERIOD_3,PERIOPERATIVEPERIOD_4,OPSFOREIGNBODY_0,OPSFOREIGNBODY_1,OPSFOREIGNBODY_2,OPSFOREIGNBODY_3,OPSFOREIGNBODY_4,ELECTIVE_0,ELECTIVE_1,ELECTIVE_2,ELECTIVE_3,ELECTIVE_4,ANTIBACTERIALDRUGS_0,ANTIBACTERIALDRUGS_1,ANTIBACTERIALDRUGS_2,ANTIBACTERIALDRUGS_3,ANTIBACTERIALDRUGS_4,ANTIBACTERIALDRUGSDAYS_0,ANTIBACTERIALDRUGSDAYS_1,ANTIBACTERIALDRUGSDAYS_2,ANTIBACTERIALDRUGSDAYS_3,ANTIBACTERIALDRUGSDAYS_4,PREOPERATIVEDRUG_0,PREOPERATIVEDRUG_1,PREOPERATIVEDRUG_2,PREOPERATIVEDRUG_3,PREOPERATIVEDRUG_4) VALUES (@INHOSID,@CURRENTINHOSMARK,@CASEID,@OPERATORDATETIME,@OPERATOR,@ISLATROGENICPNEUMOTHORAX,@ISLATROGENICPENETRATING,@ISFALLINHOSPITAL,@FALLINHOSPITALDEGREE,@ISSURGICALPATHOLOGYCONDITION,@INTERVALDAYS,@WEIGHTLEVEL,@OPSHANDLENO_0,@OPSHANDLENO_1,@OPSHANDLENO_2,@OPSHANDLENO_3,@OPSHANDLENO_4,@OPSDATE_0,@OPSDATE_1,@OPSDATE_2,@OPSDATE_3,@OPSDATE_4,@OPSHANDLENAME_0,@OPSHANDLENAME_1,@OPSHANDLENAME_2,@OPSHANDLENAME_3,@OPSHANDLENAME_4,@NARCOSISLEVLE_0,@NARCOSISLEVLE_1,@NARCOSISLEVLE_2,@NARCOSISLEVLE_3,@NARCOSISLEVLE_4,@OPSLEVEL_1,@OPSLEVEL_0,@OPSLEVEL_2,@OPSLEVEL_3,@OPSLEVEL_4,@OPSBACK_0,@OPSBACK_1,@OPSBACK_2,@OPSBACK_3,@OPSBACK_4,@PERIOPERATIVEPERIOD_0,@PERIOPERATIVEPERIOD_1,@PERIOPERATIVEPERIOD_2,@PERIOPERATIVEPERIOD_3,@PERIOPERATIVEPERIOD_4,@OPSFOREIGNBODY_0,@OPSFOREIGNBODY_1,@OPSFOREIGNBODY_2,@OPSFOREIGNBODY_3,@OPSFOREIGNBODY_4,@ELECTIVE_0,@ELECTIVE_1,@ELECTIVE_2,@ELECTIVE_3,@ELECTIVE_4,@ANTIBACTERIALDRUGS_0,@ANTIBACTERIALDRUGS_1,@ANTIBACTERIALDRUGS_2,@ANTIBACTERIALDRUGS_3,@ANTIBACTERIALDRUGS_4,@ANTIBACTERIALDRUGSDAYS_0,@ANTIBACTERIALDRUGSDAYS_1,@ANTIBACTERIALDRUGSDAYS_2,@ANTIBACTERIALDRUGSDAYS_3,@ANTIBACTERIALDRUGSDAYS_4,@PREOPERATIVEDRUG_0,@PREOPERATIVEDRUG_1,@PREOPERATIVEDRUG_2,@PREOPERATIVEDRUG_3,@PREOPERATIVEDRUG_4)";
				// Each ParamField pairs an SQL parameter with the DataRow column of the same name
				// that supplies its value. Because the array is declared with a fixed size of 72,
				// the compiler rejects the initializer unless it holds exactly 72 entries.
				sqlInfo.ParamFields =new ParamField[72] {
					new ParamField("@INHOSID","INHOSID"),
														new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
														new ParamField("@CASEID","CASEID"),
														new ParamField("@OPERATORDATETIME","OPERATORDATETIME"),
														new ParamField("@OPERATOR","OPERATOR"),
														new ParamField("@ISLATROGENICPNEUMOTHORAX","ISLATROGENICPNEUMOTHORAX"),
														new ParamField("@ISLATROGENICPENETRATING","ISLATROGENICPENETRATING"),
														new ParamField("@ISFALLINHOSPITAL","ISFALLINHOSPITAL"),
														new ParamField("@FALLINHOSPITALDEGREE","FALLINHOSPITALDEGREE"),
														new ParamField("@ISSURGICALPATHOLOGYCONDITION","ISSURGICALPATHOLOGYCONDITION"),
														new ParamField("@INTERVALDAYS","INTERVALDAYS"),
														new ParamField("@WEIGHTLEVEL","WEIGHTLEVEL"),
														new ParamField("@OPSHANDLENO_0","OPSHANDLENO_0"),
														new ParamField("@OPSHANDLENO_1","OPSHANDLENO_1"),
														new ParamField("@OPSHANDLENO_2","OPSHANDLENO_2"),
														new ParamField("@OPSHANDLENO_3","OPSHANDLENO_3"),
														new ParamField("@OPSHANDLENO_4","OPSHANDLENO_4"),
														new ParamField("@OPSDATE_0","OPSDATE_0"),
														new ParamField("@OPSDATE_1","OPSDATE_1"),
														new ParamField("@OPSDATE_2","OPSDATE_2"),
														new ParamField("@OPSDATE_3","OPSDATE_3"),
														new ParamField("@OPSDATE_4","OPSDATE_4"),
														new ParamField("@OPSHANDLENAME_0","OPSHANDLENAME_0"),
														new ParamField("@OPSHANDLENAME_1","OPSHANDLENAME_1"),
														new ParamField("@OPSHANDLENAME_2","OPSHANDLENAME_2"),
														new ParamField("@OPSHANDLENAME_3","OPSHANDLENAME_3"),
														new ParamField("@OPSHANDLENAME_4","OPSHANDLENAME_4"),
														new ParamField("@NARCOSISLEVLE_0","NARCOSISLEVLE_0"),
														new ParamField("@NARCOSISLEVLE_1","NARCOSISLEVLE_1"),
														new ParamField("@NARCOSISLEVLE_2","NARCOSISLEVLE_2"),
														new ParamField("@NARCOSISLEVLE_3","NARCOSISLEVLE_3"),
														new ParamField("@NARCOSISLEVLE_4","NARCOSISLEVLE_4"),
														new ParamField("@OPSLEVEL_0","OPSLEVEL_0"),
														new ParamField("@OPSLEVEL_1","OPSLEVEL_1"),
														new ParamField("@OPSLEVEL_2","OPSLEVEL_2"),
														new ParamField("@OPSLEVEL_3","OPSLEVEL_3"),
														new ParamField("@OPSLEVEL_4","OPSLEVEL_4"),
														new ParamField("@OPSBACK_0","OPSBACK_0"),
														new ParamField("@OPSBACK_1","OPSBACK_1"),
														new ParamField("@OPSBACK_2","OPSBACK_2"),
														new ParamField("@OPSBACK_3","OPSBACK_3"),
														new ParamField("@OPSBACK_4","OPSBACK_4"),
														new ParamField("@PERIOPERATIVEPERIOD_0","PERIOPERATIVEPERIOD_0"),
														new ParamField("@PERIOPERATIVEPERIOD_1","PERIOPERATIVEPERIOD_1"),
														new ParamField("@PERIOPERATIVEPERIOD_2","PERIOPERATIVEPERIOD_2"),
														new ParamField("@PERIOPERATIVEPERIOD_3","PERIOPERATIVEPERIOD_3"),
														new ParamField("@PERIOPERATIVEPERIOD_4","PERIOPERATIVEPERIOD_4"),
														new ParamField("@OPSFOREIGNBODY_0","OPSFOREIGNBODY_0"),
														new ParamField("@OPSFOREIGNBODY_1","OPSFOREIGNBODY_1"),
														new ParamField("@OPSFOREIGNBODY_2","OPSFOREIGNBODY_2"),
														new ParamField("@OPSFOREIGNBODY_3","OPSFOREIGNBODY_3"),
														new ParamField("@OPSFOREIGNBODY_4","OPSFOREIGNBODY_4"),
														new ParamField("@ELECTIVE_0","ELECTIVE_0"),
														new ParamField("@ELECTIVE_1","ELECTIVE_1"),
														new ParamField("@ELECTIVE_2","ELECTIVE_2"),
														new ParamField("@ELECTIVE_3","ELECTIVE_3"),
														new ParamField("@ELECTIVE_4","ELECTIVE_4"),
														new ParamField("@ANTIBACTERIALDRUGS_0","ANTIBACTERIALDRUGS_0"),
														new ParamField("@ANTIBACTERIALDRUGS_1","ANTIBACTERIALDRUGS_1"),
														new ParamField("@ANTIBACTERIALDRUGS_2","ANTIBACTERIALDRUGS_2"),
														new ParamField("@ANTIBACTERIALDRUGS_3","ANTIBACTERIALDRUGS_3"),
														new ParamField("@ANTIBACTERIALDRUGS_4","ANTIBACTERIALDRUGS_4"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_0","ANTIBACTERIALDRUGSDAYS_0"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_1","ANTIBACTERIALDRUGSDAYS_1"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_2","ANTIBACTERIALDRUGSDAYS_2"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_3","ANTIBACTERIALDRUGSDAYS_3"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_4","ANTIBACTERIALDRUGSDAYS_4"),
														new ParamField("@PREOPERATIVEDRUG_0","PREOPERATIVEDRUG_0"),
														new ParamField("@PREOPERATIVEDRUG_1","PREOPERATIVEDRUG_1"),
														new ParamField("@PREOPERATIVEDRUG_2","PREOPERATIVEDRUG_2"),
														new ParamField("@PREOPERATIVEDRUG_3","PREOPERATIVEDRUG_3"),
														new ParamField("@PREOPERATIVEDRUG_4","PREOPERATIVEDRUG_4")};
				//逐行插入数据
				foreach (DataRow r in entityData.Tables[0].Rows)
				{
					// The row and the statement description go to the data layer together, and n
					// is the affected-row count it returns.
					int n =data.ExecuteNonQuery(r, sqlInfo);
					// An insert that affects no row is treated as a failure, so the caller learns
					// that this row, and any rows after it, were not written.
					if (n==0)
					{
						throw(new LogonException("记录没有新增成功！"));	
					}
				}	
				
			}
			catch(Exception e)
			{
				// Both database errors and the "not added" LogonException thrown above end here.
				// For example, if the third row reports n = 0, the caller receives an outer
				// LogonException carrying the text "记录没有新增成功！", with the first LogonException as
				// its inner exception.
				throw(new LogonException(e.Message,e));	
			}	
		}
		/// <summary>
		/// Sends only the pending changes of the E_PATHOLOGICALFIRSTPAGE_THIRD table to the
		/// database, one statement per changed row, in the order the rows appear. If nothing has
		/// changed, GetChanges returns null and the table lookup throws, which the catch wraps as a
		/// LogonException. This method does not call AcceptChanges, so the rows of entityData keep
		/// their Added, Deleted or Modified states after it returns.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			// A failure on any row ends the loop, so rows later in the table are not attempted.
			// Rows before it have already been sent, and this method does not undo them.
			try
			{
				// sqlInfo is reused for every row. Each branch sets both SqlString and ParamFields
				// before executing, so nothing left from the previous row's branch carries over.
				SqlStruct sqlInfo=new SqlStruct();
				//取出所有有变齿的行
				foreach (DataRow r in entityData.GetChanges().Tables["E_PATHOLOGICALFIRSTPAGE_THIRD"].Rows)
				{
					// GetChanges yields only Added, Deleted and Modified rows, and each has its
					// own branch. A row in any other state would match no case and be skipped
					// silently.
					switch(r.RowState)
					{
						// A row added to the DataSet becomes an INSERT of all 72 columns, the same
						// statement insertEntity uses.
						case DataRowState.Added:
							// This text must stay in step with the INSERT in insertEntity, since
							// both write the same table from rows with the same columns.
							sqlInfo.SqlString="INSERT INTO E_PATHOLOGICALFIRSTPAGE_THIRD (INHOSID,CURRENTINHOSMARK,CASEID,OPERATORDATETIME,OPERATOR,ISLATROGENICPNEUMOTHORAX,ISLATROGENICPENETRATING,ISFALLINHOSPITAL,FALLINHOSPITALDEGREE,ISSURGICALPATHOLOGYCONDITION,INTERVALDAYS,WEIGHTLEVEL,OPSHANDLENO_0,OPSHANDLENO_1,OPSHANDLENO_2,OPSHANDLENO_3,OPSHANDLENO_4,OPSDATE_0,OPSDATE_1,OPSDATE_2,OPSDATE_3,OPSDATE_4,OPSHANDLENAME_0,OPSHANDLENAME_1,OPSHANDLENAME_2,OPSHANDLENAME_3,OPSHANDLENAME_4,NARCOSISLEVLE_0,NARCOSISLEVLE_1,NARCOSISLEVLE_2,NARCOSISLEVLE_3,NARCOSISLEVLE_4,OPSLEVEL_1,OPSLEVEL_0,OPSLEVEL_2,OPSLEVEL_3,OPSLEVEL_4,OPSBACK_0,OPSBACK_1,OPSBACK_2,OPSBACK_3,OPSBACK_4,PERIOPERATIVEPERIOD_0,PERIOPERATIVEPERIOD_1,PERIOPERATIVEPERIOD_2,PERIOPERATIVEPERIOD_3,PERIOPERATIVEPERIOD_4,OPSFOREIGNBODY_0,OPSFOREIGNBODY_1,OPSFOREIGNBODY_2,OPSFOREIGNBODY_3,OPSFOREIGNBODY_4,ELECTIVE_0,ELECTIVE_1,ELECTIVE_2,ELECTIVE_3,ELECTIVE_4,ANTIBACTERIALDRUGS_0,ANTIBACTERIALDRUGS_1,ANTIBACTERIALDRUGS_2,ANTIBACTERIALDRUGS_3,ANTIBACTERIALDRUGS_4,ANTIBACTERIALDRUGSDAYS_0,ANTIBACTERIALDRUGSDAYS_1,ANTIBACTERIALDRUGSDAYS_2,ANTIBACTERIALDRUGSDAYS_3,ANTIBACTERIALDRUGSDAYS_4,PREOPERATIVEDRUG_0,PREOPERATIVEDRUG_1,PREOPERATIVEDRUG_2,PREOPERATIVEDRUG_3,PREOPERATIVEDRUG_4) VALUES (@INHOSID,@CURRENTINHOSMARK,@CASEID,@OPERATORDATETIME,@OPERATOR,@ISLATROGENICPNEUMOTHORAX,@ISLATROGENICPENETRATING,@ISFALLINHOSPITAL,@FALLINHOSPITALDEGREE,@ISSURGICALPATHOLOGYCONDITION,@INTERVALDAYS,@WEIGHTLEVEL,@OPSHANDLENO_0,@OPSHANDLENO_1,@OPSHANDLENO_2,@OPSHANDLENO_3,@OPSHANDLENO_4,@OPSDATE_0,@OPSDATE_1,@OPSDATE_2,@OPSDATE_3,@OPSDATE_4,@OPSHANDLENAME_0,@OPSHANDLENAME_1,@OPSHANDLENAME_2,@OPSHANDLENAME_3,@OPSHANDLENAME_4,@NARCOSISLEVLE_0,@NARCOSISLEVLE_1,@NARCOSISLEVLE_2,@NARCOSISLEVLE_3,@NARCOSISLEVLE_4,@OPSLEVEL_1,@OPSLEVEL_0,@OPSLEVEL_2,@OPSLEVEL_3,@OPSLEVEL_4,@OPSBACK_0,@OPSBACK_1,@OPSBACK_2,@OPSBACK_3,@OPSBACK_4,@PERIOPERATIVEPERIOD_0,@PERIOPERATIVEPERIOD_1,@PERIOPERATIVEPERIOD_2,@PERIOPERATIVEPERIOD_3,@PERIOPERATIVEPERIOD_4,@OPSFOREIGNBODY_0,@OPSFOREIGNBODY_1,@OPSFOREIGNBODY_2,@OPSFOREIGNBODY_3,@OPSFOREIGNBODY_4,@ELECTIVE_0,@ELECTIVE_1,@ELECTIVE_2,@ELECTIVE_3,@ELECTIVE_4,@ANTIBACTERIALDRUGS_0,@ANTIBACTERIALDRUGS_1,@ANTIBACTERIALDRUGS_2,@ANTIBACTERIALDRUGS_3,@ANTIBACTERIALDRUGS_4,@ANTIBACTERIALDRUGSDAYS_0,@ANTIBACTERIALDRUGSDAYS_1,@ANTIBACTERIALDRUGSDAYS_2,@ANTIBACTERIALDRUGSDAYS_3,@ANTIBACTERIALDRUGSDAYS_4,@PREOPERATIVEDRUG_0,@PREOPERATIVEDRUG_1,@PREOPERATIVEDRUG_2,@PREOPERATIVEDRUG_3,@PREOPERATIVEDRUG_4)";
							// This is the same 72-entry mapping as in insertEntity. It is rebuilt
							// for each added row because the Deleted branch may have replaced
							// ParamFields with its two-entry array on an earlier row.
							sqlInfo.ParamFields =new ParamField[72] {
									new ParamField("@INHOSID","INHOSID"),
														new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
														new ParamField("@CASEID","CASEID"),
														new ParamField("@OPERATORDATETIME","OPERATORDATETIME"),
														new ParamField("@OPERATOR","OPERATOR"),
														new ParamField("@ISLATROGENICPNEUMOTHORAX","ISLATROGENICPNEUMOTHORAX"),
														new ParamField("@ISLATROGENICPENETRATING","ISLATROGENICPENETRATING"),
														new ParamField("@ISFALLINHOSPITAL","ISFALLINHOSPITAL"),
														new ParamField("@FALLINHOSPITALDEGREE","FALLINHOSPITALDEGREE"),
														new ParamField("@ISSURGICALPATHOLOGYCONDITION","ISSURGICALPATHOLOGYCONDITION"),
														new ParamField("@INTERVALDAYS","INTERVALDAYS"),
														new ParamField("@WEIGHTLEVEL","WEIGHTLEVEL"),
														new ParamField("@OPSHANDLENO_0","OPSHANDLENO_0"),
														new ParamField("@OPSHANDLENO_1","OPSHANDLENO_1"),
														new ParamField("@OPSHANDLENO_2","OPSHANDLENO_2"),
														new ParamField("@OPSHANDLENO_3","OPSHANDLENO_3"),
														new ParamField("@OPSHANDLENO_4","OPSHANDLENO_4"),
														new ParamField("@OPSDATE_0","OPSDATE_0"),
														new ParamField("@OPSDATE_1","OPSDATE_1"),
														new ParamField("@OPSDATE_2","OPSDATE_2"),
														new ParamField("@OPSDATE_3","OPSDATE_3"),
														new ParamField("@OPSDATE_4","OPSDATE_4"),
														new ParamField("@OPSHANDLENAME_0","OPSHANDLENAME_0"),
														new ParamField("@OPSHANDLENAME_1","OPSHANDLENAME_1"),
														new ParamField("@OPSHANDLENAME_2","OPSHANDLENAME_2"),
														new ParamField("@OPSHANDLENAME_3","OPSHANDLENAME_3"),
														new ParamField("@OPSHANDLENAME_4","OPSHANDLENAME_4"),
														new ParamField("@NARCOSISLEVLE_0","NARCOSISLEVLE_0"),
														new ParamField("@NARCOSISLEVLE_1","NARCOSISLEVLE_1"),
														new ParamField("@NARCOSISLEVLE_2","NARCOSISLEVLE_2"),
														new ParamField("@NARCOSISLEVLE_3","NARCOSISLEVLE_3"),
														new ParamField("@NARCOSISLEVLE_4","NARCOSISLEVLE_4"),
														new ParamField("@OPSLEVEL_0","OPSLEVEL_0"),
														new ParamField("@OPSLEVEL_1","OPSLEVEL_1"),
														new ParamField("@OPSLEVEL_2","OPSLEVEL_2"),
														new ParamField("@OPSLEVEL_3","OPSLEVEL_3"),
														new ParamField("@OPSLEVEL_4","OPSLEVEL_4"),
														new ParamField("@OPSBACK_0","OPSBACK_0"),
														new ParamField("@OPSBACK_1","OPSBACK_1"),
														new ParamField("@OPSBACK_2","OPSBACK_2"),
														new ParamField("@OPSBACK_3","OPSBACK_3"),
														new ParamField("@OPSBACK_4","OPSBACK_4"),
														new ParamField("@PERIOPERATIVEPERIOD_0","PERIOPERATIVEPERIOD_0"),
														new ParamField("@PERIOPERATIVEPERIOD_1","PERIOPERATIVEPERIOD_1"),
														new ParamField("@PERIOPERATIVEPERIOD_2","PERIOPERATIVEPERIOD_2"),
														new ParamField("@PERIOPERATIVEPERIOD_3","PERIOPERATIVEPERIOD_3"),
														new ParamField("@PERIOPERATIVEPERIOD_4","PERIOPERATIVEPERIOD_4"),
														new ParamField("@OPSFOREIGNBODY_0","OPSFOREIGNBODY_0"),
														new ParamField("@OPSFOREIGNBODY_1","OPSFOREIGNBODY_1"),
														new ParamField("@OPSFOREIGNBODY_2","OPSFOREIGNBODY_2"),
														new ParamField("@OPSFOREIGNBODY_3","OPSFOREIGNBODY_3"),
														new ParamField("@OPSFOREIGNBODY_4","OPSFOREIGNBODY_4"),
														new ParamField("@ELECTIVE_0","ELECTIVE_0"),
														new ParamField("@ELECTIVE_1","ELECTIVE_1"),
														new ParamField("@ELECTIVE_2","ELECTIVE_2"),
														new ParamField("@ELECTIVE_3","ELECTIVE_3"),
														new ParamField("@ELECTIVE_4","ELECTIVE_4"),
														new ParamField("@ANTIBACTERIALDRUGS_0","ANTIBACTERIALDRUGS_0"),
														new ParamField("@ANTIBACTERIALDRUGS_1","ANTIBACTERIALDRUGS_1"),
														new ParamField("@ANTIBACTERIALDRUGS_2","ANTIBACTERIALDRUGS_2"),
														new ParamField("@ANTIBACTERIALDRUGS_3","ANTIBACTERIALDRUGS_3"),
														new ParamField("@ANTIBACTERIALDRUGS_4","ANTIBACTERIALDRUGS_4"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_0","ANTIBACTERIALDRUGSDAYS_0"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_1","ANTIBACTERIALDRUGSDAYS_1"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_2","ANTIBACTERIALDRUGSDAYS_2"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_3","ANTIBACTERIALDRUGSDAYS_3"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_4","ANTIBACTERIALDRUGSDAYS_4"),
														new ParamField("@PREOPERATIVEDRUG_0","PREOPERATIVEDRUG_0"),
														new ParamField("@PREOPERATIVEDRUG_1","PREOPERATIVEDRUG_1"),
														new ParamField("@PREOPERATIVEDRUG_2","PREOPERATIVEDRUG_2"),
														new ParamField("@PREOPERATIVEDRUG_3","PREOPERATIVEDRUG_3"),
														new ParamField("@PREOPERATIVEDRUG_4","PREOPERATIVEDRUG_4")};
							// nAdd is the affected-row count for this single INSERT. Zero is
							// treated as failure, the same way insertEntity treats it.
							int nAdd=data.ExecuteNonQuery(r, sqlInfo);
							if (nAdd==0)
							{
								throw(new LogonException("记录没有新增成功！"));	
							}
							break;
						// A deleted row is removed from the database by its two key columns only.
						case DataRowState.Deleted:
							// Every record whose INHOSID and CURRENTINHOSMARK both match is
							// removed.
							sqlInfo.SqlString="DELETE E_PATHOLOGICALFIRSTPAGE_THIRD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
							// Only the two key columns are bound, because the WHERE clause is the
							// only place the DELETE uses parameters.
							sqlInfo.ParamFields =new ParamField[2]{new ParamField("@INHOSID","INHOSID"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK")};
							// The current values of a DataRow marked Deleted cannot be read, and
							// reading them throws. RejectChanges restores the row's original
							// values so INHOSID and CURRENTINHOSMARK can be bound. The row comes
							// from the copy made by GetChanges, so the caller's own row stays
							// marked Deleted.
							r.RejectChanges();
							// n counts the records removed. Zero means no stored record had this
							// key pair, and that is reported as a failed delete.
							int n=data.ExecuteNonQuery(r, sqlInfo);
							if (n==0)
							{
								throw(new LogonException("记录没有删除成功！"));	
							}
							break;
						// A modified row is written back with an UPDATE that locates the stored
						// record through its key pair.
						case DataRowState.Modified:
							// The SET list holds every column except INHOSID and CURRENTINHOSMARK,
							// which appear only in the WHERE clause. An update through this path
							// therefore never changes a record's key, and a row whose key was
							// edited is matched against the key it now holds.
							sqlInfo.SqlString="UPDATE E_PATHOLOGICALFIRSTPAGE_THIRD SET CASEID=@CASEID,OPERATORDATETIME=@OPERATORDATETIME,OPERATOR=@OPERATOR,ISLATROGENICPNEUMOTHORAX=@ISLATROGENICPNEUMOTHORAX,ISLATROGENICPENETRATING=@ISLATROGENICPENETRATING,ISFALLINHOSPITAL=@ISFALLINHOSPITAL,FALLINHOSPITALDEGREE=@FALLINHOSPITALDEGREE,ISSURGICALPATHOLOGYCONDITION=@ISSURGICALPATHOLOGYCONDITION,INTERVALDAYS=@INTERVALDAYS,WEIGHTLEVEL=@WEIGHTLEVEL,OPSHANDLENO_0=@OPSHANDLENO_0,OPSHANDLENO_1=@OPSHANDLENO_1,OPSHANDLENO_2=@OPSHANDLENO_2,OPSHANDLENO_3=@OPSHANDLENO_3,OPSHANDLENO_4=@OPSHANDLENO_4,OPSDATE_0=@OPSDATE_0,OPSDATE_1=@OPSDATE_1,OPSDATE_2=@OPSDATE_2,OPSDATE_3=@OPSDATE_3,OPSDATE_4=@OPSDATE_4,OPSHANDLENAME_0=@OPSHANDLENAME_0,OPSHANDLENAME_1=@OPSHANDLENAME_1,OPSHANDLENAME_2=@OPSHANDLENAME_2,OPSHANDLENAME_3=@OPSHANDLENAME_3,OPSHANDLENAME_4=@OPSHANDLENAME_4,NARCOSISLEVLE_0=@NARCOSISLEVLE_0,NARCOSISLEVLE_1=@NARCOSISLEVLE_1,NARCOSISLEVLE_2=@NARCOSISLEVLE_2,NARCOSISLEVLE_3=@NARCOSISLEVLE_3,NARCOSISLEVLE_4=@NARCOSISLEVLE_4,OPSLEVEL_1=@OPSLEVEL_1,OPSLEVEL_0=@OPSLEVEL_0,OPSLEVEL_2=@OPSLEVEL_2,OPSLEVEL_3=@OPSLEVEL_3,OPSLEVEL_4=@OPSLEVEL_4,OPSBACK_0=@OPSBACK_0,OPSBACK_1=@OPSBACK_1,OPSBACK_2=@OPSBACK_2,OPSBACK_3=@OPSBACK_3,OPSBACK_4=@OPSBACK_4,PERIOPERATIVEPERIOD_0=@PERIOPERATIVEPERIOD_0,PERIOPERATIVEPERIOD_1=@PERIOPERATIVEPERIOD_1,PERIOPERATIVEPERIOD_2=@PERIOPERATIVEPERIOD_2,PERIOPERATIVEPERIOD_3=@PERIOPERATIVEPERIOD_3,PERIOPERATIVEPERIOD_4=@PERIOPERATIVEPERIOD_4,OPSFOREIGNBODY_0=@OPSFOREIGNBODY_0,OPSFOREIGNBODY_1=@OPSFOREIGNBODY_1,OPSFOREIGNBODY_2=@OPSFOREIGNBODY_2,OPSFOREIGNBODY_3=@OPSFOREIGNBODY_3,OPSFOREIGNBODY_4=@OPSFOREIGNBODY_4,ELECTIVE_0=@ELECTIVE_0,ELECTIVE_1=@ELECTIVE_1,ELECTIVE_2=@ELECTIVE_2,ELECTIVE_3=@ELECTIVE_3,ELECTIVE_4=@ELECTIVE_4,ANTIBACTERIALDRUGS_0=@ANTIBACTERIALDRUGS_0,ANTIBACTERIALDRUGS_1=@ANTIBACTERIALDRUGS_1,ANTIBACTERIALDRUGS_2=@ANTIBACTERIALDRUGS_2,ANTIBACTERIALDRUGS_3=@ANTIBACTERIALDRUGS_3,ANTIBACTERIALDRUGS_4=@ANTIBACTERIALDRUGS_4,ANTIBACTERIALDRUGSDAYS_0=@ANTIBACTERIALDRUGSDAYS_0,ANTIBACTERIALDRUGSDAYS_1=@ANTIBACTERIALDRUGSDAYS_1,ANTIBACTERIALDRUGSDAYS_2=@ANTIBACTERIALDRUGSDAYS_2,ANTIBACTERIALDRUGSDAYS_3=@ANTIBACTERIALDRUGSDAYS_3,ANTIBACTERIALDRUGSDAYS_4=@ANTIBACTERIALDRUGSDAYS_4,PREOPERATIVEDRUG_0=@PREOPERATIVEDRUG_0,PREOPERATIVEDRUG_1=@PREOPERATIVEDRUG_1,PREOPERATIVEDRUG_2=@PREOPERATIVEDRUG_2,PREOPERATIVEDRUG_3=@PREOPERATIVEDRUG_3,PREOPERATIVEDRUG_4=@PREOPERATIVEDRUG_4 WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK ";
							// All 72 columns are mapped, including the two key columns. Those two
							// are needed by the WHERE clause even though the SET list leaves them
							// out.
							sqlInfo.ParamFields =new ParamField[72] {
									new ParamField("@INHOSID","INHOSID"),
														new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
														new ParamField("@CASEID","CASEID"),
														new ParamField("@OPERATORDATETIME","OPERATORDATETIME"),
														new ParamField("@OPERATOR","OPERATOR"),
														new ParamField("@ISLATROGENICPNEUMOTHORAX","ISLATROGENICPNEUMOTHORAX"),
														new ParamField("@ISLATROGENICPENETRATING","ISLATROGENICPENETRATING"),
														new ParamField("@ISFALLINHOSPITAL","ISFALLINHOSPITAL"),
														new ParamField("@FALLINHOSPITALDEGREE","FALLINHOSPITALDEGREE"),
														new ParamField("@ISSURGICALPATHOLOGYCONDITION","ISSURGICALPATHOLOGYCONDITION"),
														new ParamField("@INTERVALDAYS","INTERVALDAYS"),
														new ParamField("@WEIGHTLEVEL","WEIGHTLEVEL"),
														new ParamField("@OPSHANDLENO_0","OPSHANDLENO_0"),
														new ParamField("@OPSHANDLENO_1","OPSHANDLENO_1"),
														new ParamField("@OPSHANDLENO_2","OPSHANDLENO_2"),
														new ParamField("@OPSHANDLENO_3","OPSHANDLENO_3"),
														new ParamField("@OPSHANDLENO_4","OPSHANDLENO_4"),
														new ParamField("@OPSDATE_0","OPSDATE_0"),
														new ParamField("@OPSDATE_1","OPSDATE_1"),
														new ParamField("@OPSDATE_2","OPSDATE_2"),
														new ParamField("@OPSDATE_3","OPSDATE_3"),
														new ParamField("@OPSDATE_4","OPSDATE_4"),
														new ParamField("@OPSHANDLENAME_0","OPSHANDLENAME_0"),
														new ParamField("@OPSHANDLENAME_1","OPSHANDLENAME_1"),
														new ParamField("@OPSHANDLENAME_2","OPSHANDLENAME_2"),
														new ParamField("@OPSHANDLENAME_3","OPSHANDLENAME_3"),
														new ParamField("@OPSHANDLENAME_4","OPSHANDLENAME_4"),
														new ParamField("@NARCOSISLEVLE_0","NARCOSISLEVLE_0"),
														new ParamField("@NARCOSISLEVLE_1","NARCOSISLEVLE_1"),
														new ParamField("@NARCOSISLEVLE_2","NARCOSISLEVLE_2"),
														new ParamField("@NARCOSISLEVLE_3","NARCOSISLEVLE_3"),
														new ParamField("@NARCOSISLEVLE_4","NARCOSISLEVLE_4"),
														new ParamField("@OPSLEVEL_0","OPSLEVEL_0"),
														new ParamField("@OPSLEVEL_1","OPSLEVEL_1"),
														new ParamField("@OPSLEVEL_2","OPSLEVEL_2"),
														new ParamField("@OPSLEVEL_3","OPSLEVEL_3"),
														new ParamField("@OPSLEVEL_4","OPSLEVEL_4"),
														new ParamField("@OPSBACK_0","OPSBACK_0"),
														new ParamField("@OPSBACK_1","OPSBACK_1"),
														new ParamField("@OPSBACK_2","OPSBACK_2"),
														new ParamField("@OPSBACK_3","OPSBACK_3"),
														new ParamField("@OPSBACK_4","OPSBACK_4"),
														new ParamField("@PERIOPERATIVEPERIOD_0","PERIOPERATIVEPERIOD_0"),
														new ParamField("@PERIOPERATIVEPERIOD_1","PERIOPERATIVEPERIOD_1"),
														new ParamField("@PERIOPERATIVEPERIOD_2","PERIOPERATIVEPERIOD_2"),
														new ParamField("@PERIOPERATIVEPERIOD_3","PERIOPERATIVEPERIOD_3"),
														new ParamField("@PERIOPERATIVEPERIOD_4","PERIOPERATIVEPERIOD_4"),
														new ParamField("@OPSFOREIGNBODY_0","OPSFOREIGNBODY_0"),
														new ParamField("@OPSFOREIGNBODY_1","OPSFOREIGNBODY_1"),
														new ParamField("@OPSFOREIGNBODY_2","OPSFOREIGNBODY_2"),
														new ParamField("@OPSFOREIGNBODY_3","OPSFOREIGNBODY_3"),
														new ParamField("@OPSFOREIGNBODY_4","OPSFOREIGNBODY_4"),
														new ParamField("@ELECTIVE_0","ELECTIVE_0"),
														new ParamField("@ELECTIVE_1","ELECTIVE_1"),
														new ParamField("@ELECTIVE_2","ELECTIVE_2"),
														new ParamField("@ELECTIVE_3","ELECTIVE_3"),
														new ParamField("@ELECTIVE_4","ELECTIVE_4"),
														new ParamField("@ANTIBACTERIALDRUGS_0","ANTIBACTERIALDRUGS_0"),
														new ParamField("@ANTIBACTERIALDRUGS_1","ANTIBACTERIALDRUGS_1"),
														new ParamField("@ANTIBACTERIALDRUGS_2","ANTIBACTERIALDRUGS_2"),
														new ParamField("@ANTIBACTERIALDRUGS_3","ANTIBACTERIALDRUGS_3"),
														new ParamField("@ANTIBACTERIALDRUGS_4","ANTIBACTERIALDRUGS_4"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_0","ANTIBACTERIALDRUGSDAYS_0"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_1","ANTIBACTERIALDRUGSDAYS_1"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_2","ANTIBACTERIALDRUGSDAYS_2"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_3","ANTIBACTERIALDRUGSDAYS_3"),
														new ParamField("@ANTIBACTERIALDRUGSDAYS_4","ANTIBACTERIALDRUGSDAYS_4"),
														new ParamField("@PREOPERATIVEDRUG_0","PREOPERATIVEDRUG_0"),
														new ParamField("@PREOPERATIVEDRUG_1","PREOPERATIVEDRUG_1"),
														new ParamField("@PREOPERATIVEDRUG_2","PREOPERATIVEDRUG_2"),
														new ParamField("@PREOPERATIVEDRUG_3","PREOPERATIVEDRUG_3"),
														new ParamField("@PREOPERATIVEDRUG_4","PREOPERATIVEDRUG_4")};
							// nUpadate is zero when no stored record matches the key pair. That
							// happens, for example, after another process has deleted the record,
							// and it is reported as a failed update.
							int nUpadate=data.ExecuteNonQuery(r, sqlInfo);
							if (nUpadate==0)
							{
								throw(new LogonException("记录没有更新成功！"));	
							}
							break;
					}					
				}	
				
			}
			catch(Exception e)
			{
				throw(new LogonException(e.Message,e));	
			}	
		}
		/// <summary>
		/// Deletes the record identified by the first row of the E_PATHOLOGICALFIRSTPAGE_THIRD
		/// table. Any further rows in that table are ignored. An empty table makes Rows[0] throw,
		/// and that error reaches the caller as a LogonException.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				//删除的主键
				string inHosID=entityData.Tables["E_PATHOLOGICALFIRSTPAGE_THIRD"].Rows[0]["INHOSID"].ToString();
				// CURRENTINHOSMARK must convert to an int. A DBNull or a non-numeric string makes
				// Convert.ToInt32 throw before any SQL runs.
				int CurrentInHosMark=Convert.ToInt32(entityData.Tables["E_PATHOLOGICALFIRSTPAGE_THIRD"].Rows[0]["CURRENTINHOSMARK"]);
				//sql结构体
				SqlStruct sqlInfo= new SqlStruct();
				// Unlike the Deleted branch of updateEntity, this statement takes its values from
				// a QueryParameterCollection rather than from a DataRow. That is why the two key
				// values are read out of the row first.
				sqlInfo.SqlString="DELETE FROM E_PATHOLOGICALFIRSTPAGE_THIRD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				// The capacity of 2 matches the two parameters added next. The names must match
				// the placeholders in the SQL text exactly.
				QueryParameterCollection pList =new QueryParameterCollection(2);
				pList.Add("@INHOSID",(object)inHosID);
				pList.Add("@CURRENTINHOSMARK",(object)CurrentInHosMark);
				//删除记录
				int n =data.ExecuteNonQuery(sqlInfo.SqlString,pList);
				// Zero affected rows means nothing was stored under this INHOSID and
				// CURRENTINHOSMARK. The method reports that as a failure rather than treating the
				// delete as already done.
				if (n==0)
				{
					throw(new LogonException("记录删除失败！"));
				}	
			}
			catch(Exception e)
			{
				// This wraps both the "delete failed" LogonException above and any data-layer or
				// conversion error, keeping the original as the inner exception.
				throw(new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 根据病人ID、住院次数查询入院诊断信息
		/// </summary>
		/// <param name="inHosID">病人ID</param>
		/// <param name="currentInHosMark">住院次数</param>
		/// <returns>入院诊断信息</returns>
		public DataSet FindInHosDiagnoseByInHosIDAndCurrentInHosMark(string inHosID, int currentInHosMark)
		{
			try
			{
				DataSet ds = new DataSet();
				// The two parameters below are added under the same names used in this text.
				// Renaming one without the other breaks the query.
				string strSql = "SELECT INHOSDIAGNOSE FROM E_PATHOLOGICALFIRSTPAGE_THIRD WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";
				QueryParameterCollection pList = new QueryParameterCollection();
				pList.Add("@INHOSID", (object)inHosID);
				pList.Add("@CURRENTINHOSMARK", (object)currentInHosMark);

				// 执行查询
				return data.ExecuteDataset(strSql, pList, ds);
			}
			catch (Exception exp)
			{
				// Any failure in the data layer reaches the caller only as a LogonException, with
				// the original exception inside it.
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		///通过主键查找病案首页第三部分信息
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlInfo = new SqlStruct();
				string sql="";
				QueryParameterCollection pList;
				// The result is filled into an EPathologicalFirstPageThirdData object under the
				// table name E_PATHOLOGICALFIRSTPAGE_THIRD. That is the name updateEntity and
				// deleteEntity look up, so a DataSet loaded here can be edited and passed back to
				// them.
				EPathologicalFirstPageThirdData ds=new EPathologicalFirstPageThirdData();
				//准备数据
				sql = "SELECT * FROM E_PATHOLOGICALFIRSTPAGE_THIRD WHERE INHOSID=@INHOSID";
				pList = new QueryParameterCollection(1);
				// The single strKeyValue argument is bound to @INHOSID, so the records of every
				// stay number for that stay ID are returned.
				pList.Add("@INHOSID",strKeyValue);
			   
				//执行查询
				data.ExecuteDataset(sql,pList,ds,"E_PATHOLOGICALFIRSTPAGE_THIRD");
				// The method returns ds itself rather than the value ExecuteDataset returns, so
				// the caller always gets the EPathologicalFirstPageThirdData instance created
				// above.
				return ds;
			}
			catch(Exception e)
			{
				throw(new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// Expects KeyValue[0] to hold INHOSID and KeyValue[1] to hold CURRENTINHOSMARK. For
		/// example, a list holding an ID and the number 2 selects only that ID's record with
		/// CURRENTINHOSMARK 2. A list with fewer than two items throws on the index below, and any
		/// items after the second are ignored.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlInfo = new SqlStruct();
				string sql="";
				QueryParameterCollection pList;
				EPathologicalFirstPageThirdData ds=new EPathologicalFirstPageThirdData();
				//准备数据
				sql = "SELECT *  FROM E_PATHOLOGICALFIRSTPAGE_THIRD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				// The capacity of 2 matches the two key values bound next. Their order in the list
				// decides which column each one is compared with.
				pList = new QueryParameterCollection(2);
				// The list items are passed as objects without conversion, so their types must
				// suit the columns they are compared with.
				pList.Add("@INHOSID",KeyValue[0]);
				pList.Add("@CURRENTINHOSMARK",KeyValue[1]);
				//执行查询
				data.ExecuteDataset(sql,pList,ds,"E_PATHOLOGICALFIRSTPAGE_THIRD");
				// As in the single-key overload, the filled EPathologicalFirstPageThirdData is
				// returned and holds the table under the name E_PATHOLOGICALFIRSTPAGE_THIRD. It
				// has at most the rows that share this key pair.
				return ds;
			}
			catch(Exception e)
			{
				// A missing list item, a type mismatch and a database error all surface here as a
				// LogonException, with the original exception kept as its inner exception.
				throw(new LogonException(e.Message,e));
			}
		}
	}
}
