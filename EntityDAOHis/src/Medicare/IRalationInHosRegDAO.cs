/*
 * Saves rows of the I_RALATIONINHOSREG table held in a DataSet and reads them back, running every
 * statement through the IDataAccess passed to the constructor. The write methods find the table by
 * name in the given DataSet and run one parameterised statement per row, and each ParamField pairs
 * a parameter with the row column of the same name. updateEntity goes only through the pending
 * changes and picks INSERT, DELETE or UPDATE from each row's state. Reads fill a typed
 * IRalationInHosRegData by the INHOSFLOWNO key, or a plain DataSet by INHOSID. Every method
 * rethrows any failure as a LogonException that keeps the original message and inner exception.
 */
#region  using语句
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;
#endregion
namespace EntityDAO.His.Medicare
{
	/// <summary>
    /// 民政医保住院登记DAO
    /// </summary>
	public class IRalationInHosRegDAO :IEntityDAO 
	{
		#region  类构造函数

        /// <summary>
        /// Shared by every method and set only by the constructor that takes it; after the
        /// parameterless constructor it stays null, so any call fails and surfaces as a
        /// LogonException.
        /// </summary>
        private IDataAccess data;
		public IRalationInHosRegDAO()
		{
		}
		public IRalationInHosRegDAO(IDataAccess data)
		{
			this.data = data;
		}

		#endregion



        /// <summary>
        /// 插入指定的DataSet
        /// </summary>
        /// <param name="ds">被插入的DataSet</param>
		#region

        public void insertEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlstruct = new SqlStruct();

                sqlstruct.SqlString = "INSERT INTO I_RALATIONINHOSREG (INHOSFLOWNO,INHOSID,MEDTYPE,REMARK) values (@INHOSFLOWNO,@INHOSID,@MEDTYPE,@REMARK)";

                sqlstruct.ParamFields = new ParamField[] { new ParamField("@INHOSFLOWNO", "INHOSFLOWNO"), new ParamField("@INHOSID", "INHOSID"), new ParamField("@MEDTYPE", "MEDTYPE"), new ParamField("@REMARK", "REMARK") };

                // Each row gets its own INSERT whatever its RowState, and an empty table inserts
                // nothing; if the DataSet has no I_RALATIONINHOSREG table, the indexer returns
                // null and the loop fails.
                foreach (DataRow row in entityData.Tables["I_RALATIONINHOSREG"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlstruct);
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

        /// <summary>
        /// 批量更新指定的DataSet
        /// </summary>
        /// <param name="ds">待更新的DataSet</param>
		#region
		public void updateEntity(DataSet entityData)
		{
			try
			{
                // GetChanges returns null when no row was added, deleted or modified, so the
                // method returns without touching the database.
                if (entityData.GetChanges() == null)
                    return;

                // A single SqlStruct is reused for all rows; each case sets both the SQL and the
                // parameter list before it executes, so a row never runs with another case's
                // statement.
                SqlStruct sqlstruct = new SqlStruct();
                // Loops over the copy made by GetChanges, which holds only changed rows; nothing
                // here calls AcceptChanges, so the caller's rows are still marked as changed after
                // the call.
                foreach (DataRow row in entityData.GetChanges().Tables["I_RALATIONINHOSREG"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:

                            sqlstruct.SqlString = "INSERT INTO I_RALATIONINHOSREG (INHOSFLOWNO,INHOSID,MEDTYPE,REMARK) values (@INHOSFLOWNO,@INHOSID,@MEDTYPE,@REMARK)";

                            sqlstruct.ParamFields = new ParamField[] { new ParamField("@INHOSFLOWNO", "INHOSFLOWNO"), new ParamField("@INHOSID", "INHOSID"), new ParamField("@MEDTYPE", "MEDTYPE"), new ParamField("@REMARK", "REMARK") };

                            data.ExecuteNonQuery(row, sqlstruct);

                            break;

                        case DataRowState.Deleted:

                            sqlstruct.SqlString = "DELETE FROM I_RALATIONINHOSREG WHERE INHOSFLOWNO=@INHOSFLOWNO";

                            sqlstruct.ParamFields = new ParamField[] { new ParamField("@INHOSFLOWNO", "INHOSFLOWNO") };

                            // A Deleted row has no current values, so reading INHOSFLOWNO from it
                            // would throw; rejecting the deletion on this copy brings back the
                            // original values so the key can be bound, which is why this must come
                            // before the execute.
                            row.RejectChanges();//把行的状态还原为unchanged
                            data.ExecuteNonQuery(row, sqlstruct);


                            break;

                        case DataRowState.Modified:

                            // INHOSFLOWNO appears only in the WHERE clause, so this statement
                            // changes the other three columns and never the key.
                            sqlstruct.SqlString = "UPDATE I_RALATIONINHOSREG SET INHOSID=@INHOSID,MEDTYPE=@MEDTYPE, REMARK=@REMARK WHERE INHOSFLOWNO=@INHOSFLOWNO";

                            sqlstruct.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"), new ParamField
                                                                           ("@REMARK", "REMARK"), new ParamField("@INHOSFLOWNO", "INHOSFLOWNO"), new ParamField("@MEDTYPE", "MEDTYPE") };

                            data.ExecuteNonQuery(row, sqlstruct);

                            break;
                    }
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion


        /// <summary>
        /// 批量删除指定的DataSet
        /// </summary>
        /// <param name="ds">待删除的DataSet</param>
		#region
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlstruct = new SqlStruct();

                sqlstruct.SqlString = "DELETE FROM I_RALATIONINHOSREG WHERE INHOSFLOWNO=@INHOSFLOWNO";

                sqlstruct.ParamFields = new ParamField[] { new ParamField("@INHOSFLOWNO", "INHOSFLOWNO") };

                // Every row in the table, whatever its RowState, issues a DELETE that matches its
                // INHOSFLOWNO; a key that matches no record deletes nothing and raises no error
                // here.
                foreach (DataRow row in entityData.Tables["I_RALATIONINHOSREG"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlstruct);
                }

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

        /// <summary>
        /// 通过主键返回DataSet
        /// </summary>
        /// <param name="strKeyValue">主键索引</param>
        /// <returns>指定主键的DataSet</returns>
        #region

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                string strsql = "";

                // The leading space is needed because the clause is joined straight onto "WHERE",
                // giving "WHERE INHOSFLOWNO=@INHOSFLOWNO".
                string vWhereClause = " INHOSFLOWNO=@INHOSFLOWNO";

                strsql = "SELECT I_RALATIONINHOSREG.* from I_RALATIONINHOSREG WHERE" + vWhereClause;

                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                // The key object is passed to the parameter as given, with no conversion or null
                // check.
                paramCol.Add("@INHOSFLOWNO", strKeyValue);
                   
               
                IRalationInHosRegData dataset = new IRalationInHosRegData();
                // Fills the I_RALATIONINHOSREG table of the typed dataset; the dataset is returned
                // even when no record matches.
                data.ExecuteDataset(strsql, paramCol, dataset,"I_RALATIONINHOSREG");

                return dataset;
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion




        #region  方法覆写

       
        /// <summary>
        /// 通过主键返回DataSet
        /// </summary>
        /// <param name="KeyValue">索引值</param>
        /// <returns>指定索引指向的DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                string strsql = "";

                string vWhereClause = " INHOSFLOWNO=@INHOSFLOWNO";

                strsql = "SELECT I_RALATIONINHOSREG.* FROM I_RALATIONINHOSREG WHERE" + vWhereClause;

                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                // Only the first element is used as the INHOSFLOWNO key and any others are
                // ignored; an empty list throws ArgumentOutOfRangeException, which comes back as a
                // LogonException.
                paramCol.Add("@INHOSFLOWNO", KeyValue[0]);
               
                IRalationInHosRegData dataset = new IRalationInHosRegData();
                data.ExecuteDataset(strsql, paramCol, dataset,"I_RALATIONINHOSREG");

                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region  方法扩展
        /// <summary>
        /// 根据住院ID 查询
        /// </summary>
        /// <param name="inhosId">住院ID索引</param>
        /// <returns>指定主键的DataSet</returns>
        public DataSet FindByInHosID(string inhosId)
        {
            try
            {

                DataSet dt = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(1);
                // The :INHOSTID placeholder must match the name given to param.Add below. One
                // INHOSID can return several rows, sorted so the highest INHOSFLOWNO comes first.
                string strSql = "SELECT I_RALATIONINHOSREG.* FROM I_RALATIONINHOSREG WHERE INHOSID=:INHOSTID ORDER BY INHOSFLOWNO DESC"; 

                param.Add(":INHOSTID", inhosId);
                // Fills an untyped DataSet and asks for the rows under the table name
                // I_RALATIONINHOSREG.
                data.ExecuteDataset(strSql, param, dt, "I_RALATIONINHOSREG");
                return dt;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
	

    }
}
