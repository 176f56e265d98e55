/*
 * Reads and writes outpatient insurance settlement rows in T_MEDIBALANCE_CLINIC through an
 * injected IDataAccess, and builds summary reports from them. The write methods walk the rows of
 * that table in a caller's DataSet and run one parameterized statement per row, with each
 * ParamField pairing an SQL placeholder with the DataRow column that supplies its value. The
 * lookups and reports fill a MedibalanceClinicData or a plain DataSet through ExecuteDataset.
 * Every method rethrows any failure as LogonException, keeping the message and the original as the
 * inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// Data access for T_MEDIBALANCE_CLINIC, one row per outpatient insurance settlement keyed by
	/// BALANCEID.
	/// </summary>
	public class MedibalanceClinicDAO : IEntityDAO
	{
		/// <summary>
		/// Every method goes through this object. It is never reassigned after construction.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Leaves data null, and nothing in the class can set it later, so every method called on
		/// an instance built this way throws; the throw surfaces as LogonException.
		/// </summary>
		public MedibalanceClinicDAO()
		{
		}

		/// <summary>
		/// Stores the given object as it is, with no null check.
		/// </summary>
		public MedibalanceClinicDAO(IDataAccess data)
		{
			this.data=data;
		}
		/**
		 * 将DataSet中的新建数据增加到数据库中、
		 * 一般为表。
		 */
		public void insertEntity(DataSet entityData)
		{
			// Inserts every row of the table whatever its RowState. If the DataSet has no table by
			// that name, the collection indexer returns null and the foreach throws.
			try
			{
				SqlStruct sql=new SqlStruct();
				sql.SqlString="INSERT INTO T_MEDIBALANCE_CLINIC (BALANCEID,MEDICARECODE,PERSONNAME,PERSONUNIT,PERSONTYPE,INVOICEID,TOTALMONEY,MEDICAREPAY,"
					+"SELFPAY,HOSPAY,BALANCETIME,BALANCEPERSONID) values (@BALANCEID,@MEDICARECODE,@PERSONNAME,@PERSONUNIT,@PERSONTYPE,@INVOICEID,"
					+"@TOTALMONEY,@MEDICAREPAY,@SELFPAY,@HOSPAY,@BALANCETIME,@BALANCEPERSONID)";
       
				// One SqlStruct and field list serve every row; only the row passed to
				// ExecuteNonQuery changes between calls.
				sql.ParamFields=new ParamField[12];
				sql.ParamFields[0]=new ParamField("@BALANCEID","BALANCEID");
				sql.ParamFields[1]=new ParamField("@MEDICARECODE","MEDICARECODE");
				sql.ParamFields[2]=new ParamField("@PERSONNAME","PERSONNAME");
				sql.ParamFields[3]=new ParamField("@PERSONUNIT","PERSONUNIT");
				sql.ParamFields[4]=new ParamField("@PERSONTYPE","PERSONTYPE");
				sql.ParamFields[5]=new ParamField("@INVOICEID","INVOICEID");
				sql.ParamFields[6]=new ParamField("@TOTALMONEY","TOTALMONEY");
				sql.ParamFields[7]=new ParamField("@MEDICAREPAY","MEDICAREPAY");
				sql.ParamFields[8]=new ParamField("@SELFPAY","SELFPAY");
				sql.ParamFields[9]=new ParamField("@HOSPAY","HOSPAY");
				sql.ParamFields[10]=new ParamField("@BALANCETIME","BALANCETIME");
				sql.ParamFields[11]=new ParamField("@BALANCEPERSONID","BALANCEPERSONID");
       
				// No per-row handling here: the first failing row aborts the batch, with earlier
				// rows already written.
				foreach(DataRow row in entityData.Tables["T_MEDIBALANCE_CLINIC"].Rows)
				{
					data.ExecuteNonQuery(row,sql);
				}
			}
			catch(Exception error)
			{
				// Database errors and local errors alike come out as LogonException.
				throw new LogonException(error.Message,error);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			// Only pending changes are written, with the statement chosen per row from RowState.
			// Unchanged rows match no case and are skipped. Neither the GetChanges copy nor
			// entityData is accepted here, so entityData still reports the same changes after
			// return and a second call replays them.
			try
			{
				SqlStruct sql=new SqlStruct();
				
				// GetChanges returns null when nothing changed; there is then nothing to do.
				DataSet changes=entityData.GetChanges();
				if(changes==null)
					return;
				// Statements run in the table's row order. For example, rows that are Added,
				// Unchanged and then Modified produce an INSERT followed by an UPDATE.
				foreach(DataRow row in changes.Tables["T_MEDIBALANCE_CLINIC"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							// Same statement and field list as insertEntity.
							sql.SqlString="INSERT INTO T_MEDIBALANCE_CLINIC (BALANCEID,MEDICARECODE,PERSONNAME,PERSONUNIT,PERSONTYPE,INVOICEID,TOTALMONEY,MEDICAREPAY,"
								+"SELFPAY,HOSPAY,BALANCETIME,BALANCEPERSONID) values (@BALANCEID,@MEDICARECODE,@PERSONNAME,@PERSONUNIT,@PERSONTYPE,@INVOICEID,"
								+"@TOTALMONEY,@MEDICAREPAY,@SELFPAY,@HOSPAY,@BALANCETIME,@BALANCEPERSONID)";
       
							sql.ParamFields=new ParamField[12];
							sql.ParamFields[0]=new ParamField("@BALANCEID","BALANCEID");
							sql.ParamFields[1]=new ParamField("@MEDICARECODE","MEDICARECODE");
							sql.ParamFields[2]=new ParamField("@PERSONNAME","PERSONNAME");
							sql.ParamFields[3]=new ParamField("@PERSONUNIT","PERSONUNIT");
							sql.ParamFields[4]=new ParamField("@PERSONTYPE","PERSONTYPE");
							sql.ParamFields[5]=new ParamField("@INVOICEID","INVOICEID");
							sql.ParamFields[6]=new ParamField("@TOTALMONEY","TOTALMONEY");
							sql.ParamFields[7]=new ParamField("@MEDICAREPAY","MEDICAREPAY");
							sql.ParamFields[8]=new ParamField("@SELFPAY","SELFPAY");
							sql.ParamFields[9]=new ParamField("@HOSPAY","HOSPAY");
							sql.ParamFields[10]=new ParamField("@BALANCETIME","BALANCETIME");
							sql.ParamFields[11]=new ParamField("@BALANCEPERSONID","BALANCEPERSONID");
      
							data.ExecuteNonQuery(row,sql);
							break;
						// RejectChanges restores the deleted row's original values so BALANCEID
						// can be read for the WHERE clause.
						case DataRowState.Deleted:
							sql.SqlString="DELETE T_MEDIBALANCE_CLINIC WHERE BALANCEID=@BALANCEID";
      
							sql.ParamFields=new ParamField[1];
							sql.ParamFields[0]=new ParamField("@BALANCEID","BALANCEID");
							// This reverts only the row in the GetChanges copy; the matching row
							// in entityData stays Deleted.
							row.RejectChanges();
							data.ExecuteNonQuery(row,sql);
							break;
						// BALANCEID is the match key and is never updated; the other eleven
						// columns are all overwritten from the row.
						case DataRowState.Modified:
							sql.SqlString="UPDATE T_MEDIBALANCE_CLINIC SET MEDICARECODE=@MEDICARECODE,PERSONNAME=@PERSONNAME,PERSONUNIT=@PERSONUNIT,"
								+"PERSONTYPE=@PERSONTYPE,INVOICEID=@INVOICEID,TOTALMONEY=@TOTALMONEY,MEDICAREPAY=@MEDICAREPAY,SELFPAY=@SELFPAY,HOSPAY=@HOSPAY,"
								+"BALANCETIME=@BALANCETIME,BALANCEPERSONID=@BALANCEPERSONID WHERE BALANCEID=@BALANCEID";
 
							// @BALANCEID comes last because it is used only in the WHERE clause.
							// The other eleven fields follow the SET order.
							sql.ParamFields=new ParamField[12];
							sql.ParamFields[0]=new ParamField("@MEDICARECODE","MEDICARECODE");
							sql.ParamFields[1]=new ParamField("@PERSONNAME","PERSONNAME");
							sql.ParamFields[2]=new ParamField("@PERSONUNIT","PERSONUNIT");
							sql.ParamFields[3]=new ParamField("@PERSONTYPE","PERSONTYPE");
							sql.ParamFields[4]=new ParamField("@INVOICEID","INVOICEID");
							sql.ParamFields[5]=new ParamField("@TOTALMONEY","TOTALMONEY");
							sql.ParamFields[6]=new ParamField("@MEDICAREPAY","MEDICAREPAY");
							sql.ParamFields[7]=new ParamField("@SELFPAY","SELFPAY");
							sql.ParamFields[8]=new ParamField("@HOSPAY","HOSPAY");
							sql.ParamFields[9]=new ParamField("@BALANCETIME","BALANCETIME");
							sql.ParamFields[10]=new ParamField("@BALANCEPERSONID","BALANCEPERSONID");
							sql.ParamFields[11]=new ParamField("@BALANCEID","BALANCEID");
      
							// A row whose BALANCEID matches no record updates nothing, and no
							// error is raised here.
							data.ExecuteNonQuery(row,sql);
							break;
					}
				}
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			// Unlike updateEntity, this makes no RowState check: each row in the table produces a
			// DELETE by its BALANCEID. A key with no matching record deletes nothing.
			try
			{
				SqlStruct sql=new SqlStruct();
				sql.SqlString="DELETE T_MEDIBALANCE_CLINIC WHERE BALANCEID=@BALANCEID";
     
				sql.ParamFields=new ParamField[1];
				sql.ParamFields[0]=new ParamField("@BALANCEID","BALANCEID");
				foreach(DataRow row in entityData.Tables["T_MEDIBALANCE_CLINIC"].Rows)
				{
					data.ExecuteNonQuery(row,sql);
				}
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
		/**
		* 根据关键字查询出记录结果集；表里、
		* 以DataSet类型返回。
		*/
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// The typed dataset is returned even when no row matches the key.
				SqlStruct sql=new SqlStruct();
				string strSql="";
				QueryParameterCollection queryParams;
				MedibalanceClinicData ds =new MedibalanceClinicData();
				
				strSql="SELECT T_MEDIBALANCE_CLINIC.BALANCEID,T_MEDIBALANCE_CLINIC.MEDICARECODE,T_MEDIBALANCE_CLINIC.PERSONNAME,T_MEDIBALANCE_CLINIC.PERSONUNIT,T_MEDIBALANCE_CLINIC.PERSONTYPE,T_MEDIBALANCE_CLINIC.INVOICEID,T_MEDIBALANCE_CLINIC.TOTALMONEY,T_MEDIBALANCE_CLINIC.MEDICAREPAY,T_MEDIBALANCE_CLINIC.SELFPAY,T_MEDIBALANCE_CLINIC.HOSPAY,T_MEDIBALANCE_CLINIC.BALANCETIME,T_MEDIBALANCE_CLINIC.BALANCEPERSONID from T_MEDIBALANCE_CLINIC WHERE BALANCEID=@BALANCEID";
    
				queryParams=new QueryParameterCollection(1);
				// The key is passed through as an object, so its type has to suit the BALANCEID
				// column for the comparison to succeed.
				queryParams.Add("@BALANCEID", strKeyValue);
    
				data.ExecuteDataset(strSql,queryParams,ds,"T_MEDIBALANCE_CLINIC");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Only KeyValue[0] is used and any further elements are ignored. An empty list throws
			// ArgumentOutOfRangeException, which comes out as LogonException.
			try
			{
				SqlStruct sql=new SqlStruct();
				string strSql="";
				QueryParameterCollection queryParams;
				MedibalanceClinicData ds =new MedibalanceClinicData();
				
				strSql="SELECT T_MEDIBALANCE_CLINIC.BALANCEID,T_MEDIBALANCE_CLINIC.MEDICARECODE,T_MEDIBALANCE_CLINIC.PERSONNAME,T_MEDIBALANCE_CLINIC.PERSONUNIT,T_MEDIBALANCE_CLINIC.PERSONTYPE,T_MEDIBALANCE_CLINIC.INVOICEID,T_MEDIBALANCE_CLINIC.TOTALMONEY,T_MEDIBALANCE_CLINIC.MEDICAREPAY,T_MEDIBALANCE_CLINIC.SELFPAY,T_MEDIBALANCE_CLINIC.HOSPAY,T_MEDIBALANCE_CLINIC.BALANCETIME,T_MEDIBALANCE_CLINIC.BALANCEPERSONID from T_MEDIBALANCE_CLINIC WHERE BALANCEID=@BALANCEID";
    
				queryParams=new QueryParameterCollection(1);
				queryParams.Add("@BALANCEID", KeyValue[0]);
				
				data.ExecuteDataset(strSql,queryParams,ds,"T_MEDIBALANCE_CLINIC");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		/// <summary>
		/// Returns true when no settlement exists for the invoice and false when one or more do, so
		/// true means the invoice may still be settled.
		/// </summary>
		public bool checkValid(string invoiceID)
		{
			// Whole rows are fetched, but only their count is used.
			try
			{
				string strSql="";
				QueryParameterCollection queryParams;
				MedibalanceClinicData ds =new MedibalanceClinicData();
				
				strSql="SELECT * FROM T_MEDIBALANCE_CLINIC WHERE INVOICEID=@INVOICEID";
    
				queryParams=new QueryParameterCollection(1);
				queryParams.Add("@INVOICEID", invoiceID);
				
				data.ExecuteDataset(strSql,queryParams,ds,"T_MEDIBALANCE_CLINIC");
				// For example, an invoice already settled twice gives a count of 2, and the method
				// returns false; a count of 0 returns true.
				if(ds.Tables["T_MEDIBALANCE_CLINIC"].Rows.Count>0)
					return false;

				return true;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		/*
		 * 费用明细审查 
		 */
		public DataSet ReportFymx(string beginDate,string endDate)
		{
			// The date bounds are compared as text against char(balanceTime), so they must be
			// written in that same text form. Both ends are inclusive.
			try
			{
				string strSql="";
				QueryParameterCollection queryParams;
				// Totals per insured person over the range: fpzs is the number of invoices, and
				// the four sums are the amounts across them.
				DataSet ds =new DataSet();
				
				// Because the comparison is lexical, a string that is a prefix of a longer one
				// sorts before it. So an endDate holding only a date leaves out that day's records
				// whose char() text runs on past the date.
				strSql="select medicarecode,personName,personunit,count(invoiceid) fpzs,sum(totalmoney) as totalmoney,"
					+"sum(medicarepay) as medicarepay,sum(selfpay) selfpay,sum(hospay) as hospay "
					+"from T_MediBalance_Clinic where char(balanceTime)>=@beginDate and char(balanceTime)<=@endDate group by medicarecode,personName,personunit";
    
				queryParams=new QueryParameterCollection(2);
				queryParams.Add("@beginDate", beginDate);
				queryParams.Add("@endDate", endDate);
    
				// Results are stored under the mixed-case table name T_MediBalance_Clinic, not the
				// upper-case name used by the write methods.
				data.ExecuteDataset(strSql,queryParams,ds,"T_MediBalance_Clinic");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		/**
		 * 费用明细审查
		 * persontype 为“全部”或“ "人员类型时    
		 */
		public DataSet ReportFymx(string beginDate,string endDate,string personType)
		{
			try
			{
				string strSql="";
				QueryParameterCollection queryParams;
				DataSet ds =new DataSet();
				// Only the exact literal 全部 selects the unfiltered query. Any other value,
				// including an empty string, filters personType by equality.
				if(personType=="全部")
				{
					// Grouping includes persontype, so one person settled under two types yields
					// two rows. This overload has no invoice count, unlike the two-argument
					// version.
					strSql="select medicarecode,personName,personunit,persontype,"
						+"sum(totalmoney) as totalmoney,"
						+"sum(medicarepay) as medicarepay,sum(selfpay) selfpay,sum(hospay) as hospay "
						+"from T_MediBalance_Clinic where char(balanceTime)>=@beginDate and char(balanceTime)<=@endDate"
						+" group by medicarecode,personName,personunit,persontype";
					queryParams=new QueryParameterCollection(2);
					queryParams.Add("@beginDate", beginDate);
					queryParams.Add("@endDate", endDate);

				}
				else
				{
					strSql="select medicarecode,personName,personunit,persontype,"
						+"sum(totalmoney) as totalmoney,"
						+"sum(medicarepay) as medicarepay,sum(selfpay) selfpay,sum(hospay) as hospay "
						+"from T_MediBalance_Clinic where char(balanceTime)>=@beginDate and char(balanceTime)<=@endDate "
						+"and personType=@personType"
						+" group by medicarecode,personName,personunit,persontype";
    
					// Three parameters here against two in the other branch, matching the extra
					// @personType placeholder.
					queryParams=new QueryParameterCollection(3);
					queryParams.Add("@beginDate", beginDate);
					queryParams.Add("@endDate", endDate);
					queryParams.Add("@personType",personType);

				}
				// Both branches return the same columns, so callers read either result the same
				// way.
				data.ExecuteDataset(strSql,queryParams,ds,"T_MediBalance_Clinic");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		/*
		 * 统筹支出总账
		 * */
		public DataSet ReportTbzchzb(string beginDate,string endDate)
		{
			try
			{
				string strSql="";
				QueryParameterCollection queryParams;
				DataSet ds =new DataSet();
				
				// Gives one row per person type, with the four amounts summed over the range. It
				// uses the same inclusive text comparison on balanceTime as ReportFymx.
				strSql="select persontype,"
					+"sum(totalmoney) as totalmoney,"
					+"sum(medicarepay) as medicarepay,sum(selfpay) selfpay,sum(hospay) as hospay "
					+"from T_MediBalance_Clinic where char(balanceTime)>=@beginDate and char(balanceTime)<=@endDate group by personType";
    
				queryParams=new QueryParameterCollection(2);
				queryParams.Add("@beginDate", beginDate);
				queryParams.Add("@endDate", endDate);
    
				// A range with no settlements yields a table with no rows.
				data.ExecuteDataset(strSql,queryParams,ds,"T_MediBalance_Clinic");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
	}
}
