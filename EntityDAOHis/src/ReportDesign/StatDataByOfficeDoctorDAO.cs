/*
 * Queries T_REGISTER_INFO for registration statistics at doctor level, grouping by registerclass,
 * registerofficeid and DOCTORID. The date methods use a half-open range: OperateDate at or after
 * startDate and before endDate. FindCaseCost and FindBespeakMoney return REGISTERID lists.
 * FindCaseCostBespeakMoney takes one such id and returns the cancelmark 1 row's fees. Failures are
 * rewrapped in a plain Exception that keeps the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
	public class StatDataByOfficeDoctorDAO
	{
		private IDataAccess data;
		public StatDataByOfficeDoctorDAO(IDataAccess data)
		{	
			this.data = data;
		}

		/// <summary>
		///查询出全院的统计数据。(查询挂号类型对应的人数：挂号人数)
		/// </summary>
		/// <returns></returns>
		public DataSet FindRegisterAmount( DateTime startDate, DateTime endDate )
		{
			try
			{
				string sql = "";
                System.Data.DataSet dsRegister = CreateRegisterTable();
				QueryParameterCollection sqlParams = new QueryParameterCollection(2);
				// Fills the prebuilt RegisterData table. The query's four aliases line up with
				// columns of that table. The fee, refund, total and name columns it also declares
				// are not returned by this query.
				sql = "select registerofficeid,registerclass,DOCTORID,count(distinct REGISTERID) as RegisterAmount \r\n                        FROM T_REGISTER_INFO\r\n \t                    where  OperateDate >= :STARTDATE and OperateDate < :ENDDATE and cancelmark = 0  \r\n \t                    group by registerclass, registerofficeid,DOCTORID  \t\r\n \t                    order by  registerofficeid";
				sqlParams.Add(":STARTDATE", startDate);
				sqlParams.Add(":ENDDATE", endDate);
				data.ExecuteDataset(sql, sqlParams, dsRegister, "RegisterData");
				return dsRegister;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
		}

        //预约人数
		public DataSet FindBespeakAmount( DateTime startDate, DateTime endDate )
		{
			try
			{
				string sql = "";
				System.Data.DataSet dsRegister = new DataSet();
				QueryParameterCollection sqlParams = new QueryParameterCollection(2);	
				
				// The count is aliased RegisterAmount here as well, not BespeakAmount, so the
				// result column has the same name as in FindRegisterAmount. Rows with a NULL or
				// empty BESPEAKID are excluded.
				sql = "select registerofficeid,registerclass,DOCTORID,count(distinct REGISTERID) as RegisterAmount \r\n    " +
					"\t\t\t\t\t FROM T_REGISTER_INFO\r\n \t" +
					"\t\t\t\t\t where  OperateDate >= :STARTDATE and OperateDate < :ENDDATE and cancelmark = 0  and BESPEAKID <> ''\r\n " +
					"\t\t\t\t\t\t group by registerclass, registerofficeid,DOCTORID  \t\r\n \t" +
					"\t\t\t\t\t order by  registerofficeid";
				sqlParams.Add(":STARTDATE", startDate);
				sqlParams.Add(":ENDDATE", endDate);
				data.ExecuteDataset(sql, sqlParams, dsRegister);
				return dsRegister;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
		}
		//查询出全院的统计数据。(所有的经济来源数据)		
		public DataSet FindRegisterData( DateTime startDate, DateTime endDate )
		{
			try
			{
				string sql = "";
				System.Data.DataSet dsRegister = new DataSet();
				QueryParameterCollection sqlParams = new QueryParameterCollection(2);	
				
				// Sums five fee columns per class, office and doctor for cancelmark 0 rows only.
				// Coalesce turns all-NULL sums into 0.
				sql = "select Coalesce(sum(RegisterFee),0) as RegisterFee,Coalesce(sum(ExamineMoney),0) as ExamineMoney,\r\n" +
					"\t\t\t\t\t\t\t Coalesce(sum(CaseCost),0) as CaseCost,Coalesce(sum(CHECKFEE),0) as CHECKFEE,Coalesce(sum(BESPEAKMONEY),0) as BESPEAKMONEY,registerclass, registerofficeid,DOCTORID\r\n" +
					"\t\t\t\t\t\tfrom T_REGISTER_INFO\r\n" +
					"\t\t\t\t\t\twhere  OperateDate >= :STARTDATE and OperateDate < :ENDDATE\r\n" +
					"\t\t\t\t\t\t   and cancelmark=0 \r\n" +
					"\t\t\t\t\t\tgroup by registerclass, registerofficeid,DOCTORID";
				sqlParams.Add(":STARTDATE", startDate);
				sqlParams.Add(":ENDDATE", endDate);
				data.ExecuteDataset(sql, sqlParams, dsRegister);
				
				return dsRegister;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
		}
		
		//查询时间段内退号清理病历费的数据
		public DataSet FindCaseCost( DateTime startDate, DateTime endDate )
		{
			try
			{
				string sql = "";
				System.Data.DataSet dsRegister = new DataSet();
				QueryParameterCollection sqlParams = new QueryParameterCollection(2);	
				
				// Lists ids of cancelmark 2 rows in the range whose CaseCost is 0.
				sql = "select REGISTERID from T_REGISTER_INFO\r\n" +
					"\t\t\t\t\t\twhere  OperateDate >= :STARTDATE and OperateDate < :ENDDATE and cancelmark=2 and CaseCost = 0";
				sqlParams.Add(":STARTDATE", startDate);
				sqlParams.Add(":ENDDATE", endDate);
				data.ExecuteDataset(sql, sqlParams, dsRegister);
				return dsRegister;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
		}
		//查询时间段内退号的病历费和预约费
		public DataSet FindCaseCostBespeakMoney( string registerID )
		{
			try
			{
				string sql = "";
				System.Data.DataSet dsRegister = new DataSet();
				QueryParameterCollection sqlParams = new QueryParameterCollection(1);	
				
				// There is no date filter: this looks up the cancelmark 1 row for one registration
				// id and returns its class, office, doctor, CaseCost and BespeakMoney. A null or
				// unknown id simply yields an empty table.
				sql = "select registerclass, registerofficeid,DOCTORID,CaseCost,BespeakMoney from T_REGISTER_INFO\r\n" +
					"\t\t\t\t\t\twhere cancelmark = 1 and REGISTERID = :REGISTERID";
				sqlParams.Add(":REGISTERID", registerID);
				data.ExecuteDataset(sql, sqlParams, dsRegister);
				return dsRegister;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
		}

		//查询时间段内退号清理预约费的数据
		public DataSet FindBespeakMoney( DateTime startDate, DateTime endDate )
		{
			try
			{
				string sql = "";
				System.Data.DataSet dsRegister = new DataSet();
				QueryParameterCollection sqlParams = new QueryParameterCollection(2);	
				
				// Same shape as FindCaseCost, but it matches on BespeakMoney = 0 instead of
				// CaseCost.
				sql = "select REGISTERID from T_REGISTER_INFO\r\n" +
					"\t\t\t\t\t\twhere  OperateDate >= :STARTDATE and OperateDate < :ENDDATE and cancelmark=2 and BespeakMoney = 0";
				sqlParams.Add(":STARTDATE", startDate);
				sqlParams.Add(":ENDDATE", endDate);
				data.ExecuteDataset(sql, sqlParams, dsRegister);
				return dsRegister;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
		}

		/// <summary>
		/// 动态创建医疗收入表
		/// </summary>
		/// <returns></returns>
		private DataSet CreateRegisterTable()
		{
			// Builds an empty RegisterData table in which every column is typed as string,
			// including the money and count columns. Values placed in it are therefore held as
			// text.
			DataSet ds = new DataSet();
			DataTable dtRegister = new DataTable("RegisterData");
			dtRegister.Columns.Add("Registerofficeid",		typeof(string));
			dtRegister.Columns.Add("RegisterClass",			typeof(string));
			dtRegister.Columns.Add("DoctorId",				typeof(string));
			dtRegister.Columns.Add("RegisterFee",			typeof(string));
			dtRegister.Columns.Add("ExamineMoney",			typeof(string));
			dtRegister.Columns.Add("CheckFee",				typeof(string));
			dtRegister.Columns.Add("CaseCost",				typeof(string));
            dtRegister.Columns.Add("BespeakMoney",          typeof(string));
			dtRegister.Columns.Add("BackRegisterFee",		typeof(string));
			dtRegister.Columns.Add("BackExamineMoney",		typeof(string));
			dtRegister.Columns.Add("BackCheckFee",			typeof(string));
			dtRegister.Columns.Add("BackCaseCost",			typeof(string));
            dtRegister.Columns.Add("BackBespeakMoney",      typeof(string));
			dtRegister.Columns.Add("TotalMoney",            typeof(string));
			dtRegister.Columns.Add("RegisterAmount",        typeof(string));
			dtRegister.Columns.Add("BespeakAmount",			typeof(string));
			
			dtRegister.Columns.Add("office",				typeof(string));
			dtRegister.Columns.Add("officeid",				typeof(string));
			dtRegister.Columns.Add("doctoroffice",          typeof(string));
			dtRegister.Columns.Add("USERNAME", typeof(string));
			dtRegister.Columns.Add("CODENO", typeof(string));
			ds.Tables.Add(dtRegister);
			return ds;
		}
	}
}
