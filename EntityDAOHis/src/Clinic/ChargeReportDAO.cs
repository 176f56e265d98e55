/*
 * Stores D_CHARGE_REPORT rows keyed by ORDERID and computes per-doctor average charges from
 * D_DETAIL_ACCOUNT, all through an injected IDataAccess. The three write methods follow one
 * pattern. Each builds a parameterized statement, runs it once for every row of the DataSet's
 * D_CHARGE_REPORT table, and treats zero affected rows as a failure. Every failure, including that
 * zero-row case, leaves as a LogonException that carries the original message and cause. Every
 * method dereferences the data field, so instances must be built with the IDataAccess constructor.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Clinic;


namespace EntityDAO.His.Clinic
{
	public class ChargeReportDAO:IEntityDAO
	{
	    private	IDataAccess data;
	    /// <summary>
	    /// Leaves data null, so any later call fails with a NullReferenceException, which the catch
	    /// blocks turn into a LogonException.
	    /// </summary>
	    public  ChargeReportDAO()
	    {
	    }
	    public ChargeReportDAO(IDataAccess data)
	    {
	        this.data = data;
	    }


	    public void insertEntity(DataSet entityData)
	    {
	        try
	        {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO D_CHARGE_REPORT (ORDERID,STARTDETAILACCOUNTID,ENDDETAILACCOUNTID,STARTTIME,ENDTIME,OVERTYPETIMES,OPERATORID) values (:ORDERID,:STARTDETAILACCOUNTID,:ENDDETAILACCOUNTID,:STARTTIME,:ENDTIME,:OVERTYPETIMES,:OPERATORID)";
                // Each ParamField pairs a statement placeholder with the row column of the same
                // name. The list follows the order in which the placeholders appear in the SQL.
                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField(":ORDERID","ORDERID"),
                    new ParamField(":STARTDETAILACCOUNTID","STARTDETAILACCOUNTID"),
                    new ParamField(":ENDDETAILACCOUNTID","ENDDETAILACCOUNTID"),
                    new ParamField(":STARTTIME","STARTTIME"),
                    new ParamField(":ENDTIME","ENDTIME"),
                    new ParamField(":OVERTYPETIMES","OVERTYPETIMES"),
                    new ParamField(":OPERATORID","OPERATORID")
                 };
			        
			        
                foreach (DataRow dr in entityData.Tables["D_CHARGE_REPORT"].Rows)
                {
                    int i = data.ExecuteNonQuery(dr,sqlStruct);
                    // A row that affects nothing ends the loop, and this method does not reverse
                    // rows already inserted before it. The catch below wraps this exception in a
                    // second LogonException with the same message.
                    if(i == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
	        catch (Exception ee)
	        {
				throw new LogonException(ee.Message, ee);
	        }
	    }

	    public void updateEntity(DataSet entityData)
	    {
	        try
	        {
                SqlStruct sqlStruct = new SqlStruct();
                // Only ORDERID selects the row, so it is listed last to match its place in the
                // WHERE clause. An ORDERID with no stored row affects zero rows and throws the
                // update-failure exception.
                sqlStruct.SqlString = "UPDATE D_CHARGE_REPORT SET STARTDETAILACCOUNTID=:STARTDETAILACCOUNTID,ENDDETAILACCOUNTID=:ENDDETAILACCOUNTID,STARTTIME=:STARTTIME,ENDTIME=:ENDTIME,OVERTYPETIMES=:OVERTYPETIMES,OPERATORID=:OPERATORID WHERE ORDERID=:ORDERID";
                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField(":STARTDETAILACCOUNTID","STARTDETAILACCOUNTID"),
                    new ParamField(":ENDDETAILACCOUNTID","ENDDETAILACCOUNTID"),
                    new ParamField(":STARTTIME","STARTTIME"),
                    new ParamField(":ENDTIME","ENDTIME"),
                    new ParamField(":OVERTYPETIMES","OVERTYPETIMES"),
                    new ParamField(":OPERATORID","OPERATORID"),
                    new ParamField(":ORDERID","ORDERID")
                 };
			        
			        
                foreach (DataRow dr in entityData.Tables["D_CHARGE_REPORT"].Rows)
                {
                    int i = data.ExecuteNonQuery(dr,sqlStruct);
                    if(i == 0)
                    {
                        throw new LogonException("数据更新失败!");
                    }
                }
            }
	        catch (Exception ee)
	        {
				throw new LogonException(ee.Message, ee);
	        }
	    }
		
	    public void deleteEntity(DataSet entityData)
	    {
	        try
	        {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM D_CHARGE_REPORT WHERE ORDERID=:ORDERID";
                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField(":ORDERID","ORDERID")
                 };
			        
			        
                // Deletes by ORDERID alone. A row whose ORDERID is already gone stops the loop
                // with the delete-failure exception.
                foreach (DataRow dr in entityData.Tables["D_CHARGE_REPORT"].Rows)
                {
                    int i = data.ExecuteNonQuery(dr,sqlStruct);
                    if(i == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
			}
	        catch (Exception ee)
	        {
				throw new LogonException(ee.Message, ee);
	        }
	    }	

	    public DataSet FindByPrimaryKey(object strKeyValue)
	    {
	        string strSql = "";
	        DataSet ds = new DataSet();
	        try
            {							
                SqlStruct sqlStruct = new SqlStruct() ;
                strSql = "SELECT D_CHARGE_REPORT.ORDERID,D_CHARGE_REPORT.STARTDETAILACCOUNTID,D_CHARGE_REPORT.ENDDETAILACCOUNTID,D_CHARGE_REPORT.STARTTIME,D_CHARGE_REPORT.ENDTIME,D_CHARGE_REPORT.OVERTYPETIMES,D_CHARGE_REPORT.OPERATORID from D_CHARGE_REPORT WHERE ORDERID=:ORDERID";
                QueryParameterCollection pc = new QueryParameterCollection(1);
		        pc.Add(":ORDERID",strKeyValue);
                data.ExecuteDataset(strSql,pc,ds,"D_CHARGE_REPORT");

                return ds;
            } 
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
		
		public DataSet GetAvgClinicData(DateTime starttime,DateTime endtime)
		{
			string strSql = "" ;
	        DataSet ds = new DataSet();
	        try
            {
                SqlStruct sqlStruct = new SqlStruct() ;   
                // Three UNION ALL branches feed the outer query. The first gives, per doctor,
                // MONEY on items 01 to 04 divided by the count of distinct INVOICEID (AVGLIST).
                // The second gives, per doctor, MONEY on all other items divided by the count of
                // distinct DIAGNOSEID (AVGFEE). The third gives MONEY over every record in range
                // divided by distinct DIAGNOSEID (AVGCLINICFEE), under an empty name. The outer
                // SUM with GROUP BY USERNAME merges each doctor's rows, because the zero columns
                // add nothing. Example: 300 over two invoices on item 01 gives AVGLIST 150.
                strSql = @"SELECT USERNAME AS DOCTOR, SUM(AVGLIST) AS AVGLIST,SUM(AVGFEE) AS AVGFEE,SUM(AVGCLINICFEE) AS AVGCLINICFEE FROM(SELECT TU.USERNAME, SUM(DDA.MONEY)/COUNT(DISTINCT DDA.INVOICEID) AS AVGLIST, 0 AS AVGFEE, 0 AS AVGCLINICFEE FROM T_USERS TU, D_DETAIL_ACCOUNT DDA WHERE TU.USERID = DDA.DOCTORID AND (DDA.ITEMID = '01' OR DDA.ITEMID = '02' OR DDA.ITEMID = '03' OR DDA.ITEMID = '04') AND (DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME) GROUP BY TU.USERNAME UNION ALL SELECT TU.USERNAME, 0 AS AVGLIST, SUM(DDA.MONEY)/COUNT(DISTINCT DDA.DIAGNOSEID) AS AVGFEE, 0 AS AVGCLINICFEE FROM T_USERS TU, D_DETAIL_ACCOUNT  DDA WHERE TU.USERID = DDA.DOCTORID AND DDA.ITEMID <> '01' AND DDA.ITEMID <> '02' AND DDA.ITEMID <> '03' AND DDA.ITEMID <> '04' AND (DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME) GROUP BY TU.USERNAME UNION ALL SELECT '' AS USERNAME, 0 AS AVGLIST, 0 AS AVGFEE, SUM(MONEY)/COUNT(DISTINCT DIAGNOSEID) AS AVGCLINICFEE FROM D_DETAIL_ACCOUNT WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME )  T1 GROUP BY USERNAME";
                // BETWEEN makes both bounds inclusive, and all three branches reuse them. Only the
                // first two branches need DOCTORID to match a T_USERS USERID. Rows with a null
                // ITEMID fail the <> tests, so they count only toward AVGCLINICFEE.
                QueryParameterCollection pc = new QueryParameterCollection(2);
		        pc.Add(":STARTTIME",starttime);
		        pc.Add(":ENDTIME",endtime);
		      
		        data.ExecuteDataset(strSql,pc,ds,"");

                return ds;
            } 
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
		}
	}
}
