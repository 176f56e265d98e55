/*
 * Reads and updates the H_INHOSRECORDCONFIG table through the IDataAccess given to the
 * constructor, and reports failure by return value instead of by exception.
 */
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	public class InHosRecordConfigDAO
	{
		private Sylatro.Data.IDataAccess ida;

		public InHosRecordConfigDAO()
		{
		}

		public InHosRecordConfigDAO(Sylatro.Data.IDataAccess da)
		{
			ida = da;
		}

		public DataSet GetAll()
		{
			string sqlQueryString;
			DataSet dtSet = new DataSet();

			sqlQueryString = "SELECT * FROM H_INHOSRECORDCONFIG";

			try
			{
				ida.ExecuteDataset(sqlQueryString, dtSet);
				return dtSet;
			}
			catch
			{
				// Any failure returns null, not an empty set, so callers must check for null.
				return null;
			}
		}

		public bool UpdateTrans(DataSet ds2)
		{
			SqlStruct sqlSct = new SqlStruct();
			ParamField[] paramField = new ParamField[2];
			try
			{
				// Only the first table is used. Each row's ISUSEABLE is written to the record with
				// the same FIELDNAME, and rows updated before a failure stay updated when false is
				// returned.
				foreach(DataRow drow in ds2.Tables[0].Rows)
				{
					paramField[0]=new ParamField(":ISU","ISUSEABLE");
					paramField[1]=new ParamField(":FN","FIELDNAME");

					sqlSct.SqlString = "UPDATE H_INHOSRECORDCONFIG SET ISUSEABLE = :ISU WHERE FIELDNAME = :FN";
					sqlSct.ParamFields=paramField;
					
					// The affected-row count is ignored, so a FIELDNAME that matches nothing still
					// counts as success.
					ida.ExecuteNonQuery(drow,sqlSct);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
	}
}
