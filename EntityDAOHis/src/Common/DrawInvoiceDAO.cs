/*
 * Reads and writes rows of the S_DRAW_INVOICE table through the IDataAccess held in the data
 * field, so that field must be set by the one-argument constructor before any method is called.
 * The write methods walk the rows of the DataSet's S_DRAW_INVOICE table and pair each SQL
 * placeholder with a column name through ParamField. The read methods fill a new DrawInvoiceData
 * or DataSet from parameterised queries. The CheckRecord overloads run two range queries to decide
 * whether a span of invoice numbers overlaps one already stored for the same invoice type. Every
 * method rethrows any failure as a LogonException that keeps the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// Summary description for DrawInvoiceDAO.
    /// </summary>
    public class DrawInvoiceDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method; it stays null when the parameterless constructor is used, so any
        /// call then fails and surfaces as a LogonException.
        /// </summary>
        private IDataAccess data;
        
        //构造函数
        public DrawInvoiceDAO()
        {}

        public DrawInvoiceDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Only rows in the Added state are inserted; unchanged, modified and deleted rows in the
        /// table are skipped without error.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //ID,INVOICETYPE,BEGININVOICENO,ENDINVOICENO,DRAWMAN,USEMODE,BOOKER,REGISTERTIME,INVOICEPREFIXION
                SqlStruct sqlStruct = new SqlStruct();
                
                sqlStruct.SqlString = 
                    "INSERT INTO S_DRAW_INVOICE " +
                    "(ID,INVOICETYPE,BEGININVOICENO,ENDINVOICENO,DRAWMAN,USEMODE,BOOKER,REGISTERTIME,INVOICEPREFIXION) " +
                    "values (:ID,:INVOICETYPE,:BEGININVOICENO,:ENDINVOICENO,:DRAWMAN,:USEMODE,:BOOKER,:REGISTERTIME,:INVOICEPREFIXION)";
                
                // Each ParamField pairs a placeholder in the SQL with the column name of the same
                // text in the row handed to ExecuteNonQuery.
                sqlStruct.ParamFields = new ParamField[9]{
                    new ParamField(":ID", "ID"),
                    new ParamField(":INVOICETYPE", "INVOICETYPE"),
                    new ParamField(":BEGININVOICENO", "BEGININVOICENO"),
                    new ParamField(":ENDINVOICENO", "ENDINVOICENO"),
                    new ParamField(":DRAWMAN", "DRAWMAN"),
                    new ParamField(":USEMODE", "USEMODE"),
                    new ParamField(":BOOKER", "BOOKER"),
                    new ParamField(":REGISTERTIME", "REGISTERTIME"),
                    new ParamField(":INVOICEPREFIXION", "INVOICEPREFIXION")};
                
				foreach(DataRow row in entityData.Tables["S_DRAW_INVOICE"].Rows)
				{
                    if(row.RowState == DataRowState.Added)
				    {
					    int rowAffected = data.ExecuteNonQuery(row,sqlStruct);
					    // A zero row count is turned into an exception, so one failed insert stops
					    // the loop; rows inserted before it are not undone here.
					    if(rowAffected == 0)
					    {
						    throw new LogonException("记录没有新增成功！");
					    }
				    }
				}
            }
            catch(Exception ex)
			{
                // Catches the LogonException thrown above as well, so callers always see a
                // LogonException whose inner exception holds the first failure.
                throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// Writes every pending change of the table, choosing INSERT, DELETE or UPDATE from each
        /// row's RowState; unchanged rows never reach the loop.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
			{
                // GetChanges returns null when nothing is pending, which ends the call before any
                // SQL is built.
                if (entityData.GetChanges() == null) return;

				SqlStruct sqlStruct = new SqlStruct();

				// GetChanges returns a copy, so the RejectChanges call below touches only that
				// copy and leaves the caller's DataSet with its pending changes.
				foreach(DataRow row in entityData.GetChanges().Tables["S_DRAW_INVOICE"].Rows)
				{
					switch(row.RowState)
					{
						// One SqlStruct is reused for every row, so each case must set both
						// SqlString and ParamFields before executing.
						case DataRowState.Added:
						{
                            sqlStruct.SqlString = "INSERT INTO S_DRAW_INVOICE " +
                                "(ID,INVOICETYPE,BEGININVOICENO,ENDINVOICENO,DRAWMAN,USEMODE,BOOKER,REGISTERTIME,INVOICEPREFIXION) " +
                                "values (:ID,:INVOICETYPE,:BEGININVOICENO,:ENDINVOICENO,:DRAWMAN,:USEMODE,:BOOKER,:REGISTERTIME,:INVOICEPREFIXION)";
                            
                            sqlStruct.ParamFields = new ParamField[9]{
                                new ParamField(":ID", "ID"),
                                new ParamField(":INVOICETYPE", "INVOICETYPE"),
                                new ParamField(":BEGININVOICENO", "BEGININVOICENO"),
                                new ParamField(":ENDINVOICENO", "ENDINVOICENO"),
                                new ParamField(":DRAWMAN", "DRAWMAN"),
                                new ParamField(":USEMODE", "USEMODE"),
                                new ParamField(":BOOKER", "BOOKER"),
                                new ParamField(":REGISTERTIME", "REGISTERTIME"),
                                new ParamField(":INVOICEPREFIXION", "INVOICEPREFIXION")};
                
							int rowAffected = data.ExecuteNonQuery(row,sqlStruct);
							if(rowAffected == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						}
						case DataRowState.Deleted:
						{
							sqlStruct.SqlString = "DELETE FROM S_DRAW_INVOICE WHERE ID=:ID";
							
							sqlStruct.ParamFields = new ParamField[1]{new ParamField(":ID", "ID")};
							
							// A Deleted row's current values cannot be read; RejectChanges
							// restores the original values so the ID needed by the DELETE can be
							// taken from the row.
							row.RejectChanges();

							int rowAffected = data.ExecuteNonQuery(row,sqlStruct);
							if(rowAffected == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						}
						case DataRowState.Modified:
						{
							sqlStruct.SqlString = "UPDATE S_DRAW_INVOICE " +
								"SET INVOICETYPE=:INVOICETYPE,BEGININVOICENO=:BEGININVOICENO,ENDINVOICENO=:ENDINVOICENO,DRAWMAN=:DRAWMAN,USEMODE=:USEMODE,BOOKER=:BOOKER,REGISTERTIME=:REGISTERTIME,INVOICEPREFIXION=:INVOICEPREFIXION " +
								"WHERE ID=:ID";
							
							// ID is last in the list, as it is last in the SQL; it is only used in
							// the WHERE clause, so a changed ID column is never written.
							sqlStruct.ParamFields = new ParamField[9]{
								new ParamField(":INVOICETYPE", "INVOICETYPE"),
								new ParamField(":BEGININVOICENO", "BEGININVOICENO"),
								new ParamField(":ENDINVOICENO", "ENDINVOICENO"),
								new ParamField(":DRAWMAN", "DRAWMAN"),
								new ParamField(":USEMODE", "USEMODE"),
								new ParamField(":BOOKER", "BOOKER"),
								new ParamField(":REGISTERTIME", "REGISTERTIME"),
								new ParamField(":INVOICEPREFIXION", "INVOICEPREFIXION"),
								new ParamField(":ID", "ID")};
							
							int rowAffected = data.ExecuteNonQuery(row,sqlStruct);
							// A zero count means no row with that ID exists any more, and the
							// whole call fails at that row.
							if(rowAffected == 0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// Issues a DELETE for every row in the table whatever its RowState, keyed only by ID; the
        /// first row that matches nothing ends the loop with an exception.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                
                sqlStruct.SqlString = "DELETE FROM S_DRAW_INVOICE WHERE ID=:ID";
                
                sqlStruct.ParamFields = new ParamField[1]{new ParamField(":ID", "ID")};
                
                foreach(DataRow row in entityData.Tables["S_DRAW_INVOICE"].Rows)
                {
                    int rowAffected = data.ExecuteNonQuery(row,sqlStruct);
                    if(rowAffected == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// The result is a new DrawInvoiceData holding zero or one row in its S_DRAW_INVOICE table;
        /// a missing key yields an empty table, not an exception.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlString = "";

                EntityData.His.Common.DrawInvoiceData entityData = new EntityData.His.Common.DrawInvoiceData();

				sqlString = "SELECT S_DRAW_INVOICE.ID,S_DRAW_INVOICE.INVOICETYPE,S_DRAW_INVOICE.BEGININVOICENO,S_DRAW_INVOICE.ENDINVOICENO,S_DRAW_INVOICE.DRAWMAN,S_DRAW_INVOICE.USEMODE,S_DRAW_INVOICE.BOOKER,S_DRAW_INVOICE.REGISTERTIME,S_DRAW_INVOICE.INVOICEPREFIXION " +
                    "FROM S_DRAW_INVOICE " +
                    "WHERE ID=:ID";
				QueryParameterCollection inputParams = new QueryParameterCollection(1);

				inputParams.Add(":ID", strKeyValue);

				data.ExecuteDataset(sqlString,inputParams,entityData,"S_DRAW_INVOICE");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// Only the first element of the list is used as the ID; an empty list throws when
        /// KeyValue[0] is read, and that error comes back wrapped in a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlString = "";

                EntityData.His.Common.DrawInvoiceData entityData = new EntityData.His.Common.DrawInvoiceData();

				sqlString = "SELECT S_DRAW_INVOICE.ID,S_DRAW_INVOICE.INVOICETYPE,S_DRAW_INVOICE.BEGININVOICENO,S_DRAW_INVOICE.ENDINVOICENO,S_DRAW_INVOICE.DRAWMAN,S_DRAW_INVOICE.USEMODE,S_DRAW_INVOICE.BOOKER,S_DRAW_INVOICE.REGISTERTIME,S_DRAW_INVOICE.INVOICEPREFIXION " +
                    "FROM S_DRAW_INVOICE " +
                    "WHERE ID=:ID";

				QueryParameterCollection inputParams = new QueryParameterCollection(1);

				inputParams.Add(":ID", KeyValue[0]);

				data.ExecuteDataset(sqlString,inputParams,entityData,"S_DRAW_INVOICE");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// An inner join means a draw record appears only when DRAWMAN matches an operator name and
        /// that operator has a T_OPERATOR_INVOICE row with the same type and the same start and end
        /// numbers.
        /// </summary>
        public DataSet FindAllByInvoiceType(string InvoiceType)
        {
            try
            {
				string sqlString = "SELECT A.ID,A.INVOICETYPE,A.BEGININVOICENO,A.ENDINVOICENO,A.DRAWMAN,A.USEMODE,A.BOOKER,A.REGISTERTIME,A.INVOICEPREFIXION, B.CURRNUMBER, B.SURPLUSNUMBER,B.OPERATORID, C.OPERATORNAME " + 
                    "FROM S_DRAW_INVOICE A, T_OPERATOR_INVOICE B, T_OPERATOR C WHERE A.INVOICETYPE = :INVOICETYPE AND A.DRAWMAN = C.OPERATORNAME AND C.OPERATORID = B.OPERATORID AND A.INVOICETYPE = B.INVOICETYPE AND A.BEGININVOICENO = B.STARTNUMBER AND A.ENDINVOICENO = B.ENDNUMBER";

                QueryParameterCollection inputParams = new QueryParameterCollection(1);

                inputParams.Add(":INVOICETYPE", InvoiceType);

                EntityData.His.Common.DrawInvoiceData entityData = new EntityData.His.Common.DrawInvoiceData();
                // The joined columns CURRNUMBER, SURPLUSNUMBER, OPERATORID and OPERATORNAME are
                // loaded into the same S_DRAW_INVOICE table as the draw columns.
                data.ExecuteDataset(sqlString, inputParams, entityData, "S_DRAW_INVOICE");

                return entityData;
            }
            catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// Same join as FindAllByInvoiceType without the type filter, so it runs with no
        /// parameters.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string sqlString = "SELECT A.ID,A.INVOICETYPE,A.BEGININVOICENO,A.ENDINVOICENO,A.DRAWMAN,A.USEMODE,A.BOOKER,A.REGISTERTIME,A.INVOICEPREFIXION, B.CURRNUMBER, B.SURPLUSNUMBER,B.OPERATORID, C.OPERATORNAME " + 
                    "FROM S_DRAW_INVOICE A, T_OPERATOR_INVOICE B, T_OPERATOR C WHERE A.DRAWMAN = C.OPERATORNAME AND C.OPERATORID = B.OPERATORID AND A.INVOICETYPE = B.INVOICETYPE AND A.BEGININVOICENO = B.STARTNUMBER AND A.ENDINVOICENO = B.ENDNUMBER";
                
                EntityData.His.Common.DrawInvoiceData entityData = new EntityData.His.Common.DrawInvoiceData();
                data.ExecuteDataset(sqlString, entityData, "S_DRAW_INVOICE");

                return entityData;
            }
            catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// Returns true when the span strBeginNo to strEndNo overlaps no stored span of the same
        /// type, and false as soon as one of two queries finds any row.
        /// </summary>
        public bool CheckRecord(string strBeginNo, string strEndNo, string strInvoiceType)
        {
            try
            {
                //1.进行区间范围点值向量相交检查
                string sqlString = "";
                // The number columns are converted in SQL, with to_number on Oracle and BIGINT
                // otherwise, so stored spans compare as numbers.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // First query: finds stored spans that contain either end of the new span. For
                    // a new span 100 to 200, a stored 50 to 120 matches because 100 lies inside
                    // it.
                    sqlString = " SELECT * FROM S_DRAW_INVOICE " + 
                        " WHERE ((:STRBEGINNO BETWEEN to_number(BEGININVOICENO) AND to_number(ENDINVOICENO)) " + 
                        " OR (:STRENDNO BETWEEN to_number(BEGININVOICENO) AND to_number(ENDINVOICENO)))" + 
                        " AND INVOICETYPE = :INVOICETYPE";
                }
                else
                {
                    sqlString = " SELECT * FROM S_DRAW_INVOICE " +
                        " WHERE ((:STRBEGINNO BETWEEN BIGINT(BEGININVOICENO) AND BIGINT(ENDINVOICENO)) " + 
                        " OR (:STRENDNO BETWEEN BIGINT(BEGININVOICENO) AND BIGINT(ENDINVOICENO)))" + 
                        " AND INVOICETYPE = :INVOICETYPE";
                }

                QueryParameterCollection inputParams = new QueryParameterCollection(3);
                // Convert.ToInt64 throws on text that is not a whole number and turns a null
                // string into 0; either way the caller gets a LogonException or a check against 0.
                inputParams.Add(":STRBEGINNO", Convert.ToInt64(strBeginNo));
                inputParams.Add(":STRENDNO", Convert.ToInt64(strEndNo));
                inputParams.Add(":INVOICETYPE", strInvoiceType);

                EntityData.His.Common.DrawInvoiceData entityData = new EntityData.His.Common.DrawInvoiceData();
                data.ExecuteDataset(sqlString,inputParams,entityData, "S_DRAW_INVOICE");

                // Tables[0] is taken to be the S_DRAW_INVOICE table the query filled.
                if(entityData.Tables[0].Rows.Count != 0) //存在
                {
                    return false;
                }

                //2.进行区间范围范围至内外部的边界重叠问题的检查
                string strSQL = "";
                // Second query: finds stored spans with a start or end inside the new span, which
                // catches a stored span lying wholly inside the new one. For new 100 to 200 and
                // stored 150 to 160, the first query misses, but 150 lies between 100 and 200.
                QueryParameterCollection qParam = new QueryParameterCollection(3);
                if(data.DatabaseType == DatabaseType.Oracle)
                {
                    strSQL = " SELECT * FROM S_DRAW_INVOICE" +
                        " WHERE INVOICETYPE = :INVOICETYPE" +
                        " AND ((to_number(BEGININVOICENO) Between :STRBEGINNO And :STRENDNO ) " +
                        " Or (to_number(ENDINVOICENO) Between :STRBEGINNO And :STRENDNO )) ";
                    qParam.Add(":INVOICETYPE", strInvoiceType);
                    qParam.Add(":STRBEGINNO", Convert.ToInt64(strBeginNo));
                    qParam.Add(":STRENDNO", Convert.ToInt64(strEndNo));
                }
                else
                {
                    // BETWEEN is inclusive at both ends, so sharing even one number fails the
                    // check. New 121 to 200 against stored 50 to 120 passes both queries, but new
                    // 120 to 200 does not.
                    strSQL = " SELECT * FROM S_DRAW_INVOICE" +
                        " WHERE ((BIGINT(BEGININVOICENO) Between :STRBEGINNO And :STRENDNO ) " +
                        " Or (BIGINT(ENDINVOICENO) Between :STRBEGINNO And :STRENDNO )) " + 
                        " And INVOICETYPE = :INVOICETYPE ";
                    qParam.Add(":STRBEGINNO", Convert.ToInt64(strBeginNo));
                    qParam.Add(":STRENDNO", Convert.ToInt64(strEndNo));
                    qParam.Add(":INVOICETYPE", strInvoiceType);
                }

                EntityData.His.Common.DrawInvoiceData drawData = new EntityData.His.Common.DrawInvoiceData();
                data.ExecuteDataset(strSQL,qParam,drawData, "S_DRAW_INVOICE");

                if(drawData.Tables[0].Rows.Count != 0) //存在
                {
                    return false;
                }

                // Reached only when both queries return no rows.
                return true;
            }
            catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        //@Function.说明:判断表s_draw_invoice中在作了排除strID的操作之后，是否存在以strBeginNo和strEndNo为边界的记录.
        //@Function.边界说明: 1.计算区间范围的相交
        //2.检查是否内外区间的边界值重叠问题
        public bool CheckRecord(string strBeginNo, string strEndNo, string strInvoiceType, string strID)
        {
            // Same two-query check as the three-argument overload, but ID <> :STRID leaves out the
            // record with that ID, so a stored span being edited is not counted as overlapping
            // itself.
            try
            {
                //1.进行区间范围点值向量相交检查
                string sqlString = "";
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // Stored spans containing either end of the new span, other than the record
                    // strID.
                    sqlString = "SELECT * FROM S_DRAW_INVOICE " +
                        " WHERE (:STRBEGINNO Between to_number(BEGININVOICENO) And to_number(ENDINVOICENO) " +
                        " OR :STRENDNO Between to_number(BEGININVOICENO) And to_number(ENDINVOICENO)) " +
                        " AND INVOICETYPE = :INVOICETYPE AND ID <> :STRID ";
                }
                else
                {
                    sqlString = "SELECT * FROM S_DRAW_INVOICE " + 
                        " WHERE (:STRBEGINNO Between BIGINT(BEGININVOICENO) And BIGINT(ENDINVOICENO) " +
                        " OR :STRENDNO Between BIGINT(BEGININVOICENO) And BIGINT(ENDINVOICENO)) " +
                        " AND INVOICETYPE = :INVOICETYPE AND ID <> :STRID ";
                }

                QueryParameterCollection inputParams = new QueryParameterCollection(4);
                inputParams.Add(":STRBEGINNO", Convert.ToInt64(strBeginNo));
                inputParams.Add(":STRENDNO", Convert.ToInt64(strEndNo));
                inputParams.Add(":INVOICETYPE", strInvoiceType);
                // Bound as the string given; the comparison with ID happens in SQL.
                inputParams.Add(":STRID", strID);

                EntityData.His.Common.DrawInvoiceData entityData = new EntityData.His.Common.DrawInvoiceData();
                data.ExecuteDataset(sqlString,inputParams,entityData, "S_DRAW_INVOICE");

                if(entityData.Tables[0].Rows.Count != 0) //存在
                {
                    return false;
                }

                //2.进行区间范围范围至内外部的边界重叠问题的检查
                string strSQL = "";
                // Stored spans with an end inside the new span, other than the record strID, which
                // catches a stored span wholly inside it.
                QueryParameterCollection qParam = new QueryParameterCollection(4);
                if(data.DatabaseType == DatabaseType.Oracle)
                {
                    strSQL = " SELECT * FROM S_DRAW_INVOICE" +
                        " WHERE INVOICETYPE = :INVOICETYPE AND ID <> :STRID" +
                        " AND ((to_number(BEGININVOICENO) Between :STRBEGINNO And :STRENDNO ) " +
                        " OR (to_number(ENDINVOICENO) Between :STRBEGINNO And :STRENDNO )) ";
                    qParam.Add(":INVOICETYPE", strInvoiceType);
                    qParam.Add(":STRID", strID);
                    qParam.Add(":STRBEGINNO", Convert.ToInt64(strBeginNo));
                    qParam.Add(":STRENDNO", Convert.ToInt64(strEndNo));
                }
                else
                {
                    strSQL = " SELECT * FROM S_DRAW_INVOICE" +
                        " WHERE ((BIGINT(BEGININVOICENO) Between :STRBEGINNO And :STRENDNO ) " + 
                        " OR (BIGINT(ENDINVOICENO) Between :STRBEGINNO And :STRENDNO )) " +
                        " AND INVOICETYPE = :INVOICETYPE AND ID <> :STRID ";
                    qParam.Add(":STRBEGINNO", Convert.ToInt64(strBeginNo));
                    qParam.Add(":STRENDNO", Convert.ToInt64(strEndNo));
                    qParam.Add(":INVOICETYPE", strInvoiceType);
                    qParam.Add(":STRID", strID);
                }

                EntityData.His.Common.DrawInvoiceData drawData = new EntityData.His.Common.DrawInvoiceData();
                data.ExecuteDataset(strSQL,qParam,drawData, "S_DRAW_INVOICE");

                if(drawData.Tables[0].Rows.Count != 0) //存在
                {
                    return false;
                }

                // True means the edited span clashes with no other span of the same type.
                return true;
            }
            catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        //根据类型和操作员ID选取领票记录
        public DataSet FindOperatorAndInvoiceType(string operatorID, string InvoiceType)
        {
            try
			{
                DataSet result = new DataSet();
				string sqlString = "SELECT INVOICETYPE,BEGININVOICENO,ENDINVOICENO,DRAWMAN,REGISTERTIME " + 
                    "FROM S_DRAW_INVOICE WHERE DRAWMAN=:DRAWMAN AND INVOICETYPE=:INVOICETYPE " +
                    "ORDER BY BEGININVOICENO ASC ";
				
                QueryParameterCollection queryPara = new QueryParameterCollection(2);
				
                // The operatorID argument is compared with DRAWMAN, so it must hold the same value
                // that DRAWMAN stores.
                queryPara.Add(":DRAWMAN", operatorID);
				queryPara.Add(":INVOICETYPE", InvoiceType);

                // This overload names no table, so the table name in result is the one
                // ExecuteDataset chooses.
                data.ExecuteDataset(sqlString, queryPara, result);
				return result;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }
    }
}
