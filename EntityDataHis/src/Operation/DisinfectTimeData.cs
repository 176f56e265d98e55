/*
 * Holds one in-memory table, O_DISINFECTTIME, with six columns whose names are the public
 * constants below, keyed on DISINFECTTIMENO. The public constructor builds the table. The
 * serialization constructor leaves schema and rows to the base DataSet.
 */
#pragma warning disable 1591

namespace EntityData.His.Operation
{
	
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class DisinfectTimeData : DataSet {

		/// <summary>
		/// Callers can use these constants as column names when reading or filling rows.
		/// </summary>
		public const string O_DISINFECTTIME_CODENO = @"CODENO";

		public const string O_DISINFECTTIME_SPELLNO = @"SPELLNO";

		public const string O_DISINFECTTIME_STROKENO = @"STROKENO";

		public const string O_DISINFECTTIME_CUSTOMNO = @"CUSTOMNO";

		public const string O_DISINFECTTIME_DISINFECTTIME = @"DISINFECTTIME";

		public const string O_DISINFECTTIME_DISINFECTTIMENO = @"DISINFECTTIMENO";

		private global::System.Data.DataTable table;

		private global::System.Data.DataColumn col;

		private global::System.Collections.ArrayList list;
		
		/// <summary>
		/// BuildDataTables is not called here, so table, col and list stay null after
		/// deserialization.
		/// </summary>
		private DisinfectTimeData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {
		}

		public DisinfectTimeData() {
			this.BuildDataTables();
		}

		private void BuildDataTables() {
			this.table = new global::System.Data.DataTable("O_DISINFECTTIME");
			this.table.Columns.Add(O_DISINFECTTIME_CODENO, typeof(string));
			this.table.Columns.Add(O_DISINFECTTIME_SPELLNO, typeof(string));
			this.table.Columns.Add(O_DISINFECTTIME_STROKENO, typeof(string));
			this.table.Columns.Add(O_DISINFECTTIME_CUSTOMNO, typeof(string));
			// DISINFECTTIME is the only decimal column; the other five hold strings.
			this.table.Columns.Add(O_DISINFECTTIME_DISINFECTTIME, typeof(decimal));
			this.table.Columns.Add(O_DISINFECTTIME_DISINFECTTIMENO, typeof(string));
			this.list = new System.Collections.ArrayList();
			this.col = this.table.Columns[O_DISINFECTTIME_DISINFECTTIMENO];
			this.list.Add(this.col);
			// With this key, a row with a null or duplicate DISINFECTTIMENO is rejected with an
			// exception, and Rows.Find can look rows up by it.
			this.table.PrimaryKey = (System.Data.DataColumn[]) this.list.ToArray(typeof(System.Data.DataColumn));
			this.Tables.Add(this.table);
		}
	}
}
#pragma warning restore 1591
