/*
 * Builds a serializable DataSet with one empty table, PRS_PACKAGEINITIALIZE, of thirteen typed
 * columns keyed on INITIALIZENO. The column names are exposed twice: as flat constants, and
 * through the nested PRS_PACKAGEINITIALIZE class as TableName plus _FIELD aliases that resolve to
 * the same strings. The public constructor runs BuildDataTables to add the columns, set the key
 * and add the table. The private constructor lets deserialization restore the schema.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.ProvideService
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class PackageInitializeData : DataSet
	{
		#region Constant

		public const string PRS_PACKAGEINITIALIZE_AMOUNT="AMOUNT";
		public const string PRS_PACKAGEINITIALIZE_BATCHSERIAL="BATCHSERIAL";
		public const string PRS_PACKAGEINITIALIZE_DESINFECTIONPRICE="DESINFECTIONPRICE";
		public const string PRS_PACKAGEINITIALIZE_INITIALIZENO="INITIALIZENO";
		public const string PRS_PACKAGEINITIALIZE_MONEY="MONEY";
		public const string PRS_PACKAGEINITIALIZE_OFFICEID="OFFICEID";
		public const string PRS_PACKAGEINITIALIZE_OPERATEDATE="OPERATEDATE";
		public const string PRS_PACKAGEINITIALIZE_OPERATORID="OPERATORID";
		public const string PRS_PACKAGEINITIALIZE_PACKAGEID="PACKAGEID";
		public const string PRS_PACKAGEINITIALIZE_PROVIDEPRICE="PROVIDEPRICE";
		public const string PRS_PACKAGEINITIALIZE_STOREROOMID="STOREROOMID";
		public const string PRS_PACKAGEINITIALIZE_VALIDITYDATE="VALIDITYDATE";
		public const string PRS_PACKAGEINITIALIZE_BELONGOFFICEID="BELONGOFFICEID";

		/// <summary>
		/// The package initialisation table's name and column names.
		/// </summary>
		public class PRS_PACKAGEINITIALIZE
		{
			/// <summary>
			/// TableName repeats the literal passed to the DataTable constructor in BuildDataTables
			/// instead of sharing it. Tables[PRS_PACKAGEINITIALIZE.TableName] finds the table only
			/// while the two strings stay equal.
			/// </summary>
			public const string TableName="PRS_PACKAGEINITIALIZE";
			/// <summary>
			/// Each _FIELD constant is bound at compile time to its outer constant, so both
			/// spellings are the same string and change together.
			/// </summary>
			public const string AMOUNT_FIELD=PRS_PACKAGEINITIALIZE_AMOUNT;
			public const string BATCHSERIAL_FIELD=PRS_PACKAGEINITIALIZE_BATCHSERIAL;
			public const string DESINFECTIONPRICE_FIELD=PRS_PACKAGEINITIALIZE_DESINFECTIONPRICE;
			public const string INITIALIZENO_FIELD=PRS_PACKAGEINITIALIZE_INITIALIZENO;
			public const string MONEY_FIELD=PRS_PACKAGEINITIALIZE_MONEY;
			public const string OFFICEID_FIELD=PRS_PACKAGEINITIALIZE_OFFICEID;
			public const string OPERATEDATE_FIELD=PRS_PACKAGEINITIALIZE_OPERATEDATE;
			public const string OPERATORID_FIELD=PRS_PACKAGEINITIALIZE_OPERATORID;
			public const string PACKAGEID_FIELD=PRS_PACKAGEINITIALIZE_PACKAGEID;
			public const string PROVIDEPRICE_FIELD=PRS_PACKAGEINITIALIZE_PROVIDEPRICE;
			public const string STOREROOMID_FIELD=PRS_PACKAGEINITIALIZE_STOREROOMID;
			public const string VALIDITYDATE_FIELD=PRS_PACKAGEINITIALIZE_VALIDITYDATE;
			public const string BELONGOFFICEID_FIELD=PRS_PACKAGEINITIALIZE_BELONGOFFICEID;
		}

		#endregion

		#region Variable

		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		/// <summary>
		/// This constructor is for deserialization only. The base DataSet restores the table, and
		/// BuildDataTables is skipped so the table is not added twice.
		/// </summary>
		private PackageInitializeData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public PackageInitializeData()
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
			table = new DataTable("PRS_PACKAGEINITIALIZE");
			// AMOUNT and PACKAGEID are Int32, the prices and MONEY are Decimal, and VALIDITYDATE
			// is a DateTime. A value assigned in another type is converted to the column type, and
			// a value that cannot be converted raises an exception.
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_AMOUNT, typeof(System.Int32));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_BATCHSERIAL, typeof(System.String));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_DESINFECTIONPRICE, typeof(System.Decimal));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_INITIALIZENO, typeof(System.String));
			// MONEY is stored as given; no Expression links it to AMOUNT or the prices.
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_MONEY, typeof(System.Decimal));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_OFFICEID, typeof(System.String));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_OPERATEDATE, typeof(System.DateTime));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_OPERATORID, typeof(System.String));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_PACKAGEID, typeof(System.Int32));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_PROVIDEPRICE, typeof(System.Decimal));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_STOREROOMID, typeof(System.String));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_VALIDITYDATE, typeof(System.DateTime));
			table.Columns.Add(PackageInitializeData.PRS_PACKAGEINITIALIZE_BELONGOFFICEID, typeof(System.String));
			
			list = new ArrayList();
			// INITIALIZENO alone forms the key, so each initialisation number may appear on only
			// one row and may not be DBNull. Rows.Find("N1") takes that single value.
			col = table.Columns[PackageInitializeData.PRS_PACKAGEINITIALIZE_INITIALIZENO];
			list.Add( col );

			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion
}
