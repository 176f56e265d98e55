/*
 * Builds a serializable DataSet holding one empty table, CLINICDIAGENREGISTER, with nine typed
 * columns named by the constants below. The public constructor runs BuildDataTables, which adds
 * the columns, keys the table on DIAGNOSEID plus DIAGNOSEDEGREE, and adds the table to the set.
 * The private constructor lets deserialization restore the schema from the serialized data.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.ClinicDoctor
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class ClinicDiagEnregisterData : DataSet
	{
		#region Constant
        
		public const string		CLINICDIAGENREGISTER_DIAGNOSEID="DIAGNOSEID";
		public const string		CLINICDIAGENREGISTER_DIAGNOSEDEGREE="DIAGNOSEDEGREE";
		public const string		CLINICDIAGENREGISTER_REGISTEROFFICEID="REGISTEROFFICEID";
		public const string		CLINICDIAGENREGISTER_DIAGNOSISOFFICE="DIAGNOSISOFFICE";
		public const string		CLINICDIAGENREGISTER_DIAGNOSISDOCTORID="DIAGNOSISDOCTORID";
		public const string		CLINICDIAGENREGISTER_DIAGNOSISTIME="DIAGNOSISTIME";
		public const string		CLINICDIAGENREGISTER_DIAGNOSISSTATE="DIAGNOSISSTATE";
		public const string		CLINICDIAGENREGISTER_OPERATETIME="OPERATETIME";
		public const string		CLINICDIAGENREGISTER_OPERATORID="OPERATORID";

		#endregion

		#region Variable

		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		/// <summary>
		/// On this deserialization path the base constructor rebuilds the table. BuildDataTables is
		/// not called, so the private fields stay null.
		/// </summary>
		private ClinicDiagEnregisterData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public ClinicDiagEnregisterData()
		{
			this.BuildDataTables();
		}

		#endregion

		#region Function

		/// <summary>
		/// Build Tables.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("CLINICDIAGENREGISTER");
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSEID, typeof(System.String));
			// DIAGNOSEDEGREE is an Int32 and part of the key, so every row must hold a number in
			// it. Once the key is set, DBNull is refused.
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSEDEGREE, typeof(System.Int32));
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_REGISTEROFFICEID, typeof(System.String));
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSISOFFICE, typeof(System.String));
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSISDOCTORID, typeof(System.String));
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSISTIME, typeof(System.DateTime));
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSISSTATE, typeof(System.Int32));
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_OPERATETIME, typeof(System.DateTime));
			table.Columns.Add(ClinicDiagEnregisterData.CLINICDIAGENREGISTER_OPERATORID, typeof(System.String));

			// The key order is DIAGNOSEID then DIAGNOSEDEGREE. Rows.Find expects its values in
			// that same order.
			list = new ArrayList();
			col = table.Columns[ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSEID];
			list.Add( col );
			col = table.Columns[ClinicDiagEnregisterData.CLINICDIAGENREGISTER_DIAGNOSEDEGREE];
			list.Add( col );

			// One DIAGNOSEID may appear on several rows as long as each row has a different
			// DIAGNOSEDEGREE. For example, ('D1', 1) and ('D1', 2) coexist, but a second ('D1', 1)
			// throws ConstraintException.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion

}
