/*
 * Reads and writes rows of T_LEECHDOM_BRAND through the IDataAccess given to the constructor. The
 * batch methods take a DataSet and run one parameterized statement per row of its first table,
 * where each ParamField pairs a SQL parameter with a column name of the same spelling. The lookup
 * methods build SQL text, bind values by parameter name and fill a new DataSet under the table
 * name T_LEECHDOM_BRAND. Every method goes through the data field, so the instance must be built
 * with the IDataAccess constructor before any call.
 */
using Sylatro.Data;
using System;
using System.Collections;
using System.Data;

namespace EntityDAO.His.Common
{
    public class LeechdomBrandDAO
    {
        /// <summary>
        /// Shared by every method; the parameterless constructor leaves it unset.
        /// </summary>
        private IDataAccess data;

        #region 构造函数
        /// <summary>
        /// 产品表
        /// </summary>
        public LeechdomBrandDAO()
        { }

        /// <summary>
        /// 产品表
        /// </summary>
        public LeechdomBrandDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region 公有方法

        
        /// <summary>
        /// 产品表
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // SqlStruct carries the statement text together with its parameter list, and the
                // same SqlStruct is reused for every row.
                SqlStruct SS=new SqlStruct();
                SS.SqlString="INSERT INTO T_LEECHDOM_BRAND(LEECHDOMBRANDID, CUSTOMNO, LEECHDOMBRAND, LEECHDOMBRANDNO, SPELLNO, STROKENO ) values (@LEECHDOMBRANDID, @CUSTOMNO, @LEECHDOMBRAND, @LEECHDOMBRANDNO, @SPELLNO, @STROKENO)";  
                // Six parameters, one for each inserted column, including the key LEECHDOMBRANDID,
                // so the caller must supply the key in each row.
                ParamField[] Params={new ParamField("@LEECHDOMBRANDID", "LEECHDOMBRANDID"), 
new ParamField("@CUSTOMNO", "CUSTOMNO"), 
new ParamField("@LEECHDOMBRAND", "LEECHDOMBRAND"), 
new ParamField("@LEECHDOMBRANDNO", "LEECHDOMBRANDNO"), 
new ParamField("@SPELLNO", "SPELLNO"), 
new ParamField("@STROKENO", "STROKENO")};
SS.ParamFields=Params;
                // Only Tables[0] is read, and an empty table runs nothing. Each row is a separate
                // ExecuteNonQuery call, so rows run before a failing one have already been sent.
                foreach(DataRow dr in entityData.Tables[0].Rows)
                {
                    this.data.ExecuteNonQuery(dr,SS);
                }  
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller.
                throw (ex);
            }

        }

        /// <summary>
        /// 产品表
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SS=new SqlStruct();
                // The key appears only in the WHERE clause, so it selects the row and is never
                // changed. A row whose ID matches nothing updates zero records without an error.
                SS.SqlString="UPDATE T_LEECHDOM_BRAND SET CUSTOMNO=@CUSTOMNO,LEECHDOMBRAND=@LEECHDOMBRAND,LEECHDOMBRANDNO=@LEECHDOMBRANDNO,SPELLNO=@SPELLNO,STROKENO=@STROKENO where  LEECHDOMBRANDID=@LEECHDOMBRANDID ";  
                // The parameter order follows the statement: the five SET columns first, then the
                // key.
                ParamField[] Params={new ParamField("@CUSTOMNO", "CUSTOMNO"), 
new ParamField("@LEECHDOMBRAND", "LEECHDOMBRAND"), 
new ParamField("@LEECHDOMBRANDNO", "LEECHDOMBRANDNO"), 
new ParamField("@SPELLNO", "SPELLNO"), 
new ParamField("@STROKENO", "STROKENO"), 
new ParamField("@LEECHDOMBRANDID", "LEECHDOMBRANDID")};
SS.ParamFields=Params;
                foreach(DataRow dr in entityData.Tables[0].Rows)
                {
                    this.data.ExecuteNonQuery(dr,SS);
                }  
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 产品表
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // Only the key is bound, because the delete needs nothing else from the row.
                SqlStruct SS=new SqlStruct();
                SS.SqlString="DELETE FROM T_LEECHDOM_BRAND  where LEECHDOMBRANDID=@LEECHDOMBRANDID  ";  
                ParamField[] Params={new ParamField("@LEECHDOMBRANDID", "LEECHDOMBRANDID")};
SS.ParamFields=Params;
                foreach(DataRow dr in entityData.Tables[0].Rows)
                {
                    // A row marked Deleted has no current values to read. RejectChanges returns it
                    // to its original values so the ID can be bound, and it also drops any pending
                    // edits to that row.
                    dr.RejectChanges();
                    this.data.ExecuteNonQuery(dr,SS);
                }  
        
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }


        /// <summary>
        /// Only KeyValue[0] is used. An empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
            	string strSQL = "";
            	strSQL = "SELECT CUSTOMNO,LEECHDOMBRAND,LEECHDOMBRANDID,LEECHDOMBRANDNO,SPELLNO,STROKENO ";
        		strSQL = strSQL + "from T_LEECHDOM_BRAND ";
            	strSQL = strSQL + "WHERE LEECHDOMBRANDID=@LEECHDOMBRANDID";
                QueryParameterCollection paramCollection;
                DataSet objDataSet = new DataSet();
                
            	// The collection is sized for the single key parameter.
            	paramCollection = new QueryParameterCollection(1);
            	paramCollection.Add("@LEECHDOMBRANDID",KeyValue[0]);
                this.data.ExecuteDataset( strSQL, paramCollection,objDataSet,"T_LEECHDOM_BRAND");
                return objDataSet;
            }
            catch(Exception ex)
            {
                throw (ex);
            }

        }


        /// <summary>
        /// Same query as the list overload, but the key is passed directly.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
	        try
	        {
		        string strSQL=    "SELECT "+
                                "CUSTOMNO,LEECHDOMBRAND,LEECHDOMBRANDID,LEECHDOMBRANDNO,SPELLNO,STROKENO "+
                                "FROM T_LEECHDOM_BRAND "+
                                " WHERE "+
                                " LEECHDOMBRANDID=@LEECHDOMBRANDID";    	       	        
                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
            	    paramCollection.Add("@LEECHDOMBRANDID",strKeyValue);         	        
                DataSet objDataSet=new DataSet();
                this.data.ExecuteDataset(strSQL,paramCollection,objDataSet,"T_LEECHDOM_BRAND");
		        return objDataSet;
	        }
	        catch(Exception ex)
	        {
		        throw (ex);
	        }
        }

        /// <summary>
        /// SELECT * returns every column of every row with no filter.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string strSQL = "";
            	strSQL = "SELECT * ";
            	strSQL = strSQL + "from T_LEECHDOM_BRAND";
                DataSet objDataSet = new DataSet();
            	this.data.ExecuteDataset(strSQL,objDataSet,"T_LEECHDOM_BRAND");
                return objDataSet;
            }
            catch(Exception ex)
            {
                throw (ex);
            }
        
        }

        /// <summary>
        /// Deletes by key without a DataSet, and a key that matches nothing deletes zero rows.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
	        try
	        {
		        string strSQL=    "Delete FROM "+
                                "T_LEECHDOM_BRAND "+
                                " WHERE "+
                                " LEECHDOMBRANDID=@LEECHDOMBRANDID";    	       	        
                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
            	    paramCollection.Add("@LEECHDOMBRANDID",strKeyValue);         	        
                this.data.ExecuteNonQuery(strSQL,paramCollection);
	        }
	        catch(Exception ex)
	        {
		        throw (ex);
	        }


        }


        /// <summary>
        /// Filters on CODENO, a column that none of the other statements here name. The result is
        /// filled into the table name T_LEECHDOM_BRAND.
        /// </summary>
        public DataSet FindByCodeNO(string codeNO)
        {
            // The DataSet is created before the try, so the query fills it in place and it is
            // returned as is.
            DataSet objDataSet = new DataSet();
            string strSQL = string.Empty;

            try
            {
                strSQL = "SELECT * FROM T_LEECHDOM_BRAND WHERE CODENO = @CODENO";
                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@CODENO", codeNO);
                this.data.ExecuteDataset(strSQL, paramCollection, objDataSet, "T_LEECHDOM_BRAND");
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
		#endregion
    }
}
