/*
 * Queries T_REGISTER_INFO to produce per-office registration statistics, grouped by registerclass
 * and registerofficeid and ordered by office id. Each method binds the same two colon-prefixed
 * time parameters on an OperateDate range that includes both ends. The methods differ only in the
 * cancelmark and BESPEAKID conditions and in what they aggregate. The income methods read
 * cancelmark 0 or 1, the refund methods read 2, and the head counts read 0. There is no try/catch
 * here, so exceptions from the data access reach the caller unchanged.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.ReportDesign
{
	public class StatDataByOfficeDAO
	{
		private IDataAccess data;
		public StatDataByOfficeDAO(IDataAccess data)
		{	
			this.data = data;
		}

		/// <summary>
		///查询出全院的统计数据。(查询挂号类型)
		/// </summary>
		/// <returns></returns>
		public DataSet FindDataByTime( DateTime StartTime, DateTime EndTime )
		{
			string sql        = "";
			// Returns just the distinct class and office pairs in the range, with no totals. These
			// are the pairs the other queries fill with figures.
			sql = "select registerofficeid,registerclass \r\n                           FROM T_REGISTER_INFO \r\n                            where  OperateDate between :StartTime and :EndTime\r\n                            group by registerclass, registerofficeid order by  registerofficeid";
			System.Data.DataSet dsRegister = new DataSet();
			QueryParameterCollection sqlParams = new QueryParameterCollection();
			sqlParams.Add(":StartTime", StartTime);
			sqlParams.Add(":EndTime", EndTime);
			data.ExecuteDataset(sql, sqlParams, dsRegister);
			return dsRegister;
		}
		//查询出全院的统计数据。(所有的经济来源数据)		
		public DataSet FindDataOne( DateTime StartTime, DateTime EndTime )
		{
			string sql        = "";
			// Coalesce returns 0 instead of NULL when every summed value in a group is NULL.
			// Column names match those in FindDataBackOne except for the Back prefix, so results
			// can be lined up per class and office.
			sql = "select registerclass, registerofficeid,Coalesce(sum(RegisterFee),0) as RegisterFee,Coalesce(sum(ExamineMoney),0) as ExamineMoney,Coalesce(sum(CaseCost),0) as CaseCost,Coalesce(sum(CHECKFEE),0) as CHECKFEE\r\n                           FROM T_REGISTER_INFO \r\n                            where  OperateDate between :StartTime and :EndTime and (cancelmark=0 or cancelmark=1)\r\n                            group by registerclass, registerofficeid order by  registerofficeid";
			System.Data.DataSet dsRegister = new DataSet();
			QueryParameterCollection sqlParams = new QueryParameterCollection();
			sqlParams.Add(":StartTime", StartTime);
			sqlParams.Add(":EndTime", EndTime);
			data.ExecuteDataset(sql, sqlParams, dsRegister);
			return dsRegister;
		}
		//查询所有预约的经济来源数据		
		public DataSet FindDataForBespeakMoney( DateTime StartTime, DateTime EndTime )
		{
			string sql        = "";
			// BESPEAKID <> '' keeps only rows with a non-empty booking id. Rows where it is NULL
			// also fail the comparison and are left out.
			sql = "select registerclass, registerofficeid,Coalesce(sum(BESPEAKMONEY),0) as BespeakMoney\r\n                           FROM T_REGISTER_INFO \r\n                            where  OperateDate between :StartTime and :EndTime and (cancelmark=0 or cancelmark=1) and BESPEAKID <> ''\r\n                            group by registerclass, registerofficeid order by  registerofficeid";
			System.Data.DataSet dsRegister = new DataSet();
			QueryParameterCollection sqlParams = new QueryParameterCollection();
			sqlParams.Add(":StartTime", StartTime);
			sqlParams.Add(":EndTime", EndTime);
			data.ExecuteDataset(sql, sqlParams, dsRegister);
			return dsRegister;
		}
		
		//查询退预约的经济来源数据		
		public DataSet FindDataForBackBespeakMoney( DateTime StartTime, DateTime EndTime )
		{
			// This is the refund counterpart of FindDataForBespeakMoney: same sum, but for
			// cancelmark 2, aliased BackBespeakMoney.
			string sql = "select registerclass, registerofficeid,Coalesce(sum(BESPEAKMONEY),0) as BackBespeakMoney\r\n" +
				"                           FROM T_REGISTER_INFO \r\n" +
				"                            where  OperateDate between :StartTime and :EndTime and cancelmark=2 and BESPEAKID <> ''\r\n" +
				"                            group by registerclass, registerofficeid order by  registerofficeid";
			System.Data.DataSet dsRegister = new DataSet();
			QueryParameterCollection sqlParams = new QueryParameterCollection();
			sqlParams.Add(":StartTime", StartTime);
			sqlParams.Add(":EndTime", EndTime);
			data.ExecuteDataset(sql, sqlParams, dsRegister);
			return dsRegister;
		}
		//查询出所有的挂号人数		
		public DataSet FindDataForPersonAmount( DateTime StartTime, DateTime EndTime )
		{
			string sql        = "";
			// count(distinct REGISTERID) counts each registration once, even if it has several
			// rows. Only cancelmark 0 rows are counted.
			sql = "select registerclass, registerofficeid,count(distinct REGISTERID) as PersonAmount\r\n                           FROM T_REGISTER_INFO \r\n                            where  OperateDate between :StartTime and :EndTime and cancelmark=0\r\n                            group by registerclass, registerofficeid order by  registerofficeid";
			System.Data.DataSet dsRegister = new DataSet();
			QueryParameterCollection sqlParams = new QueryParameterCollection();
			sqlParams.Add(":StartTime", StartTime);
			sqlParams.Add(":EndTime", EndTime);
			data.ExecuteDataset(sql, sqlParams, dsRegister);
			return dsRegister;
		}
		//查询出所有的预约人数		
		public DataSet FindDataForBespeakAmount( DateTime StartTime, DateTime EndTime )
		{
			string sql        = "";
			// This is the same count as FindDataForPersonAmount, restricted to rows with a
			// non-empty BESPEAKID.
			sql = "select registerclass, registerofficeid,count(distinct REGISTERID) as BespeakAmount\r\n                           FROM T_REGISTER_INFO \r\n                            where  OperateDate between :StartTime and :EndTime and cancelmark=0 and BESPEAKID <> ''\r\n                            group by registerclass, registerofficeid order by  registerofficeid";
			System.Data.DataSet dsRegister = new DataSet();
			QueryParameterCollection sqlParams = new QueryParameterCollection();
			sqlParams.Add(":StartTime", StartTime);
			sqlParams.Add(":EndTime", EndTime);
			data.ExecuteDataset(sql, sqlParams, dsRegister);
			return dsRegister;
		}
		
				//查询出全院的统计数据。(所有的经济来源数据的退号)		
		public DataSet FindDataBackOne( DateTime StartTime, DateTime EndTime )
		{
			string sql        = "";
			// Sums the four fees of cancelmark 2 rows under Back-prefixed aliases.
			sql = "select registerclass, registerofficeid,Coalesce(sum(RegisterFee),0) as BackRegisterFee,Coalesce(sum(ExamineMoney),0) as BackExamineMoney,Coalesce(sum(CaseCost),0) as BackCaseCost,Coalesce(sum(CHECKFEE),0) as BackCheckFee\r\n                           FROM T_REGISTER_INFO \r\n                            where  OperateDate between :StartTime and :EndTime and cancelmark=2\r\n                            group by registerclass, registerofficeid order by  registerofficeid";
			System.Data.DataSet dsRegister = new DataSet();
			QueryParameterCollection sqlParams = new QueryParameterCollection();
			sqlParams.Add(":StartTime", StartTime);
			sqlParams.Add(":EndTime", EndTime);
			data.ExecuteDataset(sql, sqlParams, dsRegister);
			return dsRegister;
		}
		/// <summary>
		/// 查询出科室的名称。
		/// </summary>
		/// <returns></returns>
		public DataSet FindDataFromTOffice()
		{
			// Returns every office name and id, with no filter, for mapping the registerofficeid
			// values above to names.
			string sql = "SELECT office,officeid FROM T_OFFICE";
			System.Data.DataSet dsOffice = new DataSet();
			data.ExecuteDataset(sql,dsOffice);
			return dsOffice;
		}



		

	}
}
