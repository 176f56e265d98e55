/*
 * Reads and writes laundry order lines in PRS_LAUNDER, where one line is identified by LAUNDERNO
 * together with LAUNDERSMALLNO. The insert, update and delete methods take a DataSet and run one
 * parameterized statement for each row of its PRS_LAUNDER table. The finders fill either a
 * LaunderData or a plain DataSet from a query. The order-level methods match on LAUNDERNO alone,
 * so they read, delete or audit every line of an order at once. Every method goes through the
 * IDataAccess field, and every failure inside a method leaves as a LogonException wrapping the
 * original exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.ProvideService;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ProvideService
{
	/// <summary>
	/// EntityDAO 的摘要说明。
	/// </summary>
	public class LaunderDAO : IEntityDAO
	{
        #region 构造函数
        /// <summary>
        /// Shared by every method and assigned only by the constructor that takes an IDataAccess.
        /// </summary>
        private Sylatro.Data.IDataAccess data;

        /// <summary>
        /// Leaves the data field null, so any method later called on such an instance throws a
        /// NullReferenceException, which its catch turns into a LogonException.
        /// </summary>
        public LaunderDAO()
        {
        }

        public LaunderDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region IEntityDAO 成员

        /// <summary>
        /// Inserts each row of the PRS_LAUNDER table in entityData as a new line. An empty table
        /// runs no statement. A DataSet without that table makes the Tables indexer return null, so
        /// the loop throws and the failure is wrapped.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct st=new Sylatro.Data.SqlStruct();
                // The 18 columns and the 18 placeholders are listed in the same order. A column
                // added here also needs a placeholder, a ParamField entry and a larger array.
                st.SqlString="INSERT INTO PRS_LAUNDER (" + 
                    "AMOUNT," + 
                    "AUDITINGOPERATORID," + 
                    "AUDITINGTIME," + 
                    "BELONGOFFICEID," + 
                    "DESINFECTIONNO," + 
                    "DESINFECTIONPRICE," + 
                    "DESINFECTIONSMALLNO," + 
                    "LAUNDERNO," + 
                    "MARK," + 
                    "MONEY," + 
                    "OPERATEDATE," + 
                    

                    "OPERATORID," +
                    "PACKAGEID,"+
                    "PROVIDEPRICE," + 
                    "LAUNDERSMALLNO," + 
                    
                    "STOREROOMID,"+      
                    "LAUNDERSTATE,"+
                    "OPERATETIME"+
                    ") values (" + 
                    "@AMOUNT," + 
                    "@AUDITINGOPERATORID," + 
                    "@AUDITINGTIME," + 
                    "@BELONGOFFICEID," + 
                    "@DESINFECTIONNO," + 
                    "@DESINFECTIONPRICE," + 
                    "@DESINFECTIONSMALLNO," + 
                    "@LAUNDERNO," + 
                    "@MARK," + 
                    "@MONEY," + 
                    "@OPERATEDATE," + 


                    "@OPERATORID," +
                    "@PACKAGEID,"+
                    "@PROVIDEPRICE," + 
                    "@LAUNDERSMALLNO," + 
                    
                    "@STOREROOMID,"+
                    "@LAUNDERSTATE,"+
                    "@OPERATETIME"+
                    ")";
                // Each entry pairs a placeholder with the column name of the same text, and those
                // values come from the row handed to ExecuteNonQuery. The rows are therefore
                // expected to carry all 18 of these column names.
                Sylatro.Data.ParamField[] ss=new Sylatro.Data.ParamField[18];
				ss[0]=new Sylatro.Data.ParamField("@AMOUNT","AMOUNT");
				ss[1]=new Sylatro.Data.ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID");
				ss[2]=new Sylatro.Data.ParamField("@AUDITINGTIME","AUDITINGTIME");
				ss[3]=new Sylatro.Data.ParamField("@BELONGOFFICEID","BELONGOFFICEID");
				ss[4]=new Sylatro.Data.ParamField("@DESINFECTIONNO","DESINFECTIONNO");
				ss[5]=new Sylatro.Data.ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE");
				ss[6]=new Sylatro.Data.ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO");
				ss[7]=new Sylatro.Data.ParamField("@LAUNDERNO","LAUNDERNO");
				ss[8]=new Sylatro.Data.ParamField("@MARK","MARK");
				ss[9]=new Sylatro.Data.ParamField("@MONEY","MONEY");
				ss[10]=new Sylatro.Data.ParamField("@OPERATEDATE","OPERATEDATE");


				ss[11]=new Sylatro.Data.ParamField("@OPERATORID","OPERATORID");
				ss[12]=new Sylatro.Data.ParamField("@PACKAGEID","PACKAGEID");
				ss[13]=new Sylatro.Data.ParamField("@PROVIDEPRICE","PROVIDEPRICE");
				ss[14]=new Sylatro.Data.ParamField("@LAUNDERSMALLNO","LAUNDERSMALLNO");


				ss[15]=new Sylatro.Data.ParamField("@STOREROOMID","STOREROOMID");
				ss[16]=new Sylatro.Data.ParamField("@LAUNDERSTATE","LAUNDERSTATE");
				ss[17]=new Sylatro.Data.ParamField("@OPERATETIME","OPERATETIME");


                st.ParamFields=ss;

                // The statement and its parameter list are built once and reused for every row.
                // The loop opens no transaction of its own, so when one row fails, the rows before
                // it have already been sent.
                foreach (System.Data.DataRow dr in entityData.Tables["PRS_LAUNDER"].Rows)
                {
                    this.data.ExecuteNonQuery(dr,st);
                }
            }
            catch(Exception ex)
            {
                // Wraps any failure in a LogonException that copies the message and keeps the
                // original as its inner exception.
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Rewrites every non-key column of each row's line. The affected-row count is not checked,
        /// so a row whose keys match nothing changes nothing and raises no error.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct st=new Sylatro.Data.SqlStruct();
                // LAUNDERNO and LAUNDERSMALLNO appear only in the WHERE clause, so this method
                // cannot change a line's keys. They still need ParamField entries because the
                // WHERE clause binds them.
                st.SqlString="UPDATE PRS_LAUNDER SET " + 
                    "AMOUNT=@AMOUNT," + 
                    "AUDITINGOPERATORID=@AUDITINGOPERATORID," + 
                    "AUDITINGTIME=@AUDITINGTIME," + 
                    "BELONGOFFICEID=@BELONGOFFICEID," + 
                    "DESINFECTIONNO=@DESINFECTIONNO," + 
                    "DESINFECTIONPRICE=@DESINFECTIONPRICE," + 
                    "DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO," + 
                    "MARK=@MARK," + 
                    "MONEY=@MONEY," + 
                    "OPERATEDATE=@OPERATEDATE," + 


                    "OPERATORID=@OPERATORID," +


                    "PROVIDEPRICE=@PROVIDEPRICE,"+
                    "PACKAGEID = @PACKAGEID,"+
                    "STOREROOMID = @STOREROOMID,"+
                    "LAUNDERSTATE = @LAUNDERSTATE,"+
                    "OPERATETIME = @OPERATETIME"+
                    " WHERE LAUNDERNO=@LAUNDERNO AND LAUNDERSMALLNO = @LAUNDERSMALLNO";
                Sylatro.Data.ParamField[] ss=new Sylatro.Data.ParamField[18];
				ss[0]=new Sylatro.Data.ParamField("@AMOUNT","AMOUNT");
				ss[1]=new Sylatro.Data.ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID");
				ss[2]=new Sylatro.Data.ParamField("@AUDITINGTIME","AUDITINGTIME");
				ss[3]=new Sylatro.Data.ParamField("@BELONGOFFICEID","BELONGOFFICEID");
				ss[4]=new Sylatro.Data.ParamField("@DESINFECTIONNO","DESINFECTIONNO");
				ss[5]=new Sylatro.Data.ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE");
				ss[6]=new Sylatro.Data.ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO");
				ss[7]=new Sylatro.Data.ParamField("@MARK","MARK");
				ss[8]=new Sylatro.Data.ParamField("@MONEY","MONEY");
				ss[9]=new Sylatro.Data.ParamField("@OPERATEDATE","OPERATEDATE");
				ss[10]=new Sylatro.Data.ParamField("@OPERATORID","OPERATORID");
				ss[11]=new Sylatro.Data.ParamField("@PROVIDEPRICE","PROVIDEPRICE");
				ss[12]=new Sylatro.Data.ParamField("@LAUNDERNO","LAUNDERNO");
				ss[13]=new Sylatro.Data.ParamField("@PACKAGEID","PACKAGEID");
				ss[14]=new Sylatro.Data.ParamField("@LAUNDERSMALLNO","LAUNDERSMALLNO");
				ss[15]=new Sylatro.Data.ParamField("@STOREROOMID","STOREROOMID");
				ss[16]=new Sylatro.Data.ParamField("@LAUNDERSTATE","LAUNDERSTATE");
				ss[17]=new Sylatro.Data.ParamField("@OPERATETIME","OPERATETIME");
                st.ParamFields=ss;

                foreach (System.Data.DataRow dr in entityData.Tables["PRS_LAUNDER"].Rows)
                {
                    this.data.ExecuteNonQuery(dr,st);
                }
            
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Deletes one line per row, matched on both key columns, so only those two columns are
        /// read from each row. As with update, a row that matches nothing passes without error.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct st=new Sylatro.Data.SqlStruct();
                st.SqlString="DELETE FROM PRS_LAUNDER WHERE LAUNDERNO=@LAUNDERNO AND LAUNDERSMALLNO=@LAUNDERSMALLNO";
                Sylatro.Data.ParamField[] ss=new Sylatro.Data.ParamField[2];
                ss[0]=new Sylatro.Data.ParamField("@LAUNDERNO","LAUNDERNO");
                ss[1]=new Sylatro.Data.ParamField("@LAUNDERSMALLNO","LAUNDERSMALLNO");
                st.ParamFields=ss;
                foreach (System.Data.DataRow dr in entityData.Tables["PRS_LAUNDER"].Rows)
                {
                    this.data.ExecuteNonQuery(dr,st);
                }
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Fills a new LaunderData under the table name PRS_LAUNDER, which is the name the write
        /// methods read. Its rows therefore sit where insertEntity, updateEntity and deleteEntity
        /// look for them.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                Sylatro.Data.SqlStruct st=new Sylatro.Data.SqlStruct();
                string strSql = "";
                
                // The value is the order number, so this overload returns every line of the order.
                strSql="SELECT * FROM PRS_LAUNDER WHERE LAUNDERNO=@LAUNDERNO";

                LaunderData entityData=new LaunderData();

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@LAUNDERNO",strKeyValue);
                
                this.data.ExecuteDataset(strSql,paramCollection,entityData,"PRS_LAUNDER");
                
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Looks up a single line. KeyValue[0] is bound to the order number and KeyValue[1] to the
        /// line number, so the list order matters. A list with fewer than two items throws
        /// ArgumentOutOfRangeException, which is wrapped like any other failure.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                Sylatro.Data.SqlStruct st=new Sylatro.Data.SqlStruct();
                string strSql = "";
                
                strSql="SELECT * FROM PRS_LAUNDER WHERE LAUNDERNO=@LAUNDERNO AND LAUNDERSMALLNO=@LAUNDERSMALLNO";

                LaunderData entityData=new LaunderData();

                QueryParameterCollection paramCollection = new QueryParameterCollection(2);
                paramCollection.Add("@LAUNDERNO",KeyValue[0]);
                paramCollection.Add("@LAUNDERSMALLNO",KeyValue[1]);
                
                this.data.ExecuteDataset(strSql,paramCollection,entityData,"PRS_LAUNDER");
                
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        #endregion
        /// <summary>
        /// 根据供应室Id和洗涤单状态来获取洗涤单信息
        /// </summary>
        /// <param name="officeId">供应室Id</param>
        /// <param name="state">洗涤单状态 0-新录入 1-已审批</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindLaunderInfo(string officeId,int state)
        {
            try
            {
                string sqlText = "";
                DataSet ds = new DataSet();
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                // Lists the distinct order numbers of one storeroom in one state, with the
                // storeroom name from T_OFFICE under the alias STOREROOM, highest LAUNDERNO first.
                // The join drops lines whose STOREROOMID has no T_OFFICE row. The parameter names
                // carry the colon prefix used by these placeholders.
                sqlText = @"SELECT DISTINCT P.LAUNDERNO,A.OFFICE ""STOREROOM"" FROM PRS_LAUNDER P,T_OFFICE A WHERE P.STOREROOMID = A.OFFICEID
						 AND P.STOREROOMID = :OFFICEID AND P.LAUNDERSTATE = :STATE ORDER BY P.LAUNDERNO DESC";
				paramCollection.Add(":OFFICEID",officeId);
				paramCollection.Add(":STATE",state);
                this.data.ExecuteDataset(sqlText,paramCollection,ds,"PRS_LAUNDER");
                
                return ds;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Returns the lines of one order joined with PRS_PACKAGEDICTIONARY_RECORD,
        /// PRS_DESINFECTION_MANAGE, T_OPERATOR and T_OFFICE twice, ordered by line number. T_OFFICE
        /// appears as A for the storeroom and as B for the owning office. M.AMOUNT is renamed
        /// STORAGEAMOUNT so it stays apart from the line's own AMOUNT. Every join is an inner join,
        /// so a line lacking a match in any table is left out.
        /// </summary>
        public System.Data.DataSet FindLaunderInfo(string launderNo)
        {
            try
            {
                string sqlText = "";
                LaunderData entityData = new LaunderData();
                QueryParameterCollection paramCollection = new QueryParameterCollection();
     
                sqlText = @"SELECT P.*,D.*,M.AMOUNT ""STORAGEAMOUNT"",A.OFFICE ""STOREROOM"",TP.OPERATORNAME,B.OFFICE ""BELONGOFFICE"" 
						    FROM PRS_LAUNDER P,PRS_PACKAGEDICTIONARY_RECORD D,PRS_DESINFECTION_MANAGE M,T_OFFICE A,T_OFFICE  B,T_OPERATOR  TP
						    WHERE P.PACKAGEID = D.PACKAGEID AND P.LAUNDERNO = @LAUNDERNO AND P.STOREROOMID = A.OFFICEID
						    AND P.OPERATORID = TP.OPERATORID
						    AND P.DESINFECTIONNO = M.DESINFECTIONNO AND P.DESINFECTIONSMALLNO = M.DESINFECTIONSMALLNO
						    AND P.BELONGOFFICEID = B.OFFICEID ORDER BY P.LAUNDERSMALLNO";

                paramCollection.Add(":LAUNDERNO",launderNo);
                
                this.data.ExecuteDataset(sqlText,paramCollection,entityData,"PRS_LAUNDER");
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Removes every line of an order in one statement, whereas deleteEntity removes lines one
        /// row at a time.
        /// </summary>
        public void DeleteLaunderInfo(string launderNo)
        {
            try
            {
                int row = 0;
                string sqlText = "";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                
                sqlText = "DELETE FROM PRS_LAUNDER WHERE LAUNDERNO=@LAUNDERNO  ";
   
                paramCollection.Add("@LAUNDERNO",launderNo);
                
                row = this.data.ExecuteNonQuery(sqlText,paramCollection);

                // Zero affected rows means no line had this order number. The LogonException
                // thrown here is caught below and wrapped again, so callers receive it as the
                // inner exception of a second LogonException with the same message.
                if (row == 0)
                {
                    throw new LogonException("删除没有成功");                  
                }
                return ;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Returns the LAUNDERSTATE of an order as a string. An order may have several lines, and
        /// only the value from the first row the query returns is read. LaunderAuditing sets all
        /// lines of an order together.
        /// </summary>
        public string FindAuditStateMark(string launderNo)
        {
            try
            {
                string sqlText = "";
                string auditState = "";
                QueryParameterCollection paramCollection = new QueryParameterCollection();

                sqlText = "SELECT LAUNDERSTATE FROM PRS_LAUNDER WHERE LAUNDERNO = @LAUNDERNO";
                paramCollection.Add("@LAUNDERNO",launderNo);
                // If no line matches and the scalar comes back null, ToString throws and the catch
                // wraps that as a LogonException.
                auditState = this.data.ExecuteScalar(sqlText,paramCollection).ToString();
                return auditState;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 审核操作，即洗涤科就收洗涤单的操作
        /// </summary>
        /// <param name="launderNo">洗涤单号</param>
        /// <param name="auditingPersonId">审核人</param>
        public void LaunderAuditing(string launderNo,string auditingPersonId)
        {
            try
            {
                string sqlText = "";
                //更新表
                sqlText = "UPDATE PRS_LAUNDER SET LAUNDERSTATE=1,AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGTIME=@AUDITINGTIME WHERE LAUNDERNO=@LAUNDERNO";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@AUDITINGOPERATORID",auditingPersonId);
                // The audit time is the application's local clock at the moment of the call. Every
                // line of the order receives the same time and the same auditor, and state 1.
                paramCollection.Add("@AUDITINGTIME",System.DateTime.Now);
                paramCollection.Add("@LAUNDERNO",launderNo);
                int row = this.data.ExecuteNonQuery(sqlText,paramCollection);

                // No affected rows means the order number matched no line. As in
                // DeleteLaunderInfo, the catch wraps this exception again.
                if (row == 0)
                {
                    throw new LogonException("更新没有成功");                  
                }
                return ;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
    }
}
