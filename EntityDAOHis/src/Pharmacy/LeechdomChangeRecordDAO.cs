/*
 * Writes and reads records in the P_LEECHDOMCHANGE_RECORD table through the IDataAccess passed to
 * the constructor. Each write method reads rows from the DataSet table of that same name and runs
 * one parameterized statement per row with data.ExecuteNonQuery. A SqlStruct holds the statement
 * together with ParamField pairs that name a statement parameter and a column of that row. Records
 * are located by the four columns INHOSID, DETAILACCOUNTID, OLDLEECHDOMNO and NEWLEECHDOMNO. Both
 * lookups fill a new LeechdomChangeRecordData through data.ExecuteDataset. Any exception is
 * rethrown as LogonException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His;
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{
	/// <summary>
	/// LeechdomChangeRecordDAO 的摘要说明。
	/// 毒麻药品更换记录表
	/// </summary>
	public class LeechdomChangeRecordDAO : Sylatro.Framework.IEntityDAO
	{
        /// <summary>
        /// Set only by the one-argument constructor. After the parameterless constructor it stays
        /// null, and any method that reaches a call on it fails with a NullReferenceException,
        /// which is rethrown as LogonException.
        /// </summary>
        private Sylatro.Data.IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LeechdomChangeRecordDAO()
		{
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public LeechdomChangeRecordDAO( Sylatro.Data.IDataAccess data )
        {
            this.data =  data;
        }

        /// <summary>
        /// 添加一条新记录
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity( DataSet entityData )
        {
            try
            {
                // One SqlStruct is built before the loop and reused for every row; only the row
                // supplying the parameter values changes.
                SqlStruct sqlInsert = new SqlStruct();
                sqlInsert.SqlString = "INSERT INTO P_LEECHDOMCHANGE_RECORD (" + 
                                      "INHOSID,DETAILACCOUNTID,OLDLEECHDOMNO,NEWLEECHDOMNO,OPERATEDATE,OPERATORID,BALANCEMONEY) " +
                                      "values (@INHOSID,@DETAILACCOUNTID,@OLDLEECHDOMNO,@NEWLEECHDOMNO,@OPERATEDATE,@OPERATORID,@BALANCEMONEY)";
                sqlInsert.ParamFields = new ParamField[] { 
				                        new ParamField("@INHOSID","INHOSID"),
				                        new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                                        new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
                                        new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO"),
                                        new ParamField("@OPERATEDATE","OPERATEDATE"),
                                        new ParamField("@OPERATORID","OPERATORID"),
                                        new ParamField("@BALANCEMONEY","BALANCEMONEY")};


                // Inserts every row in the table whatever its RowState, so unchanged rows are
                // inserted too. An empty table runs nothing. A DataSet without this table makes
                // Tables[...] return null, and the failure surfaces as LogonException.
                for ( int i = 0; i < entityData.Tables["P_LEECHDOMCHANGE_RECORD"].Rows.Count; i ++ )
                {
                    data.ExecuteNonQuery( entityData.Tables["P_LEECHDOMCHANGE_RECORD"].Rows[i], sqlInsert );
                }
            }
            catch ( Exception e )
            {
                // The message is copied and the original exception is kept as the inner exception,
                // so callers see LogonException even for SQL errors.
                throw new LogonException( e.Message, e );
            }
        }
        
        /// <summary>
        /// 更新一条新记录
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges gives a copy that holds only added, deleted and modified rows, so
                // unchanged rows are skipped. When the DataSet has no pending changes, GetChanges
                // returns null and the call ends in LogonException. Row states in the caller's
                // DataSet are not accepted here.
                foreach(DataRow row in entityData.GetChanges().Tables["P_LEECHDOMCHANGE_RECORD"].Rows)
                {
                    switch( row.RowState )
                    {
                        // Added rows get the same insert as insertEntity.
                        case DataRowState.Added:
                            //SQL新增语句
                            sqlStruct.SqlString = "INSERT INTO P_LEECHDOMCHANGE_RECORD (" + 
		                                        "INHOSID,DETAILACCOUNTID,OLDLEECHDOMNO,NEWLEECHDOMNO,OPERATEDATE,OPERATORID,BALANCEMONEY) " +
			                                    "values (@INHOSID,@DETAILACCOUNTID,@OLDLEECHDOMNO,@NEWLEECHDOMNO,@OPERATEDATE,@OPERATORID,@BALANCEMONEY)";

                            sqlStruct.ParamFields = new ParamField[] { 
				                                    new ParamField("@INHOSID","INHOSID"),
                                                    new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                                                    new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
                                                    new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO"),
                                                    new ParamField("@OPERATEDATE","OPERATEDATE"),
                                                    new ParamField("@OPERATORID","OPERATORID"),
                                                    new ParamField("@BALANCEMONEY","BALANCEMONEY")};

                            data.ExecuteNonQuery( row, sqlStruct );
                            break;

                        // Deleted rows are removed by their four key columns.
                        case DataRowState.Deleted:
                            //SQL删除语句
                            sqlStruct.SqlString = "DELETE P_LEECHDOMCHANGE_RECORD WHERE " +
	                                                    "INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";

                            sqlStruct.ParamFields = new ParamField[] { 
				                                    new ParamField("@INHOSID","INHOSID"),
                                                    new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                                                    new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
                                                    new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO")};

                            // The current values of a deleted row cannot be read. Rejecting its
                            // changes restores its original values, so the key columns can be read
                            // for the parameters. This acts on the GetChanges copy only, and the
                            // caller's row stays marked deleted.
                            row.RejectChanges();

                            data.ExecuteNonQuery( row, sqlStruct );
                            break;

                        // Only OPERATEDATE, OPERATORID and BALANCEMONEY are written. The four key
                        // columns appear only in the WHERE clause and serve to find the record,
                        // never to change it.
                        case DataRowState.Modified:
                            //SQL修改语句
                            sqlStruct.SqlString = "UPDATE P_LEECHDOMCHANGE_RECORD SET " + 
                                                "OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,BALANCEMONEY=@BALANCEMONEY " +
                                                "WHERE INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";

                            sqlStruct.ParamFields = new ParamField[] { 
                                                    new ParamField("@OPERATEDATE","OPERATEDATE"),
                                                    new ParamField("@OPERATORID","OPERATORID"),
                                                    new ParamField("@BALANCEMONEY","BALANCEMONEY"),
				                                    new ParamField("@INHOSID","INHOSID"),
                                                    new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                                                    new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
                                                    new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO")};

                            data.ExecuteNonQuery( row, sqlStruct );
                            break;
                    }
                }
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void deleteEntity( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // Unlike updateEntity, the rows are not restored first, so the key columns are
                // read straight from each row as it stands.
                sqlStruct.SqlString = "DELETE P_LEECHDOMCHANGE_RECORD WHERE " +
	                                "INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";

                sqlStruct.ParamFields = new ParamField[] { 
                                        new ParamField("@INHOSID","INHOSID"),
                                        new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                                        new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
                                        new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO")};

                // Deletes one record per row in the table regardless of RowState. An empty table
                // deletes nothing.
                foreach( DataRow row in entityData.Tables["P_LEECHDOMCHANGE_RECORD"].Rows )
                {
                    data.ExecuteNonQuery( row, sqlStruct );
                }
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 按主键查询记录
        /// </summary>
        /// <param name="strKeyValue">查询关键字</param>
        /// <returns>记录集</returns>
        public DataSet FindByPrimaryKey( object strKeyValue )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
			
                string strSql = "";

                QueryParameterCollection sqlParams;
                LeechdomChangeRecordData myData  = new LeechdomChangeRecordData();

                // Filters on INHOSID alone, so this returns every change record for that INHOSID.
                // For example, two records with the same INHOSID and different DETAILACCOUNTID
                // values both come back.
                strSql = @"SELECT P_LEECHDOMCHANGE_RECORD.INHOSID,P_LEECHDOMCHANGE_RECORD.DETAILACCOUNTID,P_LEECHDOMCHANGE_RECORD.OLDLEECHDOMNO,P_LEECHDOMCHANGE_RECORD.NEWLEECHDOMNO,P_LEECHDOMCHANGE_RECORD.OPERATEDATE,P_LEECHDOMCHANGE_RECORD.OPERATORID,P_LEECHDOMCHANGE_RECORD.BALANCEMONEY from P_LEECHDOMCHANGE_RECORD WHERE INHOSID=@INHOSID";

                sqlParams = new QueryParameterCollection(4);
                sqlParams.Add("@INHOSID", strKeyValue);

                // Results go into the table named P_LEECHDOMCHANGE_RECORD, the name the write
                // methods read. The returned set can therefore be edited and passed to
                // updateEntity.
                data.ExecuteDataset( strSql, sqlParams, myData, "P_LEECHDOMCHANGE_RECORD" );
                return myData;
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

		/// <summary>
		/// 按主键查询记录
		/// </summary>
		/// <param name="KeyValue">查询关键字</param>
		/// <returns>记录集</returns>
		public DataSet FindByPrimaryKey( ArrayList KeyValue )
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
			
				string strSql = "";

				QueryParameterCollection sqlParams;
				EntityData.His.Pharmacy.LeechdomChangeRecordData myData  = new EntityData.His.Pharmacy.LeechdomChangeRecordData();

				// Matches all four key columns, unlike the single-value overload, which filters on
				// INHOSID only.
				strSql = @"SELECT P_LEECHDOMCHANGE_RECORD.INHOSID,P_LEECHDOMCHANGE_RECORD.DETAILACCOUNTID,P_LEECHDOMCHANGE_RECORD.OLDLEECHDOMNO,P_LEECHDOMCHANGE_RECORD.NEWLEECHDOMNO,P_LEECHDOMCHANGE_RECORD.OPERATEDATE,P_LEECHDOMCHANGE_RECORD.OPERATORID,P_LEECHDOMCHANGE_RECORD.BALANCEMONEY from P_LEECHDOMCHANGE_RECORD WHERE INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				
				sqlParams = new QueryParameterCollection(4);
				// The list must hold INHOSID, DETAILACCOUNTID, OLDLEECHDOMNO and NEWLEECHDOMNO in
				// this order. A list with fewer than four items makes the indexer throw
				// ArgumentOutOfRangeException, and a null list throws NullReferenceException; both
				// are rethrown as LogonException.
				sqlParams.Add("@INHOSID", KeyValue[0]);
				sqlParams.Add("@DETAILACCOUNTID", KeyValue[1]);
				sqlParams.Add("@OLDLEECHDOMNO", KeyValue[2]);
				sqlParams.Add("@NEWLEECHDOMNO", KeyValue[3]);

                data.ExecuteDataset( strSql, sqlParams, myData, "P_LEECHDOMCHANGE_RECORD" );
				return myData;
			}
			catch( Exception e )
			{
				throw new LogonException( e.Message, e );
			}
		}
	}
}
