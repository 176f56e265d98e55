/*
 * Reads and writes rows of PRS_PACKAGEDICTIONARY_DETAIL through an injected IDataAccess. Writes
 * take a DataSet and walk its PRS_PACKAGEDICTIONARY_DETAIL table row by row, passing each DataRow
 * to a SqlStruct whose ParamFields pair SQL parameters with same-named columns. Reads build a SQL
 * string and fill a new DataSet. Every method catches any exception, including its own
 * zero-rows-affected checks, and rethrows it as a LogonException carrying the original message.
 * The data field must be set through the one-argument constructor before any method runs, because
 * the parameterless constructor leaves it unassigned.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.ProvideService
{ 
    public class ProvideServicePackedDetailDAO
    {
      /// <summary>
      /// Shared by every method below and assigned only by the IDataAccess constructor.
      /// </summary>
      private IDataAccess data;
      public ProvideServicePackedDetailDAO()
      {    
      }
      public ProvideServicePackedDetailDAO(IDataAccess data )
      {
        this.data=data;
      }
      #region IEntityDAO 成员
      /// <summary>
      /// Inserts every row of the table whatever its RowState. A row that affects zero rows throws,
      /// and this method does not undo the rows it already inserted before that failure.
      /// </summary>
      public void insertEntity(DataSet entityData)
      {
        try
        {
          SqlStruct sqlStruct = new SqlStruct();
          sqlStruct.SqlString="INSERT INTO PRS_PACKAGEDICTIONARY_DETAIL(PACKAGEID,PACKAGEDETAILID,LEECHDOMNO,MATERIALTYPE,SPECS,PACK,UNIT,PROVIDEPRICE,APPENDPRICE,AMOUNT) "
            +" VALUES(@PACKAGEID,@PACKAGEDETAILID,@LEECHDOMNO,@MATERIALTYPE,@SPECS,@PACK,@UNIT,@PROVIDEPRICE,@APPENDPRICE,@AMOUNT)";
          // Each ParamField pairs a SQL parameter with the column of the same name.
          // ExecuteNonQuery gets both the row and this list, so the column names must exist in the
          // table.
          sqlStruct.ParamFields=new ParamField[]{
             new ParamField("@PACKAGEID","PACKAGEID"),
             new ParamField("@PACKAGEDETAILID","PACKAGEDETAILID"),
             new ParamField("@LEECHDOMNO","LEECHDOMNO"),
             new ParamField("@MATERIALTYPE","MATERIALTYPE"),
             new ParamField("@SPECS","SPECS"),
             new ParamField("@PACK","PACK"),
             new ParamField("@UNIT","UNIT"),
             new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
             new ParamField("@APPENDPRICE","APPENDPRICE"),
             new ParamField("@AMOUNT","AMOUNT")
                      };
          foreach(DataRow dr in entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows)
          {
            int result=data.ExecuteNonQuery(dr,sqlStruct);
            // A zero result is treated as a failed insert.
            if(result==0)
              throw new LogonException("消毒包明细信息没有插入成功");
          }
        }
        catch(Exception e)
        {
          // The LogonException thrown inside the try is caught here too and wrapped once more, so
          // callers see the inner message but a nested exception.
          throw new LogonException(e.Message,e);
        }
      }

      /// <summary>
      /// Dispatches on each row's RowState. Modified rows get an UPDATE keyed by PACKAGEID and
      /// PACKAGEDETAILID, Added rows get an INSERT, and Deleted rows get a DELETE. Unchanged and
      /// Detached rows match none of the three checks and are skipped.
      /// </summary>
      public void updateEntity(DataSet entityData)
      {
        try
        {
          SqlStruct sqlStruct = new SqlStruct();
          // Both key columns appear in the WHERE clause, so a modified row that no longer matches
          // an existing key affects zero rows and throws.
          sqlStruct.SqlString="UPDATE PRS_PACKAGEDICTIONARY_DETAIL SET LEECHDOMNO=@LEECHDOMNO,MATERIALTYPE=@MATERIALTYPE,SPECS=@SPECS,PACK=@PACK,\r\n"
                         +"UNIT=@UNIT,PROVIDEPRICE=@PROVIDEPRICE,APPENDPRICE=@APPENDPRICE,AMOUNT=@AMOUNT WHERE PACKAGEID=@PACKAGEID AND PACKAGEDETAILID=@PACKAGEDETAILID";
          sqlStruct.ParamFields=new ParamField[]{
              new ParamField("@LEECHDOMNO","LEECHDOMNO"),
              new ParamField("@MATERIALTYPE","MATERIALTYPE"),
              new ParamField("@SPECS","SPECS"),
              new ParamField("@PACK","PACK"),
              new ParamField("@UNIT","UNIT"),
              new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
              new ParamField("@APPENDPRICE","APPENDPRICE"),
              new ParamField("@AMOUNT","AMOUNT"),
              new ParamField("@PACKAGEID","PACKAGEID"),
              new ParamField("@PACKAGEDETAILID","PACKAGEDETAILID")
            };
          foreach(DataRow dr in entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows)
          {
            if(dr.RowState==DataRowState.Modified)
            {
              int result=data.ExecuteNonQuery(dr,sqlStruct);
              if(result==0)
                throw new LogonException("消毒包明细信息没有更新成功");
            }
            if(dr.RowState==DataRowState.Added)
            {
              // The insert statement is rebuilt for each added row rather than once before the
              // loop.
              SqlStruct insertStruct = new SqlStruct();
              insertStruct.SqlString="INSERT INTO PRS_PACKAGEDICTIONARY_DETAIL(LEECHDOMNO,MATERIALTYPE,SPECS,PACK,UNIT,PROVIDEPRICE,APPENDPRICE,\r\n"
                +"AMOUNT,PACKAGEID,PACKAGEDETAILID) VALUES(@LEECHDOMNO,@MATERIALTYPE,@SPECS,@PACK,@UNIT,@PROVIDEPRICE,@APPENDPRICE,@AMOUNT,@PACKAGEID,@PACKAGEDETAILID)";
              insertStruct.ParamFields=new ParamField[]{
                new ParamField("@LEECHDOMNO","LEECHDOMNO"),
                new ParamField("@MATERIALTYPE","MATERIALTYPE"),
                new ParamField("@SPECS","SPECS"),
                new ParamField("@PACK","PACK"),
                new ParamField("@UNIT","UNIT"),
                new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                new ParamField("@APPENDPRICE","APPENDPRICE"),
                new ParamField("@AMOUNT","AMOUNT"),
                new ParamField("@PACKAGEID","PACKAGEID"),
                new ParamField("@PACKAGEDETAILID","PACKAGEDETAILID")};
              int result=data.ExecuteNonQuery(dr,insertStruct);
              if(result==0)
                throw new LogonException("消毒包明细信息没有插入成功");
            }
            if(dr.RowState==DataRowState.Deleted)
            {
              SqlStruct delete = new SqlStruct();
              delete.SqlString="DELETE FROM PRS_PACKAGEDICTIONARY_DETAIL WHERE PACKAGEID=@PACKAGEID AND PACKAGEDETAILID=@PACKAGEDETAILID";
              delete.ParamFields = new ParamField[]{
                new ParamField("@PACKAGEID","PACKAGEID"),
                new ParamField("@PACKAGEDETAILID","PACKAGEDETAILID")
              };
              // A Deleted row's current values cannot be read, so RejectChanges restores its
              // original values and makes the key columns readable for the DELETE parameters. The
              // row then stays in the DataSet as Unchanged rather than deleted.
              dr.RejectChanges();
              int result=data.ExecuteNonQuery(dr,delete);
              if(result==0)
                throw new LogonException("消毒包明细信息没有删除成功");
            }
          }
        }
        catch(Exception e)
        {
          throw new LogonException(e.Message,e);
        }
      }

      /// <summary>
      /// 根据主键PACKAGEDETAILID查找包明细
      /// </summary>
      public DataSet FindByPrimaryKey(object strKeyValue)
      {
        try
        {
          // Fills the typed PackageDictionayData. A key with no match returns the DataSet with an
          // empty PRS_PACKAGEDICTIONARY_DETAIL table rather than null.
          DataSet ds= new EntityData.His.ProvideService.PackageDictionayData();
          string sqlStr="SELECT PACKAGEID,PACKAGEDETAILID,LEECHDOMNO,MATERIALTYPE,SPECS,PACK,UNIT,PROVIDEPRICE,APPENDPRICE,AMOUNT FROM PRS_PACKAGEDICTIONARY_DETAIL WHERE PACKAGEDETAILID=@PACKAGEDETAILID";
          QueryParameterCollection paraCol=new QueryParameterCollection(1);
          paraCol.Add("@PACKAGEDETAILID",strKeyValue);
          data.ExecuteDataset(sqlStr,paraCol,ds,"PRS_PACKAGEDICTIONARY_DETAIL");
          return ds;
        }
        catch(Exception e)
        {
          throw new LogonException(e.Message,e);
        }
      }

      /// <summary>
      /// Loads every detail row, but PACKAGEDETAILID is not among the selected columns.
      /// </summary>
      public DataSet FindAllInfo()
      {
        try
        {
          string sqlStr=string.Empty;
          DataSet ds= new EntityData.His.ProvideService.PackageDictionayData();
          sqlStr="SELECT PACKAGEID,LEECHDOMNO,MATERIALTYPE,SPECS,PACK,UNIT,PROVIDEPRICE,APPENDPRICE,AMOUNT FROM PRS_PACKAGEDICTIONARY_DETAIL";
					data.ExecuteDataset(sqlStr,ds,"PRS_PACKAGEDICTIONARY_DETAIL");
          return ds;
        }
        catch(Exception e)
        {
          throw new LogonException(e.Message,e);
        }
      }

      public DataSet FindMaterialInfo()
      {
        try
        {
          string sqlStr=string.Empty;
          DataSet ds= new DataSet();
          // This is an inner join of detail LEECHDOMNO to T_CODEX_DETAIL.LEECHDOMDETAILNO that
          // adds TRADENAME. Detail rows with no matching code entry are left out.
          sqlStr="SELECT A.PACKAGEID,A.LEECHDOMNO,A.MATERIALTYPE,B.TRADENAME,A.SPECS,A.PACK,A.UNIT,A.PROVIDEPRICE,A.APPENDPRICE,A.AMOUNT FROM PRS_PACKAGEDICTIONARY_DETAIL A,T_CODEX_DETAIL B WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO";
          data.ExecuteDataset(sqlStr,ds,"MATERIALINFO");
          return ds;
        }
        catch(Exception e)
        {
          throw new LogonException(e.Message,e);
        }
      }

      public DataSet QueryMaterialInfo()
      {
        try
        {
          string sqlStr=string.Empty;
          DataSet ds= new DataSet();
          // Lists T_CODEX_DETAIL entries whose LEECHDOMDETAILNO starts with '04', joined to
          // T_CODEX for STROKENO. CODENO is returned as an empty-string column on every row.
          sqlStr="SELECT A.LEECHDOMDETAILNO,A.TRADENAME,A.SPECS,A.PACK,A.UNIT,A.RETAILPRICE,A.SPELLNO,A.CUSTOMNO,'' CODENO,B.STROKENO,A.CHANGERATIO,A.PRODUCTAREA"
	         +" FROM T_CODEX_DETAIL A,T_CODEX B WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMDETAILNO LIKE '04%'";
          data.ExecuteDataset(sqlStr,ds,"MaterialInfo");
          return ds;
        }
        catch(Exception e)
        {
          throw new LogonException(e.Message,e);
        }
      }

    /// <summary>
	/// 根据PACKAGEID寻找最大的PackagedetailID
	/// </summary>
      public int GetPackedDetailID(int PackageID)
      {
        try
        {
					string sqlStr="";
					DataSet resultDs=new DataSet();
          // Only MsAccess and Oracle get a statement. For any other DatabaseType, sqlStr stays
          // empty when it is passed to ExecuteDataset.
          if(data.DatabaseType==DatabaseType.MsAccess)
            sqlStr="SELECT MAX(INTEGER(SUBSTR(PACKAGEDETAILID,9,2))) PACKAGEDETAILID FROM PRS_PACKAGEDICTIONARY_DETAIL WHERE PACKAGEID=@PACKAGEID";
          else if(data.DatabaseType==DatabaseType.Oracle)
				  	sqlStr="SELECT MAX(TO_NUMBER(SUBSTR(PACKAGEDETAILID,9,2))) PACKAGEDETAILID FROM PRS_PACKAGEDICTIONARY_DETAIL WHERE PACKAGEID=@PACKAGEID";
          QueryParameterCollection paraCol=new QueryParameterCollection(1);
					paraCol.Add("@PACKAGEID",PackageID);
					data.ExecuteDataset(sqlStr,paraCol,resultDs);
					// MAX over no rows yields one row holding NULL, so a package with no lines
					// returns zero.
					object max=resultDs.Tables[0].Rows[0]["PACKAGEDETAILID"];
					// Convert.ToInt32 accepts whichever numeric type the provider returns for MAX,
					// such as decimal.
					int i=max==DBNull.Value?0:Convert.ToInt32(max);
					return i;
        }
        catch(Exception e)
        {
					throw new LogonException(e.Message,e);
        }
      }

      /// <summary>
      /// 查找具体包的详细信息
      /// </summary>
      public DataSet FindAllInfo(string packageId)
      {
        try
        {
          string sqlStr="";
          DataSet resultDs=new DataSet();
          QueryParameterCollection paraCol=new QueryParameterCollection();

          sqlStr="SELECT * FROM PRS_PACKAGEDICTIONARY_DETAIL WHERE PACKAGEID = :PACKAGEID"; 
          paraCol.Add("@PACKAGEID",packageId); 
          data.ExecuteDataset(sqlStr,paraCol,resultDs);
          return resultDs;
        }
        catch(Exception e)
        {
          throw new LogonException(e.Message,e);
        }
      }
      #endregion

	}
}
