/*
 * Saves and reads card-logout records in table T_CARD_LOGOUT through an injected IDataAccess,
 * keyed by ACCOUNT_ID. The write methods take a DataSet and run one parameterised statement per
 * row of its T_CARD_LOGOUT table. Each ParamField pairs a SQL placeholder with the row column it
 * is filled from. insertEntity and deleteEntity treat every row alike, while updateEntity picks
 * INSERT, DELETE or UPDATE from each pending row's RowState. The read methods fill a new
 * CardLogoutData. Every method rethrows any failure as LogonException, keeping the original
 * message and inner exception.
 */
using System;
using System.Data;
using EntityData.His.CardClubManager;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.CardClubManager
{
  public class  CardLogoutDAO:IEntityDAO
  {
     /// <summary>
     /// Set only by the second constructor; after the parameterless one it stays null, and every
     /// method's call on it then fails and surfaces as LogonException.
     /// </summary>
     private IDataAccess data;
     public CardLogoutDAO() {}
     public CardLogoutDAO(IDataAccess data)
    {        
        this.data = data;
    }

     ///<summary>
    /// 增加实体数据
    /// </summary>
    /// <param name="entityData">输入的实体数据集</param>
    public void insertEntity(DataSet entityData)
    {
      try
      {
        SqlStruct sqlStruct = new SqlStruct();
        // One statement and parameter map serve every row; only the values taken from each row
        // change between executions.
        sqlStruct.SqlString="INSERT INTO T_CARD_LOGOUT (ACCOUNT_ID,CARDID,DIAGNOSEID,LOGOUTCAUSE,LOGOUTDATE,OPERATOR,PROVIDECARDDATE,PROVIDECARDOPERATOR,DEPOSIT) values (@ACCOUNT_ID,@CARDID,@DIAGNOSEID,@LOGOUTCAUSE,@LOGOUTDATE,@OPERATOR,@PROVIDECARDDATE,@PROVIDECARDOPERATOR,@DEPOSIT)";
        sqlStruct.ParamFields=new ParamField[] { new ParamField("@ACCOUNT_ID","ACCOUNT_ID"), new ParamField("@CARDID","CARDID"), new ParamField("@DIAGNOSEID","DIAGNOSEID"), new ParamField("@LOGOUTCAUSE","LOGOUTCAUSE"), new ParamField("@LOGOUTDATE","LOGOUTDATE"), new ParamField("@OPERATOR","OPERATOR"), new ParamField("@PROVIDECARDDATE","PROVIDECARDDATE"), new ParamField("@PROVIDECARDOPERATOR","PROVIDECARDOPERATOR"), new ParamField("@DEPOSIT","DEPOSIT") };			
				// Every row is inserted whatever its RowState, so a set loaded from the database
				// and passed back in would insert its records again.
				foreach (DataRow row in entityData.Tables["T_CARD_LOGOUT"].Rows)
        {
          data.ExecuteNonQuery(row,sqlStruct);
        }
      }
      catch (Exception exp)
      {
        // Callers see only LogonException; the original exception, such as a key violation, stays
        // reachable as the inner exception.
        throw new LogonException(exp.Message,exp);
      }
    }
    
    ///<summary>
    /// 更新数据表的数据记录
    /// </summary>
    /// <param name="entityData">实体数据集</param>
    public void updateEntity(DataSet entityData)
    {
      try
	    {
		    SqlStruct sqlStruct = new SqlStruct();
         // GetChanges yields a copy of the pending rows only, or null when there are none. In that
         // case there is nothing to write.
         DataSet changes = entityData.GetChanges();
         if (changes == null) return;
         foreach (DataRow row in changes.Tables["T_CARD_LOGOUT"].Rows)
         {
            // Rows in GetChanges output are Added, Deleted or Modified, so the three cases cover
            // them; each case resets both SqlString and ParamFields, so nothing from the previous
            // row's statement carries over on the shared sqlStruct.
            switch(row.RowState)
            {
              case DataRowState.Added:
                  sqlStruct.SqlString="INSERT INTO T_CARD_LOGOUT (ACCOUNT_ID,CARDID,DIAGNOSEID,LOGOUTCAUSE,LOGOUTDATE,OPERATOR,PROVIDECARDDATE,PROVIDECARDOPERATOR,DEPOSIT) values (@ACCOUNT_ID,@CARDID,@DIAGNOSEID,@LOGOUTCAUSE,@LOGOUTDATE,@OPERATOR,@PROVIDECARDDATE,@PROVIDECARDOPERATOR,@DEPOSIT)";
                      sqlStruct.ParamFields=new ParamField[] { new ParamField("@ACCOUNT_ID","ACCOUNT_ID"), new ParamField("@CARDID","CARDID"), new ParamField("@DIAGNOSEID","DIAGNOSEID"), new ParamField("@LOGOUTCAUSE","LOGOUTCAUSE"), new ParamField("@LOGOUTDATE","LOGOUTDATE"), new ParamField("@OPERATOR","OPERATOR"), new ParamField("@PROVIDECARDDATE","PROVIDECARDDATE"), new ParamField("@PROVIDECARDOPERATOR","PROVIDECARDOPERATOR"), new ParamField("@DEPOSIT","DEPOSIT") };			                                              
		                  
				          data.ExecuteNonQuery(row,sqlStruct);
				          break;
			          case DataRowState.Deleted:
				          sqlStruct.SqlString="DELETE T_CARD_LOGOUT WHERE ACCOUNT_ID=@ACCOUNT_ID";
                  sqlStruct.ParamFields=new ParamField[] { new ParamField("@ACCOUNT_ID","ACCOUNT_ID") };					
                  // A Deleted row throws when its current values are read; RejectChanges restores
                  // its original values so ACCOUNT_ID can be read for the parameter. It acts on
                  // the GetChanges copy, not on the caller's DataSet.
                  row.RejectChanges();
				          data.ExecuteNonQuery(row,sqlStruct);
				          break;
			          case DataRowState.Modified:
				          // ACCOUNT_ID selects the record and CARDID is not in the SET list, so
				          // neither column can be changed through this path.
				          sqlStruct.SqlString="UPDATE T_CARD_LOGOUT SET DIAGNOSEID=@DIAGNOSEID,LOGOUTCAUSE=@LOGOUTCAUSE,LOGOUTDATE=@LOGOUTDATE,OPERATOR=@OPERATOR,PROVIDECARDDATE=@PROVIDECARDDATE,PROVIDECARDOPERATOR=@PROVIDECARDOPERATOR,DEPOSIT=@DEPOSIT WHERE "+
                            "ACCOUNT_ID=@ACCOUNT_ID";
				          sqlStruct.ParamFields = new ParamField[]{ new ParamField("@ACCOUNT_ID","ACCOUNT_ID"), new ParamField("@CARDID","CARDID"), new ParamField("@DIAGNOSEID","DIAGNOSEID"), new ParamField("@LOGOUTCAUSE","LOGOUTCAUSE"), new ParamField("@LOGOUTDATE","LOGOUTDATE"), new ParamField("@OPERATOR","OPERATOR"), new ParamField("@PROVIDECARDDATE","PROVIDECARDDATE"), new ParamField("@PROVIDECARDOPERATOR","PROVIDECARDOPERATOR"), new ParamField("@DEPOSIT","DEPOSIT") };			                        
				          data.ExecuteNonQuery(row,sqlStruct);
				          break;
            }
         }
	    }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message,exp);
      }
    }
    
    ///<summary>
    /// 删除数据表的数据记录
    /// </summary>
    /// <param name="entityData">实体数据集</param>
    public void deleteEntity(DataSet entityData)
    {
        try
        {
            SqlStruct sqlStruct = new SqlStruct();
            sqlStruct.SqlString = "DELETE T_CARD_LOGOUT WHERE ACCOUNT_ID=@ACCOUNT_ID";
            sqlStruct.ParamFields = new ParamField[] { new ParamField("@ACCOUNT_ID", "ACCOUNT_ID") };					
            // RowState is ignored here: one DELETE runs per row present, keyed by ACCOUNT_ID, and
            // a key with no matching record simply deletes nothing.
            foreach (DataRow row in entityData.Tables["T_CARD_LOGOUT"].Rows)
            {
                data.ExecuteNonQuery(row, sqlStruct);
            }
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    ///<summary>
    /// 根据主键查找表中的数据记录
    /// </summary>
    /// <param name="strKeyValue">主键值</param>
    /// <returns></returns>
    public DataSet FindByPrimaryKey(object strKeyValue)
    {
       try
       {
            SqlStruct sqlStruct = new SqlStruct();
            string SQLString = "";
            CardLogoutData resultData = new CardLogoutData();
            // ACCOUNT_ID is used as the filter but is not in the select list, so result rows do
            // not carry the key.
            SQLString = "SELECT T_CARD_LOGOUT.CARDID,T_CARD_LOGOUT.DIAGNOSEID,T_CARD_LOGOUT.LOGOUTCAUSE," +
                        "T_CARD_LOGOUT.LOGOUTDATE,T_CARD_LOGOUT.OPERATOR,T_CARD_LOGOUT.PROVIDECARDDATE," +
                        "T_CARD_LOGOUT.PROVIDECARDOPERATOR,T_CARD_LOGOUT.DEPOSIT"+
           " from T_CARD_LOGOUT WHERE ACCOUNT_ID=@ACCOUNT_ID";
            QueryParameterCollection qParam = new QueryParameterCollection(1);
            qParam.Add("@ACCOUNT_ID",strKeyValue); 
            data.ExecuteDataset(SQLString,qParam,resultData,"T_CARD_LOGOUT");
            return resultData;  
       }
       catch(Exception exp)
       {
        throw new LogonException(exp.Message,exp);
       }
    }
   public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
    {
        try
        {
            SqlStruct sqlStruct = new SqlStruct();
            string SQLString = "";
            CardLogoutData resultData = new CardLogoutData();
            SQLString = "SELECT T_CARD_LOGOUT.CARDID,T_CARD_LOGOUT.DIAGNOSEID,T_CARD_LOGOUT.LOGOUTCAUSE,T_CARD_LOGOUT.LOGOUTDATE,T_CARD_LOGOUT.OPERATOR,T_CARD_LOGOUT.PROVIDECARDDATE,T_CARD_LOGOUT.PROVIDECARDOPERATOR,T_CARD_LOGOUT.DEPOSIT from T_CARD_LOGOUT WHERE ACCOUNT_ID=@ACCOUNT_ID";
            QueryParameterCollection qParam = new QueryParameterCollection(1);
            // Only the first list element is used; an empty list throws
            // ArgumentOutOfRangeException, which reaches the caller as LogonException.
            qParam.Add("@ACCOUNT_ID", KeyValue[0]);
            data.ExecuteDataset(SQLString, qParam, resultData, "T_CARD_LOGOUT");
            return resultData;
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

   /// <summary>
   /// 根据卡号查找门诊病人信息，和其他关联信息
   /// </summary>
   /// <param name="CardID">卡号</param>
   /// <returns>门诊病人信息，和其他关联信息</returns>
    public DataSet SelectPatientAndCardInfoByAccount_ID_LOGOUT(string CardID)
    {
        string SQLString = "";
        CardLogoutData resultData = new CardLogoutData();
        try
        {
            SqlStruct sqlStruct = new SqlStruct();
            // Joins card authorisation, patient info, card type and authorisation mode for one
            // card number, so a card with no matching patient, type or mode row returns nothing.
            SQLString = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID";
            SQLString = SQLString +",TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.RANDOMCODE,TCA.DEPOSIT,TPI. DIAGNOSEID,TPI. PATIENTNAME";
			SQLString = SQLString +",TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE";
            SQLString = SQLString + ", TPI. BIRTHDAY, TPI. IDENTITYCARD, TPI.IDENTITYNAME,TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE,TPI.REGISTEREDADDRESS, ";
            SQLString = SQLString + " TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD " ;
            SQLString = SQLString + " ,TCM.MODE_NAME "; 
            SQLString = SQLString + "  FROM T_CARD_AUTHORIZATION TCA,T_PATIENT_INFO TPI,T_CARD_TYPES TCT ,T_CARD_AUTHORIZATION_MODE TCM  WHERE TCA.CARDID = :CARDID";
            // Cards whose CIRCUIT_STATE equals 2 are excluded from the result.
            SQLString = SQLString + "  AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  AND TCA.MODEID=TCM.MODE_NO and TCA.CIRCUIT_STATE<>2 ";
            QueryParameterCollection qParam = new QueryParameterCollection(1);
            // The key must match the placeholder as written in the SQL, here with the ':' prefix
            // rather than '@'.
            qParam.Add(":CARDID", (object)CardID);
            // The joined columns are loaded under the table name T_CARD_LOGOUT of CardLogoutData,
            // so callers read them from that table.
            data.ExecuteDataset(SQLString, qParam, resultData, "T_CARD_LOGOUT");
            return resultData;

        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
  }
}
