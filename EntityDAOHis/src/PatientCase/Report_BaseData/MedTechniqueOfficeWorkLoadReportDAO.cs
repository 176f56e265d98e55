/*
 * Stores and reads workload figures per item and office in a report table whose name depends on
 * the database. The IDataAccess constructor picks R_MEDTECHNIQUEWORKLOADREPORT for Oracle and
 * R_MEDTECHNIQUEOFFICEWORKLOADREPORT otherwise, and every SQL statement is built with that name.
 * Inside DataSets the table is always called R_MEDTECHNIQUEOFFICEWORKLOADREPORT, so callers see
 * one name on either database. Rows are identified by ITEMNO together with REGISTERDATETIME. Month
 * queries use TO_CHAR on Oracle and YEAR/MONTH elsewhere. Several queries join
 * R_MEDTECHNIQUEMAINTENANCE on ITEMNO to bring in item names, office IDs and ITEMID.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.PatientCase.Report_BaseData;
using Sylatro.Data;

namespace EntityDAO.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// MedTechniqueOfficeWorkLoadReportDAO
	/// </summary>
	public class MedTechniqueOfficeWorkLoadReportDAO : IEntityDAO
	{		
		private IDataAccess data;
		/// <summary>
		/// This default is kept only by the parameterless constructor, which also leaves data null.
		/// The other constructor overwrites it from data.DatabaseType.
		/// </summary>
		private string _TableName = "R_MEDTECHNIQUEOFFICEWORKLOADREPORT";
		public MedTechniqueOfficeWorkLoadReportDAO()
		{			
		}

		public MedTechniqueOfficeWorkLoadReportDAO( IDataAccess data )
		{	
			this.data = data;


            // DatabaseType is read during construction, so passing a null IDataAccess throws
            // NullReferenceException here rather than later.
            if(data.DatabaseType == DatabaseType.Oracle)
            {
                _TableName = "R_MEDTECHNIQUEWORKLOADREPORT";
            }
            else
            {
                _TableName = "R_MEDTECHNIQUEOFFICEWORKLOADREPORT";
            }
			
		}

		public void insertEntity( DataSet entityData )
		{	
			try
			{
				SqlStruct sqlstruct = new SqlStruct();

				sqlstruct.SqlString = "INSERT INTO " +_TableName+ " (OFFICEID,ITEMNAME,ITEMVALUE,REGISTERDATETIME,ITEMNO) values (@OFFICEID,@ITEMNAME,@ITEMVALUE,@REGISTERDATETIME,@ITEMNO)";

				ParamField[] paramfields = new ParamField[5];				
				paramfields[0] = new ParamField( "@OFFICEID" , "OFFICEID" );
				paramfields[1] = new ParamField( "@ITEMNAME" , "ITEMNAME" );
				paramfields[2] = new ParamField( "@ITEMVALUE" , "ITEMVALUE" );
				paramfields[3] = new ParamField( "@REGISTERDATETIME" , "REGISTERDATETIME" );
				paramfields[4] = new ParamField( "@ITEMNO" , "ITEMNO" );
				sqlstruct.ParamFields = paramfields;
				
				// Rows are taken from the DataSet table with the fixed name, independent of the
				// _TableName used in the SQL. Every row is inserted whatever its RowState. There
				// is no check for an unchanged DataSet, and the affected-row count is not
				// examined.
				foreach(DataRow dr in entityData.Tables["R_MEDTECHNIQUEOFFICEWORKLOADREPORT"].Rows)
				{
					data.ExecuteNonQuery( dr, sqlstruct );
				}
				
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		public void updateEntity( DataSet entityData )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();

				// Callers must pass a DataSet with pending changes. With none, GetChanges returns
				// null, this line throws, and the caller receives a LogonException.
				foreach(DataRow dr in entityData.GetChanges().Tables["R_MEDTECHNIQUEOFFICEWORKLOADREPORT"].Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added :
							sqlstruct.SqlString = "INSERT INTO " +_TableName+ " (OFFICEID,ITEMNAME,ITEMVALUE,REGISTERDATETIME,ITEMNO) values (@OFFICEID,@ITEMNAME,@ITEMVALUE,@REGISTERDATETIME,@ITEMNO)";
			
							ParamField[] paramfieldsAdd = new ParamField[5];	
			
							paramfieldsAdd[0] = new ParamField( "@OFFICEID" , "OFFICEID" );
							paramfieldsAdd[1] = new ParamField( "@ITEMNAME" , "ITEMNAME" );
							paramfieldsAdd[2] = new ParamField( "@ITEMVALUE" , "ITEMVALUE" );
							paramfieldsAdd[3] = new ParamField( "@REGISTERDATETIME" , "REGISTERDATETIME" );
							paramfieldsAdd[4] = new ParamField( "@ITEMNO" , "ITEMNO" );
							sqlstruct.ParamFields = paramfieldsAdd;
			
							// In all three cases the affected-row count is discarded, so a
							// statement that touches no rows ends without error. Only exceptions
							// raised by data reach the catch.
							data.ExecuteNonQuery( dr, sqlstruct );

							break;
						case DataRowState.Deleted :
							sqlstruct.SqlString = "DELETE from " +_TableName+ " WHERE ITEMNO=@ITEMNO AND REGISTERDATETIME=@REGISTERDATETIME";
			
							ParamField[] paramfieldsDel = new ParamField[2];	
			
							paramfieldsDel[0] = new ParamField( "@ITEMNO" , "ITEMNO" );
							paramfieldsDel[1] = new ParamField( "@REGISTERDATETIME" , "REGISTERDATETIME" );
							sqlstruct.ParamFields = paramfieldsDel;
			
							// RejectChanges makes the deleted row's original ITEMNO and
							// REGISTERDATETIME readable again for the DELETE. It changes only the
							// GetChanges copy.
							dr.RejectChanges();
							data.ExecuteNonQuery( dr, sqlstruct );

							break;
						case DataRowState.Modified :
							// ITEMNO and REGISTERDATETIME appear only in WHERE, so the pair
							// locates the row and is never changed by the update. paramfieldsMod
							// lists the three SET columns first, then the two key columns.
							sqlstruct.SqlString = "UPDATE "+_TableName+" SET OFFICEID=@OFFICEID,ITEMNAME=@ITEMNAME,ITEMVALUE=@ITEMVALUE WHERE ITEMNO=@ITEMNO AND REGISTERDATETIME=@REGISTERDATETIME";
			
							ParamField[] paramfieldsMod = new ParamField[5];	
			
							paramfieldsMod[0] = new ParamField( "@OFFICEID" , "OFFICEID" );
							paramfieldsMod[1] = new ParamField( "@ITEMNAME" , "ITEMNAME" );
							paramfieldsMod[2] = new ParamField( "@ITEMVALUE" , "ITEMVALUE" );
							paramfieldsMod[3] = new ParamField( "@ITEMNO" , "ITEMNO" );
							paramfieldsMod[4] = new ParamField( "@REGISTERDATETIME" , "REGISTERDATETIME" );
							sqlstruct.ParamFields = paramfieldsMod;
			
							data.ExecuteNonQuery(dr,sqlstruct);

							break;
					}
				}
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		public void deleteEntity( DataSet entityData )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				
				// Deletes by REGISTERDATETIME alone. For each DataSet row, every stored row with
				// the same registration time is removed, whatever its ITEMNO. Two DataSet rows
				// with the same time send the same DELETE twice.
				sqlstruct.SqlString = "DELETE from "+_TableName+" WHERE REGISTERDATETIME=@REGISTERDATETIME";
				
				ParamField[] paramfields = new ParamField[1];	
				
				paramfields[0] = new ParamField( "@REGISTERDATETIME" , "REGISTERDATETIME" );
				sqlstruct.ParamFields = paramfields;
				
				foreach(DataRow dr in entityData.Tables["R_MEDTECHNIQUEOFFICEWORKLOADREPORT"].Rows)
				{
					data.ExecuteNonQuery( dr, sqlstruct );
				}
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}


		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				String strSqlString = "";
				
				QueryParameterCollection queryparams ;

                MedTechniqueOfficeWorkLoadReportData myDataSet = new MedTechniqueOfficeWorkLoadReportData();

				strSqlString = "SELECT OFFICEID,ITEMNAME,ITEMVALUE,REGISTERDATETIME,ITEMNO from "+_TableName+" WHERE ITEMNO=@ITEMNO AND REGISTERDATETIME=@REGISTERDATETIME";

				queryparams = new QueryParameterCollection(2);
				queryparams.Add("@ITEMNO",strKeyValue);
				queryparams.Add("@REGISTERDATETIME",strKeyValue);

				data.ExecuteDataset(strSqlString,queryparams,myDataSet,"R_MEDTECHNIQUEOFFICEWORKLOADREPORT");
				return myDataSet; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				String strSqlString = "";
				
			 	QueryParameterCollection queryparams ;

                MedTechniqueOfficeWorkLoadReportData myDataSet = new MedTechniqueOfficeWorkLoadReportData();

				strSqlString = "SELECT OFFICEID,ITEMNAME,ITEMVALUE,REGISTERDATETIME,ITEMNO from "+_TableName+" WHERE ITEMNO=@ITEMNO AND REGISTERDATETIME=@REGISTERDATETIME";

				// Expects ITEMNO at index 0 and REGISTERDATETIME at index 1. A list shorter than
				// two throws ArgumentOutOfRangeException, which is wrapped as a LogonException.
				queryparams = new QueryParameterCollection(2);
				queryparams.Add("@ITEMNO",KeyValue[0]);
				queryparams.Add("@REGISTERDATETIME",KeyValue[1]);

				data.ExecuteDataset(strSqlString,queryparams,myDataSet,"R_MEDTECHNIQUEOFFICEWORKLOADREPORT");
				return myDataSet; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		/// <summary>
		/// 根据年月查询是否存在记录
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		public DataSet FindRecordExistByDateTimeDAO(DateTime Date)
		{
			string sql = string.Empty;
            // Both branches filter on only the year and month of Date, so any day within a month
            // selects the same rows.
            if(data.DatabaseType == DatabaseType.Oracle)
            {
                // Casting ITEMID to INT orders it numerically, so 2, 9 and 10 come out in that
                // order rather than the text order 10, 2, 9.
                sql = "SELECT B.ITEMNAME,A.ITEMVALUE,A.REGISTERDATETIME,A.ITEMNO,B.OFFICEID,B.ITEMID FROM " + _TableName + " A,R_MEDTECHNIQUEMAINTENANCE B WHERE TO_CHAR(A.REGISTERDATETIME,'yyyy') =@YEAR AND TO_CHAR(A.REGISTERDATETIME,'mm') = @MONTH AND A.ITEMNO=B.ITEMNO ORDER BY CAST (ITEMID AS INT) ASC";
            }
            else
            {
                sql = "SELECT B.ITEMNAME,A.ITEMVALUE,A.REGISTERDATETIME,A.ITEMNO,B.OFFICEID,B.ITEMID FROM " + _TableName + " A,R_MEDTECHNIQUEMAINTENANCE B WHERE YEAR(A.REGISTERDATETIME) =@YEAR AND MONTH(A.REGISTERDATETIME) = @MONTH AND A.ITEMNO=B.ITEMNO ORDER BY CAST (ITEMID AS INT) ASC";
            }		

			// Unlike the data methods wrapped in try/catch, this one has no wrapper, so exceptions
			// reach the caller exactly as thrown.
			QueryParameterCollection queryparams = new QueryParameterCollection(2);
			queryparams.Add("@YEAR",Date.Year);
			queryparams.Add("@MONTH",Date.Month);

            MedTechniqueOfficeWorkLoadReportData myDataSet = new MedTechniqueOfficeWorkLoadReportData();
            
            data.ExecuteDataset(sql,queryparams,myDataSet,"R_MEDTECHNIQUEOFFICEWORKLOADREPORT");
			return myDataSet;
		}

		/// <summary>
		/// 根据年月查询是否存在记录
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		public bool FindRecordIsExistByDateTimeDAO(DateTime Date)
		{
			bool temp = false;
			string sql = string.Empty;

            if(data.DatabaseType == DatabaseType.Oracle)
            {
                sql = "SELECT * FROM " + _TableName + " WHERE TO_CHAR(REGISTERDATETIME,'yyyy') =@YEAR AND TO_CHAR(REGISTERDATETIME,'mm') = @MONTH";
            }
            else
            {
                sql = "SELECT * FROM " + _TableName + " WHERE YEAR(REGISTERDATETIME) =@YEAR AND MONTH(REGISTERDATETIME) = @MONTH";
            }
			

			QueryParameterCollection queryparams = new QueryParameterCollection(2);
			queryparams.Add("@YEAR",Date.Year);
			queryparams.Add("@MONTH",Date.Month);

            MedTechniqueOfficeWorkLoadReportData myDataSet = new MedTechniqueOfficeWorkLoadReportData();
			
            data.ExecuteDataset(sql,queryparams,myDataSet,"R_MEDTECHNIQUEOFFICEWORKLOADREPORT");

            // Any row in the first table of the DataSet gives true, and none gives false. SELECT *
            // loads every matching row even though only the count matters.
            if (myDataSet.Tables[0].Rows.Count > 0) temp = true;
			else temp = false;

			return temp;
		}

		/// <summary>
		/// 按月统计医技科室工作量
		/// </summary>
		/// <param name="StartDate">开始时间</param>
		/// <returns></returns>
		public DataSet SelectRecordMedTechniqueOfficeWorkLoadDAO(DateTime StartDate)
		{
			try
			{
				string strSqlString = string.Empty;
				QueryParameterCollection queryparams ;
				// This is a plain DataSet, not the typed one, so the table's columns take their
				// shape from the query. ITEMNAME and OFFICEID come from the maintenance table R,
				// not from the report table.
				DataSet dataset = new DataSet();

                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    strSqlString = "SELECT R.ITEMNO,R.OFFICEID,R.ITEMNAME,RM.ITEMVALUE,RM.REGISTERDATETIME,R.ITEMID FROM " + _TableName + "  RM,R_MEDTECHNIQUEMAINTENANCE  R WHERE TO_CHAR(RM.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RM.REGISTERDATETIME,'mm')= @DateMonth AND RM.ITEMNO=R.ITEMNO ";	
                }
                else
                {
                    strSqlString = "SELECT R.ITEMNO,R.OFFICEID,R.ITEMNAME,RM.ITEMVALUE,RM.REGISTERDATETIME,R.ITEMID FROM " + _TableName + "  RM,R_MEDTECHNIQUEMAINTENANCE  R WHERE YEAR(RM.REGISTERDATETIME)= @DateYear AND MONTH(RM.REGISTERDATETIME)= @DateMonth AND RM.ITEMNO=R.ITEMNO ";
                }
				
			
				queryparams = new QueryParameterCollection(2);
				// Only the year and month of StartDate matter, so passing any day of a month
				// returns the whole month.
				queryparams.Add("@DateYear",StartDate.Year);
				queryparams.Add("@DateMonth",StartDate.Month);
				
				data.ExecuteDataset(strSqlString,queryparams,dataset,"R_MEDTECHNIQUEOFFICEWORKLOADREPORT");

				return dataset; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		/// <summary>
		/// 按照时间段统计医技科室工作量
		/// </summary>
		/// <param name="StartDate">开始时间</param>
		/// <param name="EndData">结束时间</param>
		/// <returns></returns>
		public DataSet SelectRecordMedTechniqueOfficeWorkLoadDAO(DateTime StartDate, DateTime EndData)
		{
			try
			{
				string strSqlString = string.Empty;
				QueryParameterCollection queryparams ;
				DataSet dataset = new DataSet();
				

				// Plain date comparisons work on both databases, so no DatabaseType branch is
				// needed here.
				strSqlString = "SELECT R.ITEMNO,R.OFFICEID,R.ITEMNAME,RM.ITEMVALUE,RM.REGISTERDATETIME,R.ITEMID FROM " + _TableName + "  RM,R_MEDTECHNIQUEMAINTENANCE R WHERE RM.REGISTERDATETIME >= @StartDate AND RM.REGISTERDATETIME <= @EndData AND RM.ITEMNO=R.ITEMNO ";
				
			
				queryparams = new QueryParameterCollection(2);
				// StartDate.Date drops the time so the range starts at midnight. EndData is
				// rebuilt as its own day at 23:59:59, so an end of day D at 10:20 still covers
				// entries up to D 23:59:59, which makes both end days inclusive.
				queryparams.Add("@StartDate",StartDate.Date);
				queryparams.Add("@EndData",Convert.ToDateTime(EndData.ToString("yyyy-MM-dd 23:59:59")));
				
				data.ExecuteDataset(strSqlString,queryparams,dataset,"R_MEDTECHNIQUEOFFICEWORKLOADREPORT");

				return dataset; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}
	}
}
