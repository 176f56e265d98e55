/*
 * Stores rows of R_FIXEDDATATABLE from a DataSet and reads them back. A row is identified by the
 * three columns REPORTID, FIELDID and FIXEDVALUEINDEX together. Writes go one row at a time
 * through the IDataAccess passed to the constructor, and updateEntity chooses INSERT, DELETE or
 * UPDATE from each changed row's RowState. The row counts returned by ExecuteNonQuery are
 * discarded, so a statement that affects no row passes without error. One lookup returns every row
 * of a report, the other a single row by its full key. All exceptions are rethrown as
 * LogonException with the original message.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase.ReportCommon;

namespace EntityDAO.His.PatientCase.ReportCommon
{
	/// <summary>
	/// FixedDataTableDAO Data Access Object Class.(创建：2006-09-09)
	/// </summary>
	public class FixedDataTableDAO:IEntityDAO
	{
        /// <summary>
        /// Database access used by every method; it is assigned only by the constructor that takes
        /// it.
        /// </summary>
        private IDataAccess data;

		public FixedDataTableDAO(){}
		public FixedDataTableDAO(IDataAccess data)
		{
            this.data = data;
		}

		/// <summary>
		/// 插入FixedDataTableBean
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// All seven columns are inserted, and the parameter list names them in the same
				// order as the placeholders.
				sqlStruct.SqlString = "INSERT INTO R_FIXEDDATATABLE (REPORTID,FIELDID,FIELDIDFIXEDVALUE,FIXEDVALUEINDEX,REMARK,ISAGGREGATE,FORMULA) values (@REPORTID,@FIELDID,@FIELDIDFIXEDVALUE,@FIXEDVALUEINDEX,@REMARK,@ISAGGREGATE,@FORMULA)";
				sqlStruct.ParamFields = new ParamField[] {
                    new ParamField("@REPORTID", "REPORTID"),
                    new ParamField("@FIELDID", "FIELDID"),
                    new ParamField("@FIELDIDFIXEDVALUE", "FIELDIDFIXEDVALUE"),
                    new ParamField("@FIXEDVALUEINDEX", "FIXEDVALUEINDEX"),
                    new ParamField("@REMARK", "REMARK"),
                    new ParamField("@ISAGGREGATE", "ISAGGREGATE"),
                    new ParamField("@FORMULA", "FORMULA")};
				foreach(DataRow row in entityData.Tables["R_FIXEDDATATABLE"].Rows)
				{
					// The affected row count is ignored, so a row the database did not insert is
					// not reported.
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				// Any failure, including one from a single row, stops the loop and is rethrown as
				// LogonException. Rows written before the failure stay written.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 修改FixedDataTableBean
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// A null from GetChanges means nothing was added, deleted or modified.
				if(entityData.GetChanges()== null)
				{
					return;
				}
				SqlStruct sqlStruct = new SqlStruct();
				// Only rows from the GetChanges copy are visited. The shared SqlStruct is refilled
				// in each case, so leftover SQL from an earlier row is never reused.
				foreach(DataRow row in entityData.GetChanges().Tables["R_FIXEDDATATABLE"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
						{
							sqlStruct.SqlString = "INSERT INTO R_FIXEDDATATABLE (REPORTID,FIELDID,FIELDIDFIXEDVALUE,FIXEDVALUEINDEX,REMARK,ISAGGREGATE,FORMULA) values (@REPORTID,@FIELDID,@FIELDIDFIXEDVALUE,@FIXEDVALUEINDEX,@REMARK,@ISAGGREGATE,@FORMULA)";
							sqlStruct.ParamFields = new ParamField[] {
                                new ParamField("@REPORTID", "REPORTID"),
                                new ParamField("@FIELDID", "FIELDID"),
                                new ParamField("@FIELDIDFIXEDVALUE", "FIELDIDFIXEDVALUE"),
                                new ParamField("@FIXEDVALUEINDEX", "FIXEDVALUEINDEX"),
                                new ParamField("@REMARK", "REMARK"),
                                new ParamField("@ISAGGREGATE", "ISAGGREGATE"),
                                new ParamField("@FORMULA", "FORMULA")};
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						}
						case DataRowState.Deleted:
						{
							sqlStruct.SqlString = "DELETE FROM R_FIXEDDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND FIXEDVALUEINDEX=@FIXEDVALUEINDEX";
							sqlStruct.ParamFields = new ParamField[] {
                                new ParamField("@REPORTID", "REPORTID"),
                                new ParamField("@FIELDID", "FIELDID"),
                                new ParamField("@FIXEDVALUEINDEX", "FIXEDVALUEINDEX")};
							// A Deleted row's current values cannot be read. Rejecting changes on
							// this copied row brings back its original key values for the WHERE
							// clause, and the caller's DataSet is left unchanged.
							row.RejectChanges();
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						}
						case DataRowState.Modified:
						{
							// The three key columns appear only in the WHERE clause, so an update
							// changes the value, remark, aggregate flag and formula but never the
							// key.
							sqlStruct.SqlString = "UPDATE R_FIXEDDATATABLE SET FIELDIDFIXEDVALUE=@FIELDIDFIXEDVALUE,REMARK=@REMARK,ISAGGREGATE=@ISAGGREGATE,FORMULA=@FORMULA WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND FIXEDVALUEINDEX=@FIXEDVALUEINDEX";
							sqlStruct.ParamFields = new ParamField[] {
                                new ParamField("@FIELDIDFIXEDVALUE", "FIELDIDFIXEDVALUE"),
                                new ParamField("@REMARK", "REMARK"),
                                new ParamField("@ISAGGREGATE", "ISAGGREGATE"),
                                new ParamField("@FORMULA", "FORMULA"),
                                new ParamField("@REPORTID", "REPORTID"),
                                new ParamField("@FIELDID", "FIELDID"),
                                new ParamField("@FIXEDVALUEINDEX", "FIXEDVALUEINDEX")};
							data.ExecuteNonQuery(row, sqlStruct);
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
		/// 删除FixedDataTableBean
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlStruct = new SqlStruct();
                // Every row in the table is deleted by its three-part key, whatever its RowState.
                // A key with no match is passed over silently because the count is not checked.
                sqlStruct.SqlString = "DELETE FROM R_FIXEDDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND FIXEDVALUEINDEX=@FIXEDVALUEINDEX";
                sqlStruct.ParamFields = new ParamField[] {
                            new ParamField("@REPORTID", "REPORTID"),
                            new ParamField("@FIELDID", "FIELDID"),
                            new ParamField("@FIXEDVALUEINDEX", "FIXEDVALUEINDEX")};
                foreach (DataRow row in entityData.Tables["R_FIXEDDATATABLE"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 主键查询FixedDataTableBean
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = ""; QueryParameterCollection Params;
                FixedDataTableData data_ds = new FixedDataTableData();
                // Filters on REPORTID alone, so the object overload returns every fixed-value row
                // of that report, not one row.
                strSQL = "SELECT R_FIXEDDATATABLE.REPORTID,R_FIXEDDATATABLE.FIELDID,R_FIXEDDATATABLE.FIELDIDFIXEDVALUE,R_FIXEDDATATABLE.FIXEDVALUEINDEX,R_FIXEDDATATABLE.REMARK,R_FIXEDDATATABLE.ISAGGREGATE,R_FIXEDDATATABLE.FORMULA from R_FIXEDDATATABLE WHERE REPORTID=@REPORTID"; Params = new QueryParameterCollection(1);
                Params.Add("@REPORTID", strKeyValue);
                data.ExecuteDataset(strSQL, Params, data_ds, "R_FIXEDDATATABLE");
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查询FixedDataTableBean
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = ""; QueryParameterCollection Params;
                FixedDataTableData data_ds = new FixedDataTableData();
                // The WHERE clause uses all three key columns, so at most one row is returned.
                strSQL = "SELECT R_FIXEDDATATABLE.REPORTID,R_FIXEDDATATABLE.FIELDID,R_FIXEDDATATABLE.FIELDIDFIXEDVALUE,R_FIXEDDATATABLE.FIXEDVALUEINDEX,R_FIXEDDATATABLE.REMARK,R_FIXEDDATATABLE.ISAGGREGATE,R_FIXEDDATATABLE.FORMULA from R_FIXEDDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND FIXEDVALUEINDEX=@FIXEDVALUEINDEX"; Params = new QueryParameterCollection(3);
                // The list must hold REPORTID, FIELDID and FIXEDVALUEINDEX in that order. With
                // fewer than three elements, the indexer throws and the caller receives a
                // LogonException.
                Params.Add("@REPORTID", KeyValue[0]); Params.Add("@FIELDID", KeyValue[1]); Params.Add("@FIXEDVALUEINDEX", KeyValue[2]);
                data.ExecuteDataset(strSQL, Params, data_ds, "R_FIXEDDATATABLE");
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
