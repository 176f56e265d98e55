/*
 * Reads and writes pharmacy requisition lines in the P_PHARMACYREQULEECH table through the
 * IDataAccess object given to the constructor. A line is keyed by REQUISITIONNO plus
 * REQUISITIONSMALLNO, so a requisition is the set of lines that share a REQUISITIONNO, and its
 * STATE column holds the integer values that the update methods write. The entity methods take a
 * DataSet holding a P_PHARMACYREQULEECH table and run one parameterized statement per row,
 * checking each affected-row count. The Find methods build SELECT text, often joining T_OFFICE for
 * office names and T_CODEX/T_CODEX_DETAIL for item data, and return a filled DataSet. Each method
 * that reaches the database rethrows any exception, including its own row-count failures, as a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using EntityData.His.Pharmacy;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.Pharmacy 
{
	public class PharmacyRequLeechDAO : IEntityDAO
	{
		/// <summary>
		/// Every query and statement goes through this object. Only the second constructor sets it,
		/// so an instance built with the parameterless constructor has it null and each database
		/// method fails with a wrapped exception.
		/// </summary>
		private IDataAccess data; 
		public PharmacyRequLeechDAO()
		{
		}
		public PharmacyRequLeechDAO(IDataAccess data)
        {
            this.data = data;
        }
		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the P_PHARMACYREQULEECH table in the DataSet, whatever its
		/// RowState, using one shared statement. A missing table or a row the database reports as
		/// not inserted ends the loop there, and the error surfaces as a LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "INSERT INTO P_PHARMACYREQULEECH (REQUISITIONNO,REQUISITIONSMALLNO,LEECHDOMNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,\r\n" +
								"RETAILPRICE,REQUISITIONAMOUNT,MONEY,STOREROOMID,REQUISITIONDEPARTID,REQUISITIONDATE,REQUISITIONPERSONID,STATE) \r\n" +
								"values (:REQUISITIONNO,:REQUISITIONSMALLNO,:LEECHDOMNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:REQUISITIONAMOUNT,:MONEY,:STOREROOMID,\r\n" +
								":REQUISITIONDEPARTID,:REQUISITIONDATE,:REQUISITIONPERSONID,:STATE)";
				
				// Each ParamField pairs an Oracle-style colon placeholder with the column name of
				// the same spelling, and the placeholders match the VALUES list one for one. A
				// column added to the table must be added both to the SQL text and here.
				ss.ParamFields = new ParamField[] {
								new ParamField(":REQUISITIONNO","REQUISITIONNO"),
								new ParamField(":REQUISITIONSMALLNO","REQUISITIONSMALLNO"),
								new ParamField(":LEECHDOMNO","LEECHDOMNO"),
								new ParamField(":BATCHSERIAL","BATCHSERIAL"),
								new ParamField(":BUYPRICE","BUYPRICE"),
								new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
								new ParamField(":RETAILPRICE","RETAILPRICE"),
								new ParamField(":REQUISITIONAMOUNT","REQUISITIONAMOUNT"),
								new ParamField(":MONEY","MONEY"),
								new ParamField(":STOREROOMID","STOREROOMID"),
								new ParamField(":REQUISITIONDEPARTID","REQUISITIONDEPARTID"),
								new ParamField(":REQUISITIONDATE","REQUISITIONDATE"),
								new ParamField(":REQUISITIONPERSONID","REQUISITIONPERSONID"),
								new ParamField(":STATE","STATE")
								};
				int resultValue=0;
				foreach(DataRow dr in entityData.Tables["P_PHARMACYREQULEECH"].Rows)
				{
					// The same SqlStruct is executed once per DataRow. A count of 0 means that row
					// was not written, and the method stops at the first such row.
					resultValue = data.ExecuteNonQuery(dr,ss);
					if(resultValue==0)
					{
						throw(new Exception("数据插入失败！"));
					}
				}

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Replays the pending changes of the DataSet as INSERT, DELETE or UPDATE statements chosen
		/// by each row's RowState. It then rewrites the requisition date of the whole requisition
		/// that the last inserted row belongs to. If nothing has changed it returns at once without
		/// touching the database.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			if(entityData.GetChanges() == null) return;			
			try
			{
				SqlStruct ss = new SqlStruct();
				ParamField[] param;
				int resultValue=0;
				DataRow tempDatarow = null;
				// GetChanges returns a copy holding only the Added, Deleted and Modified rows, so
				// the RejectChanges call below acts on that copy and not on the caller's DataSet.
				foreach(DataRow dr in entityData.GetChanges().Tables["P_PHARMACYREQULEECH"].Rows)
				{
					switch(dr.RowState)
					{
						// New line: full insert, same column list as insertEntity. The row is kept
						// in tempDatarow, so after the loop tempDatarow is the last Added row in
						// iteration order.
						case DataRowState.Added:
							ss.SqlString = "INSERT INTO P_PHARMACYREQULEECH (REQUISITIONNO,REQUISITIONSMALLNO,LEECHDOMNO,BATCHSERIAL,BUYPRICE,\r\n" +
											"WHOLESALEPRICE,RETAILPRICE,REQUISITIONAMOUNT,MONEY,STOREROOMID,REQUISITIONDEPARTID,REQUISITIONDATE,REQUISITIONPERSONID,STATE) \r\n" +
											"values (:REQUISITIONNO,:REQUISITIONSMALLNO,:LEECHDOMNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:REQUISITIONAMOUNT,:MONEY,:STOREROOMID,\r\n" +
											":REQUISITIONDEPARTID,:REQUISITIONDATE,:REQUISITIONPERSONID,:STATE)";
				
							ss.ParamFields = param = new ParamField[] {
								new ParamField(":REQUISITIONNO","REQUISITIONNO"),
								new ParamField(":REQUISITIONSMALLNO","REQUISITIONSMALLNO"),
								new ParamField(":LEECHDOMNO","LEECHDOMNO"),
								new ParamField(":BATCHSERIAL","BATCHSERIAL"),
								new ParamField(":BUYPRICE","BUYPRICE"),
								new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
								new ParamField(":RETAILPRICE","RETAILPRICE"),
								new ParamField(":REQUISITIONAMOUNT","REQUISITIONAMOUNT"),
								new ParamField(":MONEY","MONEY"),
								new ParamField(":STOREROOMID","STOREROOMID"),
								new ParamField(":REQUISITIONDEPARTID","REQUISITIONDEPARTID"),
								new ParamField(":REQUISITIONDATE","REQUISITIONDATE"),
								new ParamField(":REQUISITIONPERSONID","REQUISITIONPERSONID"),
								new ParamField(":STATE","STATE")
								};
							resultValue = data.ExecuteNonQuery(dr,ss);
							if(resultValue==0)
							{
								throw(new Exception("数据插入失败！"));
							}
							tempDatarow = dr;
							break;
						// Deleted line: the key is REQUISITIONNO plus REQUISITIONSMALLNO, the same
						// pair the UPDATE uses in its WHERE clause.
						case DataRowState.Deleted:
							ss.SqlString = "DELETE FROM P_PHARMACYREQULEECH WHERE REQUISITIONNO=:REQUISITIONNO AND REQUISITIONSMALLNO=:REQUISITIONSMALLNO";
							ss.ParamFields = param = new ParamField[] {
								new ParamField(":REQUISITIONNO","REQUISITIONNO"),
								new ParamField(":REQUISITIONSMALLNO","REQUISITIONSMALLNO")
								};
							// A row in the Deleted state cannot have its current column values
							// read. RejectChanges on the copied row returns it to its original
							// values, which lets the key columns be read as parameters. Without
							// this step the parameter lookup would throw.
							dr.RejectChanges();
							resultValue = data.ExecuteNonQuery(dr,ss);
							if(resultValue==0)
							{
								throw(new Exception("数据删除失败！"));
							}
							break;
						// Modified line: every non-key column is overwritten from the row. The two
						// key columns are only matched, so changing a key in the DataSet makes the
						// WHERE clause look for the new key.
						case DataRowState.Modified:
							ss.SqlString = "UPDATE P_PHARMACYREQULEECH SET LEECHDOMNO=:LEECHDOMNO,BATCHSERIAL=:BATCHSERIAL,BUYPRICE=:BUYPRICE,\r\n" +
											"WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,REQUISITIONAMOUNT=:REQUISITIONAMOUNT,MONEY=:MONEY,STOREROOMID=:STOREROOMID,\r\n" +
											"REQUISITIONDEPARTID=:REQUISITIONDEPARTID,REQUISITIONDATE=:REQUISITIONDATE,REQUISITIONPERSONID=:REQUISITIONPERSONID,STATE=:STATE \r\n" +
											"WHERE REQUISITIONNO=:REQUISITIONNO AND REQUISITIONSMALLNO=:REQUISITIONSMALLNO";
							// The order follows the SET list and then the WHERE clause; the two
							// key placeholders come last.
							ss.ParamFields = param = new ParamField[] {
								new ParamField(":LEECHDOMNO","LEECHDOMNO"),
								new ParamField(":BATCHSERIAL","BATCHSERIAL"),
								new ParamField(":BUYPRICE","BUYPRICE"),
								new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
								new ParamField(":RETAILPRICE","RETAILPRICE"),
								new ParamField(":REQUISITIONAMOUNT","REQUISITIONAMOUNT"),
								new ParamField(":MONEY","MONEY"),
								new ParamField(":STOREROOMID","STOREROOMID"),
								new ParamField(":REQUISITIONDEPARTID","REQUISITIONDEPARTID"),
								new ParamField(":REQUISITIONDATE","REQUISITIONDATE"),
								new ParamField(":REQUISITIONPERSONID","REQUISITIONPERSONID"),
								new ParamField(":STATE","STATE"),
								new ParamField(":REQUISITIONNO","REQUISITIONNO"),
								new ParamField(":REQUISITIONSMALLNO","REQUISITIONSMALLNO")
								};
							resultValue = data.ExecuteNonQuery(dr,ss);
							if(resultValue==0)
							{
								throw(new Exception("数据更新失败！"));
							}
						
							break;
					}

				}
				if(tempDatarow!=null)
				{
					string update = "UPDATE P_PHARMACYREQULEECH SET REQUISITIONDATE=:REQUISITIONDATE WHERE REQUISITIONNO=:REQUISITIONNO";
					QueryParameterCollection qp = new QueryParameterCollection(2);
					qp.Add(":REQUISITIONDATE",Convert.ToDateTime(tempDatarow["REQUISITIONDATE"]));
					qp.Add(":REQUISITIONNO",(tempDatarow["REQUISITIONNO"]).ToString());
					// A count of 0 would mean no line carries that requisition number, which
					// cannot happen right after a successful insert of one. It is checked anyway
					// and is reported as an update failure.
					resultValue = data.ExecuteNonQuery(update,qp);
					if(resultValue==0)
					{
						throw(new Exception("数据更新失败！"));
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes, by its two-column key, each row in the P_PHARMACYREQULEECH table of the
		/// DataSet. Each key must match an existing line, or the method stops with a deletion
		/// failure at that row.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "DELETE FROM P_PHARMACYREQULEECH WHERE REQUISITIONNO=:REQUISITIONNO AND REQUISITIONSMALLNO=:REQUISITIONSMALLNO";
				ss.ParamFields = new ParamField[] {
								new ParamField(":REQUISITIONNO","REQUISITIONNO"),
								new ParamField(":REQUISITIONSMALLNO","REQUISITIONSMALLNO")
								};
				int resultValue=0;			
				foreach(DataRow dr in entityData.Tables["P_PHARMACYREQULEECH"].Rows)
				{
					resultValue = data.ExecuteNonQuery(dr,ss);
					if(resultValue==0)
					{
						throw(new Exception("数据删除失败！"));
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			return null;
		}

		/// <summary>
		/// Loads the single line identified by KeyValue[0] as REQUISITIONNO and KeyValue[1] as
		/// REQUISITIONSMALLNO, with item details from T_CODEX. The list needs at least two
		/// elements, otherwise the index access throws and is rethrown as LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			string strSelect = "";
			try
			{
				PharmacyRequLeechData requData = new PharmacyRequLeechData();

				// Comma join with T_CODEX on LEECHDOMNO: a line whose LEECHDOMNO has no T_CODEX
				// row is not returned, so the result can be empty even when the line exists.
				strSelect = "SELECT P_PHARMACYREQULEECH.REQUISITIONNO,P_PHARMACYREQULEECH.REQUISITIONSMALLNO,P_PHARMACYREQULEECH.LEECHDOMNO,P_PHARMACYREQULEECH.BATCHSERIAL,P_PHARMACYREQULEECH.BUYPRICE,P_PHARMACYREQULEECH.WHOLESALEPRICE,P_PHARMACYREQULEECH.RETAILPRICE,P_PHARMACYREQULEECH.REQUISITIONAMOUNT,P_PHARMACYREQULEECH.MONEY,P_PHARMACYREQULEECH.STOREROOMID,P_PHARMACYREQULEECH.REQUISITIONDEPARTID,P_PHARMACYREQULEECH.REQUISITIONDATE,P_PHARMACYREQULEECH.REQUISITIONPERSONID,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.LEECHDOMCLASS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.MEDICARETYPE,T_CODEX.BID,P_PHARMACYREQULEECH.STATE from P_PHARMACYREQULEECH,T_CODEX WHERE REQUISITIONNO=:REQUISITIONNO AND REQUISITIONSMALLNO=:REQUISITIONSMALLNO AND P_PHARMACYREQULEECH.LEECHDOMNO=T_CODEX.LEECHDOMNO";

				QueryParameterCollection qpc = new QueryParameterCollection(2);

				qpc.Add(":REQUISITIONNO",KeyValue[0]);
				qpc.Add(":REQUISITIONSMALLNO",KeyValue[1]);

				// Rows are filled into the P_PHARMACYREQULEECH table of the typed
				// PharmacyRequLeechData, so callers read them by that table name.
				data.ExecuteDataset(strSelect,qpc,requData,"P_PHARMACYREQULEECH");
				return requData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Lists requisitions with STATE 0. DISTINCT over the header columns collapses a
		/// requisition's many lines into one row per requisition, storeroom, department and office
		/// name. The storeroom is joined to T_OFFICE to get OFFICE, newest REQUISITIONNO first.
		/// </summary>
		public DataSet FindRequestList()
		{
			string strSelect = "";
			try
			{
				DataSet requestDataSet = new DataSet();

				strSelect = "SELECT DISTINCT REQUISITIONNO,STOREROOMID,REQUISITIONDEPARTID,OFFICE "
					+ "FROM P_PHARMACYREQULEECH,T_OFFICE WHERE STATE = 0 AND STOREROOMID = OFFICEID ORDER BY REQUISITIONNO DESC";

				data.ExecuteDataset(strSelect,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查找未完成的出库(门诊、住院)请领
		/// </summary>
		/// <param name="state">出库状态</param>
		public DataSet FindRequestList(int state)
		{
			string strSelect = "";
			try
			{
				DataSet requestDataSet = new DataSet();

				// T_OFFICE is joined twice: B1 resolves STOREROOMID to STOREROOMNAME and
				// OFFICETYPE, B2 resolves REQUISITIONDEPARTID to REQUISITIONDEPARTNAME. The state
				// is inlined as an integer literal and not bound as a parameter.
				strSelect = "SELECT DISTINCT A.REQUISITIONNO,A.STOREROOMID,A.REQUISITIONDEPARTID,A.REQUISITIONDATE," +
					"B1.OFFICE  STOREROOMNAME,B1.OFFICETYPE,B2.OFFICE  REQUISITIONDEPARTNAME" +
					" from P_PHARMACYREQULEECH A,T_OFFICE B1,T_OFFICE B2 WHERE A.STATE=" + state.ToString()+
					" AND A.STOREROOMID= B1.OFFICEID AND A.REQUISITIONDEPARTID= B2.OFFICEID ORDER BY A.REQUISITIONNO DESC";

				data.ExecuteDataset(strSelect,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Requisitions in the given state raised by one requesting department, with no office
		/// names. The state is inlined, while the department id is bound.
		/// </summary>
		public DataSet FindRequestList(int state,string officeID)
		{
			string strSelect = "";
			try
			{
				DataSet requestDataSet = new DataSet();

				strSelect = "SELECT DISTINCT REQUISITIONNO,STOREROOMID,REQUISITIONDEPARTID,REQUISITIONDATE "
					+ "FROM P_PHARMACYREQULEECH WHERE STATE=" + state+ " AND REQUISITIONDEPARTID = :REQUISITIONDEPARTID ORDER BY REQUISITIONNO DESC";

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":REQUISITIONDEPARTID",officeID);

				data.ExecuteDataset(strSelect,qpc,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Loads every line of one requisition together with item data for display or editing.
		/// </summary>
		public DataSet FindRequestData(string RequisitionNo)
		{
			string strSelect = "";
			try
			{
				PharmacyRequLeechData requData = new PharmacyRequLeechData();

                // The subquery rebuilds a T_CODEX-shaped view from T_CODEX joined to
                // T_CODEX_DETAIL. It exposes LEECHDOMDETAILNO as LEECHDOMNO and TRADENAME as
                // LEECHDOMNAME, so a line's LEECHDOMNO matches a detail-level item number. The
                // outer select also adds a constant column AMOUNT of 0 on every row.
                strSelect = "SELECT  LEECHDOMALIAS,P_PHARMACYREQULEECH.REQUISITIONNO,P_PHARMACYREQULEECH.REQUISITIONSMALLNO, P_PHARMACYREQULEECH.LEECHDOMNO," +
				"P_PHARMACYREQULEECH.BATCHSERIAL,P_PHARMACYREQULEECH.BUYPRICE, P_PHARMACYREQULEECH.WHOLESALEPRICE," +
				"P_PHARMACYREQULEECH.RETAILPRICE,P_PHARMACYREQULEECH.REQUISITIONAMOUNT, P_PHARMACYREQULEECH.MONEY," +
				"P_PHARMACYREQULEECH.STOREROOMID,P_PHARMACYREQULEECH.REQUISITIONDEPARTID, P_PHARMACYREQULEECH.REQUISITIONDATE," +
				"P_PHARMACYREQULEECH.REQUISITIONPERSONID,T_CODEX.LEECHDOMNAME, T_CODEX.SPECS,T_CODEX.LEECHDOMCLASS,T_CODEX.PACK,T_CODEX.UNIT," +
				"T_CODEX.MEDICARETYPE,T_CODEX.BID, T_CODEX.CHANGERATIO,P_PHARMACYREQULEECH.STATE,0  AMOUNT,T_CODEX.CURRENCYNAME," +
               "DOSAGETYPE,PRODUCTAREA,SPELLNO,CUSTOMNO" +
				" FROM P_PHARMACYREQULEECH,  (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
				"  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, " +
				"RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO," +
				" REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
				"  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO," +
				"  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL " +
				" where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  T_CODEX WHERE REQUISITIONNO=:REQUISITIONNO AND P_PHARMACYREQULEECH.LEECHDOMNO=T_CODEX.LEECHDOMNO ";

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":REQUISITIONNO",RequisitionNo);

				data.ExecuteDataset(strSelect,qpc,requData,"P_PHARMACYREQULEECH");
				return requData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public DataSet FindMedicStorage(string PharmacyID)
		{
			return null;
		}

		/// <summary>
		/// Same result shape as FindRequestList(int state) with the state fixed at 1: both office
		/// names plus the storeroom's office type, newest first.
		/// </summary>
		public DataSet FindAllRequest()
		{
			string strSelect = "";
			try
			{
				DataSet requestDataSet = new DataSet();
				strSelect = "SELECT DISTINCT A.REQUISITIONNO,A.STOREROOMID,A.REQUISITIONDEPARTID,A.REQUISITIONDATE," +
					"B1.OFFICE  STOREROOMNAME,B1.OFFICETYPE,B2.OFFICE  REQUISITIONDEPARTNAME" +
					" from P_PHARMACYREQULEECH A,T_OFFICE B1,T_OFFICE B2 WHERE A.STATE=1"+
					" AND A.STOREROOMID= B1.OFFICEID AND A.REQUISITIONDEPARTID= B2.OFFICEID ORDER BY A.REQUISITIONNO DESC";

				data.ExecuteDataset(strSelect,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// STATE 1 requisitions served by one storeroom, with both office names but without
		/// OFFICETYPE. The STOREROOMID filter repeats the join column and narrows the result to the
		/// bound office id.
		/// </summary>
		public DataSet FindByOfficeID( string officeID )
		{
			string strSelect = "";
			try
			{
				DataSet requestDataSet = new DataSet();
				strSelect = "SELECT DISTINCT A.REQUISITIONNO,A.STOREROOMID,A.REQUISITIONDEPARTID,A.REQUISITIONDATE," +
					"B1.OFFICE  STOREROOMNAME,B2.OFFICE  REQUISITIONDEPARTNAME" +
					" from P_PHARMACYREQULEECH A,T_OFFICE B1,T_OFFICE B2 WHERE A.STATE=1"+
					" AND A.STOREROOMID= B1.OFFICEID AND A.REQUISITIONDEPARTID= B2.OFFICEID" +
					" AND STOREROOMID = :STOREROOMID " +
					"ORDER BY A.REQUISITIONNO DESC";

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":STOREROOMID",officeID);

				data.ExecuteDataset(strSelect,qpc,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Loads the lines of one requisition with item details and the storeroom name, ordered by
		/// the detail's CUSTOMNO. The codex subquery here also carries APPENDPRICE.
		/// </summary>
		public DataSet FindOutStore(string RequisitionNo)
		{
			string strSelect = "";
			try
			{
                PharmacyRequLeechData requData = new PharmacyRequLeechData();

				// P.* returns every requisition column. The item columns come from the same
				// renamed T_CODEX/T_CODEX_DETAIL view used in FindRequestData, so LEECHDOMNO is
				// again the detail-level number.
				strSelect = "SELECT P.*, T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.LEECHDOMCLASS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.MEDICARETYPE,T_CODEX.BID,"+
					" T_CODEX.CHANGERATIO,P.STATE,T_OFFICE.OFFICE  STOREROOMNAME,T_CODEX.CUSTOMNO,T_CODEX.DOSAGETYPE,APPENDPRICE,T_CODEX.LEECHDOMALIAS, " +
                    " T_CODEX.PRODUCTAREA"+
					" FROM P_PHARMACYREQULEECH P,T_OFFICE, " +
					" ( " +
					" SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
					" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
					" EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
					" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
					" LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
					" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
					" OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
					" RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
					" BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
					" T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,APPENDPRICE " +
					" FROM T_CODEX ,T_CODEX_DETAIL " +
					" WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
					" ) T_CODEX  "+
					" WHERE P.REQUISITIONNO=:REQUISITIONNO AND P.LEECHDOMNO=T_CODEX.LEECHDOMNO AND P.STOREROOMID=T_OFFICE.OFFICEID " +
					" ORDER BY T_CODEX.CUSTOMNO";

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":REQUISITIONNO",RequisitionNo);

				data.ExecuteDataset(strSelect,qpc,requData,"P_PHARMACYREQULEECH");
				return requData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			
		}
		/// <summary>
		/// Sets STATE to 2 on every line of the requisition in one statement. If no line has that
		/// number, the affected-row count is 0 and the method reports an update failure.
		/// </summary>
		public void updataByRequisitionNo(string RequisitionNo)
		{

			
			try
			{
				string strUpdate = null;

				strUpdate = "UPDATE P_PHARMACYREQULEECH SET STATE=2 WHERE REQUISITIONNO=:REQUISITIONNO";

				int resultValue;

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":REQUISITIONNO",RequisitionNo);

				resultValue = data.ExecuteNonQuery(strUpdate,qpc);
				if(resultValue==0)
				{
					throw(new Exception("数据更新失败！"));
				}
			}
			catch(Exception e)
			{ 
				throw new LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// Sets STATE to the given value on every line of the requisition, binding both values. If
		/// the number matches no line, it fails like the other updates.
		/// </summary>
		public void UpdateByRequisitionNo(string RequisitionNo,int state )
		{
			try
			{
				string strUpdate = "";

				strUpdate = "UPDATE P_PHARMACYREQULEECH SET STATE = :STATE WHERE REQUISITIONNO = :REQUISITIONNO";
	
				int resultValue;

				QueryParameterCollection qpc = new QueryParameterCollection();

				qpc.Add(":STATE",state);
				qpc.Add(":REQUISITIONNO",RequisitionNo);

				resultValue = data.ExecuteNonQuery(strUpdate,qpc);
				if(resultValue==0)
				{
					throw(new Exception("数据更新失败！"));
				}
			}
			catch(Exception e)
			{ 
				throw new LogonException(e.Message,e);
			}			
		}

		/// <summary>
		/// Removes a requisition's lines, but only those still in the given state. Example: with
		/// state 0 and lines already moved to 1, nothing is deleted, the count is 0 and a deletion
		/// failure is thrown.
		/// </summary>
		public void Delete(string RequisitionNo,int state)
		{
			try
			{
				string strDelete = "";

				strDelete  = "DELETE FROM P_PHARMACYREQULEECH WHERE REQUISITIONNO = :REQUISITIONNO AND STATE = :STATE";

				int resultValue;

				QueryParameterCollection qpc = new QueryParameterCollection();

				qpc.Add(":REQUISITIONNO", RequisitionNo);
				qpc.Add(":STATE", state);

				resultValue = data.ExecuteNonQuery(strDelete,qpc);
				if(resultValue==0)
					throw(new Exception("数据删除失败！"));
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			
		}

		
		/// <summary>
		/// 查找科室领用登记账
		/// </summary>
		/// <param name="type">(药品、医材)</param>
		public DataSet FindDepartmentRequestRecord(string officeid,string storeroomid,string starttime,string endtime,string type,int state)
		{
			string select = "";
			string wheretype = "";

			try
			{
				DataSet ds = new DataSet();

				// Only the two exact strings choose a filter: one keeps class 医材, the other keeps
				// every other class. Any other type value, empty included, adds no class
				// condition.
				if("医材" == type)
				{
					wheretype = " AND TX.LEECHDOMCLASS = '医材'";
				}
				if("药品" == type)
				{
					wheretype = " AND TX.LEECHDOMCLASS != '医材'";
				}

				 // TM totals T_MEDIC_STORAGE per item and pharmacy. The inner query sums
				 // REQUISITIONAMOUNT per item while keeping that stock total as STORAGEAMOUNT, and
				 // the outer query merges items that share name, spec, origin and buy price.
				 // Example: two detail numbers with equal name, spec, origin and price, stock 10
				 // and 5, requested 3 and 4, give one row 15 and 7.
				 select = " SELECT TRADENAME,SPECS,PRODUCTAREA,BUYPRICE,SUM(STORAGEAMOUNT)  STORAGEAMOUNT,SUM(AMOUNT)  AMOUNT  FROM( " +
					 " SELECT " +
					 " TM.LEECHDOMNO,TC.TRADENAME,TC.SPECS,TC.PRODUCTAREA,TC.BUYPRICE, " +
					 " TM.AMOUNT  STORAGEAMOUNT,SUM(PH.REQUISITIONAMOUNT)  AMOUNT " +
					 " FROM P_PHARMACYREQULEECH  PH,T_CODEX_DETAIL TC,T_CODEX TX, ( " +
					 " SELECT SUM(AMOUNT)  AMOUNT,LEECHDOMNO,PHARMACYID " +
					 " FROM T_MEDIC_STORAGE " +
					 " GROUP BY LEECHDOMNO,PHARMACYID " +
					 " ) TM " +
					 " WHERE TM.PHARMACYID=:STOREROOMID AND PH.LEECHDOMNO=TM.LEECHDOMNO AND TM.PHARMACYID=PH.STOREROOMID " +
					 " AND PH.LEECHDOMNO=TC.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TX.LEECHDOMNO AND PH.STATE=1 " +
					 " AND PH.REQUISITIONDATE>=:STARTTIME AND PH.REQUISITIONDATE<:ENDTIME " + wheretype;
				// An empty officeid means every department whose OFFICETYPE is one of the four
				// listed values and whose DEPARTMENT is not '所有部门'. A null officeid is not empty
				// and takes the single-department branch.
				if(officeid != "")
				{
					select = select + " AND PH.REQUISITIONDEPARTID=:OFFICEID";
				}
				else
				{
					select = select + " AND PH.REQUISITIONDEPARTID IN (" +
						"SELECT OFFICEID  REQUISITIONDEPARTID " +
						" FROM T_OFFICE WHERE (OFFICETYPE='药房' OR OFFICETYPE='临床' " +
						" OR OFFICETYPE='医技' OR OFFICETYPE='手术') and DEPARTMENT <> '所有部门')";
				}

				select = select +" GROUP BY TM.LEECHDOMNO,TC.TRADENAME,TC.SPECS,TC.PRODUCTAREA,TC.BUYPRICE,TM.AMOUNT " +
					" ) T " +
					" GROUP BY TRADENAME,SPECS,PRODUCTAREA,BUYPRICE  ORDER BY TRADENAME";
				
				// The parameter list must match the placeholders in the final text, so :OFFICEID
				// is bound only when that clause was appended. The time bounds are passed as
				// strings, and the database compares them with REQUISITIONDATE.
				QueryParameterCollection qpc = new QueryParameterCollection();

				qpc.Add(":STOREROOMID",storeroomid);
				qpc.Add(":STARTTIME",starttime);
				qpc.Add(":ENDTIME",endtime);
				if(officeid != "")
				{
					qpc.Add(":OFFICEID",officeid);
				}
				data.ExecuteDataset(select,qpc,ds);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
       /// <summary>
       /// Totals completed transfers (MOVESTATE 1) audited within [startDate, endDate) that leave
       /// from or arrive at the given department. Only detail numbers starting with '04' are
       /// counted. OFFICE is the receiving department and OUTOFFICE the sending one. Quantities and
       /// money are summed per department pair, item and price pair, so one item moved at two buy
       /// prices gives two rows.
       /// </summary>
       public DataSet MoveMateriadStatic(string DeptID,DateTime startDate,DateTime endDate)
		{
			try
			{
				DataSet ds = new DataSet();

				string strSql = " SELECT TF.OFFICE,TD.LEECHDOMNO,TLM.BUYPRICE, TFO.OFFICE AS OUTOFFICE,TD.TRADENAME,TD.SPECS,TD.UNIT,TC.RECIPROCITY,TLM.RETAILPRICE,"
					+"SUM(TLM.MOVEAMOUNT) AS AMOUNT,SUM(TLM.MONEY) AS MONEY "
					+" FROM T_MOVE_LEECHDOM AS TM,T_LISTMOVE_LEECHDOM AS TLM,T_CODEX_DETAIL AS TD,T_CODEX AS TC,T_OFFICE AS TF,T_OFFICE AS TFO "
					+" WHERE TM.MOVENO=TLM.MOVENO AND TLM.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMDETAILNO LIKE '04%'  AND TC.LEECHDOMNO=TD.LEECHDOMNO " //'04%'为医用材料编号
					+" AND TM.EXISTINGDEPTID=TF.OFFICEID AND TM.ORIGINALDEPTID=TFO.OFFICEID  "
					+" AND (TM.ORIGINALDEPTID=:DEPTID OR TM.EXISTINGDEPTID=:DEPTID) " 
					+" AND TM.MOVESTATE=1 "
					+" AND TM.AUDITINGTIME>=:STARTTIME AND TM.AUDITINGTIME<:ENDTIME "
					+" GROUP BY TLM.BUYPRICE, TF.OFFICE,TFO.OFFICE,TD.LEECHDOMNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TC.RECIPROCITY,TLM.RETAILPRICE "
					+" ORDER BY TF.OFFICE,OUTOFFICE,TRADENAME ";

				QueryParameterCollection qpc = new QueryParameterCollection(3);

				qpc.Add(":DEPTID",DeptID);
				qpc.Add(":STARTTIME",startDate);
				qpc.Add(":ENDTIME",endDate);

				data.ExecuteDataset(strSql,qpc,ds);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		///强制修改请领单状态
		/// </summary>
		public void UpdateRequestionState(string RequisitionNo,int state) 
		{
			try
			{
				int resultValue;
				string strSql = "";
				QueryParameterCollection qpc  = new QueryParameterCollection();

				strSql = "UPDATE P_PHARMACYREQULEECH SET STATE = :STATE WHERE REQUISITIONNO = :REQUISITIONNO";

				qpc.Add(":STATE",state);
				qpc.Add(":REQUISITIONNO",RequisitionNo);

			 	resultValue = data.ExecuteNonQuery(strSql,qpc);
				if(resultValue==0)
				{
					throw(new Exception("数据更新失败！"));
				}

			}
			catch(Exception e)
			{
			 	throw new LogonException(e.Message,e);
			}

		}
		/// <summary>
		/// Sets STATE to 3 on every line of the requisition. As in updataByRequisitionNo, a
		/// requisition number that matches nothing is reported as an update failure.
		/// </summary>
		public void UpdataStateByRequisitionNo(string RequisitionNo)
		{

			
			try
			{
				string strUpdate = null;

				strUpdate = "UPDATE P_PHARMACYREQULEECH SET STATE=3 WHERE REQUISITIONNO=:REQUISITIONNO";

				int resultValue;

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":REQUISITIONNO",RequisitionNo);

				resultValue = data.ExecuteNonQuery(strUpdate,qpc);
				if(resultValue==0)
				{
					throw(new Exception("数据更新失败！"));
				}
			}
			catch(Exception e)
			{ 
				throw new LogonException(e.Message,e);
			}

		}
		/// <summary>
		/// 查找科室领用登记账(按科室盘点累计)
		/// </summary>
		/// <param name="type">(药品、医材)</param>
		public DataSet FindDepartmentRequestRecord(string officeid,string storeroomid,string type,int state)
		{
			string select = "";
			string wheretype = "";

			try
			{
				DataSet ds = new DataSet();

				if("医材" == type)
				{
					wheretype = " AND TX.LEECHDOMCLASS = '医材'";
				}
				if("药品" == type)
				{
					wheretype = " AND TX.LEECHDOMCLASS != '医材'";
				}

				select = " SELECT TRADENAME,SPECS,PRODUCTAREA,BUYPRICE,SUM(STORAGEAMOUNT) AS STORAGEAMOUNT,SUM(AMOUNT) AS AMOUNT  FROM( " +
					" SELECT " +
					" TM.LEECHDOMNO,TC.TRADENAME,TC.SPECS,TC.PRODUCTAREA,TC.BUYPRICE, " +
					" TM.AMOUNT AS STORAGEAMOUNT,SUM(PH.REQUISITIONAMOUNT) AS AMOUNT " +
					" FROM P_PHARMACYREQULEECH AS PH,T_CODEX_DETAIL AS TC,T_CODEX AS TX, ( " +
					" SELECT SUM(AMOUNT) AS AMOUNT,LEECHDOMNO,PHARMACYID " +
					" FROM T_MEDIC_STORAGE " +
					" GROUP BY LEECHDOMNO,PHARMACYID " +
					" ) AS TM " +
					" WHERE TM.PHARMACYID=:STOREROOMID AND PH.LEECHDOMNO=TM.LEECHDOMNO AND TM.PHARMACYID=PH.STOREROOMID " +
					" AND PH.LEECHDOMNO=TC.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TX.LEECHDOMNO AND PH.STATE=1 " + wheretype;

				// Same rule as the dated overload: a non-empty officeid binds :OFFICEID, an empty
				// one expands to the department list from T_OFFICE.
				if(officeid != "")
				{
					select = select + " AND PH.REQUISITIONDEPARTID=:OFFICEID";
				}
				else
				{
					select = select + " AND PH.REQUISITIONDEPARTID IN (" +
						"SELECT OFFICEID AS REQUISITIONDEPARTID " +
						" FROM T_OFFICE WHERE (OFFICETYPE='药房' OR OFFICETYPE='临床' " +
						" OR OFFICETYPE='医技' OR OFFICETYPE='手术') and DEPARTMENT <> '所有部门')";
				}

				select = select + " GROUP BY TM.LEECHDOMNO,TC.TRADENAME,TC.SPECS,TC.PRODUCTAREA,TC.BUYPRICE,TM.AMOUNT " +
					" ) AS T " +
					" GROUP BY TRADENAME,SPECS,PRODUCTAREA,BUYPRICE  ORDER BY TRADENAME";
				
				QueryParameterCollection qpc = new QueryParameterCollection();

				qpc.Add(":STOREROOMID",storeroomid);
			
				if(officeid != "")
				{
					qpc.Add(":OFFICEID",officeid);
				}
				data.ExecuteDataset(select,qpc,ds);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 按科室查找药品和材料领用单。
		/// </summary>
		public DataSet FindRequestList(string officeId,string type,int state)
		{
			string select = "";
			string wheretype = "";
			try
			{
				DataSet requestDataSet = new DataSet();

				if("医材" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS = '医材'";
				}
				if("药品" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS != '医材'";
				}

				select = "SELECT DISTINCT REQUISITIONNO,STOREROOMID,REQUISITIONDEPARTID " 
					+ "FROM P_PHARMACYREQULEECH AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD"
					+ " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
					+ wheretype +" AND STATE=" + state + " AND REQUISITIONDEPARTID = :OFFICEID ORDER BY REQUISITIONNO DESC";

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":OFFICEID",officeId);

				data.ExecuteDataset(select,qpc,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 按科室查找药品和材料领用单。
		/// </summary>
		public DataSet AddFindRequestList(string officeId,string type,int state)
		{
			string select = "";
			string wheretype = "";
			try
			{
				DataSet requestDataSet = new DataSet();

				if("医材" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS = '医材'";
				}
				if("药品" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS != '医材'";
				}

				select = "SELECT DISTINCT REQUISITIONNO,STOREROOMID,REQUISITIONDEPARTID " 
					+ "FROM P_PHARMACYREQULEECH AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD"
					+ " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
					+ wheretype +" AND STATE=" + state + " AND ( REQUISITIONDEPARTID = :OFFICEID or  STOREROOMID = :OFFICEID) ORDER BY REQUISITIONNO DESC";

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":OFFICEID",officeId);

				data.ExecuteDataset(select,qpc,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查找药品和材料领用单。
		/// </summary>
		public DataSet FindAllRequestList(string type,int state)
		{
			string select = "";
			string wheretype = "";
			try
			{
				DataSet requestDataSet = new DataSet();

				if("医材" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS = '医材'";
				}
				if("药品" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS != '医材'";
				}

				select = "SELECT DISTINCT REQUISITIONNO,STOREROOMID,REQUISITIONDEPARTID " 
					+ "FROM P_PHARMACYREQULEECH AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD"
					+ " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
					+ wheretype +" AND STATE=" + state +" ORDER BY REQUISITIONNO DESC";

				data.ExecuteDataset(select,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		
		
		/// <summary>
		/// 按科室查找药品和材料领用单。
		/// </summary>
		public DataSet FindAllRequestListByID(string type,int state,string REQUISITIONDEPARTID)
		{
			string select = "";
			string wheretype = "";
			try
			{
				DataSet requestDataSet = new DataSet();

				if("医材" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS = '医材'";
				}
				if("药品" == type)
				{
					wheretype = " AND TC.LEECHDOMCLASS != '医材'";
				}

				select = "SELECT DISTINCT REQUISITIONNO,STOREROOMID,REQUISITIONDEPARTID " 
					+ "FROM P_PHARMACYREQULEECH AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD"
					+ " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
					+ wheretype +" AND STATE=" + state + " AND REQUISITIONDEPARTID=:REQUISITIONDEPARTID ORDER BY REQUISITIONNO DESC";

				QueryParameterCollection qpc = new QueryParameterCollection(1);

				qpc.Add(":REQUISITIONDEPARTID",REQUISITIONDEPARTID);

				data.ExecuteDataset(select,qpc,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		
		}
		/// <summary>
		/// 查找科室请领(按科室查找)
		/// </summary>
		public DataSet FindAllRequest(string storeroomID,int state)
		{
			string strSelect = "";
			try
			{
				DataSet requestDataSet = new DataSet();
				QueryParameterCollection qpc = new QueryParameterCollection();

				strSelect = "SELECT DISTINCT A.REQUISITIONNO,A.STOREROOMID,A.REQUISITIONDEPARTID,A.REQUISITIONDATE,B1.OFFICE AS STOREROOMNAME,"
					+"B1.OFFICETYPE AS STOREROOMOFFICETYPE,B2.OFFICE AS REQUISITIONDEPARTNAME,B2.OFFICETYPE AS REQUISITIONOFFICETYPE " 
					+" from P_PHARMACYREQULEECH A,T_OFFICE B1,T_OFFICE B2 "
					+" WHERE A.STATE = :STATE AND A.STOREROOMID = :STOREROOMID AND A.STOREROOMID= B1.OFFICEID AND A.REQUISITIONDEPARTID= B2.OFFICEID"
					+" ORDER BY A.REQUISITIONNO DESC";

				qpc.Add(":STOREROOMID",storeroomID);
				qpc.Add(":STATE",state);

				data.ExecuteDataset(strSelect,qpc,requestDataSet);
				return requestDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

	}

}
