/*
 * Stores and reads card-type records in table T_CARD_TYPES through an injected IDataAccess, keyed
 * by TYPE_NO. insertEntity, updateEntity and deleteEntity turn the rows of a DataSet's
 * T_CARD_TYPES table into parameterised INSERT, UPDATE or DELETE statements, one per row. The read
 * methods fill a new CardTypesData: by key, all types, or only types whose ACTIVE_CONDITION is 1.
 * SelectCurrentItemsNo computes the next free TYPE_NO from the table's highest value. Every
 * failure is rethrown as LogonException with the original exception as the inner exception.
 */
using System;
using System.Data;
using EntityData.His.CardClubManager;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.CardClubManager
{
  public class  CardTypesDAO:IEntityDAO
  {
     /// <summary>
     /// Null unless the IDataAccess constructor is used; any method called on an instance without
     /// it fails inside the try and comes out as LogonException.
     /// </summary>
     private IDataAccess data;
     public CardTypesDAO() {}
     public CardTypesDAO(IDataAccess data)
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
        // All fifteen columns come from the row, including TYPE_NO, so a caller must set the key
        // before inserting, for example from SelectCurrentItemsNo.
        sqlStruct.SqlString="INSERT INTO T_CARD_TYPES (FEES,INTERNAL_AUDITING,TYPE_NAME,TYPE_NO,INTERNAL_AUDITING_NAME,USEFUL_LIFE,USEFUL_LIFE_UNIT,INITIAL_COST,IS_SET_PWD,ACTIVE_CONDITION,CREATE_DT,ACTIVE_DT,FIRE_DT,IS_FEECHARGING_CARD,CARDKIND) values (@FEES,@INTERNAL_AUDITING,@TYPE_NAME,@TYPE_NO,@INTERNAL_AUDITING_NAME,@USEFUL_LIFE,@USEFUL_LIFE_UNIT,@INITIAL_COST,@IS_SET_PWD,@ACTIVE_CONDITION,@CREATE_DT,@ACTIVE_DT,@FIRE_DT,@IS_FEECHARGING_CARD,@CARDKIND)";
        sqlStruct.ParamFields=new ParamField[] { new ParamField("@FEES","FEES"), new ParamField("@INTERNAL_AUDITING","INTERNAL_AUDITING"), new ParamField("@TYPE_NAME","TYPE_NAME"), new ParamField("@TYPE_NO","TYPE_NO"), new ParamField("@INTERNAL_AUDITING_NAME","INTERNAL_AUDITING_NAME"), new ParamField("@USEFUL_LIFE","USEFUL_LIFE"), new ParamField("@USEFUL_LIFE_UNIT","USEFUL_LIFE_UNIT"), new ParamField("@INITIAL_COST","INITIAL_COST"), new ParamField("@IS_SET_PWD","IS_SET_PWD"), new ParamField("@ACTIVE_CONDITION","ACTIVE_CONDITION"), new ParamField("@CREATE_DT","CREATE_DT"), new ParamField("@ACTIVE_DT","ACTIVE_DT"), new ParamField("@FIRE_DT","FIRE_DT"), new ParamField("@IS_FEECHARGING_CARD","IS_FEECHARGING_CARD"), new ParamField("@CARDKIND","CARDKIND") };                        
        
				// Each row is inserted regardless of RowState, so unchanged rows loaded from the
				// database would be inserted a second time.
				foreach (DataRow row in entityData.Tables["T_CARD_TYPES"].Rows)
        {
          data.ExecuteNonQuery(row,sqlStruct);
        }
      }
      catch (Exception exp)
      {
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
         // GetChanges returns a copy that holds only the added, deleted and modified rows. It
         // returns null when nothing is pending, in which case there is nothing to save.
         DataSet changes = entityData.GetChanges();
         if (changes == null) return;
         foreach (DataRow row in changes.Tables["T_CARD_TYPES"].Rows)
         {
            // Only Added, Deleted and Modified rows reach this switch. Each branch sets both the
            // SQL and the parameters before executing, because sqlStruct is shared across
            // iterations.
            switch(row.RowState)
            {
              case DataRowState.Added:
                      sqlStruct.SqlString="INSERT INTO T_CARD_TYPES (FEES,INTERNAL_AUDITING,TYPE_NAME,TYPE_NO,INTERNAL_AUDITING_NAME,USEFUL_LIFE,USEFUL_LIFE_UNIT,INITIAL_COST,IS_SET_PWD,ACTIVE_CONDITION,CREATE_DT,ACTIVE_DT,FIRE_DT,IS_FEECHARGING_CARD,CARDKIND) values (@FEES,@INTERNAL_AUDITING,@TYPE_NAME,@TYPE_NO,@INTERNAL_AUDITING_NAME,@USEFUL_LIFE,@USEFUL_LIFE_UNIT,@INITIAL_COST,@IS_SET_PWD,@ACTIVE_CONDITION,@CREATE_DT,@ACTIVE_DT,@FIRE_DT,@IS_FEECHARGING_CARD,@CARDKIND)";
                      sqlStruct.ParamFields=new ParamField[] { new ParamField("@FEES","FEES"), new ParamField("@INTERNAL_AUDITING","INTERNAL_AUDITING"), new ParamField("@TYPE_NAME","TYPE_NAME"), new ParamField("@TYPE_NO","TYPE_NO"), new ParamField("@INTERNAL_AUDITING_NAME","INTERNAL_AUDITING_NAME"), new ParamField("@USEFUL_LIFE","USEFUL_LIFE"), new ParamField("@USEFUL_LIFE_UNIT","USEFUL_LIFE_UNIT"), new ParamField("@INITIAL_COST","INITIAL_COST"), new ParamField("@IS_SET_PWD","IS_SET_PWD"), new ParamField("@ACTIVE_CONDITION","ACTIVE_CONDITION"), new ParamField("@CREATE_DT","CREATE_DT"), new ParamField("@ACTIVE_DT","ACTIVE_DT"), new ParamField("@FIRE_DT","FIRE_DT"), new ParamField("@IS_FEECHARGING_CARD","IS_FEECHARGING_CARD"), new ParamField("@CARDKIND","CARDKIND") };                                              
		                  
				          data.ExecuteNonQuery(row,sqlStruct);
				          break;
			          case DataRowState.Deleted:
				          sqlStruct.SqlString="DELETE T_CARD_TYPES WHERE TYPE_NO=@TYPE_NO";
                  sqlStruct.ParamFields=new ParamField[] { new ParamField("@TYPE_NO","TYPE_NO") };					
                  // Reading a Deleted row's current values throws; RejectChanges brings back the
                  // original values so TYPE_NO is readable. Only the GetChanges copy is affected,
                  // not the caller's DataSet.
                  row.RejectChanges();
				          data.ExecuteNonQuery(row,sqlStruct);
				          break;
			          case DataRowState.Modified:
				          // TYPE_NO appears only in the WHERE clause, so it identifies the record
				          // and cannot itself be renamed here; all fourteen other columns are
				          // overwritten.
				          sqlStruct.SqlString="UPDATE T_CARD_TYPES SET FEES=@FEES,INTERNAL_AUDITING=@INTERNAL_AUDITING,TYPE_NAME=@TYPE_NAME,INTERNAL_AUDITING_NAME=@INTERNAL_AUDITING_NAME,USEFUL_LIFE=@USEFUL_LIFE,USEFUL_LIFE_UNIT=@USEFUL_LIFE_UNIT,INITIAL_COST = @INITIAL_COST,IS_SET_PWD=@IS_SET_PWD,ACTIVE_CONDITION=@ACTIVE_CONDITION,CREATE_DT=@CREATE_DT, ACTIVE_DT=@ACTIVE_DT, FIRE_DT=@FIRE_DT,IS_FEECHARGING_CARD=@IS_FEECHARGING_CARD,CARDKIND=@CARDKIND  "+
                            " WHERE TYPE_NO=@TYPE_NO";
				          sqlStruct.ParamFields = new ParamField[]{ new ParamField("@FEES","FEES"), new ParamField("@INTERNAL_AUDITING","INTERNAL_AUDITING"), new ParamField("@TYPE_NAME","TYPE_NAME"), new ParamField("@INTERNAL_AUDITING_NAME","INTERNAL_AUDITING_NAME"), new ParamField("@USEFUL_LIFE","USEFUL_LIFE"), new ParamField("@USEFUL_LIFE_UNIT","USEFUL_LIFE_UNIT"), new ParamField("@INITIAL_COST","INITIAL_COST"), new ParamField("@IS_SET_PWD","IS_SET_PWD"), new ParamField("@ACTIVE_CONDITION","ACTIVE_CONDITION"), new ParamField("@CREATE_DT","CREATE_DT"), new ParamField("@ACTIVE_DT","ACTIVE_DT"), new ParamField("@FIRE_DT","FIRE_DT"), new ParamField("@IS_FEECHARGING_CARD","IS_FEECHARGING_CARD"), new ParamField("@CARDKIND","CARDKIND") ,new ParamField("@TYPE_NO","TYPE_NO")};                                              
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
            sqlStruct.SqlString = "DELETE T_CARD_TYPES WHERE TYPE_NO=@TYPE_NO";
            sqlStruct.ParamFields = new ParamField[] { new ParamField("@TYPE_NO", "TYPE_NO") };					
            // One DELETE runs for every row present, ignoring RowState; a TYPE_NO with no matching
            // record deletes nothing and raises no error.
            foreach (DataRow row in entityData.Tables["T_CARD_TYPES"].Rows)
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
            CardTypesData resultData = new CardTypesData();
            // Returns the same fifteen columns the insert writes; an unknown key yields an empty
            // T_CARD_TYPES table rather than an exception.
            SQLString="SELECT  T_CARD_TYPES.FEES,T_CARD_TYPES.INTERNAL_AUDITING,T_CARD_TYPES.TYPE_NAME,T_CARD_TYPES.TYPE_NO "+
                      " ,T_CARD_TYPES.INTERNAL_AUDITING_NAME,T_CARD_TYPES.USEFUL_LIFE, T_CARD_TYPES.USEFUL_LIFE_UNIT," +
                      " T_CARD_TYPES.INITIAL_COST,T_CARD_TYPES.IS_SET_PWD,T_CARD_TYPES.ACTIVE_CONDITION,T_CARD_TYPES."+
           "  CREATE_DT,T_CARD_TYPES.ACTIVE_DT,T_CARD_TYPES."+          
           " FIRE_DT,T_CARD_TYPES.IS_FEECHARGING_CARD,CARDKIND"+
           "  from T_CARD_TYPES WHERE TYPE_NO=@TYPE_NO";
            QueryParameterCollection qParam = new QueryParameterCollection(1);
            qParam.Add("@TYPE_NO",strKeyValue); 
            data.ExecuteDataset(SQLString,qParam,resultData,"T_CARD_TYPES");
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
            CardTypesData resultData = new CardTypesData();
            // Unlike the object overload, this selects every column of the table.
            SQLString = "SELECT * from T_CARD_TYPES WHERE TYPE_NO=@TYPE_NO";
            QueryParameterCollection qParam = new QueryParameterCollection(1);
            // Only KeyValue[0] is read; an empty list throws ArgumentOutOfRangeException, which
            // surfaces as LogonException.
            qParam.Add("@TYPE_NO", KeyValue[0]);
            data.ExecuteDataset(SQLString, qParam, resultData, "T_CARD_TYPES");
            return resultData;
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
   ///<summary>
    /// 查找表中所有数据记录
    /// </summary>
    /// <returns></returns>
    public DataSet SelectAllItems()
    {
       try
       {
        SqlStruct sqlStruct = new SqlStruct();
        string SQLString="";
        CardTypesData resultData = new CardTypesData();
        // Returns only types whose ACTIVE_CONDITION is 1, sorted by TYPE_NO. It lists eleven
        // columns, leaving out ACTIVE_CONDITION and the CREATE_DT, ACTIVE_DT and FIRE_DT dates.
        SQLString="SELECT T_CARD_TYPES.FEES,T_CARD_TYPES.INTERNAL_AUDITING,T_CARD_TYPES.TYPE_NAME,T_CARD_TYPES.TYPE_NO "+
                          " ,T_CARD_TYPES.INTERNAL_AUDITING_NAME,T_CARD_TYPES.USEFUL_LIFE, T_CARD_TYPES.USEFUL_LIFE_UNIT," +
                          " T_CARD_TYPES.INITIAL_COST,T_CARD_TYPES.IS_SET_PWD,T_CARD_TYPES.IS_FEECHARGING_CARD,CARDKIND"+
           "  from T_CARD_TYPES  WHERE T_CARD_TYPES.ACTIVE_CONDITION = 1 "+ 
           " ORDER BY T_CARD_TYPES.TYPE_NO ";
        data.ExecuteDataset(SQLString,resultData,"T_CARD_TYPES");
       return resultData;        
      }
       catch(Exception exp)
       {
        throw new LogonException(exp.Message,exp);
       }
    }

   public DataSet FindAllItems()
    {
        try
        {
            SqlStruct sqlStruct = new SqlStruct();
            string SQLString = "";
            CardTypesData resultData = new CardTypesData();
            // Unlike SelectAllItems, this has no ACTIVE_CONDITION filter and includes the
            // condition and date columns, so inactive types appear too.
            SQLString = "SELECT T_CARD_TYPES.FEES,T_CARD_TYPES.INTERNAL_AUDITING,T_CARD_TYPES.TYPE_NAME,T_CARD_TYPES.TYPE_NO " +
                                " ,T_CARD_TYPES.INTERNAL_AUDITING_NAME,T_CARD_TYPES.USEFUL_LIFE, T_CARD_TYPES.USEFUL_LIFE_UNIT," +
                                " T_CARD_TYPES.INITIAL_COST,T_CARD_TYPES.IS_SET_PWD,T_CARD_TYPES.ACTIVE_CONDITION,T_CARD_TYPES." +
             " CREATE_DT,T_CARD_TYPES.ACTIVE_DT,T_CARD_TYPES." +
             " FIRE_DT,T_CARD_TYPES.IS_FEECHARGING_CARD,CARDKIND" +
             "   FROM T_CARD_TYPES " +
             "  ORDER BY T_CARD_TYPES.TYPE_NO ";
            data.ExecuteDataset(SQLString, resultData, "T_CARD_TYPES");
            return resultData;
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 查找表中现有的数据记录数
    /// </summary>
    /// <returns></returns>
    public int SelectCurrentItemsNo()
    {
        try
        {
            SqlStruct sqlStruct = new SqlStruct();
            int intMaxNo = -1;
            int intNo = -1;
            string SQLString = "";
            CardTypesData resultData = new CardTypesData();
            // COALESCE turns the NULL that MAX gives on an empty table into 0. Convert.ToInt32
            // then assumes TYPE_NO values convert to int.
            SQLString = "SELECT COALESCE(MAX(T_CARD_TYPES.TYPE_NO),0) FROM T_CARD_TYPES ";
            intMaxNo = Convert.ToInt32(data.ExecuteScalar(SQLString));
            SQLString = "SELECT COALESCE(COUNT(T_CARD_TYPES.TYPE_NO),0) FROM T_CARD_TYPES ";
            intNo = Convert.ToInt32(data.ExecuteScalar(SQLString));
            // With TYPE_NO values 1, 2 and 5, the maximum is 5 and the count is 3, so 6 is
            // returned. An empty table gives 0. Gaps such as 3 and 4 are never reused.
            if (intNo > 0)
            {
                intMaxNo++;
            }
            else
            {
                intMaxNo = 0;
            }
            return intMaxNo;
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
  }
}
