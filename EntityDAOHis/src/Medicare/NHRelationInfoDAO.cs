/*
 * Keeps the NH_RELATION_INFO links between an item id (ITEMIDHIS) and a second id (ITEMIDMED),
 * keyed by MEDTYPE and ITEMIDHIS. MEDTYPE 'ZLXX' is used for items from D_SUMMARY_INFO and 'YPXX'
 * for items from T_CODEX_DETAIL. ImportData seeds a link for each source item that has none,
 * FindAll joins the links back to their source tables, and FindMeicareInfo follows ITEMIDMED into
 * NH_INFO. The row-based write methods send parameterised statements through the IDataAccess
 * passed to the constructor, which is the only shared state. Every method rethrows any failure as
 * a LogonException that wraps the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;


namespace EntityDAO.His.Medicare
{
	//=================================
	//功能描述：NH_RELATION_INFO的数据访问类。
	//=================================
	public class NHRelationInfoDAO : IEntityDAO 
	{
		/// <summary>
		/// This is null when the parameterless constructor is used, and every method then fails
		/// with a wrapped NullReferenceException.
		/// </summary>
		private IDataAccess data;
		public NHRelationInfoDAO()
		{
		}

		public NHRelationInfoDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 增、删、改、查

		/// <summary>
		/// Sends one insert for each row of the NH_RELATION_INFO table, whatever the row's state,
		/// and reuses one statement and parameter list for all rows. A failing row stops the loop
		/// after the earlier rows have already been sent.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				oSqlStruct.SqlString=@"INSERT INTO NH_RELATION_INFO (IMPORTTIME,ITEMIDHIS,ITEMIDMED,MEDTYPE,OPERATORID,PRE1,PRE2,PRE3,TRANTIME) values (@IMPORTTIME,@ITEMIDHIS,@ITEMIDMED,@MEDTYPE,@OPERATORID,@PRE1,@PRE2,@PRE3,@TRANTIME)";
                oSqlStruct.ParamFields = new ParamField[]{
										new ParamField("@IMPORTTIME","IMPORTTIME"),
										new ParamField("@ITEMIDHIS","ITEMIDHIS"),
										new ParamField("@ITEMIDMED","ITEMIDMED"),
										new ParamField("@MEDTYPE","MEDTYPE"),
										new ParamField("@OPERATORID","OPERATORID"),
										new ParamField("@PRE1","PRE1"),
										new ParamField("@PRE2","PRE2"),
										new ParamField("@PRE3","PRE3"),
										new ParamField("@TRANTIME","TRANTIME")};

				
				foreach(DataRow dr in entityData.Tables["NH_RELATION_INFO"].Rows)
				{
					data.ExecuteNonQuery(dr,oSqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);			
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				
				// GetChanges returns null when nothing has changed, and then nothing is written. The
				// loop works on the copy it returns, so the caller's own DataSet keeps its row states.
				if (entityData.GetChanges() == null) return;
				foreach(DataRow dr in entityData.GetChanges().Tables["NH_RELATION_INFO"].Rows)
				{						
					switch(dr.RowState)
					{
						case DataRowState.Added:
							oSqlStruct.SqlString=@"INSERT INTO NH_RELATION_INFO (IMPORTTIME,ITEMIDHIS,ITEMIDMED,MEDTYPE,OPERATORID,PRE1,PRE2,PRE3,TRANTIME) values (@IMPORTTIME,@ITEMIDHIS,@ITEMIDMED,@MEDTYPE,@OPERATORID,@PRE1,@PRE2,@PRE3,@TRANTIME)";
                            oSqlStruct.ParamFields = new ParamField[]{
										new ParamField("@IMPORTTIME","IMPORTTIME"),
										new ParamField("@ITEMIDHIS","ITEMIDHIS"),
										new ParamField("@ITEMIDMED","ITEMIDMED"),
										new ParamField("@MEDTYPE","MEDTYPE"),
										new ParamField("@OPERATORID","OPERATORID"),
										new ParamField("@PRE1","PRE1"),
										new ParamField("@PRE2","PRE2"),
										new ParamField("@PRE3","PRE3"),
										new ParamField("@TRANTIME","TRANTIME")};
							data.ExecuteNonQuery(dr,oSqlStruct);
							break;
						case DataRowState.Deleted:
							oSqlStruct.SqlString=@"DELETE NH_RELATION_INFO WHERE MEDTYPE=@MEDTYPE AND ITEMIDHIS=@ITEMIDHIS";
							oSqlStruct.ParamFields = new ParamField[]{										
										new ParamField("@MEDTYPE","MEDTYPE"),
										new ParamField("@ITEMIDHIS","ITEMIDHIS")};
							// The current values of a deleted row can't be read. Restoring this
							// copied row with RejectChanges makes its original MEDTYPE and
							// ITEMIDHIS readable for the delete, and the caller's DataSet is not
							// affected.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,oSqlStruct);
							break;
						case DataRowState.Modified:
							// MEDTYPE and ITEMIDHIS appear only in the WHERE clause, so an update
							// never moves a link to another key. The last two parameters match the
							// WHERE placeholders in order.
							oSqlStruct.SqlString=@"UPDATE NH_RELATION_INFO SET IMPORTTIME=@IMPORTTIME,ITEMIDMED=@ITEMIDMED,OPERATORID=@OPERATORID,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3,TRANTIME=@TRANTIME WHERE MEDTYPE=@MEDTYPE AND ITEMIDHIS=@ITEMIDHIS";
                            oSqlStruct.ParamFields = new ParamField[]{
						                        new ParamField("@IMPORTTIME","IMPORTTIME"),
												new ParamField("@ITEMIDMED","ITEMIDMED"),
										        new ParamField("@OPERATORID","OPERATORID"),
										        new ParamField("@PRE1","PRE1"),
										        new ParamField("@PRE2","PRE2"),
										        new ParamField("@PRE3","PRE3"),
										        new ParamField("@TRANTIME","TRANTIME"),
    										    new ParamField("@MEDTYPE","MEDTYPE"),
										        new ParamField("@ITEMIDHIS","ITEMIDHIS")};
							data.ExecuteNonQuery(dr,oSqlStruct);
							break;
						// Unchanged and detached rows come here and produce no statement.
						default:
							break;
					
					}//end switch
				}//end foreach

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);			
			}
		}

		/// <summary>
		/// Sends a delete by MEDTYPE and ITEMIDHIS for every row in the table, whatever the row's
		/// state.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				oSqlStruct.SqlString=@"DELETE NH_RELATION_INFO WHERE MEDTYPE=@MEDTYPE AND ITEMIDHIS=@ITEMIDHIS";
                oSqlStruct.ParamFields = new ParamField[]{										
										new ParamField("@MEDTYPE","MEDTYPE"),
										new ParamField("@ITEMIDHIS","ITEMIDHIS")};

				foreach(DataRow dr in entityData.Tables["NH_RELATION_INFO"].Rows)
				{
					data.ExecuteNonQuery(dr,oSqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);			
			}
			
		}
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				string strSql="";

				NHRelationInfoData oEntityData = new NHRelationInfoData();
				strSql = @"SELECT NH_RELATION_INFO.IMPORTTIME,NH_RELATION_INFO.ITEMIDHIS,NH_RELATION_INFO.ITEMIDMED,NH_RELATION_INFO.MEDTYPE,NH_RELATION_INFO.OPERATORID,NH_RELATION_INFO.PRE1,NH_RELATION_INFO.PRE2,NH_RELATION_INFO.PRE3,NH_RELATION_INFO.TRANTIME from NH_RELATION_INFO WHERE ITEMIDHIS=@ITEMIDHIS";

				// The single value is the item id, so the links of that item are found in every MEDTYPE.
				QueryParameterCollection pc =new QueryParameterCollection(1);
				pc.Add("@ITEMIDHIS",strKeyValue);


				data.ExecuteDataset(strSql,pc,oEntityData,"NH_RELATION_INFO");
				return oEntityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
	
		}
		/// <summary>
		/// The list must hold MEDTYPE first and ITEMIDHIS second. With fewer than two elements the
		/// indexer throws, and the caller gets a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				string strSql="";

				NHRelationInfoData oEntityData = new NHRelationInfoData();
				strSql = @"SELECT NH_RELATION_INFO.IMPORTTIME,NH_RELATION_INFO.ITEMIDHIS,NH_RELATION_INFO.ITEMIDMED,NH_RELATION_INFO.MEDTYPE,NH_RELATION_INFO.OPERATORID,NH_RELATION_INFO.PRE1,NH_RELATION_INFO.PRE2,NH_RELATION_INFO.PRE3,NH_RELATION_INFO.TRANTIME from NH_RELATION_INFO WHERE MEDTYPE=@MEDTYPE AND ITEMIDHIS=@ITEMIDHIS";

				QueryParameterCollection pc =new QueryParameterCollection(2);
				pc.Add("@MEDTYPE",KeyValue[0]);
				pc.Add("@ITEMIDHIS",KeyValue[1]);


				data.ExecuteDataset(strSql,pc,oEntityData,"NH_RELATION_INFO");
				return oEntityData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
	
		}

        public void ImportData()
        {
            try
            {
                string strSql;
                SqlStruct oSqlStruct = new SqlStruct();

                string strImportTime=string .Empty ;
                // The import time is today's date at midnight. With ODBC the pattern gives the
                // date followed by -00.00.00. Otherwise it gives the date, a space and 00:00:00,
                // because the quoted part of the format is copied as literal text.
                if (PersistenceProperty.DatabaseType ==DatabaseType.ODBC)
                {
                    strImportTime = System.DateTime.Now.ToString("yyyy-MM-dd-00.00.00");
                }
                else
                {
                    strImportTime =System.DateTime.Now.ToString("yyyy-MM-dd' 00:00:00'");
                }

                // One insert adds a link for every D_SUMMARY_INFO item that has no ZLXX link and
                // every T_CODEX_DETAIL item that has no YPXX link, so running it again adds only
                // items that have appeared since. New links get a fixed marker text as ITEMIDMED
                // and the import time embedded as text, so the statement has no parameters. PRE1
                // is '3' for summary rows whose SUMMARY equals the CASE literal, '2' for other
                // summary rows and '1' for every drug row. OPERATORID, TRANTIME, PRE2 and PRE3 are
                // left unset.
                strSql = " INSERT INTO NH_RELATION_INFO (MEDTYPE,ITEMIDHIS,ITEMIDMED,IMPORTTIME,PRE1) "+
                    " SELECT MEDTYPE,ITEMIDHIS,ITEMIDMED,IMPORTTIME,PRE1 " +
                    " FROM ( " +
                    " SELECT 'ZLXX' AS MEDTYPE,ITEMID AS ITEMIDHIS,'未对应' AS ITEMIDMED,'"+strImportTime +" ' AS IMPORTTIME " +
                    " ,CASE SUMMARY WHEN '床位费' THEN '3' ELSE '2' END AS PRE1 "+
                    " FROM D_SUMMARY_INFO "+
                    " WHERE NOT EXISTS( " +
                    " SELECT ITEMIDHIS " +
                    " FROM NH_RELATION_INFO " +
                    " WHERE MEDTYPE='ZLXX' AND NH_RELATION_INFO.ITEMIDHIS=D_SUMMARY_INFO.ITEMID ) " +

                    " UNION ALL " +

                    " SELECT 'YPXX' AS MEDTYPE,LEECHDOMDETAILNO AS ITEMIDHIS,'未对应'AS ITEMIDMED, '"+strImportTime +"' AS IMPORTTIME " +
                    " ,'1' AS PRE1 "+
                    " FROM T_CODEX_DETAIL "+
                    " WHERE NOT EXISTS( " +
                    " SELECT ITEMIDHIS " +
                    " FROM NH_RELATION_INFO " +
                    " WHERE MEDTYPE='YPXX' AND NH_RELATION_INFO.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO ) " +
                    " )A ";
                
                data.ExecuteNonQuery(strSql);
               
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找所有关联关系
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                SqlStruct oSqlStruct = new SqlStruct();
                // The two halves join the links to their source tables, ZLXX to D_SUMMARY_INFO and
                // YPXX to T_CODEX_DETAIL. A link whose source item is gone, or that has any other
                // MEDTYPE, is therefore not returned. Both halves produce the same columns:
                // summary rows get an empty SPEC and their UNITPRICE as RETAILPRICE, and XMMC, JG
                // and ZFBL are empty in every row.
                strSql = " SELECT A.MEDTYPE AS MEDTYPE,A.ITEMIDHIS AS ITEMIDHIS,A.ITEMIDMED AS ITEMIDMED,A.IMPORTTIME  AS IMPORTTIME,A.TRANTIME AS TRANTIME,A.OPERATORID AS OPERATORID,A.PRE1,A.PRE2,A.PRE3,B.CHARGEITEM  AS ITEMNAMEHIS,'' AS SPEC,B.UNIT,B.UNITPRICE AS RETAILPRICE,B.SPELLNO AS PYZJM ,'' AS XMMC,'' AS JG,'' AS ZFBL FROM NH_RELATION_INFO A,D_SUMMARY_INFO B " +
                    " WHERE A.ITEMIDHIS=B.ITEMID AND A.MEDTYPE='ZLXX' "+
                    " UNION ALL "+
                    " SELECT A.MEDTYPE AS MEDTYPE,A.ITEMIDHIS AS ITEMIDHIS,A.ITEMIDMED AS ITEMIDMED,A.IMPORTTIME  AS IMPORTTIME,A.TRANTIME AS TRANTIME,A.OPERATORID AS OPERATORID,A.PRE1,A.PRE2,A.PRE3,B.TRADENAME  AS ITEMNAMEHIS,B.SPECS AS SPEC,B.UNIT,B.RETAILPRICE,B.SPELLNO AS PYZJM ,'' AS XMMC,'' AS JG,'' AS ZFBL FROM NH_RELATION_INFO A,T_CODEX_DETAIL B " +
                    " WHERE A.ITEMIDHIS=B.LEECHDOMDETAILNO AND A.MEDTYPE='YPXX' ";

                // The result is an untyped DataSet with the rows in a table named
                // NH_RELATION_INFO.
                data.ExecuteDataset(strSql,ds,"NH_RELATION_INFO");
                
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找药品或诊疗项目对应的医疗信息
        /// </summary>
        /// <param name="itemidHis">药品或项目ID</param>
        /// <param name="medType">ZLXX-0，YPXX-1</param>
        /// <returns>DataSet</returns>
        public DataSet FindMeicareInfo(string itemidHis, int medType)
        {
            try
            {
                string strSql;

                // Returns every NH_INFO column of the NH_INFO rows whose XMBM equals the ITEMIDMED
                // of one of the item's links. A link that still carries the import marker finds a
                // row only if NH_INFO has that same code.
                strSql = " SELECT B.*  FROM NH_RELATION_INFO A, NH_INFO B " +
                    " WHERE A.ITEMIDMED=B.XMBM AND A.ITEMIDHIS=@ITEMIDHIS";

                // medType 0 limits the match to ZLXX links and 1 limits it to YPXX links. Any
                // other value adds no filter, so a medType of 2 returns the matches of the item's
                // ZLXX and YPXX links together.
                switch (medType)
                {
                    case 0:
                        strSql += " AND A.MEDTYPE='ZLXX'  ";                        
                        break;
                    case 1:
                        strSql += " AND A.MEDTYPE='YPXX'  ";                        
                        break;
                }
                                             
                QueryParameterCollection pc = new QueryParameterCollection(1);
                DataSet ds = new DataSet();

                pc.Add("@ITEMIDHIS", itemidHis);
               

                data.ExecuteDataset(strSql,pc, ds, "NH_RELATION_INFO");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }                                          
       
		#endregion 增、删、改、查

	}
}
