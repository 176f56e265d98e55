/*
 * Routes case report requests to an IReportStrategy picked at run time. Each public method creates
 * a data access, gets the strategy class name through SelfDescriptionTableDAO (by report name in
 * the first three methods; in the others from params index 5, falling back to a lookup by report
 * ID when that is empty), instantiates it by reflection from this assembly and sets its
 * DataAccess, plus ReportName and ReportID where the method sets them, before calling the strategy
 * method of the same purpose. The connection closes in finally after the strategy returns, and
 * failures inside the try reach callers as LogonException.
 */
namespace BusinessRules.His.PatientCase.ReportCommon
{
	using System;
	using System.Data;
	using System.Reflection;

	using Sylatro.Data;
	using Sylatro.ExceptionManagement;

	using EntityDAO.His.PatientCase.ReportCommon;
	using BusinessRules.His.PatientCase.ReportBase;

	/// <summary>
	/// 通用报表功能
	/// </summary>
	public class CaseReportRules
	{
		
		///<summary>
		///构造函数
		///</summary>		
		public CaseReportRules()
		{
		}

		///<summary>
		///从数据库获取数据
		///</summary>
		///<returns>查询结果集</returns>
		///<param name="reportName">报表名称</param>
		///<param name="flag">"2",根据“类名”获取数据；“1”，根据"编码"获取数据；</param>
		public DataSet ReportDataSet(string reportName,string flag)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				// Each call queries the report table for the reportName it is given.
				string className = null;
				if(className == null || className == string.Empty)
				{
					SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

					// FindReportByName is used by the three name-keyed methods; the params methods
					// further down look up by report ID instead.
					DataSet ds = tableDAO.FindReportByName(reportName);

					// If no report row matches, className stays null and createInstance passes
					// null to Assembly.CreateInstance, which throws ArgumentNullException; the
					// catch turns that into LogonException.
					if(ds.Tables[0].Rows.Count > 0)
					{
						// Only the first matching row is read, and REFLECTIONCLASSNAME must hold a
						// namespace-qualified type name from this assembly for createInstance to
						// find it.
						className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
					}
				}

				IReportStrategy strategy = createInstance(className);
				// DataAccess has to be set before the strategy call, as the strategy is given no
				// other connection here; finally closes that connection once the strategy returns,
				// so it cannot be used after this method ends.
				strategy.DataAccess = da;

				//加载通用的报表模板数据，某些报表数据则在特殊的报表对象实现
				DataSet dsDetail = strategy.ReportDataSet(reportName,flag);

				return dsDetail;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		///<summary>
		///保存变动的数据
		///</summary>
		public void SavaReportData(DataSet dsDetail,string Operator)
		{
			// The report name comes from the first table's TableName and is read before the try,
			// so a null DataSet or one without tables fails unwrapped.
			string reportName = dsDetail.Tables[0].TableName;
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();

			try
			{
				// Each call queries the report table for this report name.
				string className = null;
				if(className == null || className == string.Empty)
				{
					SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

					DataSet ds = tableDAO.FindReportByName(reportName);

					if(ds.Tables[0].Rows.Count > 0)
					{
						className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
					}
				}

				IReportStrategy strategy = createInstance(className);
				strategy.DataAccess = da;
				// No transaction is begun in this method; the strategy's SavaReportData receives
				// only the data access and the operator.
				strategy.SavaReportData(dsDetail,Operator);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		///<summary>
		///根据病历内容直接获取报表数据
		///</summary>
		///<param name="reportParams">reportName,dsDetail ,..,opearter;</param>
		public DataSet ReportCompute(params object[] reportParams)
		{
			// Element 0 must be the report name; an empty array or a null first element throws
			// here, before the try, so that error is not wrapped.
			string reportName = reportParams.GetValue(0).ToString();
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				string className = null;
				if(className == null || className == string.Empty)
				{
					SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

					DataSet ds = tableDAO.FindReportByName(reportName);

					if(ds.Tables[0].Rows.Count > 0)
					{
						className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
					}
				}

				IReportStrategy strategy = createInstance(className);
				strategy.DataAccess = da;
				// Only ReportName is set, not ReportID, and the whole parameter array, the name at
				// index 0 included, is passed to ReportCompute.
				strategy.ReportName = reportName;

				DataSet dsResult = strategy.ReportCompute(reportParams);

                return dsResult;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

        /// <summary>
        /// Expects the report name at index 0, the report ID at 1 and a class name at 5, none of
        /// them null, since ToString runs before the try; indexes 2 to 4 are not read here but pass
        /// through. The DataSet returned by ReportCompute is discarded.
        /// </summary>
        public void ProcessCaseReport_YJ_Context(params object[] reportParams)
        {
            string reportName = reportParams.GetValue(0).ToString();
            string reportID = reportParams.GetValue(1).ToString();
            string className = reportParams.GetValue(5).ToString();
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // An empty class name at index 5 triggers a lookup by report ID; a non-empty one
                // is used as given and skips the database read.
                if (className == null || className == string.Empty)
                {
                    SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

                    da.Open();

                    DataSet ds = tableDAO.FindReportByReportid(reportID);

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
                    }
                }

                IReportStrategy strategy = createInstance(className);
                strategy.DataAccess = da;
                strategy.ReportName = reportName;
                strategy.ReportID = reportID;

                strategy.ReportCompute(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
		/// <summary>
		/// 通用病历整体统计
		/// </summary>
		public void ProcessCaseReport_Context(params object[] reportParams)
		{
			string reportName = reportParams.GetValue(0).ToString();
			string reportID = reportParams.GetValue(1).ToString();
			// Same parameter layout as the method above; here the strategy's
			// ReportComputeFromFirstPage is called and nothing is returned.
			string className = reportParams.GetValue(5).ToString();
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			try
			{
				if(className == null || className == string.Empty)
				{
					SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

					da.Open();

					DataSet ds = tableDAO.FindReportByReportid(reportID);

					if(ds.Tables[0].Rows.Count > 0)
					{
						className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
					}
				}

				IReportStrategy strategy = createInstance(className);
				strategy.DataAccess = da;
				strategy.ReportName = reportName;
				strategy.ReportID = reportID;

				strategy.ReportComputeFromFirstPage(reportParams);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
        /// <summary>
        /// 通用病历整体统计
        /// </summary>
        public DataSet ProcessCaseReport_Context_Level2(params object[] reportParams)
        {
            string reportName = reportParams.GetValue(0).ToString();
            string reportID = reportParams.GetValue(1).ToString();
            string className = reportParams.GetValue(5).ToString();
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                if (className == null || className == string.Empty)
                {
                    SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

                    da.Open();

                    DataSet ds = tableDAO.FindReportByReportid(reportID);

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
                    }
                }

                IReportStrategy strategy = createInstance(className);
                strategy.DataAccess = da;
                strategy.ReportName = reportName;
                strategy.ReportID = reportID;

                // Returns the strategy's result from ReportComputeFromFirstPage_Level2; lookup and
                // setup match ProcessCaseReport_Context.
                return strategy.ReportComputeFromFirstPage_Level2(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
		///<summary>
		///创建报表实例
		///</summary>
		private IReportStrategy createInstance(string className)
		{
			// Only types in the assembly that holds CaseReportRules are searched, so a report
			// class in any other assembly is not found.
			Assembly asmBusinessRulesHis = typeof(CaseReportRules).Assembly;

			// Assembly.CreateInstance matches the name case-sensitively, uses a public
			// parameterless constructor and returns null for an unknown type; the as cast yields
			// null for a type that is not an IReportStrategy. Either null makes the caller's
			// DataAccess assignment throw NullReferenceException, which is wrapped as
			// LogonException.
			IReportStrategy strategy = asmBusinessRulesHis.CreateInstance(className) as IReportStrategy;
			
			return strategy;
		}

		/// <summary>
		/// 通用病历整体统计
		/// </summary>
		public DataSet LoadReportDataSet(params object[] reportParams)
		{
			string reportName = reportParams.GetValue(0).ToString();
			string reportID = reportParams.GetValue(1).ToString();
			string className = reportParams.GetValue(5).ToString();
			// This method needs at least eight parameters: indexes 6 and 7 are converted with
			// ToString here, so a shorter array or a null at either index throws before the try.
			string m_strParentID = reportParams.GetValue(6).ToString();
			string m_strBZLX = reportParams.GetValue(7).ToString();


			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			try
			{
				if(className == null || className == string.Empty)
				{
					SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

					da.Open();

					DataSet ds = tableDAO.FindReportByReportid(reportID);

					if(ds.Tables[0].Rows.Count > 0)
					{
						className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
					}
				}

				IReportStrategy strategy = createInstance(className);
				strategy.DataAccess = da;
				strategy.ReportName = reportName;
				strategy.ReportID = reportID;

				// The full array, not just the values read above, is passed on, so positions 2 to
				// 7 reach the strategy unchanged.
				return strategy.LoadReportDataSet(reportParams);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

        /// <summary>
        /// Reads only indexes 0, 1 and 5, so six elements are enough at this layer; otherwise it
        /// follows LoadReportDataSet and calls the strategy's LoadReportDataSet_Improve.
        /// </summary>
        public DataSet LoadReportDataSet_Improve(params object[] reportParams)
        {
            string reportName = reportParams.GetValue(0).ToString();
            string reportID = reportParams.GetValue(1).ToString();
            string className = reportParams.GetValue(5).ToString();
           
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                if (className == null || className == string.Empty)
                {
                    SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);
                    da.Open();
                    DataSet ds = tableDAO.FindReportByReportid(reportID);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
                    }
                }
                IReportStrategy strategy = createInstance(className);
                strategy.DataAccess = da;
                strategy.ReportName = reportName;
                strategy.ReportID = reportID;
                return strategy.LoadReportDataSet_Improve(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 多次手术统计介入特用
        /// </summary>
        public DataSet LoadReportDataSet_Improve_WT5B(params object[] reportParams)
        {
            string reportName = reportParams.GetValue(0).ToString();
            string reportID = reportParams.GetValue(1).ToString();
            string className = reportParams.GetValue(5).ToString();
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                if (className == null || className == string.Empty)
                {
                    SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);
                    da.Open();
                    DataSet ds = tableDAO.FindReportByReportid(reportID);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
                    }
                }

                IReportStrategy strategy = createInstance(className);
                strategy.DataAccess = da;
                strategy.ReportName = reportName;
                strategy.ReportID = reportID;

                // Same lookup and setup as LoadReportDataSet_Improve, routed to the strategy's
                // LoadReportDataSet_Improve_WT5B.
                return strategy.LoadReportDataSet_Improve_WT5B(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

		/// <summary>
		/// 特殊统计
		/// </summary>
		public DataSet LoadReportDataSet_YJ(params object[] reportParams)
		{
			string reportName = reportParams.GetValue(0).ToString();
			string reportID = reportParams.GetValue(1).ToString();
			string className = reportParams.GetValue(5).ToString();
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

			try
			{
				if(className == null || className == string.Empty)
				{
					SelfDescriptionTableDAO tableDAO = new SelfDescriptionTableDAO(da);

					da.Open();

					DataSet ds = tableDAO.FindReportByReportid(reportID);

					if(ds.Tables[0].Rows.Count > 0)
					{
						className = ds.Tables[0].Rows[0]["REFLECTIONCLASSNAME"].ToString();
					}
				}

				IReportStrategy strategy = createInstance(className);
				strategy.DataAccess = da;
				strategy.ReportName = reportName;
				strategy.ReportID = reportID;

				// Routes to the strategy's LoadReportDataSet_YJ; a non-empty class name at index 5
				// from the caller bypasses the report table entirely.
				return strategy.LoadReportDataSet_YJ(reportParams);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
	}
}
