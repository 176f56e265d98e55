/*
 * Keeps package sterilization records in PRS_PACKAGEDESINFECTION through the IDataAccess given to
 * the constructor. The insert, update and delete methods each build one parameterized statement,
 * map every placeholder to the DataRow column of the same name, and run it once per row of the
 * DataSet's PRS_PACKAGEDESINFECTION table. The lookups build their own parameter collections and
 * fill a new untyped DataSet under that same table name. Every method depends on the data field
 * being set, so instances need the constructor that takes it.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using EntityData.His.ProvideService;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ProvideService
{
	/// <summary>
	/// 包灭菌数据访问层之DAL
	/// </summary>
    public class PackageDesinfectionDAO:IEntityDAO
    {
        /// <summary>
        /// Sterilization records in PRS_PACKAGEDESINFECTION are keyed by the pair OFFICEID and
        /// PACKAGEID. Unlike PackExchangeDAO, exceptions here are rethrown with "throw ex", which
        /// resets the stack trace.
        /// </summary>
        private IDataAccess data;
        #region     构造函数
        /// <summary>
        /// Leaves data null, so any later call fails with a NullReferenceException, which the catch
        /// block rethrows.
        /// </summary>
        public PackageDesinfectionDAO()
        {
        }
        public PackageDesinfectionDAO(IDataAccess data)
        {
            // Every method shares this one instance. None of them begins a transaction, so rows
            // sent before a failing row of a batch have already been run.
            this.data=data;
        }
        #endregion

        #region     增加
        /// <summary>
        /// The DataSet must hold a table named PRS_PACKAGEDESINFECTION. A missing table makes the
        /// Tables indexer return null and the Rows access throw, while an empty table runs nothing.
        /// </summary>
        public  void              insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct=new SqlStruct();

                sqlStruct.SqlString="INSERT INTO PRS_PACKAGEDESINFECTION(AMOUNT, DESINFECTIONSOURCE, MONEY, OFFICEID, OPERATEDATE, OPERATORID, PACKAGEID ) values ( @AMOUNT, @DESINFECTIONSOURCE, @MONEY, @OFFICEID, @OPERATEDATE, @OPERATORID, @PACKAGEID)";

                // Each ParamField pairs a placeholder with the DataRow column that fills it, so
                // the row needs all seven columns under exactly these names.
                ParamField p1=new ParamField("@AMOUNT","AMOUNT");
                ParamField p2=new ParamField("@DESINFECTIONSOURCE","DESINFECTIONSOURCE");
                ParamField p3=new ParamField("@MONEY","MONEY");
                ParamField p4=new ParamField("@OFFICEID","OFFICEID");
                ParamField p5=new ParamField("@OPERATEDATE","OPERATEDATE");
                ParamField p6=new ParamField("@OPERATORID","OPERATORID");
                ParamField p7=new ParamField("@PACKAGEID","PACKAGEID");
                
                ParamField[] param={p1,p2,p3,p4,p5,p6,p7};
                sqlStruct.ParamFields=param;

                // Affected-row counts are ignored, so a row that inserts nothing raises no error.
                foreach(DataRow dr in entityData.Tables["PRS_PACKAGEDESINFECTION"].Rows)
                {					
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch(Exception ex)
            {
            	throw ex;
            }
        }
        #endregion

        #region     修改
        //修改
        public  void              updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct=new SqlStruct();
             
                // The key pair OFFICEID and PACKAGEID is matched but never changed. To move a
                // record to another office or package, delete it and insert it again.
                sqlStruct.SqlString="UPDATE PRS_PACKAGEDESINFECTION SET AMOUNT=@AMOUNT,DESINFECTIONSOURCE=@DESINFECTIONSOURCE,MONEY=@MONEY,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID where  OFFICEID=@OFFICEID and PACKAGEID=@PACKAGEID ";
               
                // All seven columns are bound even though only five are set. OFFICEID and
                // PACKAGEID feed the WHERE clause.
                ParamField p1=new ParamField("@AMOUNT","AMOUNT");
                ParamField p2=new ParamField("@DESINFECTIONSOURCE","DESINFECTIONSOURCE");
                ParamField p3=new ParamField("@MONEY","MONEY");
                ParamField p4=new ParamField("@OFFICEID","OFFICEID");
                ParamField p5=new ParamField("@OPERATEDATE","OPERATEDATE");
                ParamField p6=new ParamField("@OPERATORID","OPERATORID");
                ParamField p7=new ParamField("@PACKAGEID","PACKAGEID");
                
                ParamField[] param={p1,p2,p3,p4,p5,p6,p7};               
                sqlStruct.ParamFields=param;
              
                // Affected-row counts are ignored, so a row whose key pair matches nothing is
                // skipped without any error.
                foreach(DataRow dr in entityData.Tables["PRS_PACKAGEDESINFECTION"].Rows)
                {					
                    data.ExecuteNonQuery(dr, sqlStruct);                  
                }
            }
            catch(Exception ex)
            {
            	throw ex;
            }
        }
        #endregion

        #region     删除
        //删除
        public  void              deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct=new SqlStruct();

                sqlStruct.SqlString="DELETE FROM PRS_PACKAGEDESINFECTION  where OFFICEID=@OFFICEID and PACKAGEID=@PACKAGEID  ";
                
                // Only the two key columns are bound, so other columns in the row are never read.
                ParamField p1=new ParamField("@OFFICEID","OFFICEID");
                ParamField p2=new ParamField("@PACKAGEID","PACKAGEID");
                
                ParamField[] param={p1,p2};
                sqlStruct.ParamFields=param;

                // Each row deletes at most the one record matching its OFFICEID and PACKAGEID.
                // Repeating a pair in the table has no further effect.
                foreach(DataRow dr in entityData.Tables["PRS_PACKAGEDESINFECTION"].Rows)
                {					
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch(Exception ex)
            {
            	throw ex;
            }
        }
        #endregion

        #region       查询

        /// <summary>
        /// Takes the two-part key as an ArrayList. With fewer than two elements the ArrayList
        /// indexer throws ArgumentOutOfRangeException, which is rethrown.
        /// </summary>
        public DataSet              FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                //根据主键查询表中所有项
            
                string sqlString="";
                sqlString="SELECT AMOUNT,DESINFECTIONSOURCE,MONEY,OFFICEID,OPERATEDATE,OPERATORID,PACKAGEID from PRS_PACKAGEDESINFECTION WHERE OFFICEID=@OFFICEID and PACKAGEID=@PACKAGEID";
                QueryParameterCollection queryParam=new QueryParameterCollection(2);
                // The list must hold OFFICEID at index 0 and PACKAGEID at index 1.
                queryParam.Add("@OFFICEID",KeyValue[0]);
                queryParam.Add("@PACKAGEID",KeyValue[1]);
                // Results go into a plain DataSet rather than a typed one, in a table named
                // PRS_PACKAGEDESINFECTION.
                DataSet ds=new DataSet();
                data.ExecuteDataset(sqlString, queryParam,ds,"PRS_PACKAGEDESINFECTION");
                return ds;
            }
            catch(Exception ex)
            {
            	throw ex;
            }
        }
        /// <summary>
        /// Takes a single key value instead of a pair. Callers needing separate office and package
        /// values should use the ArrayList overload.
        /// </summary>
        public DataSet              FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                
                // The two string pieces join with no space between them, giving
                // "@OFFICEIDandPACKAGEID".
                string sqlString="SELECT AMOUNT,DESINFECTIONSOURCE,MONEY,OFFICEID,OPERATEDATE,OPERATORID,PACKAGEID FROM PRS_PACKAGEDESINFECTION  WHERE  OFFICEID=@OFFICEID"
                 +" and PACKAGEID=@PACKAGEID";
                
                QueryParameterCollection queryParam=new QueryParameterCollection(2);
                // The same single value is bound to both key columns.
                queryParam.Add("@OFFICEID",strKeyValue);
                queryParam.Add("@PACKAGEID",strKeyValue);
                
                DataSet ds=new DataSet();
                data.ExecuteDataset(sqlString,queryParam,ds,"PRS_PACKAGEDESINFECTION");

                return ds;
            }
            catch(Exception ex)
            {
            	throw ex;
            }
        }

        //返回所有查询结果
        public DataSet FindAll()
        {
            try
            {
                string sqlString="";
                DataSet ds=new DataSet();
                // Reads the same seven columns as the keyed lookups, so their result shapes match.
                sqlString="SELECT AMOUNT,DESINFECTIONSOURCE,MONEY,OFFICEID,OPERATEDATE,OPERATORID,PACKAGEID from PRS_PACKAGEDESINFECTION";
                // Reads the whole table without any filter.
                data.ExecuteDataset(sqlString, ds ,"PRS_PACKAGEDESINFECTION");
                return ds;
            }
            catch(Exception ex)
            {
            	throw ex;
            }
        }
        #endregion

        #region    删除
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
             try
             {
                 
                
                 // Both key parameters receive the same value. The two conditions are joined with
                 // a comma rather than AND.
                 string sqlString="Delete FROM PRS_PACKAGEDESINFECTION  WHERE  OFFICEID=@OFFICEID"
                 +",PACKAGEID=@PACKAGEID";
                 QueryParameterCollection queryParam=new QueryParameterCollection(2);
                 queryParam.Add("@OFFICEID",strKeyValue);
                 queryParam.Add("@PACKAGEID",strKeyValue);
                 // The affected-row count is not checked, so a key that matches nothing raises no
                 // error.
                 data.ExecuteNonQuery(sqlString, queryParam);
             }
             catch(Exception ex)
             {
             	throw ex;
             }
        }
        #endregion

    }
}
