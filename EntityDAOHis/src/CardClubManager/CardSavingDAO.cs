/*
 * Reads and writes the card top-up table T_CARD_SAVING and builds the queries and report that read
 * it back. Writes take a DataSet whose T_CARD_SAVING table supplies one statement per row:
 * insertEntity inserts every row, deleteEntity deletes every row by TRANSACTION_ID, and
 * updateEntity picks INSERT, DELETE or UPDATE from each changed row's state. Lookups fill a new
 * CardSavingData or DataSet, while the balance methods return a scalar or a joined string. Every
 * method runs through the one IDataAccess held in the data field and turns any exception into a
 * LogonException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.CardClubManager;

namespace EntityDAO.His.CardClubManager
{
	/// <summary>
	/// 贵宾卡缴费服务
	/// </summary>
	public class CardSavingDAO:IEntityDAO
	{
		//1 属性和构造函数
		private IDataAccess data;
		
		//构造函数
	    public CardSavingDAO()
		{
		}
		//构造函数
		public CardSavingDAO(IDataAccess data)
		{
			// Every method in the class runs its SQL through this field, and the parameterless
			// constructor leaves it unset, so only instances built with this constructor have a
			// data access object to call.
			this.data = data; //当外层调用的处理不产生事务在Service层实例DAO时需要将Service层的DataAccess传入以保持与Service一致
		}
		
		//2 方法
		 /// <summary>
        /// 将获取到的entityData保存到数据库中去
		/// done！ 
        /// </summary>
        /// <param name="entityData">插入数据到库的结构集</param>
        public void insertEntity(DataSet entityData)
        {
	    	//2 
			try
            {
	    		// The SQL text and parameter list are built once, before the loop, and the same
	    		// SqlStruct is reused for every row. The table must be named T_CARD_SAVING: a
	    		// missing table gives null from Tables[...], the loop throws, and the caller gets
	    		// a LogonException.
	    		SqlStruct sqlStruct = new SqlStruct();
				
				//2 
				//1）编写SQL串
				sqlStruct.SqlString = "INSERT INTO T_CARD_SAVING (ADDMONEY,ADDMONEYDATE,CARDID,DIAGNOSEID,"
					                       +"OPERATOR,SAVINGMODE,TRANSACTION_ID,ACCOUNT_ID,BUSINESSTYPE,MODETYPE,UNIT,CHECKLOT) values "
					                       +"(@ADDMONEY,@ADDMONEYDATE,@CARDID,@DIAGNOSEID,"
					                       +"@OPERATOR,@SAVINGMODE,@TRANSACTION_ID,@ACCOUNT_ID,@BUSINESSTYPE,@MODETYPE,@UNIT,@CHECKLOT)";
				
	    		// The twelve entries match, in order, the twelve columns and placeholders of the
	    		// INSERT, so adding a column means growing this array and both lists together.
	    		sqlStruct.ParamFields = new ParamField[12];
				
				// The second argument names the DataRow column that supplies the value, so the
				// table passed in must carry every one of these twelve columns.
				sqlStruct.ParamFields[0]=new ParamField("@ADDMONEY","ADDMONEY");
								
				sqlStruct.ParamFields[1]=new ParamField("@ADDMONEYDATE","ADDMONEYDATE");
				
				sqlStruct.ParamFields[2]=new ParamField("@CARDID","CARDID");
				
				sqlStruct.ParamFields[3]=new ParamField("@DIAGNOSEID","DIAGNOSEID");
				
				sqlStruct.ParamFields[4]=new ParamField("@OPERATOR","OPERATOR");
				
				sqlStruct.ParamFields[5]=new ParamField("@SAVINGMODE","SAVINGMODE");
				
				sqlStruct.ParamFields[6]=new ParamField("@TRANSACTION_ID","TRANSACTION_ID");
				
				sqlStruct.ParamFields[7]=new ParamField("@ACCOUNT_ID","ACCOUNT_ID");				
				
				sqlStruct.ParamFields[8]=new ParamField("@BUSINESSTYPE","BUSINESSTYPE");

				sqlStruct.ParamFields[9]=new ParamField("@MODETYPE","MODETYPE");				

                sqlStruct.ParamFields[10] = new ParamField("@UNIT", "UNIT");

                sqlStruct.ParamFields[11] = new ParamField("@CHECKLOT", "CHECKLOT");
												
				//2）执行SQL
				foreach(DataRow row in entityData.Tables["T_CARD_SAVING"].Rows)
				{
					// One INSERT is run per row. Nothing here opens a transaction, so rows
					// inserted before a failing row stay written unless the injected IDataAccess
					// runs inside one.
					data.ExecuteNonQuery(row,sqlStruct);
				}
				
	    	}
            catch(Exception ex)
            {
                // Every failure is rethrown as LogonException with the message kept and the
                // original exception as the inner exception, so callers catch that one type for
                // all data errors.
                throw new LogonException(ex.Message, ex);
            }
	    }
	    
	    /// <summary>
        /// 更新entityData结构集中的数据到数据库里
        /// </summary>
        /// <param name="entityData">更新数据到库的结构集</param>
        public void updateEntity(DataSet entityData)
        {
	    	//1 
			try
			{		    		
				// One SqlStruct serves all rows. Each case below replaces both SqlString and
				// ParamFields before executing, so a row never runs with the previous row's
				// statement or parameters.
				SqlStruct sqlStruct = new SqlStruct();

				//2 
				//1）对表的修改按行进行
				DataSet changes = entityData.GetChanges();
				// GetChanges gives null when no row is added, deleted or modified. In that case
				// the method returns without touching the database.
				if(changes == null)
				{
					return;
				}
				// Only changed rows are in the copy, and a row state with no case below runs
				// nothing. Nothing here calls AcceptChanges on entityData, so its rows keep their
				// states after the save.
				foreach(DataRow row in changes.Tables["T_CARD_SAVING"].Rows)
				{
					//2）判断该行数据对就的状态（增，删，改），并获得该状态下执行的SQL
					switch(row.RowState)
					{
						//a 新增状态
						case DataRowState.Added:
							//a 准备插入类型的SQL串
							sqlStruct.SqlString = "INSERT INTO T_CARD_SAVING (ADDMONEY,ADDMONEYDATE,CARDID,DIAGNOSEID,"
								                     +"OPERATOR,SAVINGMODE,TRANSACTION_ID,ACCOUNT_ID,BUSINESSTYPE,MODETYPE,UNIT,CHECKLOT) values "
								                     +"(@ADDMONEY,@ADDMONEYDATE,@CARDID,@DIAGNOSEID,"
								                     +"@OPERATOR,@SAVINGMODE,@TRANSACTION_ID,@ACCOUNT_ID,@BUSINESSTYPE,@MODETYPE,@UNIT,@CHECKLOT)";
							
							//b 准备插入数据类型的SQL参数
							sqlStruct.ParamFields = new ParamField[12];
							
							// This branch uses the same statement and column order as
							// insertEntity, so an added row is stored exactly as insertEntity
							// would store it.
							sqlStruct.ParamFields[0]=new ParamField("@ADDMONEY","ADDMONEY");
											
							sqlStruct.ParamFields[1]=new ParamField("@ADDMONEYDATE","ADDMONEYDATE");
							
							sqlStruct.ParamFields[2]=new ParamField("@CARDID","CARDID");
							
							sqlStruct.ParamFields[3]=new ParamField("@DIAGNOSEID","DIAGNOSEID");
							
							sqlStruct.ParamFields[4]=new ParamField("@OPERATOR","OPERATOR");
							
							sqlStruct.ParamFields[5]=new ParamField("@SAVINGMODE","SAVINGMODE");
							
							sqlStruct.ParamFields[6]=new ParamField("@TRANSACTION_ID","TRANSACTION_ID");
							
							sqlStruct.ParamFields[7]=new ParamField("@ACCOUNT_ID","ACCOUNT_ID");	
							
							sqlStruct.ParamFields[8]=new ParamField("@BUSINESSTYPE","BUSINESSTYPE");

							sqlStruct.ParamFields[9]=new ParamField("@MODETYPE","MODETYPE");				

                            sqlStruct.ParamFields[10] = new ParamField("@UNIT", "UNIT");

                            sqlStruct.ParamFields[11] = new ParamField("@CHECKLOT", "CHECKLOT");
							
							//c）	执行SQL
							data.ExecuteNonQuery(row,sqlStruct);
							
							break;
							
						//b 删除状态
						case DataRowState.Deleted:
							//a 准备删除的SQL串
							sqlStruct.SqlString = "DELETE T_CARD_SAVING WHERE TRANSACTION_ID=@TRANSACTION_ID";
							
							//b 准备删除的SQL参数
							sqlStruct.ParamFields = new ParamField[1];
							// The row is then reset with RejectChanges because a row in the
							// Deleted state cannot be read, and its TRANSACTION_ID would otherwise
							// be out of reach. The reset acts on the GetChanges copy, so the
							// caller's entityData still holds the row as deleted.
							sqlStruct.ParamFields[0]=new ParamField("@TRANSACTION_ID","TRANSACTION_ID");
							
							//c 执行SQL
							row.RejectChanges();
							data.ExecuteNonQuery(row,sqlStruct);
							
							break;
												
                       //c 修改状态
						case DataRowState.Modified:
							//a 准备修改的SQL串
							
							sqlStruct.SqlString = "UPDATE T_CARD_SAVING SET ADDMONEY=@ADDMONEY,ADDMONEYDATE=@ADDMONEYDATE,CARDID=@CARDID,DIAGNOSEID=@DIAGNOSEID,"
								                     +"OPERATOR=@OPERATOR,SAVINGMODE=@SAVINGMODE,"
								                     +"ACCOUNT_ID=@ACCOUNT_ID,BUSINESSTYPE=@BUSINESSTYPE,MODETYPE=@MODETYPE,UNIT=@UNIT,CHECKLOT=@CHECKLOT "
								                     +"WHERE TRANSACTION_ID=@TRANSACTION_ID";
				
                         
							//b 准备修改的SQL参数
							sqlStruct.ParamFields = new ParamField[12];
							
							// Each ParamField pairs a placeholder with the DataRow column that
							// supplies its value. The array size must equal the number of entries
							// filled, here 12.
							sqlStruct.ParamFields[0]=new ParamField("@ADDMONEY","ADDMONEY");
											
							// The order here differs from the INSERT: ACCOUNT_ID takes index 6 and
							// TRANSACTION_ID moves to the end. Each name pair is matched by
							// placeholder, so the position in the array matters only for the
							// count.
							sqlStruct.ParamFields[1]=new ParamField("@ADDMONEYDATE","ADDMONEYDATE");
							
							sqlStruct.ParamFields[2]=new ParamField("@CARDID","CARDID");
							
							sqlStruct.ParamFields[3]=new ParamField("@DIAGNOSEID","DIAGNOSEID");
							
							sqlStruct.ParamFields[4]=new ParamField("@OPERATOR","OPERATOR");
							
							sqlStruct.ParamFields[5]=new ParamField("@SAVINGMODE","SAVINGMODE");
														
							sqlStruct.ParamFields[6]=new ParamField("@ACCOUNT_ID","ACCOUNT_ID");	
							
							sqlStruct.ParamFields[7]=new ParamField("@BUSINESSTYPE","BUSINESSTYPE");

							sqlStruct.ParamFields[8]=new ParamField("@MODETYPE","MODETYPE");		

							sqlStruct.ParamFields[9] = new ParamField("@UNIT", "UNIT");

							sqlStruct.ParamFields[10] = new ParamField("@CHECKLOT", "CHECKLOT");

							// TRANSACTION_ID is bound only in the WHERE clause and is never in the
							// SET list, so an update can change every column except the key it is
							// matched on.
							sqlStruct.ParamFields[11]=new ParamField("@TRANSACTION_ID","TRANSACTION_ID");
											
							//c）执行SQL
							int modifyResult = data.ExecuteNonQuery(row,sqlStruct);
							
							// Added, Deleted and Modified rows each run exactly one statement.
							// Together with the null check above, this means an unchanged set
							// costs no database call.
							break;
					}
				}
			}
			catch(Exception ex)
			{
				// As in the other methods, the message and inner exception are kept, so callers
				// handle one exception type for every failure while saving.
				throw new LogonException(ex.Message, ex);
			}
	    }
	    
	     /// <summary>
        /// 删除数据库里符合entityData结构集的数据
		/// done! 
        /// </summary>
        /// <param name="entityData">删除数据的结构集</param>
        public void deleteEntity(DataSet entityData)
        {
	    	//1 
			try
			{		    		
				// Row states are not checked here. Every row of the T_CARD_SAVING table in the set
				// issues a DELETE, including rows that were only just added to the DataSet.
				SqlStruct sqlStruct = new SqlStruct();
				
				//2 
				//1)	编写SQL串
				sqlStruct.SqlString = "DELETE T_CARD_SAVING WHERE TRANSACTION_ID=@TRANSACTION_ID";
				
				//2) 编写SQL参数
				sqlStruct.ParamFields = new ParamField[1];
				// All rows with the row's TRANSACTION_ID are deleted, and the row's other columns
				// are ignored.
				sqlStruct.ParamFields[0]=new ParamField("@TRANSACTION_ID","TRANSACTION_ID");
				
				//3)	执行SQL
				foreach(DataRow row in entityData.Tables["T_CARD_SAVING"].Rows)
				{
					// A TRANSACTION_ID that matches no stored row deletes nothing and raises no
					// error, and the loop goes on to the next row.
					data.ExecuteNonQuery(row,sqlStruct);
				}
	    	}
            catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
	    }

    
		/// <summary>
		/// Unlike the DataSet-driven writers, this method binds both values straight from its
		/// arguments. It also uses the string-plus-QueryParameterCollection overload of
		/// ExecuteNonQuery instead of a SqlStruct.
		/// </summary>
		public void UpdateCardID(string cardID, string oldCardID)
	    {
		    try
		    {		    
			    // Every saving row of the old card is moved to the new card, so the whole top-up
			    // history follows a card replacement. If no row has oldCardID, nothing changes and
			    // no error is raised.
			    string cQeryStr = "UPDATE T_CARD_SAVING SET CARDID=@CARDID WHERE CARDID=@OLDCARDID";
			    // The capacity of 2 matches the two placeholders @CARDID and @OLDCARDID.
			    QueryParameterCollection cParam = new QueryParameterCollection(2);
			    cParam.Add("@CARDID", cardID);
			    cParam.Add("@OLDCARDID", oldCardID);
			
			    data.ExecuteNonQuery(cQeryStr,cParam);
			}
			catch(Exception ex)
			{
				// A failure here leaves the card number unchanged in the database. The error
				// reaches the caller as LogonException.
				throw new LogonException(ex.Message, ex);
			}  
		}
		
		
		//3 查询操作方法
		 /// <summary>
        /// 根据指定的主键值对结构集里查询某条数据
		/// done! 
        /// </summary>
        /// <param name='strKeyValue'>主键值</param>
        /// <result>返回含有符合查询数据的结构集</result>
		public DataSet FindByPrimaryKey(object strKeyValue)
        {
	    	//3 
			try
            {
        		//b 建立Sql结构
        		SqlStruct sqlStruct = new SqlStruct();
        		// The result is filled into a new CardSavingData under the table name
        		// T_CARD_SAVING. Besides the saving columns, each returned row carries
        		// IDENTITYCARD and PATIENTNAME from the patient joined on DIAGNOSEID.
        		string strSql="";
        		
        		QueryParameterCollection param;
        		
        		//c 建立结构集
        		CardSavingData CardSavingTable = new CardSavingData();
        		
        		//d Sql语句
        		strSql = "SELECT T_CARD_SAVING.*,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.PATIENTNAME FROM T_CARD_SAVING,T_PATIENT_INFO WHERE TRANSACTION_ID=@TRANSACTION_ID AND T_CARD_SAVING.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"; 
        		// This is an inner join on DIAGNOSEID, so a saving row whose patient is missing
        		// from T_PATIENT_INFO is not returned at all.
        		param = new QueryParameterCollection(1);
        	    // The key is passed as object, so whatever type the caller gives reaches the
        	    // parameter unchanged.
        	    param.Add("@TRANSACTION_ID", strKeyValue);
        		
				//e 执行查询
                data.ExecuteDataset(strSql,param,CardSavingTable,"T_CARD_SAVING");
                
        		//4 范返回结果
        		return CardSavingTable;
	    		
			}
			catch(Exception ex)
            {
                // Exceptions from building or running the query, including ones from the join,
                // reach the caller as LogonException.
                throw new LogonException(ex.Message, ex);
            }
		}
		 /// <summary>
        /// 根据指定的主键值对结构集里查询某条数据
		/// done! 
        /// </summary>
        /// <param name='KeyValue'>主键值的数组</param>
        /// <result>返回含有符合查询数据的结构集</result>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
	    	//3 
			try
            {
        		//b 建立Sql结构
        		SqlStruct sqlStruct = new SqlStruct();
        		// This overload reads T_CARD_SAVING alone, with no patient join, so its rows never
        		// carry PATIENTNAME or IDENTITYCARD, unlike the object overload.
        		string strSql="";
        		
        		QueryParameterCollection param;
        		
        	    //c 建立结构集
        		CardSavingData CardSavingTable = new CardSavingData();
        		
        		//d Sql语句
				strSql = "SELECT T_CARD_SAVING.ADDMONEY,T_CARD_SAVING.ADDMONEYDATE,T_CARD_SAVING.CARDID,T_CARD_SAVING.DIAGNOSEID,"
			    	     +"T_CARD_SAVING.OPERATOR,T_CARD_SAVING.SAVINGMODE,T_CARD_SAVING.TRANSACTION_ID,T_CARD_SAVING.BUSINESSTYPE,T_CARD_SAVING.MODETYPE,"
    				     +"T_CARD_SAVING.UNIT,T_CARD_SAVING.CHECKLOT"
					     +" from T_CARD_SAVING WHERE TRANSACTION_ID=@TRANSACTION_ID";
				param = new QueryParameterCollection(1);
				// Only the first element of the list is used; an empty list throws. The column
				// list leaves out ACCOUNT_ID, so that column stays empty in the returned table.
				param.Add("@TRANSACTION_ID", KeyValue[0]);
				
				//e 执行查询
                data.ExecuteDataset(strSql,param,CardSavingTable,"T_CARD_SAVING");
        		
        		//4 返回结果
        		return CardSavingTable;

			}
			catch(Exception ex)
            {
                // A null KeyValue fails when KeyValue[0] is read, and that exception is wrapped
                // here like any other.
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
        /// 通过卡号查充值记录
        /// </summary>
        /// <param name='CardID'>卡号</param>
        /// <result>返回含有符合查询数据的结构集</result>
		public DataSet FindCardMoneyByCardID(string CardID)
        {
	    	//3 
			try
            {
        		//b 建立Sql结构
        		SqlStruct sqlStruct = new SqlStruct();
        		// This method returns every saving row for one card, not a single transaction. The
        		// rows are filled into CardSavingData under T_CARD_SAVING.
        		string strSql="";
        		
        		QueryParameterCollection param;
        		
        		//c 建立结构集
        		CardSavingData CardSavingTable = new CardSavingData();
        		
        		//d Sql语句
        		strSql = @"SELECT A.*,B.PATIENTNAME,B.IDENTITYCARD from T_CARD_SAVING  A 
                        LEFT JOIN T_PATIENT_INFO  B ON A.CARDID=B.CARDID WHERE A.CARDID=@CARDID"; 
        		// The LEFT JOIN keeps saving rows that have no patient on the card, and their name
        		// and ID card come back null. If several patients share the CARDID, each saving
        		// row is repeated once per patient.
        		param = new QueryParameterCollection(1);
        	    // The card number is bound as a string parameter and matched exactly against
        	    // A.CARDID.
        	    param.Add("@CARDID", CardID);
        		
				//e 执行查询
                data.ExecuteDataset(strSql, param, CardSavingTable, "T_CARD_SAVING");
                
        		//4 范返回结果
        		return CardSavingTable;
	    		
			}
			catch(Exception ex)
            {
                // Any database or mapping error comes back as LogonException with the original
                // kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
		}
		
		/// <summary>
        /// 通过卡号与操作部门查卡余额
        /// </summary>
        /// <param name='CARDID'>卡号</param>
        /// <param name='UNITID'>部门</param>
        /// <result>病例号与余额，以|分隔</result>
		public string SelectBalanceByCardidUnitid(string CARDID,int UNITID)
        {
	    	// The balance is read from T_CARD_AUTHORIZATION, one row per card and unit, not summed
	    	// from T_CARD_SAVING.
	    	try
            {
                SqlStruct sqlStruct = new SqlStruct();
                

               // The DataSet name is only a label; the rows are read back from the table name
               // passed to ExecuteDataset.
               DataSet outBlanceTable=new DataSet("T_CARD_AUTHORIZATION");
               
                sqlStruct.SqlString = @"SELECT  CARDID,ACCOUNT_ID,UNITID,BALANCE ,DIAGNOSEID,BUSINESSTYPE,MODETYPE,UNIT,CHECKLOT  FROM T_CARD_AUTHORIZATION WHERE CARDID=:CARDID AND UNITID=:UNITID"; 
                // The capacity of 2 matches the two values bound below. The card number is bound
                // as a string and the unit as an int.
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add("@CARDID", CARDID);
                qpc.Add("@UNITID", UNITID);
               data.ExecuteDataset(sqlStruct.SqlString, qpc, outBlanceTable, "T_CARD_AUTHORIZATION");

               // Only the first matching row is read; if the card has no row for that UNITID,
               // Rows[0] throws and the caller gets a LogonException. The result is
               // "DIAGNOSEID|BALANCE", for example "1001|250.00".
               string Sqlstr = outBlanceTable.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"].ToString();
               Sqlstr += "|";
               // DBNull.ToString() gives an empty string, so a null BALANCE yields a result such
               // as "1001|" with nothing after the separator.
               Sqlstr += outBlanceTable.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BALANCE"].ToString();
                //d 范返回结果
        		return Sqlstr;
	    		
			}
			catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
        /// 根据病例号得到充值金额
        /// </summary>
        /// <param name='diagnoseID'>病例号</param>
        /// <result>充值金额</result>
		public decimal FindBalanceMoneyByDiagnoseID(string diagnoseID)
        {
	    	// The value comes from one scalar query and Convert.ToDecimal. For example, stored
	    	// rows of 500 top-up, -120 settlement and a 200 row marked '作废' give 500 - 120 = 380,
	    	// because the voided row is left out.
	    	try
            {
                string sqlstr = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();
                // COALESCE turns the SUM of an empty set into 0, so a patient with no rows gets 0
                // rather than a DBNull that Convert.ToDecimal would reject. Every business type
                // except '作废' is counted, so settlements and refunds on the same DIAGNOSEID are
                // added in with their stored sign.
                sqlstr = @"SELECT COALESCE(SUM(ADDMONEY),0) FROM T_CARD_SAVING WHERE DIAGNOSEID = :DIAGNOSEID and BUSINESSTYPE <> '作废'";   
                param.Add(":DIAGNOSEID", diagnoseID);             
                return Convert.ToDecimal(data.ExecuteScalar(sqlstr, param));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
        /// 根据病例号得到结算与退费金额
        /// </summary>
        /// <param name='diagnoseID'>病例号</param>
        /// <result>结算与退费金额</result>
		public decimal FindSettledByDiagnoseID(string diagnoseID)
        {
	    	// This method is paired with FindBalanceMoneyByDiagnoseID. For top-ups of 500, a
	    	// settlement of -120 and a refund of -30, that method returns 350 while this one
	    	// returns 150.
	    	try
            {
                string sqlstr = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();
                // The amounts are negated, so settlement and refund rows stored as negatives come
                // back as a positive total. For example, rows of -50 and -20 give 70, and no
                // matching rows give 0.
                sqlstr = @"SELECT COALESCE(SUM(ADDMONEY * -1),0) FROM T_CARD_SAVING WHERE DIAGNOSEID = :DIAGNOSEID AND (BUSINESSTYPE = '结算' OR BUSINESSTYPE  =  '退费')";   
                param.Add(":DIAGNOSEID", diagnoseID);             
                return Convert.ToDecimal(data.ExecuteScalar(sqlstr, param));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 门诊预交报表统计
        /// done! 
        /// </summary>
        /// <param name='startTime'>开始时间</param>
        /// <param name='endTime'>结束时间</param>
        /// <param name='operatorID'>操作员</param>
        /// <result>返回含有符合查询数据的结构集</result>
		public DataSet ClinicAdvanceReport(DateTime startTime,DateTime endTime,string operatorID)
        {
	    	//3 
			try
            {
        		//b 建立Sql结构
        		SqlStruct sqlStruct = new SqlStruct();
        		// The report query stacks many UNION ALL branches. Each branch fills only its own
        		// count and amount columns for one payment mode and business type and sets all
        		// others to 0. The outer query then sums them per operator code and name, so each
        		// column holds just its branch's figures. For example, cash top-ups of 100 and 50
        		// give 现金收款总数 2 and 现金收款金额 150. Void amounts are multiplied by -1. STARTID and
        		// ENDID are the MIN and MAX TRANSACTION_ID across all branches. The join to
        		// T_OPERATOR drops operators that have no row there.
        		string strSql="";
        		
        		QueryParameterCollection param;
        		
        		//c 建立结构集
        		DataSet CardSavingTable = new DataSet();
        		
        		//d Sql语句
						strSql=" select CODENO,T_OPERATOR.OPERATORNAME,SUM(NUM) AS NUM,MIN(STARTID) AS STARTID,MAX(ENDID) AS ENDID,"+
						"SUM(现金收款总数) AS 现金收款总数 ,SUM(现金收款金额) AS 现金收款金额,"+
						"SUM(现金退款总数) AS 现金退款总数,SUM(现金退款金额) AS 现金退款金额,"+
						"SUM(银联卡收款总数) AS 银联卡收款总数 ,SUM(银联卡收款金额) AS 银联卡收款金额,"+
						"SUM(银联卡退款总数) AS 银联卡退款总数,SUM(银联卡退款金额) AS 银联卡退款金额,"+
						"SUM(支票收款总数) AS 支票收款总数,SUM(支票收款金额) AS 支票收款金额,"+
						" SUM(支票退款总数) AS 支票退款总数,SUM(支票退款金额) AS 支票退款金额,"+
						"SUM(医保卡收款总数) AS 医保卡收款总数,SUM(医保卡收款金额) AS 医保卡收款金额,"+
						" SUM(医保卡退款总数) AS 医保卡退款总数,SUM(医保卡退款金额) AS 医保卡退款金额,"+
						"SUM(现金作废数量) AS 现金作废总数,SUM(现金作废金额) AS 现金作废金额 ,"+
						"SUM(银联卡作废数量) AS 银联卡作废总数,SUM(银联卡作废金额) AS 银联卡作废金额,"+
						"sum(支票作废数量) as 支票作废总数,sum(支票作废金额) as  支票作废金额,"+
						"sum(医保卡作废数量) as 医保卡作废总数,sum(医保卡作废金额) as 医保卡作废金额 " +
						" from "+
						" ("+
						" select operator,COUNT(*) AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+ 
						" AS ENDID,0 as 现金收款总数,0 as 现金收款金额 ,0 as 现金退款总数,0 as 现金退款金额,0 as 银联卡收款总数 ,0 as 银联卡收款金额,0 as 银联卡退款总数 "+
						",0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 ,0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 "+
						",0 as 医保卡收款金额,0 as 医保卡退款总数 ,0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR = @OPERATORID"+
						"  AND ADDMONEYDATE > @STARTTIME"+
						"  AND ADDMONEYDATE <=  @ENDTIME " +
						"    and (T_CARD_SAVING.BUSINESSTYPE='充值' or T_CARD_SAVING.BUSINESSTYPE='作废')" +
						" group by OPERATOR "+
						" union all "+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,count(*) as 现金收款总数,sum(ADDMONEY) as 现金收款金额 ,0 as 现金退款总数,0 as 现金退款金额,0 as 银联卡收款总数 ,0 as 银联卡收款金额,0 as 银联卡退款总数 "+
						",0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 ,0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 "+
						",0 as 医保卡收款金额,0 as 医保卡退款总数 ,0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR = @OPERATORID"+
						"  AND ADDMONEYDATE > @STARTTIME"+
						"  AND ADDMONEYDATE <=  @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='现金' AND  T_CARD_SAVING.BUSINESSTYPE='充值'"+
						" group by OPERATOR "+
						" union all "+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,count(*) as 现金退款总数,sum(ADDMONEY) as 现金退款金额 ,0 as 银联卡收款总数 ,0 as 银联卡收款金额,0 as 银联卡退款总数 "+
						",0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 ,0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 "+
						",0 as 医保卡收款金额,0 as 医保卡退款总数 ,0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR = @OPERATORID"+
						" AND ADDMONEYDATE > @STARTTIME"+
						" AND ADDMONEYDATE <= @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='现金' AND  T_CARD_SAVING.BUSINESSTYPE='退款'"+
						" group by OPERATOR "+
						" union all"+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+  
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,count(*)  as 银联卡收款总数 "+
						",sum(ADDMONEY) as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 "+
						",0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR = @OPERATORID"+
						" AND ADDMONEYDATE > @STARTTIME"+
						" AND ADDMONEYDATE <=  @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='银联卡' AND  T_CARD_SAVING.BUSINESSTYPE='充值'"+ 
						" group by OPERATOR "+
						" union all"+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,count(*) as 银联卡退款总数,sum(ADDMONEY) as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 "+
						",0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR =@OPERATORID"+
						" AND ADDMONEYDATE >@STARTTIME"+
						" AND ADDMONEYDATE <=  @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='银联卡' AND  T_CARD_SAVING.BUSINESSTYPE='退款'"+ 
						" group by OPERATOR "+
						" union all"+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,count(*) as 支票收款总数 ,sum(ADDMONEY) as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 "+
						",0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR = @OPERATORID"+
						"  AND ADDMONEYDATE > @STARTTIME"+
						"  AND ADDMONEYDATE <=  @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='支票' AND  T_CARD_SAVING.BUSINESSTYPE='充值'"+ 
						" group by OPERATOR "+
						" union all"+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+ 
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 	,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 	,0 as 支票收款总数 	,0 as 支票收款金额 	"+
						",count(*) as 支票退款总数 ,sum(ADDMONEY) as 支票退款金额 "+
						",0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 ,0 as 医保卡退款金额,0 AS 现金作废数量 "+
						",0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR =@OPERATORID"+
						"  AND ADDMONEYDATE > @STARTTIME"+
						"  AND ADDMONEYDATE <=  @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='支票' AND  T_CARD_SAVING.BUSINESSTYPE='退款'"+
						" group by OPERATOR "+
						" union all "+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 	,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 	,0 as 支票收款总数 	,0 as 支票收款金额 	"+
						",0 as 支票退款总数 	,0 as 支票退款金额,count(*) as 医保卡收款总数 	,sum(ADDMONEY) as 医保卡收款金额, "+
						" 0 as 医保卡退款总数 	,0 as 医保卡退款金额,0 AS 现金作废数量 	,0 AS 现金作废金额, "+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR =@OPERATORID"+
						" AND ADDMONEYDATE > @STARTTIME"+
						" AND ADDMONEYDATE <=   @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='医保卡' AND  T_CARD_SAVING.BUSINESSTYPE='充值'"+
						" group by OPERATOR " +
						" union all"+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,count(*) as 医保卡退款总数 "+
						",sum(ADDMONEY) as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING "+ 
						" where OPERATOR = @OPERATORID"+
						" AND ADDMONEYDATE > @STARTTIME"+
						" AND ADDMONEYDATE <=  @ENDTIME " +
						"    and T_CARD_SAVING.MODETYPE='医保卡' AND  T_CARD_SAVING.BUSINESSTYPE='退款'"+ 
						" group by OPERATOR "+
						" union all"+
						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) AS ENDID,"+
						"0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 "+
						",0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						" from T_CARD_SAVING "+ 
						" where OPERATOR =  @OPERATORID"+
						" AND ADDMONEYDATE > @STARTTIME"+
						" AND ADDMONEYDATE <=   @ENDTIME "+ 
						" group by operator"+

						" union all "+

						" select  operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,count(*) as 现金收款总数,sum(ADDMONEY) 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 "+
						",0 as 医保卡退款金额,count(*) AS 现金作废数量 ,sum(ADDMONEY)*(-1) AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						" from T_CARD_SAVING "+ 
					    " where OPERATOR =  @OPERATORID"+
                        " AND ADDMONEYDATE >  @STARTTIME"+
                        " AND ADDMONEYDATE <=  @ENDTIME" +
                        " AND  T_CARD_SAVING.BUSINESSTYPE='作废'" +
                        "  and T_CARD_SAVING.MODETYPE='现金'" +
						" group by OPERATOR "+
						" union all "+

						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,count(*) as 医保卡收款总数 ,sum(ADDMONEY) as 医保卡收款金额,"+
						"0 as 医保卡退款总数 ,0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,count(*) AS  医保卡作废数量 ,sum(ADDMONEY)*(-1) AS  医保卡作废金额  "+
						" from T_CARD_SAVING "+
						" where OPERATOR =  @OPERATORID"+
						" AND ADDMONEYDATE > @STARTTIME"+
						" AND ADDMONEYDATE <=  @ENDTIME" +
						"  AND  T_CARD_SAVING.BUSINESSTYPE='作废' " +
						"  and T_CARD_SAVING.MODETYPE='医保卡'"+
						" group by OPERATOR "+
						" union all "+

						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,count(*) as 银联卡收款总数 "+
						",sum(ADDMONEY) as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,0 as 支票收款总数 ,0 as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 "+
						",0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"count(*) AS 银联卡作废数量,sum(ADDMONEY)*(-1) AS 银联卡作废金额 " + 
						" ,0 AS 支票作废数量 ,0 AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
					    " from T_CARD_SAVING "+ 
						" where OPERATOR =  @OPERATORID"+
						" AND ADDMONEYDATE >  @STARTTIME" +
						" AND ADDMONEYDATE <= @ENDTIME " + 
                        " AND  T_CARD_SAVING.BUSINESSTYPE='作废' "+
                        "  and T_CARD_SAVING.MODETYPE='银联卡' " +
						" group by OPERATOR "+
						" union all "+

						" select operator,0 AS NUM,MIN(TRANSACTION_ID) AS STARTID,MAX(TRANSACTION_ID) "+
						" AS ENDID,0 as 现金收款总数,0 现金收款金额,0 as 现金退款总数,0 as 现金退款金额 ,0 as 银联卡收款总数 "+
						",0 as 银联卡收款金额,0 as 银联卡退款总数,0 as 银联卡退款金额 ,count(*) as 支票收款总数 ,sum(ADDMONEY) as 支票收款金额 "+
						",0 as 支票退款总数 ,0 as 支票退款金额,0 as 医保卡收款总数 ,0 as 医保卡收款金额,0 as 医保卡退款总数 "+
						",0 as 医保卡退款金额,0 AS 现金作废数量 ,0 AS 现金作废金额,"+
						"0 AS 银联卡作废数量,0 AS 银联卡作废金额 " + 
						" ,count(*) AS 支票作废数量 ,sum(ADDMONEY)*(-1) AS 支票作废金额 "+
						" ,0 AS  医保卡作废数量 ,0 AS  医保卡作废金额  "+
						"  from T_CARD_SAVING " +
					    " where OPERATOR =  @OPERATORID"+
						" AND ADDMONEYDATE >@STARTTIME" +
						" AND ADDMONEYDATE <=  @ENDTIME" +
                        " AND  T_CARD_SAVING.BUSINESSTYPE='作废'" +
                        "  and T_CARD_SAVING.MODETYPE='支票'" +
						" group by OPERATOR " +
						" ) T,T_OPERATOR "+ 
						"  where T.OPERATOR = T_OPERATOR.OPERATORID "+ 
						" group by CODENO,T_OPERATOR.OPERATORNAME "; 
        		 // Each placeholder is bound once and reused by every branch, so all branches see
        		 // the same operator and time window.
        		 param = new QueryParameterCollection(3);
        	    // Rows are taken from after STARTTIME up to and including ENDTIME. With a start of
        	    // 08:00 and an end of 17:00, a row stamped 08:00 is left out and one stamped 17:00
        	    // is counted.
        	    param.Add("@OPERATORID", operatorID);
        	    // Both times are bound as DateTime values, so the window is compared against
        	    // ADDMONEYDATE directly.
        	    param.Add("@STARTTIME", startTime);
        	    param.Add("@ENDTIME", endTime);
        		
				//e 执行查询
                data.ExecuteDataset(strSql, param, CardSavingTable);
                
        		//4 范返回结果
        		return CardSavingTable;
	    		
			}
			catch(Exception ex)
            {
                // The report goes into an untitled DataSet whose table name is chosen by
                // ExecuteDataset. Any failure in this long query surfaces as LogonException.
                throw new LogonException(ex.Message, ex);
            }
		}  
	}
}
