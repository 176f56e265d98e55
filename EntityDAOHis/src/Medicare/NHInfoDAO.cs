/*
 * Moves rows between ADO.NET DataSets and the NH_INFO table through an IDataAccess provider given
 * to the constructor. Writes take a DataSet with a table named NH_INFO and run one parameterized
 * statement per row, pairing each parameter with the column of the same name. Reads fill a new
 * NHInfoData with a table of that name and return it. Records are identified by the pair MEDTYPE
 * and XMBM. Every public method rethrows whatever goes wrong as a LogonException that keeps the
 * original message and inner exception.
 */
using System;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data;

using Sylatro.Data;
using Sylatro.Framework;

using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Medicare
{
	
    #region NHInfoDAO 的摘要description
    /// <summary>
    /// <para>NHInfoDAO 类提供对 表NH_INFO的各种操作方法.</para>
    /// </summary>
    public class NHInfoDAO : IEntityDAO
    {
        /// <summary>
        /// Every method uses this provider, and only the one-argument constructor sets it. After
        /// the parameterless constructor it stays null, so each call fails with a
        /// NullReferenceException wrapped in LogonException.
        /// </summary>
        private IDataAccess data;//数据提供者		
	
        /// <summary>
        /// 构造函数
        /// </summary>
        public NHInfoDAO()
        {
        }

        /// <summary>
        /// 构造函数,指定数据提供者
        /// <param name="data">数据提供者<see cref="IDataAccess"></param>
        /// </summary>
        public NHInfoDAO(IDataAccess data)
        {
            this.data = data;
        }
	
		
        #region 函数说明:插入新数据
        /// <summary>
        /// 函数说明:插入新数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Inserts every row of the NH_INFO table whatever its RowState. If the DataSet has no
            // table by that name, Tables returns null and the loop throws.
            try
            {
                // The statement and parameter list are built once and reused for every row; only
                // the row passed with them changes.
                SqlStruct vSqlStruct = new SqlStruct();
                
                vSqlStruct.SqlString = "INSERT INTO NH_INFO (BNW,JG,JYLY,MEDTYPE,PRE1,PRE2,PYZJM,SPEC,UNIT,UPDATETIME,XMBM,XMLB,XMMC,ZFBL) values (@BNW,@JG,@JYLY,@MEDTYPE,@PRE1,@PRE2,@PYZJM,@SPEC,@UNIT,@UPDATETIME,@XMBM,@XMLB,@XMMC,@ZFBL)";
                vSqlStruct.ParamFields = new ParamField[]{	
                                                             new ParamField( "@BNW" , "BNW") , 
                                                             new ParamField( "@JG" , "JG") , 
                                                             new ParamField( "@JYLY" , "JYLY") , 
                                                             new ParamField( "@MEDTYPE" , "MEDTYPE") , 
                                                             new ParamField( "@PRE1" , "PRE1") , 
                                                             new ParamField( "@PRE2" , "PRE2") , 
                                                             new ParamField( "@PYZJM" , "PYZJM") , 
                                                             new ParamField( "@SPEC" , "SPEC") , 
                                                             new ParamField( "@UNIT" , "UNIT") , 
                                                             new ParamField( "@UPDATETIME" , "UPDATETIME") , 
                                                             new ParamField( "@XMBM" , "XMBM") , 
                                                             new ParamField( "@XMLB" , "XMLB") , 
                                                             new ParamField( "@XMMC" , "XMMC") , 
                                                             new ParamField( "@ZFBL" , "ZFBL")};   
                // Each row runs as its own statement, so a failure part way leaves the earlier
                // rows already inserted; nothing here rolls them back.
                foreach(DataRow row in entityData.Tables["NH_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row,vSqlStruct);
                }
            }
            catch(Exception ex)
            {
		#region		异常处理块
                // Any failure, whether a missing table or a database error, leaves as a
                // LogonException with the same message and the original as its inner exception, so
                // callers catch that type.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion        
        

        #region	“更新”数据函数
        /// <summary>
        /// 函数说明:数据集和数据库数据同步。
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
		#region		
                SqlStruct vSqlStruct = new SqlStruct();
                
                string strSql;

                // GetChanges returns a copy holding only the added, deleted and modified rows, or
                // null when nothing changed; null ends the method with no database call. Row
                // states in entityData itself are not altered here.
                DataSet changes = entityData.GetChanges();
                if(changes == null)
                    return;

                // Only the NH_INFO table of the copy is walked, so changes in any other table are
                // ignored.
                foreach(DataRow row in changes.Tables["NH_INFO"].Rows)
                {
                    // Each case sets both SqlString and ParamFields before executing because
                    // vSqlStruct is shared across rows and would otherwise still hold the previous
                    // row's statement. States with no case, such as Unchanged, are skipped.
                    switch(row.RowState)
                    {
                        case DataRowState.Added:
			                // Same statement and column list as insertEntity.
			                vSqlStruct.SqlString = "INSERT INTO NH_INFO (BNW,JG,JYLY,MEDTYPE,PRE1,PRE2,PYZJM,SPEC,UNIT,UPDATETIME,XMBM,XMLB,XMMC,ZFBL) values (@BNW,@JG,@JYLY,@MEDTYPE,@PRE1,@PRE2,@PYZJM,@SPEC,@UNIT,@UPDATETIME,@XMBM,@XMLB,@XMMC,@ZFBL)";
			                vSqlStruct.ParamFields = new ParamField[]{	
                                                             new ParamField( "@BNW" , "BNW") , 
                                                             new ParamField( "@JG" , "JG") , 
                                                             new ParamField( "@JYLY" , "JYLY") , 
                                                             new ParamField( "@MEDTYPE" , "MEDTYPE") , 
                                                             new ParamField( "@PRE1" , "PRE1") , 
                                                             new ParamField( "@PRE2" , "PRE2") , 
                                                             new ParamField( "@PYZJM" , "PYZJM") , 
                                                             new ParamField( "@SPEC" , "SPEC") , 
                                                             new ParamField( "@UNIT" , "UNIT") , 
                                                             new ParamField( "@UPDATETIME" , "UPDATETIME") , 
                                                             new ParamField( "@XMBM" , "XMBM") , 
                                                             new ParamField( "@XMLB" , "XMLB") , 
                                                             new ParamField( "@XMMC" , "XMMC") , 
                                                             new ParamField( "@ZFBL" , "ZFBL")};   

			                data.ExecuteNonQuery(row,vSqlStruct);
                            break;
                        case DataRowState.Deleted:
			// A deleted row is matched in the database only by its key pair MEDTYPE and XMBM.
			strSql = "DELETE FROM  NH_INFO WHERE MEDTYPE=@MEDTYPE AND XMBM=@XMBM";
			vSqlStruct.ParamFields = new ParamField[]{
			                                                 new ParamField("@MEDTYPE","MEDTYPE"),                                                             new ParamField("@XMBM","XMBM")};
			vSqlStruct.SqlString = strSql;
			// Current values of a Deleted row cannot be read. RejectChanges restores the copy's
			// original values so the key columns are readable, so it must run before the execute.
			// It touches only the copy from GetChanges, not entityData.
			row.RejectChanges();
			data.ExecuteNonQuery(row,vSqlStruct);
                            break;
                        case DataRowState.Modified:
			                // MEDTYPE and XMBM are left out of SET and used in WHERE, so an update
			                // rewrites the other twelve columns of the record with that key and
			                // never changes the key itself.
			                vSqlStruct.SqlString = "UPDATE NH_INFO SET BNW=@BNW,JG=@JG,JYLY=@JYLY,PRE1=@PRE1,PRE2=@PRE2,PYZJM=@PYZJM,SPEC=@SPEC,UNIT=@UNIT,UPDATETIME=@UPDATETIME,XMLB=@XMLB,XMMC=@XMMC,ZFBL=@ZFBL WHERE MEDTYPE=@MEDTYPE AND XMBM=@XMBM";
			
		            // The two key parameters come after the twelve SET parameters, in the same
		            // order as the WHERE clause.
		            vSqlStruct.ParamFields  = new ParamField[]{	
                                                             new ParamField( "@BNW" , "BNW") , 
                                                             new ParamField( "@JG" , "JG") , 
                                                             new ParamField( "@JYLY" , "JYLY") , 
                                                             new ParamField( "@PRE1" , "PRE1") , 
                                                             new ParamField( "@PRE2" , "PRE2") , 
                                                             new ParamField( "@PYZJM" , "PYZJM") , 
                                                             new ParamField( "@SPEC" , "SPEC") , 
                                                             new ParamField( "@UNIT" , "UNIT") , 
                                                             new ParamField( "@UPDATETIME" , "UPDATETIME") , 
                                                             new ParamField( "@XMLB" , "XMLB") , 
                                                             new ParamField( "@XMMC" , "XMMC") , 
                                                             new ParamField( "@ZFBL" , "ZFBL") , 
                                                             new ParamField( "@MEDTYPE" , "MEDTYPE") , 
                                                             new ParamField( "@XMBM" , "XMBM")}; 

			                data.ExecuteNonQuery(row,vSqlStruct);
                            break;
                    } 
                }
		#endregion
            }
            catch(Exception ex)
            {
		#region		异常处理块
                // Rows handled before a failure stay written, since each change runs as its own
                // statement.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion

        #region  删除数据函数
        /// <summary>
        /// 函数说明:删除数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct vSqlStruct = new SqlStruct();
                
                // Deletes by MEDTYPE and XMBM for every row of the table whatever its RowState.
                // Unlike the Deleted case in updateEntity, no RejectChanges is done first, so the
                // key values are read from the rows as passed.
                vSqlStruct.SqlString = "DELETE FROM  NH_INFO WHERE MEDTYPE=@MEDTYPE AND XMBM=@XMBM";
                vSqlStruct.ParamFields = new ParamField[]{	
                                                             new ParamField( "@MEDTYPE" , "MEDTYPE") , 
                                                             new ParamField( "@XMBM" , "XMBM")}; 
                foreach(DataRow row in entityData.Tables["NH_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row,vSqlStruct);
                }
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion
       
 
        #region 函数说明:根据给定主键查找
        /// <summary>
        /// 函数说明:根据给定主键查找
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Despite the name, the key here is MEDTYPE alone, so the result holds every record
            // with that MEDTYPE. When none match, the result is an empty NH_INFO table.
            try
            {
		#region		
		
		SqlStruct vSqlStruct = new SqlStruct();
                string strSql ="";
                QueryParameterCollection paramColl;
                EntityData.His.Medicare.NHInfoData vNHInfoData = new EntityData.His.Medicare.NHInfoData();
		strSql ="SELECT NH_INFO.BNW,NH_INFO.JG,NH_INFO.JYLY,NH_INFO.MEDTYPE,NH_INFO.PRE1,NH_INFO.PRE2,NH_INFO.PYZJM,NH_INFO.SPEC,NH_INFO.UNIT,NH_INFO.UPDATETIME,NH_INFO.XMBM,NH_INFO.XMLB,NH_INFO.XMMC,NH_INFO.ZFBL from NH_INFO WHERE MEDTYPE=@MEDTYPE";
		paramColl = new QueryParameterCollection(1);
		paramColl.Add("@MEDTYPE",strKeyValue);
		// ExecuteDataset fills the table named NH_INFO in the new NHInfoData, and that object is
		// the returned DataSet.
		data.ExecuteDataset(strSql,paramColl,vNHInfoData,"NH_INFO");
		return vNHInfoData;
		#endregion		
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion
                
        #region 函数说明:根据给定主键查找
        /// <summary>
        /// 函数说明:根据给定主键查找
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
		#region		
		
		SqlStruct vSqlStruct = new SqlStruct();
                string strSql ="";
                QueryParameterCollection paramColl;
                EntityData.His.Medicare.NHInfoData vNHInfoData = new EntityData.His.Medicare.NHInfoData();
		strSql ="SELECT NH_INFO.BNW,NH_INFO.JG,NH_INFO.JYLY,NH_INFO.MEDTYPE,NH_INFO.PRE1,NH_INFO.PRE2,NH_INFO.PYZJM,NH_INFO.SPEC,NH_INFO.UNIT,NH_INFO.UPDATETIME,NH_INFO.XMBM,NH_INFO.XMLB,NH_INFO.XMMC,NH_INFO.ZFBL from NH_INFO WHERE MEDTYPE=@MEDTYPE AND XMBM=@XMBM";
		paramColl = new QueryParameterCollection(2);
		// KeyValue must hold MEDTYPE at index 0 and XMBM at index 1. With fewer than two items the
		// indexer throws ArgumentOutOfRangeException, and items past index 1 are ignored. For
		// example, an ArrayList of "A" and "B" selects only records with MEDTYPE A and XMBM B.
		paramColl.Add("@MEDTYPE",KeyValue[0]);
		paramColl.Add("@XMBM",KeyValue[1]);
		data.ExecuteDataset(strSql,paramColl,vNHInfoData,"NH_INFO");
		return vNHInfoData;
		#endregion		
            }
            catch(Exception ex)
            {
		#region		异常处理块
                // A null or too short KeyValue also ends up here and leaves as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion

        #region 函数说明:得到全部数据
        /// <summary>
        /// 函数说明:得到全部数据
        /// </summary>
        /// <returns>返回数据集</returns>
        public DataSet FindAll()
        {
            try
            {
			string strSql;
			EntityData.His.Medicare.NHInfoData vNHInfoData = new EntityData.His.Medicare.NHInfoData();
			// Returns every record, newest UPDATETIME first. Because SELECT * is used, the columns
			// come in the table's own order rather than the explicit list used by the key lookups.
			strSql = "SELECT * FROM NH_INFO ORDER BY UPDATETIME DESC ";
			data.ExecuteDataset(strSql, vNHInfoData, "NH_INFO");
			return vNHInfoData;
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion 

        #region  删除数据函数
        /// <summary>
        /// 函数说明:删除全部数据
        /// </summary>
        public void DeleteAll()
        {
            try
            {
                // Removes every record in NH_INFO with no filter and no parameters, independent of
                // any DataSet.
                string strSql ="DELETE FROM NH_INFO";
				data.ExecuteNonQuery(strSql);
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion
    }
    #endregion
}
