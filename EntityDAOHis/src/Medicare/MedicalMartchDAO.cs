/*
 * Reads and writes medical insurance ratio settings in T_MEDICAL_MATCH, with lookups in
 * T_REBATETYPE, T_MEDIPERSON_TYPE and INHOSAUDITINGINFO. Each method builds SQL text, passes it
 * with named parameters to the injected IDataAccess, and either returns a DataSet or consumes one.
 * The instance must therefore be built with the IDataAccess constructor before any call. The two
 * write methods build one parameter mapping and run it once per row of the T_MEDICAL_MATCH table;
 * they log any failure and rethrow it as a LogonException. The read methods catch nothing, so
 * data-layer exceptions reach the caller directly.
 */
using System;
using System.Data;
using Sylatro.LoggingService;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// 医保比例初始化表的数据库访问
	/// </summary>
	public class MedicalMartchDAO
	{
		/// <summary>
		/// Database gateway used by every method; only the one-argument constructor assigns it.
		/// </summary>
		private IDataAccess data;
		private LogService log;
		
		public MedicalMartchDAO( IDataAccess data)
		{
			this.data=data;
			// The logger is obtained under a fixed category name, not one derived from the class.
			log = LogService.Createinstance("Register");
		}
		/// <summary>
		/// Leaves both data and log unassigned, yet every method dereferences data and the write
		/// methods' catch blocks use log.
		/// </summary>
		public MedicalMartchDAO() { }

		public DataSet FindAll()
		{
			// The inner join compares REBATETYPE with the rebate name itself, not an id, so a
			// match row appears only when its REBATETYPE text equals an existing REBATENAME.
			string strSql="select T_MEDICAL_MATCH.PERSONTYPE,T_REBATETYPE.REBATENAME from T_MEDICAL_MATCH, T_REBATETYPE where T_MEDICAL_MATCH.REBATETYPE=T_REBATETYPE.REBATENAME";
			EntityData.His.Medicare.MedicalmatchData emd=new EntityData.His.Medicare.MedicalmatchData();
			// The rows are filled into the typed MedicalmatchData under the table name
			// T_MEDICAL_MATCH, so callers read the joined columns from that table.
			this.data.ExecuteDataset(strSql,emd,"T_MEDICAL_MATCH");
			return emd;
		}
		public DataSet FindPersontype(string REBATETYPE)
		{
			// Returns each person type configured for the given rebate type; an unknown rebate
			// type gives an empty table rather than an error.
			string strSql="select PERSONTYPE from T_MEDICAL_MATCH where REBATETYPE=@REBATETYPE";
			DataSet ds = new DataSet();
			QueryParameterCollection par = new QueryParameterCollection(1);
			par.Add("@REBATETYPE",(object)REBATETYPE);
			// No table name is passed, so IDataAccess chooses the name of the result table.
			data.ExecuteDataset(strSql,par,ds);
			return ds;
		}

		public DataSet SelectEntity(string PERSONTYPE)
		{
			// Returns one row per T_MEDICAL_MATCH record with this person type, carrying its
			// formula id and deductible.
			string strSql = "select REIMBURSECOUNID,STARTEMONEY from T_MEDICAL_MATCH where PERSONTYPE=@PERSONTYPE";
			EntityData.His.Medicare.MedicalmatchData emd=new EntityData.His.Medicare.MedicalmatchData();
			QueryParameterCollection par = new QueryParameterCollection(1);
			par.Add("@PERSONTYPE",(object)PERSONTYPE);
			this.data.ExecuteDataset(strSql,par,emd,"T_MEDICAL_MATCH");
			return emd;
		}

		public DataSet FindShowData(string PERSONTYPE,string INHOSID,int INHOSTIMES)
		{
			// Two tables go into one DataSet: the person type's ratio settings under
			// T_MEDICAL_MATCH, then the admission's audit data under INHOSAUDITINGINFO.
			string strSql="select REBATETYPE,CAPMONEY,REIMBURSESCAL from T_MEDICAL_MATCH where PERSONTYPE=@PERSONTYPE";
			DataSet ds=new DataSet();
            QueryParameterCollection par = new QueryParameterCollection(1);
 			par.Add("@PERSONTYPE",(object)PERSONTYPE);


			this.data.ExecuteDataset(strSql,par,ds,"T_MEDICAL_MATCH");
			strSql="select CURRENTSTARTEMONEY,MEDICALYEARS,AREA from INHOSAUDITINGINFO where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
			// A new collection is needed here because the first one was sized for one entry and
			// holds only @PERSONTYPE.
			par = new QueryParameterCollection(2);
			par.Add("@INHOSID",(object)INHOSID);
			par.Add("@INHOSTIMES",(object)INHOSTIMES);

			this.data.ExecuteDataset(strSql,par,ds,"INHOSAUDITINGINFO");
			return ds;
			
		}
		public DataSet Findrabatetype()
		{
			string strSql="select REBATENAME from T_REBATETYPE";
			DataSet ds = new DataSet();
			data.ExecuteDataset(strSql,ds);
			return ds;
		}

		public DataSet FindPersonkind(string REBATENAME)
		{
			// The subquery turns the rebate name into a REBATEID. It must return at most one row
			// or the database rejects the = comparison, and an unknown name yields no person
			// types.
			string strSql="select PERSONTYPE FROM T_MEDIPERSON_TYPE where REBATEID=(select REBATEID from T_REBATETYPE where REBATENAME=@REBATENAME)";
			DataSet ds = new DataSet();
			QueryParameterCollection par = new QueryParameterCollection(1);
			par.Add("@REBATENAME",(object)REBATENAME);
			data.ExecuteDataset(strSql,par,ds);
			return ds;
		}

		public void InsertEntity(DataSet entityData)
		{
			
			try
			{
				// One SqlStruct is built once and reused for every row; each ParamField pairs an
				// SQL parameter with the row column of the same name, and ExecuteNonQuery receives
				// both.
				SqlStruct ss= new SqlStruct();
				ss.SqlString = "insert into T_MEDICAL_MATCH (MEDICALDEPART,REBATETYPE,PERSONTYPE,TATOLSTARTEMONEY,STARTEMONEY,CAPMONEY,STARTESCAL,REIMBURSESCAL,YILEISCAL,SPECIALSCAL,MATERIALSCAL,MEDICINESCAL,PREVIOUSPAYSCAL,LEASTREIMBURSE,BEDMONEY,CIVISERVANTSTARTEMONEY1,CIVISERVANTSCAL1,CIVISERVANTSCAL2,CIVISERVANTSTARTEMONEY2,REIMBURSECOUNID)values(@MEDICALDEPART,@REBATETYPE,@PERSONTYPE,@TATOLSTARTEMONEY,@STARTEMONEY,@CAPMONEY,@STARTESCAL,@REIMBURSESCAL,@YILEISCAL,@SPECIALSCAL,@MATERIALSCAL,@MEDICINESCAL,@PREVIOUSPAYSCAL,@LEASTREIMBURSE,@BEDMONEY,@CIVISERVANTSTARTEMONEY1,@CIVISERVANTSCAL1,@CIVISERVANTSCAL2,@CIVISERVANTSTARTEMONEY2,@REIMBURSECOUNID)";
				ss.ParamFields= new ParamField[]{
								   new ParamField("@MEDICALDEPART","MEDICALDEPART"),
								   new ParamField("@REBATETYPE","REBATETYPE"),
								   new ParamField("@PERSONTYPE","PERSONTYPE"),
								   new ParamField("@TATOLSTARTEMONEY","TATOLSTARTEMONEY"),
								   new ParamField("@STARTEMONEY","STARTEMONEY"),
								   new ParamField("@CAPMONEY","CAPMONEY"),
								   new ParamField("@STARTESCAL","STARTESCAL"),
								   new ParamField("@REIMBURSESCAL","REIMBURSESCAL"),
								   new ParamField("@YILEISCAL","YILEISCAL"),
								   new ParamField("@SPECIALSCAL","SPECIALSCAL"),
								   new ParamField("@MATERIALSCAL","MATERIALSCAL"),
								   new ParamField("@MEDICINESCAL","MEDICINESCAL"),
								   new ParamField("@PREVIOUSPAYSCAL","PREVIOUSPAYSCAL"),
								   new ParamField("@LEASTREIMBURSE","LEASTREIMBURSE"),
								   new ParamField("@BEDMONEY","BEDMONEY"),
								   new ParamField("@CIVISERVANTSTARTEMONEY1","CIVISERVANTSTARTEMONEY1"),
								   new ParamField("@CIVISERVANTSCAL1","CIVISERVANTSCAL1"),
		 						   new ParamField("@CIVISERVANTSCAL2","CIVISERVANTSCAL2"),
								   new ParamField("@CIVISERVANTSTARTEMONEY2","CIVISERVANTSTARTEMONEY2"),
								   new ParamField("@REIMBURSECOUNID","REIMBURSECOUNID")
							   };
				// Only the table named T_MEDICAL_MATCH is written. If it is absent, Tables returns
				// null, the loop throws, and the catch turns this into a LogonException. No
				// transaction is opened here, so rows written before a failure are not undone by
				// this method.
				foreach ( DataRow row in entityData.Tables["T_MEDICAL_MATCH"].Rows )
				{

					data.ExecuteNonQuery(row,ss);
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged; the original exception travels on as the inner
				// exception.
				log.Info(ex.Message);
				throw new LogonException ( ex.Message,ex);
			}
	
		}
		
		public void UpdataEntity(DataSet entityData)
		{

			try
			{
				SqlStruct ss = new SqlStruct();
				// PERSONTYPE is both set and used as the key, taken from the same row value, so
				// this cannot change a record's person type. For example, a row with PERSONTYPE
				// 'A' rewrites every stored record whose PERSONTYPE is 'A' with that row's values.
				ss.SqlString = "UPDATE T_MEDICAL_MATCH SET MEDICALDEPART=@MEDICALDEPART,REBATETYPE=@REBATETYPE,PERSONTYPE=@PERSONTYPE,TATOLSTARTEMONEY=@TATOLSTARTEMONEY,STARTEMONEY=@STARTEMONEY,CAPMONEY=@CAPMONEY,STARTESCAL=@STARTESCAL,REIMBURSESCAL=@REIMBURSESCAL,YILEISCAL=@YILEISCAL,SPECIALSCAL=@SPECIALSCAL,MATERIALSCAL=@MATERIALSCAL,MEDICINESCAL=@MEDICINESCAL,PREVIOUSPAYSCAL=@PREVIOUSPAYSCAL,LEASTREIMBURSE=@LEASTREIMBURSE,BEDMONEY=@BEDMONEY,CIVISERVANTSTARTEMONEY1=@CIVISERVANTSTARTEMONEY1,CIVISERVANTSCAL1=@CIVISERVANTSCAL1,CIVISERVANTSCAL2=@CIVISERVANTSCAL2,CIVISERVANTSTARTEMONEY2=@CIVISERVANTSTARTEMONEY2,REIMBURSECOUNID=@REIMBURSECOUNID where PERSONTYPE=@PERSONTYPE";
				ss.ParamFields=new ParamField[]{
												   new ParamField("@MEDICALDEPART","MEDICALDEPART"),
												   new ParamField("@REBATETYPE","REBATETYPE"),
												   new ParamField("@PERSONTYPE","PERSONTYPE"),
												   new ParamField("@TATOLSTARTEMONEY","TATOLSTARTEMONEY"),
												   new ParamField("@STARTEMONEY","STARTEMONEY"),
												   new ParamField("@CAPMONEY","CAPMONEY"),
												   new ParamField("@STARTESCAL","STARTESCAL"),
												   new ParamField("@REIMBURSESCAL","REIMBURSESCAL"),
												   new ParamField("@YILEISCAL","YILEISCAL"),
												   new ParamField("@SPECIALSCAL","SPECIALSCAL"),
												   new ParamField("@MATERIALSCAL","MATERIALSCAL"),
												   new ParamField("@MEDICINESCAL","MEDICINESCAL"),
												   new ParamField("@PREVIOUSPAYSCAL","PREVIOUSPAYSCAL"),
												   new ParamField("@LEASTREIMBURSE","LEASTREIMBURSE"),
												   new ParamField("@BEDMONEY","BEDMONEY"),
												   new ParamField("@CIVISERVANTSTARTEMONEY1","CIVISERVANTSTARTEMONEY1"),
												   new ParamField("@CIVISERVANTSCAL1","CIVISERVANTSCAL1"),
												   new ParamField("@CIVISERVANTSCAL2","CIVISERVANTSCAL2"),
												   new ParamField("@CIVISERVANTSTARTEMONEY2","CIVISERVANTSTARTEMONEY2"),
												   new ParamField("@REIMBURSECOUNID","REIMBURSECOUNID")
											   };

				// Runs for every row of the table whatever its RowState, so unchanged rows are
				// written back too.
				foreach ( DataRow row in entityData.Tables["T_MEDICAL_MATCH"].Rows )
				{
					  data.ExecuteNonQuery(row,ss);
				}
			}
			catch (Exception ex)
			{
				log.Info(ex.Message);
				throw new LogonException( ex.Message,ex);
			}
		}
		public DataSet SelectEntity()
		{
			// Returns all ratio records with each column aliased to a Chinese display caption, so
			// callers find columns by those captions rather than by the database names.
			string strSql = "select MEDICALDEPART as 医保单位,REBATETYPE as 医保类别,PERSONTYPE as 人员类别,TATOLSTARTEMONEY as 总起付线,STARTEMONEY as 起付线,CAPMONEY as 封顶线,STARTESCAL as 起付比例,REIMBURSESCAL as 统筹比例,MATERIALSCAL as 高薪材料比例,MEDICINESCAL as 中草药比例,YILEISCAL as 乙类比例,SPECIALSCAL as 特殊比例,PREVIOUSPAYSCAL as 先支付比例,LEASTREIMBURSE as 最低报销比例,BEDMONEY as 标准床位费,CIVISERVANTSTARTEMONEY1 as 公务员起付线一档,CIVISERVANTSTARTEMONEY2 as 公务员起付线二档,CIVISERVANTSCAL1 as 公务报销比例一档,CIVISERVANTSCAL2 as 公务员报销比例二档,REIMBURSECOUNID as 报销公式编号 from T_MEDICAL_MATCH";
			DataSet ds = new DataSet();
			data.ExecuteDataset(strSql,ds);
			return ds;
		}
	}
}
