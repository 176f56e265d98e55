/*
 * Reads database catalog data and runs report queries for the report center, all through the
 * IDataAccess instance given to the constructor. GetAllStoredProcedure lists user-defined
 * procedures together with an identifier. GetStroredProcedureParams takes that identifier and
 * lists the procedure's parameters, which gives a caller what it needs to build the inputs for
 * ExecStoredProc. ExecStoredProc binds parameters in the order of a key list, calls the procedure
 * and writes output values back into the caller's outParamList. GetAllStoredProcedure,
 * GetStroredProcedureParams and the execution step of ExecStoredProc wrap any exception in
 * LogonException, while LoadOffices and GetLeechdomPayMoney rewrap only a LogonException.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
namespace EntityDAO.His.Common
{
    /// <summary>
    /// ReportSolutionDAO:报表中心模块所需数据访问对象
    /// </summary>
    public class ReportSolutionDAO
    {
        /// <summary>
        /// Set once by the constructor. Every method uses it to choose the SQL text for the
        /// database type and to run the queries.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// write log
        /// </summary>
        private LogService log;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据访问帮助实例</param>
        public ReportSolutionDAO(IDataAccess data)
        {
            // The logger is created under the name "HisServer". ExecStoredProc writes the database
            // type and its progress through the call to it.
            log = LogService.Createinstance("HisServer");
            this.data = data;
        }
        /// <summary>
        /// 程序名称：GetAllStoredProcedure
        /// 
        /// 功能描述：通过查询存储过程系统表联合限制条件获取全部数据库过程
        /// 
        /// 备    注：仅筛选非数据库系统创建的存储过程
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllStoredProcedure()
        {
            string sqlString = string.Empty;
            try
            {
                /****************************问题说明*******************************
                在以下数据更换数据库存储过程系统表是便捷操作：
                但是刨除系统创建的存储过程时候比较麻烦，尤其是针对非dbo用户调取某
                数据库系统存储过程，比如常用的查询帮助等等
                   1：如果切换数据库类型一定要修改这个过程以便支持
                   2： DB2数据库自行创建存储过程最好有一个固定的特征，便于识别。
                       建议命名为sp_newname
                       防止Definer过滤掉排除的存储过程，下面DEFINER <> 'SYSIBM'
                       既为排除Define系统为SYSIBM的存储过程
                *********************************************************************/
                switch (data.DatabaseType)
                {
                    // Only DB2 gets a query. Rows whose DEFINER is SYSIBM are dropped, so
                    // procedures created by the database system are left out. The SPECIFICNAME
                    // column, returned as 标识, is the value GetStroredProcedureParams takes as its
                    // argument.
                    case DatabaseType.DB2:
                        sqlString = "SELECT PROCNAME 过程名,SPECIFICNAME 标识 FROM SYSCAT.PROCEDURES WHERE DEFINER <> 'SYSIBM'";
                        break;
                    // Oracle and any other database type set no query text here.
                    case DatabaseType.Oracle:
                        break;
                }
                DataSet outFormObject = new DataSet();
                // The rows are filled into a new DataSet, which is returned to the caller.
                data.ExecuteDataset(sqlString, outFormObject);
                return outFormObject;
            }
            catch (Exception er)
            {
                // Any failure, including a database error, is rethrown as LogonException with the
                // original message and the original exception as its inner exception.
                throw new LogonException(er.Message, er);
            }
        }

        /// <summary>
        /// 程序名称：GetStroredProcedureParams
        /// 
        /// 功能描述：通过查询存储过程系统表联合限制条件获取全部参数
        /// </summary>
        /// <param name="specificName">存储过程标识</param>
        /// <returns></returns>
        public DataSet GetStroredProcedureParams(string specificName)
        {
            string sqlString = string.Empty;
            try
            {
                /*******************************问题说明********************************
                DB2系统表与ORACLE、MSSQL几乎完全不同，DB2连接的时候要刨除系统用户
                防止内存溢出，oracle需要链接dba库？？？在系统中做临时表，两者方式不
                同
                *************************************************************************/
                switch (data.DatabaseType)
                {
                    case DatabaseType.DB2:
                        // Filters SYSCAT.PROCPARMS by the specific name that GetAllStoredProcedure
                        // returns. The columns give each parameter's name, type, length, scale and
                        // mode.
                        sqlString = "SELECT PARMNAME 参数名,TYPENAME 参数类型,LENGTH 长度,SCALE 精度,PARM_MODE 类型 FROM SYSCAT.PROCPARMS WHERE SPECIFICNAME = :SPECIFICNAME";
                        break;
                    case DatabaseType.Oracle:
                        break;
                }
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // The name ":SPECIFICNAME" must match the placeholder in the DB2 statement above.
                parameters.Add(":SPECIFICNAME", specificName);
                DataSet outFormObject = new DataSet();
                data.ExecuteDataset(sqlString, parameters, outFormObject);
                return outFormObject;
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }


        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="storedProc">存储过程名称</param>
        /// <param name="keys">存储过程参数名称顺序的列表</param>
        /// <param name="inParamList">存储过程输入的参数列表</param>
        /// <param name="outParamList">存储过程输出到窗体的参数列表，key的取值必须根据返回参数值模板定义好，key前面需要跟上冒号</param>
        /// <returns>存储过程执行结果一个或多个结果集</returns>
        public DataSet ExecStoredProc(string storedProc, ArrayList keys, Hashtable inParamList, Hashtable outParamList)
        {
            // Logs both the instance's database type and the PersistenceProperty database type, so
            // the two can be compared in the log.
            log.Info("data.DatabaseType=" + data.DatabaseType.ToString());
            log.Info("PersistenceProperty" + PersistenceProperty.DatabaseType.ToString());
            // Sized for every entry in both tables, but this is only the starting capacity. The
            // parameters actually added come one per key in keys.
            QueryParameterCollection parameters = new QueryParameterCollection(inParamList.Count + outParamList.Count);
            QueryParameter queryParam = null;

            // keys sets the binding order, and each key is looked up first in inParamList and then
            // in outParamList.
            IEnumerator keysEnum = keys.GetEnumerator();
            //按输入的序号索引添加参数
            while (keysEnum.MoveNext())
            {
                log.Info("data.DatabaseType2=" + data.DatabaseType.ToString() + "  ");
                // A key with a non-null value in inParamList becomes an input parameter. Any other
                // key, including one whose input value is null, is treated as an output parameter.
                if (inParamList[keysEnum.Current] != null)
                {
                    switch (data.DatabaseType)
                    {
                        case Sylatro.Data.DatabaseType.DB2:
                            { queryParam = new QueryParameter(keysEnum.Current.ToString(), inParamList[keysEnum.Current]); break; }
                        case Sylatro.Data.DatabaseType.SqlServer:

                            { queryParam = new QueryParameter(keysEnum.Current.ToString(), inParamList[keysEnum.Current]); break; }
                        case Sylatro.Data.DatabaseType.Oracle:
                            {
                                queryParam =new QueryParameter(keysEnum.Current.ToString() , inParamList[keysEnum.Current]);
                                break;
                            }
                    }
                }
                else
                {
                    // For DB2 and SQL Server, the output parameter also gets the text of its
                    // current outParamList value as its third argument. A key missing from
                    // outParamList makes that ToString call throw NullReferenceException; this
                    // happens before the try, so it is not wrapped in LogonException.
                    switch (data.DatabaseType)
                    {
                        case Sylatro.Data.DatabaseType.DB2:
                            { queryParam = new QueryParameter(keysEnum.Current.ToString(), outParamList[keysEnum.Current], outParamList[keysEnum.Current].ToString(), ParameterDirection.Output); break; }
                        case Sylatro.Data.DatabaseType.SqlServer:
                            {
                                queryParam = new QueryParameter(keysEnum.Current.ToString(), outParamList[keysEnum.Current], outParamList[keysEnum.Current].ToString(), ParameterDirection.Output); break;
                            }
                        // The Oracle form passes the value and the direction without that text
                        // argument.
                        case Sylatro.Data.DatabaseType.Oracle:
                            { queryParam = new QueryParameter(keysEnum.Current.ToString(), outParamList[keysEnum.Current], ParameterDirection.Output); break; }
                    }
                }
                parameters.Add(queryParam);
            }

            DataSet outFormObject = new DataSet();
            //调用存储过程
            try
            {
                log.Info("开始执行");
                // Runs storedProc as a stored procedure. ExecuteDataset fills outFormObject with
                // the returned result set or sets, and the output parameters receive their values.
                data.ExecuteDataset(CommandType.StoredProcedure, storedProc, parameters, outFormObject);
                log.Info("执行完成");
                //获取输出参数之后拼装到输出参数list里面返回
                foreach (QueryParameter qp in parameters)
                {
                    // Only names that already hold a non-null entry in outParamList are updated,
                    // so input parameters are skipped. For example, keys [":A", ":B"] with
                    // inParamList {":A": 5} and outParamList {":B": 0} bind :A as input and :B as
                    // output, and afterwards outParamList[":B"] holds the procedure's output.
                    if (outParamList[qp.ParameterName] != null)
                    {
                        outParamList[qp.ParameterName] = qp.Value;
                    }
                }
                log.Info("匹配输出参数完成");

                return outFormObject;
            }
            catch (Exception er)
            {
                // Only failures from the execution and the copy-back are wrapped here; the
                // parameter-building loop above runs outside the try.
                throw new LogonException(er.Message, er);
            }
        }
        /// <summary>
        /// 获取所有开方医师科室
        /// </summary>
        /// <returns></returns>
        public DataSet LoadOffices()
        {
            try
            {
                string sql = string.Empty;                
                DataSet result = new DataSet();
                // DISTINCT gives one row per office name across the five listed office types. The
                // table in result is named OfficeNames.
                sql = " SELECT DISTINCT OFFICE FROM T_OFFICE WHERE OFFICETYPE IN('临床','医技','药房','检验','手术') ";
                data.ExecuteDataset(sql, result, "OfficeNames");
                return result;
            }
            catch (LogonException ex)
            {
                // Only a LogonException is caught and rewrapped; any other exception reaches the
                // caller as it is.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药库按供应商统计药品付款金额
        /// </summary>
        /// <param name="inParamList">输入参数（供应商信息）</param>
        /// <returns>返回查询的药品结果集合</returns>
        public DataSet GetLeechdomPayMoney(Hashtable inParamList)
        {
            try
            {
                // inParamList must hold StarTime, EndTime, UnitId and leechdomClass. A missing key
                // makes ToString throw NullReferenceException, and a date text that cannot be
                // parsed makes Convert throw. Neither is caught, because the catch below takes
                // only LogonException.
                DateTime startTime = Convert.ToDateTime(inParamList["StarTime"].ToString());
                DateTime endTime = Convert.ToDateTime(inParamList["EndTime"].ToString());
                string UnitIdCodeNo = inParamList["UnitId"].ToString();
                string leechdomClass = inParamList["leechdomClass"].ToString();
                string sqlSelectCodeNo = string.Empty;
                QueryParameterCollection queryPara = new QueryParameterCollection();
                // A UnitId of "-1" means all suppliers, so no supplier condition is added.
                if (UnitIdCodeNo != "-1")
                {
                    sqlSelectCodeNo = " and  P.SUPPLIERSID =@UnitId";
                    queryPara.Add("@UnitId", UnitIdCodeNo);
                }
                // A class of "全部" or an empty string means all classes. With UnitId "12" and class
                // "全部", only the supplier condition and @UnitId are added.
                if (leechdomClass != "全部" && leechdomClass != "")
                {
                    sqlSelectCodeNo += " and C.LEECHDOMCLASS=@leechdomClass ";
                    queryPara.Add("@leechdomClass", leechdomClass);
                }

                // PayMoney sums BUYPRICE / ChangeRatio * BORROWAMOUNT for each supplier and drug
                // class and rounds to 2 places; a row with BUYPRICE 10, ChangeRatio 5 and
                // BORROWAMOUNT 3 adds 6. OPERATEDATE is inclusive at both ends, and the optional
                // conditions are placed just before GROUP BY.
                DataSet result = new DataSet();
                //金额
                string sql = @" SELECT T_STOCK_UNIT.StockUnitID,T_STOCK_UNIT.UnitName,C.LEECHDOMCLASS, Round( Sum(P.BUYPRICE/T.ChangeRatio*P.BORROWAMOUNT) ,2) as PayMoney  FROM T_LEECHDOM_PAYMENTDETAIL P , T_CODEX_DETAIL T ,T_CODEX C, T_STOCK_UNIT   where  T.LEECHDOMNO =C.LEECHDOMNO and   P.LEECHDOMNO =T.LEECHDOMDETAILNO and P.OPERATEDATE >=@StarTime and P.OPERATEDATE <=@EndTime and P.SUPPLIERSID = T_STOCK_UNIT.StockUnitID  "
                               + sqlSelectCodeNo + "   group by T_STOCK_UNIT.StockUnitID,T_STOCK_UNIT.UnitName,C.LEECHDOMCLASS";
                // @StarTime and @EndTime are always added, whichever filters were added above.
                queryPara.Add("@StarTime", startTime);
                queryPara.Add("@EndTime", endTime);
                data.ExecuteDataset(sql, queryPara, result);
                return result;
            }
            catch (LogonException ex)
            {
                // Only a LogonException is rewrapped here; other exceptions pass up unchanged.
                throw new LogonException(ex.Message, ex);
            }
        }       
    }
}
