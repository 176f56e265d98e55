/*
 * Reads and writes T_EXAMINE rows, each identified by the pair OFFICEID and EXAMINENAME, and
 * offers lookups that join T_OFFICE and one that reads T_USERS. Every method uses the IDataAccess
 * given to the constructor without opening or closing it. insertEntity and deleteEntity send every
 * row of the T_EXAMINE table, updateEntity replays only pending changes by RowState, and none of
 * the three checks how many rows were affected. insertEntity performs no duplicate check;
 * IsReapeatData counts an existing pair, so a caller can test it first. Failures are rethrown as
 * LogonException, wrapping the original.
 */
using System;
using System.Data;
using EntityData.His.Common;
using EntityData.His.ClinicDoctor;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;



namespace EntityDAO.His.Common
{
 public class ExamineDAO : IEntityDAO
 {
  /// <summary>
  /// Used as given. With the parameterless constructor this stays null, and every call then throws,
  /// wrapped as LogonException.
  /// </summary>
  private IDataAccess data=null;

  public ExamineDAO(){}
  public ExamineDAO(IDataAccess data)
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

    //T_EXAMINE INSERT          
    sqlStruct.SqlString="INSERT INTO T_EXAMINE (EXAMINELOC,EXAMINENAME,OFFICEID,REMARK,EXAMINELIMIT) values (@EXAMINELOC,@EXAMINENAME,@OFFICEID,@REMARK,@EXAMINELIMIT)";
    sqlStruct.ParamFields = new ParamField[]
     {

      new ParamField("@EXAMINELOC","EXAMINELOC"),
      new ParamField("@EXAMINENAME","EXAMINENAME"),
      new ParamField("@OFFICEID","OFFICEID"),
      new ParamField("@REMARK","REMARK"),
      new ParamField("@EXAMINELIMIT","EXAMINELIMIT")
     };
    // Every row is inserted whatever its RowState, and no key column beyond OFFICEID and
    // EXAMINENAME is supplied.
    foreach( DataRow row in entityData.Tables["T_EXAMINE"].Rows)
    {
     data.ExecuteNonQuery(row,sqlStruct);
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
    SqlStruct sqlStruct=new SqlStruct();
    // GetChanges() returns null when nothing changed; then nothing is written.
    if (entityData.GetChanges() == null) return;
    // A second GetChanges call builds a new copy. RejectChanges below changes only that copy, so
    // entityData still holds its pending changes afterwards.
    foreach( DataRow row in entityData.GetChanges().Tables["T_EXAMINE"].Rows)
    {
     switch(row.RowState)
     {
      case DataRowState.Added:
                                        
       sqlStruct.SqlString="INSERT INTO T_EXAMINE (EXAMINELOC,EXAMINENAME,OFFICEID,REMARK,EXAMINELIMIT) values (@EXAMINELOC,@EXAMINENAME,@OFFICEID,@REMARK,@EXAMINELIMIT)";
       sqlStruct.ParamFields=new ParamField[]
        {

         new ParamField("@EXAMINELOC","EXAMINELOC"),
         new ParamField("@EXAMINENAME","EXAMINENAME"),
         new ParamField("@OFFICEID","OFFICEID"),
         new ParamField("@REMARK","REMARK"),
         new ParamField("@EXAMINELIMIT","EXAMINELIMIT")
        };
       data.ExecuteNonQuery(row,sqlStruct);
       break;

      case DataRowState.Deleted:
       sqlStruct.SqlString="DELETE FROM  T_EXAMINE WHERE OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME";
       sqlStruct.ParamFields=new ParamField[]
        {

         new ParamField("@OFFICEID","OFFICEID"),
         new ParamField("@EXAMINENAME","EXAMINENAME")
        };
       // RejectChanges restores the original OFFICEID and EXAMINENAME, which a Deleted row needs
       // before its values can be read. A stage renamed and then deleted is therefore removed
       // under its stored name.
       row.RejectChanges();
       data.ExecuteNonQuery(row,sqlStruct);
       break;

      case DataRowState.Modified:
       // EXAMINENAME is part of the key and may itself be edited; @_EXAMINENAME binds the
       // row's original name, so the WHERE clause matches the stored row.
       sqlStruct.SqlString="UPDATE T_EXAMINE SET EXAMINENAME=@EXAMINENAME,EXAMINELOC=@EXAMINELOC,REMARK=@REMARK,EXAMINELIMIT=@EXAMINELIMIT WHERE OFFICEID=@OFFICEID AND EXAMINENAME=@_EXAMINENAME";
       // OFFICEID appears only in the WHERE clause, so an update can rename a stage but cannot
       // move it to another office.
       sqlStruct.ParamFields=new ParamField[]
        {
         new ParamField("@EXAMINENAME","EXAMINENAME"),
         new ParamField("@EXAMINELOC","EXAMINELOC"),
         new ParamField("@REMARK","REMARK"),
         new ParamField("@EXAMINELIMIT","EXAMINELIMIT"),
         new ParamField("@OFFICEID","OFFICEID"),
         new ParamField("@_EXAMINENAME","EXAMINENAME"),
        };
       data.ExecuteNonQuery(row,sqlStruct);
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
    sqlStruct.SqlString="DELETE FROM  T_EXAMINE WHERE OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME";
    sqlStruct.ParamFields=new ParamField[]
     {
      new ParamField("@OFFICEID","OFFICEID"),
      new ParamField("@EXAMINENAME","EXAMINENAME")
     };
    // Each row is deleted by its OFFICEID and EXAMINENAME pair; a pair that matches nothing is not
    // reported.
    foreach(DataRow row in entityData.Tables["T_EXAMINE"].Rows)
    {
     data.ExecuteNonQuery(row,sqlStruct);
    }

   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }

  /// <summary>
  /// The single key value is the office id; every stage of that office is found.
  /// </summary>
  public DataSet FindByPrimaryKey(object strKeyValue)
  {
   try
   {
    SqlStruct sqlStruct=new SqlStruct();
    string sql="";
    QueryParameterCollection p;
    T_EXAMINEData entityData=new T_EXAMINEData();

    sql="SELECT T_EXAMINE.EXAMINELOC,T_EXAMINE.EXAMINENAME,T_EXAMINE.OFFICEID,T_EXAMINE.REMARK,T_EXAMINE.EXAMINELIMIT from T_EXAMINE WHERE OFFICEID=@OFFICEID";
    p=new QueryParameterCollection(1);
    p.Add("@OFFICEID",strKeyValue);
    data.ExecuteDataset(sql,p,(DataSet)entityData,"T_EXAMINE");
    return entityData;
   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }


  /// <summary>
  /// Expects KeyValue[0] to be the office id and KeyValue[1] the stage name. A list with fewer than
  /// two items throws ArgumentOutOfRangeException, which is rethrown as LogonException.
  /// </summary>
  public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
  {
   try
   {
    string sql="";
    QueryParameterCollection p;
    T_EXAMINEData entityData=new T_EXAMINEData();

    sql="SELECT T_EXAMINE.EXAMINELOC,T_EXAMINE.EXAMINENAME,T_EXAMINE.OFFICEID,T_EXAMINE.REMARK,T_EXAMINE.EXAMINELIMIT from T_EXAMINE WHERE OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME";
    p=new QueryParameterCollection(2);
    p.Add("@OFFICEID",KeyValue[0]);
    p.Add( "@EXAMINENAME",KeyValue[1] );
    data.ExecuteDataset(sql,p,(DataSet)entityData,"T_EXAMINE");
    return entityData;
   }
   catch(Exception ex)
   {
    throw new LogonException(ex.Message,ex);
   }
  }

  /// <summary>
  /// 通过查找用户ID得到该操作员所属审核的环节
  /// </summary>
  /// <param name="userid">用户ID</param>
  /// <returns>该用户所属审核环节</returns>
  public string FindExambyUserID(string userid)
  {
   try
   {
    string sql="";
    // Reads the stage name stored on the user's row in T_USERS, not from T_EXAMINE.
    sql=" SELECT EXAMINENAME FROM T_USERS WHERE USERID=@USERID ";
    QueryParameterCollection p=new QueryParameterCollection(2);
    p.Add("@USERID",userid);

    // ExecuteScalar returns the first column of the first row. When no user matches it is null,
    // and an empty string is returned instead.
    object _back=data.ExecuteScalar(sql,p);
    if (_back!=null)
     return _back.ToString();
    else
     return "";
   }
   catch(Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }


  /// <summary>
  /// 根据科别代码查找相关的审核环节
  /// </summary>
  /// <param name="OfficeID">科别代码</param>
  /// <returns></returns>
  public DataSet FindExamByOfficeID(string OfficeID)
  {
   try
   {
    string sql="";
    QueryParameterCollection p;
    T_EXAMINEData entityData=new T_EXAMINEData();

    // Applies the same filter as FindByPrimaryKey(object), but SELECT * returns every column of
    // T_EXAMINE.
    sql="SELECT *  FROM T_EXAMINE  WHERE OFFICEID=@OfficeID";
    p=new QueryParameterCollection(1);						
    p.Add("@OfficeID",OfficeID);
    data.ExecuteDataset(sql,p,(DataSet)entityData,"T_EXAMINE");

    return entityData;
   }
   catch (Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }


  /// <summary>
  /// 检查科别代码、审核环节名是否已经存在。
  /// </summary>
  /// <param name="officeid">科别代码</param>
  /// <param name="examinename">审核环节名</param>
  /// <returns>返回重复记录的条数，大于0表示已存在。</returns>
  public int IsReapeatData(string officeid,string examinename)
  {
   try
   {
    string sql="";
    QueryParameterCollection p=new QueryParameterCollection(2);
    p.Add("@OFFICEID",officeid);
    p.Add("@EXAMINENAME",examinename);

    sql="SELECT  count(*) from T_EXAMINE WHERE OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME";

    // COUNT(*) always yields exactly one row. For example, a pair already stored once returns 1,
    // and an unused pair returns 0.
    return Convert.ToInt32(data.ExecuteScalar(sql,p));
   }
   catch (Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }



  /// <summary>
  /// 查找所有的和科别关联的审核环节记录。
  /// </summary>
  /// <returns>返回审核环节DataSet。</returns>
  public DataSet FindAllExamine()
  {
   try
   {
    string sql="";
    T_EXAMINEData entityData=new T_EXAMINEData();

    // The inner join adds the OFFICE name. Stages whose OFFICEID has no row in T_OFFICE are
    // omitted.
    sql="SELECT T_EXAMINE.*,T_OFFICE.OFFICE  FROM T_EXAMINE,T_OFFICE where T_EXAMINE.OFFICEID=T_OFFICE.OFFICEID ";
    data.ExecuteDataset(sql,(DataSet)entityData,"T_EXAMINE");
    return entityData;
   }
   catch (Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }

  /// <summary>
  /// 根据科室名称查询审核环节记录
  /// </summary>
  /// <returns></returns>
  public DataSet FindExamByOffice(string Office)
  {
   try
   {
    string sql="";
    QueryParameterCollection p;
    T_EXAMINEData entityData=new T_EXAMINEData();

    // The office is matched by name through the join, so if two offices share a name, the stages
    // of both are returned.
    sql="SELECT T_EXAMINE.*  FROM T_EXAMINE,T_OFFICE WHERE Office=@Office AND T_OFFICE.OFFICEID = T_EXAMINE.OFFICEID";
    p=new QueryParameterCollection(1);						
    p.Add("@Office",Office);
    data.ExecuteDataset(sql,p,(DataSet)entityData,"T_EXAMINE");

    return entityData;
   }
   catch (Exception ex)
   {
    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
   }
  }


 }
}
