/*
 * Reads and writes T_CHECK_COST rows, keyed by CHECKCOSTID, each linking a REBATEID and a CHECKID
 * with SELFRATE, HOSPAYSCALE and SPECNEEDCOUNT values. Every method runs on the IDataAccess passed
 * to the constructor and never opens or closes it, so opening and closing are left to whoever
 * supplies that instance. The writers bind each DataRow to a SqlStruct and treat zero affected
 * rows as a failure. updateEntity dispatches on RowState over the DataSet's pending changes, and
 * the finders fill a CheckCostData. Every exception, including those raised here, is rethrown as a
 * LogonException that wraps the original.
 */
using System;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;



namespace EntityDAO.His.Common
{
 public class CheckCostDAO : IEntityDAO
 {
  /// <summary>
  /// Used exactly as given. An object built with the parameterless constructor keeps null here, so
  /// any call throws NullReferenceException, wrapped as LogonException.
  /// </summary>
  private IDataAccess data=null;

  public CheckCostDAO(){}
  public CheckCostDAO(IDataAccess data)
  {
   this.data=data;
  }

  /// <summary>
  /// 插入新记录
  /// </summary>
  /// <param name="entityData">待插入记录的DataSet</param>
  public void insertEntity(DataSet entityData)
  {
   try
   {
    SqlStruct sqlStruct=new SqlStruct();

    //T_CHECK_COST INSERT          
    sqlStruct.SqlString="INSERT INTO T_CHECK_COST (CHECKCOSTID,REBATEID,CHECKID,SELFRATE,HOSPAYSCALE,SPECNEEDCOUNT) values (@CHECKCOSTID,@REBATEID,@CHECKID,@SELFRATE,@HOSPAYSCALE,@SPECNEEDCOUNT)";
    sqlStruct.ParamFields = new ParamField[]
     {

      new ParamField("@CHECKCOSTID","CHECKCOSTID"),
      new ParamField("@REBATEID","REBATEID"),
      new ParamField("@CHECKID","CHECKID"),
      new ParamField("@SELFRATE","SELFRATE"),
      new ParamField("@HOSPAYSCALE","HOSPAYSCALE"),
      new ParamField("@SPECNEEDCOUNT","SPECNEEDCOUNT")
     };
    int IsSucess;
    // Rows are inserted in table order. A zero row count stops the loop, and rows already inserted
    // are not undone by this method.
    foreach( DataRow row in entityData.Tables["T_CHECK_COST"].Rows)
    {
     IsSucess=data.ExecuteNonQuery(row,sqlStruct);
     if (IsSucess==0)
     {
      // The catch below catches this throw and wraps it again, so the caller gets a LogonException
      // whose inner exception carries this same message.
      throw new LogonException("检查项目自付率没有新增成功！");
     }
    }
   }
   catch(Exception ex)
   {
    throw new LogonException(ex.Message,ex);
   }
  }

  /// <summary>
  /// 修改新记录
  /// </summary>
  /// <param name="entityData">待修改记录的DataSet</param>
  public void updateEntity(DataSet entityData)
  {
   try
   {
    // One SqlStruct is reused for all rows. Each case sets both SqlString and ParamFields before
    // executing, so no statement carries over from the previous row.
    SqlStruct sqlStruct=new SqlStruct();
    // GetChanges returns a copy holding only Added, Deleted and Modified rows, so unchanged rows
    // are skipped and entityData keeps its pending changes. When nothing changed, GetChanges
    // returns null and the foreach throws.
    foreach( DataRow row in entityData.GetChanges().Tables["T_CHECK_COST"].Rows)
    {
     switch(row.RowState)
     {
      case DataRowState.Added:
                                        
       sqlStruct.SqlString="INSERT INTO T_CHECK_COST (CHECKCOSTID,REBATEID,CHECKID,SELFRATE,HOSPAYSCALE,SPECNEEDCOUNT) values (@CHECKCOSTID,@REBATEID,@CHECKID,@SELFRATE,@HOSPAYSCALE,@SPECNEEDCOUNT)";
       sqlStruct.ParamFields=new ParamField[]
        {
         new ParamField("@CHECKCOSTID","CHECKCOSTID"),
         new ParamField("@REBATEID","REBATEID"),
         new ParamField("@CHECKID","CHECKID"),
         new ParamField("@SELFRATE","SELFRATE"),
         new ParamField("@HOSPAYSCALE","HOSPAYSCALE"),
         new ParamField("@SPECNEEDCOUNT","SPECNEEDCOUNT")
        };
       int IsSucess;
       IsSucess=data.ExecuteNonQuery(row,sqlStruct);
       if (IsSucess==0)
       {
        throw new LogonException("检查项目自付率没有新增成功！");
       }
       break;
      case DataRowState.Deleted:
       sqlStruct.SqlString="DELETE FROM T_CHECK_COST WHERE CHECKCOSTID=@CHECKCOSTID";
       sqlStruct.ParamFields=new ParamField[]
        {
         new ParamField("@CHECKCOSTID","CHECKCOSTID")
        };
       // A Deleted row's current values cannot be read. RejectChanges, applied to the copy,
       // restores the row's original values so CHECKCOSTID can be bound; for a row edited and then
       // deleted, this gives the key as first loaded.
       row.RejectChanges();
       int IsSucessD;
       IsSucessD=data.ExecuteNonQuery(row,sqlStruct);
       if (IsSucessD==0)
       {
        throw new LogonException("检查项目自付率没有删除成功！");
       }
       break;
      case DataRowState.Modified:
       // CHECKCOSTID is only matched, never set, so an update cannot change a row's key.
       sqlStruct.SqlString="UPDATE T_CHECK_COST SET REBATEID=@REBATEID,CHECKID=@CHECKID,SELFRATE=@SELFRATE,HOSPAYSCALE=@HOSPAYSCALE,SPECNEEDCOUNT=@SPECNEEDCOUNT WHERE CHECKCOSTID=@CHECKCOSTID";
       sqlStruct.ParamFields=new ParamField[]
        {
         new ParamField("@REBATEID","REBATEID"),
         new ParamField("@CHECKID","CHECKID"),
         new ParamField("@SELFRATE","SELFRATE"),
         new ParamField("@HOSPAYSCALE","HOSPAYSCALE"),
         new ParamField("@SPECNEEDCOUNT","SPECNEEDCOUNT"),
         new ParamField("@CHECKCOSTID","CHECKCOSTID")
        };
       int IsSucessU;
       IsSucessU=data.ExecuteNonQuery(row,sqlStruct);
       if (IsSucessU==0)
       {
        throw new LogonException("检查项目自付率没有更新成功！");
       }           
       break;
     }                
    }

   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }

  /// <summary>
  /// 删除一条记录
  /// </summary>
  /// <param name="entityData">待删除记录的主键</param>
  public void deleteEntity(DataSet entityData)
  {
   try
   {
    SqlStruct sqlStruct=new SqlStruct();
    sqlStruct.SqlString="DELETE FROM T_CHECK_COST WHERE CHECKCOSTID=@CHECKCOSTID";
    sqlStruct.ParamFields=new ParamField[]
     {
      new ParamField("@CHECKCOSTID","CHECKCOSTID")
     };
    int IsSucess;
    // Every row in the table is deleted by CHECKCOSTID, whatever its RowState. The first key that
    // matches nothing stops the loop with an error, and earlier deletions remain.
    foreach(DataRow row in entityData.Tables["T_CHECK_COST"].Rows)
    {
     IsSucess=data.ExecuteNonQuery(row,sqlStruct);
     if (IsSucess==0)
     {
      throw new LogonException("检查项目自付率没有删除成功！");
     }
    }

   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }

  public DataSet FindByPrimaryKey(object strKeyValue)
  {
   try
   {
    SqlStruct sqlStruct=new SqlStruct();
    string sql="";
    QueryParameterCollection p;
    // The matching rows are filled into the T_CHECK_COST table of a CheckCostData, which is
    // returned as a DataSet.
    CheckCostData entityData=new CheckCostData();

    // This selects CHECKID, as FindAll and the writes do.
    sql="SELECT T_CHECK_COST.CHECKCOSTID,T_CHECK_COST.REBATEID,T_CHECK_COST.CHECKID,T_CHECK_COST.SELFRATE,T_CHECK_COST.HOSPAYSCALE,SPECNEEDCOUNT from T_CHECK_COST WHERE CHECKCOSTID=@CHECKCOSTID";
    p=new QueryParameterCollection(1);
    p.Add("@CHECKCOSTID",strKeyValue);
    data.ExecuteDataset(sql,p,(DataSet)entityData,"T_CHECK_COST");
    return entityData;
   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }


  /// <summary>
  /// Only KeyValue[0] is used; an empty list throws ArgumentOutOfRangeException. Unlike the
  /// single-value overload, this query does not select HOSPAYSCALE.
  /// </summary>
  public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
  {
   try
   {
    SqlStruct sqlStruct=new SqlStruct();
    string sql="";
    QueryParameterCollection p;
    CheckCostData entityData=new CheckCostData();

    sql="SELECT T_CHECK_COST.CHECKCOSTID,T_CHECK_COST.REBATEID,T_CHECK_COST.CHECKID,T_CHECK_COST.SELFRATE,T_CHECK_COST.SPECNEEDCOUNT from T_CHECK_COST WHERE CHECKCOSTID=@CHECKCOSTID";
    p=new QueryParameterCollection(1);
    p.Add("@CHECKCOSTID",KeyValue[0]);
    data.ExecuteDataset(sql,p,(DataSet)entityData,"T_CHECK_COST");
    return entityData;
   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }

  /// <summary>
  /// 得到费用自付率表的所有记录
  /// </summary>
  /// <returns>费用自付率DataSet表</returns>
  public DataSet FindAll()
  {
   try
   {
    string sql="";
    CheckCostData entityData=new CheckCostData();
    // The inner joins add the REBATE and CHECKTYPE display names. A row whose REBATEID or CHECKID
    // has no match in T_REBATETYPE or T_CHECK_TYPE is left out of the result.
    sql="SELECT T_CHECK_COST.CHECKCOSTID,T_CHECK_COST.REBATEID,T_CHECK_COST.CHECKID,T_CHECK_COST.SELFRATE,T_CHECK_COST.HOSPAYSCALE,T_REBATETYPE.REBATENAME AS REBATE, T_CHECK_TYPE.CHECKTYPE AS CHECKTYPE,T_CHECK_COST.SPECNEEDCOUNT\t FROM T_CHECK_COST,T_REBATETYPE,T_CHECK_TYPE  WHERE T_CHECK_COST.REBATEID = T_REBATETYPE.REBATEID AND T_CHECK_TYPE.CHECKID = T_CHECK_COST.CHECKID";

    data.ExecuteDataset(sql,(DataSet)entityData,"T_CHECK_COST");
    return entityData;
   }
   catch (Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }

  /// <summary>
  /// Filters on both values together; for example, rebateID "2" with CheckID "7" returns only rows
  /// having both. HOSPAYSCALE is not selected.
  /// </summary>
  public DataSet FindByCheckID(string rebateID, string CheckID)
  {
   try
   {
    SqlStruct sqlStruct=new SqlStruct();
    string sql="";
    QueryParameterCollection p;
    CheckCostData entityData=new CheckCostData();

    sql="SELECT T_CHECK_COST.CHECKCOSTID,T_CHECK_COST.REBATEID,T_CHECK_COST.CHECKID,T_CHECK_COST.SELFRATE,T_CHECK_COST.SpecNeedCount from T_CHECK_COST WHERE REBATEID=@REBATEID and CHECKID=@CHECKID";
    p=new QueryParameterCollection(2);
    p.Add("@REBATEID",rebateID);
    p.Add("@CHECKID",CheckID);
    data.ExecuteDataset(sql,p,(DataSet)entityData,"T_CHECK_COST");
    return entityData;
   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }

 }
}
