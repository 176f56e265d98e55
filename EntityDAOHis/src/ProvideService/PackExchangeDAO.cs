/*
 * Reads and writes department pack handover records in the PRS_PACKEXCHANGE table through the
 * injected IDataAccess, using EXCHANGENO as the key in every lookup, update and delete. The
 * generic insertEntity, updateEntity and deleteEntity walk each row of the PRS_PACKEXCHANGE table
 * in a caller's DataSet and run one parameterized statement per row. The finders bind their
 * parameters by name and fill a new DataSet. ExchangeAuditing is a separate update that sets
 * EXCHANGESTATE to 1, which FindAuditStateMark then reads back as text. Every method except the
 * constructors catches any exception and rethrows it as a LogonException with the same message and
 * the original as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;

namespace EntityDAO.His.ProvideService
{
    public class PackExchangeDAO:IEntityDAO
    {
       /// <summary>
       /// Every method uses this without a null check, so an instance built with the parameterless
       /// constructor throws a wrapped LogonException from whichever method is called.
       /// </summary>
       private  IDataAccess data;
        #region    构造函数
        public PackExchangeDAO()
        {
        }
        public PackExchangeDAO(IDataAccess data)
        {
            this.data=data;
        }
        #endregion

        #region    增加
        /// <summary>
        /// Inserts one record per row of entityData's PRS_PACKEXCHANGE table, and EXCHANGENO is
        /// written from the row, so the caller must supply the key.
        /// </summary>
        public  void insertEntity(DataSet entityData)
        {
            try
            {
            	// Holds the affected-row count of the latest statement; zero means that row was
            	// not inserted.
            	int i=0;
                SqlStruct sqlStruct=new SqlStruct();
                //INSERT
                sqlStruct.SqlString="INSERT INTO PRS_PACKEXCHANGE (AUDITINGOPERATORID,AUDITINGTIME,BELONGOFFICEID,EXCHANGENO,OPERATORID,EXCHANGESTATE,EXCHANGETIME,EXISTINGOFFICEID,MARK,ORIGINALOFFICEID,EXCHANGEDATE) values (@AUDITINGOPERATORID,@AUDITINGTIME,@BELONGOFFICEID,@EXCHANGENO,@OPERATORID,@EXCHANGESTATE,@EXCHANGETIME,@EXISTINGOFFICEID,@MARK,@ORIGINALOFFICEID,@EXCHANGEDATE)";
                
                ParamField p1=new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID");
                ParamField p2=new ParamField("@AUDITINGTIME","AUDITINGTIME");
                ParamField p3=new ParamField("@BELONGOFFICEID","BELONGOFFICEID");
                ParamField p4=new ParamField("@EXCHANGENO","EXCHANGENO");
                ParamField p5=new ParamField("@OPERATORID","OPERATORID");
                ParamField p6=new ParamField("@EXCHANGESTATE","EXCHANGESTATE");
                ParamField p7=new ParamField("@EXCHANGETIME","EXCHANGETIME");
                ParamField p8=new ParamField("@EXISTINGOFFICEID","EXISTINGOFFICEID");
                ParamField p9=new ParamField("@MARK","MARK");
                ParamField p10=new ParamField("@ORIGINALOFFICEID","ORIGINALOFFICEID");
                ParamField p11=new ParamField("@EXCHANGEDATE","EXCHANGEDATE");
                // There is one entry per placeholder in the INSERT, each paired with the column of
                // the same name, so a placeholder added to the SQL needs an entry here as well.
                ParamField[] param={p1,p2,p3,p4,p5,p6,p7,p8,p9,p10,p11};
                sqlStruct.ParamFields=param;
                
                // If entityData has no table with this name, Tables returns null and the foreach
                // throws, which the catch rewraps; an empty table inserts nothing and returns
                // normally.
                foreach(DataRow dr in entityData.Tables["PRS_PACKEXCHANGE"].Rows)
                {
                    i=data.ExecuteNonQuery(dr, sqlStruct);
                    // Stops at the first row that inserts nothing; rows before it have already
                    // been executed and this method does not undo them.
                    if(i==0)
                    {
                    	throw new Exception("数据插入失败！");
                    }
                }
            }
            catch(Exception ex)
            {
                // This also catches the exception thrown above, so the caller sees a
                // LogonException that carries the same message.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region    修改
        /// <summary>
        /// Updates each row matched by EXCHANGENO. The key appears only in the WHERE clause, so
        /// this method cannot change the number itself.
        /// </summary>
        public  void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct=new SqlStruct();
                
                sqlStruct.SqlString="UPDATE PRS_PACKEXCHANGE SET AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGTIME=@AUDITINGTIME,\r\n    BELONGOFFICEID=@BELONGOFFICEID,OPERATORID=@OPERATORID,EXCHANGESTATE=@EXCHANGESTATE,EXCHANGETIME=@EXCHANGETIME,EXISTINGOFFICEID=@EXISTINGOFFICEID,\r\n    MARK=@MARK,ORIGINALOFFICEID=@ORIGINALOFFICEID,EXCHANGEDATE=@EXCHANGEDATE WHERE EXCHANGENO=@EXCHANGENO";
                
                ParamField p1=new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID");
                ParamField p2=new ParamField("@AUDITINGTIME","AUDITINGTIME");
                ParamField p3=new ParamField("@BELONGOFFICEID","BELONGOFFICEID");
                ParamField p4=new ParamField("@OPERATORID","OPERATORID");
                ParamField p5=new ParamField("@EXCHANGESTATE","EXCHANGESTATE");
                ParamField p6=new ParamField("@EXCHANGETIME","EXCHANGETIME");
                ParamField p7=new ParamField("@EXISTINGOFFICEID","EXISTINGOFFICEID");
                ParamField p8=new ParamField("@MARK","MARK");
                ParamField p9=new ParamField("@ORIGINALOFFICEID","ORIGINALOFFICEID");
                ParamField p10=new ParamField("@EXCHANGEDATE","EXCHANGEDATE");
                // EXCHANGENO is bound last and feeds only the WHERE clause; the other ten entries
                // map one-to-one onto the SET list.
                ParamField p11=new ParamField("@EXCHANGENO","EXCHANGENO");
                
                ParamField[] param={p1,p2,p3,p4,p5,p6,p7,p8,p9,p10,p11};
                sqlStruct.ParamFields=param;
                foreach(DataRow dr in entityData.Tables["PRS_PACKEXCHANGE"].Rows)
                {
                    // Unlike insertEntity, this ignores the affected count, so a row whose
                    // EXCHANGENO matches no record is skipped without error.
                    data.ExecuteNonQuery(dr,sqlStruct);
                }
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region    删除
         /// <summary>
        /// 删除PRS_PACKEXCHANGE表中的数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct=new SqlStruct();
                
                // Only EXCHANGENO is read from each row, so a row needs just that column filled.
                sqlStruct.SqlString="DELETE PRS_PACKEXCHANGE WHERE EXCHANGENO=@EXCHANGENO";
                
                ParamField[] param={new ParamField("@EXCHANGENO","EXCHANGENO")};
                sqlStruct.ParamFields=param;
                
                foreach(DataRow dr in entityData.Tables["PRS_PACKEXCHANGE"].Rows)
                {
                    // The affected count is not checked, so deleting a number that is not stored
                    // passes silently; DeleteExchangeInfo is the variant that throws in that case.
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
     

        #region    查询
		#region    根据主键查找单个实体
		/// <summary>
        /// 查找科室包交接单信息
        /// </summary>
       /// <param name="strKeyValue">主键值</param>
       /// <returns>查询到的所有结果</returns>
       public DataSet FindByPrimaryKey(object strKeyValue)
       {
           try
           {
          
               SqlStruct sqlStruct=new SqlStruct();
                    
               String sqlString=""; 
               // This select uses the column OPERATORID, which the insert and update also write.
               sqlString="SELECT PRS_PACKEXCHANGE.AUDITINGOPERATORID,PRS_PACKEXCHANGE.AUDITINGTIME,PRS_PACKEXCHANGE.BELONGOFFICEID,PRS_PACKEXCHANGE.EXCHANGENO,PRS_PACKEXCHANGE.OPERATORID,PRS_PACKEXCHANGE.EXCHANGESTATE,PRS_PACKEXCHANGE.EXCHANGETIME,PRS_PACKEXCHANGE.EXISTINGOFFICEID,PRS_PACKEXCHANGE.MARK,PRS_PACKEXCHANGE.ORIGINALOFFICEID,PRS_PACKEXCHANGE.EXCHANGEDATE from PRS_PACKEXCHANGE WHERE EXCHANGENO=@EXCHANGENO";
               // Binds the key exactly as passed; with no matching record, an empty
               // PackExchangeData is still returned.
               QueryParameterCollection queryParam=new QueryParameterCollection(1);
               queryParam.Add("@EXCHANGENO",strKeyValue);
               PackExchangeData ds=new PackExchangeData();
               // Fills the PRS_PACKEXCHANGE table, the same table name that insertEntity,
               // updateEntity and deleteEntity iterate over.
               data.ExecuteDataset(sqlString, queryParam, ds, "PRS_PACKEXCHANGE");
               return ds;
           }
           catch(Exception ex)
           {
               throw new  LogonException(ex.Message, ex);
           }
       }
        #endregion 
    
        /// <summary>
        /// 查找科室包交接单信息
        /// </summary>
        /// <param name="KeyValue">主键值数组</param>
        /// <returns>查询到的所有结果</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct=new SqlStruct();
                
               String sqlString=""; 
               sqlString="SELECT PRS_PACKEXCHANGE.AUDITINGOPERATORID,PRS_PACKEXCHANGE.AUDITINGTIME,PRS_PACKEXCHANGE.BELONGOFFICEID,PRS_PACKEXCHANGE.EXCHANGENO,PRS_PACKEXCHANGE.OPERATORID,PRS_PACKEXCHANGE.EXCHANGESTATE,PRS_PACKEXCHANGE.EXCHANGETIME,PRS_PACKEXCHANGE.EXISTINGOFFICEID,PRS_PACKEXCHANGE.MARK,PRS_PACKEXCHANGE.ORIGINALOFFICEID,PRS_PACKEXCHANGE.EXCHANGEDATE from PRS_PACKEXCHANGE WHERE EXCHANGENO=@EXCHANGENO";
               QueryParameterCollection queryParam=new QueryParameterCollection(1);
               // Only the first element is used and any others are ignored; an empty list makes
               // the ArrayList indexer throw ArgumentOutOfRangeException, which is rewrapped
               // below.
               queryParam.Add("@EXCHANGENO",KeyValue[0]);
               PackExchangeData ds=new PackExchangeData();
               data.ExecuteDataset(sqlString, queryParam, ds, "PRS_PACKEXCHANGE");
               return ds;
            }
            catch(Exception ex)
            {
                throw new  LogonException(ex.Message, ex);
            }
        }

        #region    取某一科室的科室包交接单列表
        /// <summary>
        /// 取某一科室中指定交接状态的科室包交接单列表
        /// </summary>
        public DataSet FindExchangeInfo(string officeId,int state)
        {
            try
            {
                String sqlString="" ;
                
                DataSet ds=new DataSet();
                QueryParameterCollection queryParam=new QueryParameterCollection();
                // T_OFFICE is joined twice: alias A resolves ORIGINALOFFICEID, returned as
                // STOREROOM, and alias B resolves EXISTINGOFFICEID, returned as OFFICE. The
                // operator join only filters, since no TP column is selected. All joins are inner,
                // so a record whose offices or operator have no matching row is left out. The
                // newest exchange numbers come first.
                sqlString="SELECT P.*,A.OFFICE  STOREROOM,B.OFFICE  FROM "
                         +"PRS_PACKEXCHANGE P,T_OFFICE A,T_OFFICE  B,T_OPERATOR  TP  WHERE "
                         +"P.ORIGINALOFFICEID = A.OFFICEID AND "
                         +"P.EXISTINGOFFICEID = B.OFFICEID AND "
                         +"P.OPERATORID = TP.OPERATORID AND "
                         +"P.ORIGINALOFFICEID = :OFFICEID AND "
                         +"P.EXCHANGESTATE = :STATE "
                         +"ORDER BY P.EXCHANGENO DESC";

                // state is bound as an int; after ExchangeAuditing, a record matches state 1.
                queryParam.Add(":OFFICEID",officeId);
                queryParam.Add(":STATE",state);
                data.ExecuteDataset(sqlString,queryParam,ds,"PRS_PACKEXCHANGE");
                return ds;
            }
            catch(Exception ex)
            {
             	throw new LogonException( ex.Message, ex);
            }	
        }
        #endregion

        #region    取科室包交接单
        /// <summary>
        /// 取科室包交接单
        /// </summary>
        public DataSet FindExchangeInfo(string exchangeNo)
        {
            try
            {
                String sqlString="" ;
                
                PackExchangeData exchangeData=new PackExchangeData();
                QueryParameterCollection queryParam=new QueryParameterCollection(1);
                // Uses the same joins as the list query, adds a third office alias C for
                // BELONGOFFICEID and also selects the operator's name. A missing office or
                // operator still drops the record, so an existing exchange number can yield an
                // empty result.
                sqlString="SELECT P.*,A.OFFICE  STOREROOM,B.OFFICE,TP.OPERATORNAME,C.OFFICE  BELONGOFFICE FROM "
                         +"PRS_PACKEXCHANGE P,T_OFFICE A,T_OFFICE  B,T_OFFICE C,T_OPERATOR  TP WHERE "
                         +"P.ORIGINALOFFICEID = A.OFFICEID AND "
                         +"P.EXISTINGOFFICEID = B.OFFICEID AND "
                         +"P.OPERATORID = TP.OPERATORID AND "
                         +"P.EXCHANGENO = :EXCHANGENO AND "
                         +"P.BELONGOFFICEID = C.OFFICEID";

                queryParam.Add(":EXCHANGENO",exchangeNo);
                // Fills a PackExchangeData, as FindByPrimaryKey does, rather than the plain
                // DataSet used by the list query.
                data.ExecuteDataset(sqlString,queryParam,exchangeData,"PRS_PACKEXCHANGE");
                return exchangeData;
            }
            catch(Exception ex)
            {
             	throw new LogonException( ex.Message, ex);
            }	
        }
        #endregion

        #region    删除科室包交接单
        /// <summary>
        /// 删除科室包交接单
        /// </summary>
        /// <param name="exchangeNo">交接单号</param>
        public void DeleteExchangeInfo(string exchangeNo)
        {
            try
            {
                int iResult=0;
                string sqlString="" ;
                QueryParameterCollection queryParam=new QueryParameterCollection();
                sqlString="DELETE FROM PRS_PACKEXCHANGE WHERE EXCHANGENO=@EXCHANGENO  ";

                queryParam.Add("@EXCHANGENO",exchangeNo);
                // Deletes by the given number directly instead of walking a DataSet as
                // deleteEntity does.
                iResult=data.ExecuteNonQuery(sqlString,queryParam);
                // Zero affected rows means no such exchange number. The LogonException thrown here
                // is caught below and wrapped again with the same message.
                if(iResult == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch(Exception ex)
            {
             	throw new LogonException( ex.Message, ex);
            }	
        
        }
        #endregion  

        #region    查找审核状态
        /// <summary>
        /// FindAuditStateMark
        /// </summary>
        public string FindAuditStateMark(string exchangeNo)
        {
            try
            {
                string sqlString="";
                string result="";
                QueryParameterCollection queryParam=new QueryParameterCollection();
                sqlString="SELECT EXCHANGESTATE FROM PRS_PACKEXCHANGE WHERE EXCHANGENO = @EXCHANGENO" ;
                queryParam.Add("@EXCHANGENO",exchangeNo);

                // The single EXCHANGESTATE value is turned into text, so a record updated by
                // ExchangeAuditing yields 1 as a string.
                result=data.ExecuteScalar(sqlString,queryParam).ToString();
                
                return result;
            }
            catch(Exception ex)
            {
             	throw new LogonException ( ex.Message,ex);
            }
        }
        #endregion

        #region    交接单审核
        /// <summary>
        /// 交接单审核
        /// </summary>
        public void ExchangeAuditing(string exchangeNo,string auditingPersonId, DateTime operateDate)
        {
            try
            {
                string sqlString="";
                // Sets the state, auditor and audit time in one statement, so this path never sets
                // state 1 without also writing an auditor and a time.
                sqlString="UPDATE PRS_PACKEXCHANGE SET EXCHANGESTATE=1,"
                         +"AUDITINGOPERATORID=@AUDITINGOPERATORID,"
                         +"AUDITINGTIME=@AUDITINGTIME "
                         +"WHERE EXCHANGENO=@EXCHANGENO";

                QueryParameterCollection queryParam=new QueryParameterCollection();
                queryParam.Add("@AUDITINGOPERATORID",auditingPersonId);
                queryParam.Add("@AUDITINGTIME",operateDate);
                queryParam.Add("@EXCHANGENO",exchangeNo);
                int iResult=data.ExecuteNonQuery(sqlString,queryParam);
                // Zero rows means the exchange number was not found; the catch below rewraps the
                // exception.
                if(iResult == 0)
                {
                    throw new LogonException("更新没有成功");
                }
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        #endregion
        #endregion

    }
}
