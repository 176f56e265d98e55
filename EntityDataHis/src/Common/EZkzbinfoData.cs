/*
 * Builds a one-table DataSet of 57 columns: two identifying columns, seven single-value columns,
 * then eight groups of six columns suffixed _0 to _5. Every column name is also a public constant,
 * so callers can index rows by constant rather than by literal. The public constructor builds the
 * schema in one pass, while the private serialization constructor restores it from serialized data
 * instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// The E_ZKZBINFO table (质控指标 of a stay), keyed by INHOSID and CURRENTINHOSMARK, with the columns that EZkzbinfoDAO reads and writes.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class EZkzbinfoData : System.Data.DataSet
	{
		/// <summary>
		/// Constants and Adds run in the same order; a new column has to be added in both places at
		/// matching positions for ordinals to line up with this list.
		/// </summary>
		public const string E_ZKZBINFO_INHOSID = "INHOSID";
		public const string E_ZKZBINFO_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string E_ZKZBINFO_ISYYXQX = "ISYYXQX";
		public const string E_ZKZBINFO_ISYYQXYWCCSHSLS = "ISYYQXYWCCSHSLS";
		public const string E_ZKZBINFO_ISYNZCHDD = "ISYNZCHDD";
		public const string E_ZKZBINFO_SSBDYSLBLZDQK = "SSBDYSLBLZDQK";
		public const string E_ZKZBINFO_SHYZCD = "SHYZCD";
		public const string E_ZKZBINFO_SPACEDAYS = "SPACEDAYS";
		public const string E_ZKZBINFO_WEIGHTLEVEL = "WEIGHTLEVEL";
		/// <summary>
		/// Each group uses the suffixes _0 through _5 only; a name built from a prefix and an index
		/// outside 0..5, such as ISZQ_6, is not a column, and indexing a row with it throws.
		/// </summary>
		public const string E_ZKZBINFO_OPSDRAGELEVEL_0 = "OPSDRAGELEVEL_0";
		public const string E_ZKZBINFO_OPSDRAGELEVEL_1 = "OPSDRAGELEVEL_1";
		public const string E_ZKZBINFO_OPSDRAGELEVEL_2 = "OPSDRAGELEVEL_2";
		public const string E_ZKZBINFO_OPSDRAGELEVEL_3 = "OPSDRAGELEVEL_3";
		public const string E_ZKZBINFO_OPSDRAGELEVEL_4 = "OPSDRAGELEVEL_4";
		public const string E_ZKZBINFO_OPSDRAGELEVEL_5 = "OPSDRAGELEVEL_5";
		public const string E_ZKZBINFO_ISRETURNOPS_0 = "ISRETURNOPS_0";
		public const string E_ZKZBINFO_ISRETURNOPS_1 = "ISRETURNOPS_1";
		public const string E_ZKZBINFO_ISRETURNOPS_2 = "ISRETURNOPS_2";
		public const string E_ZKZBINFO_ISRETURNOPS_3 = "ISRETURNOPS_3";
		public const string E_ZKZBINFO_ISRETURNOPS_4 = "ISRETURNOPS_4";
		public const string E_ZKZBINFO_ISRETURNOPS_5 = "ISRETURNOPS_5";
		public const string E_ZKZBINFO_ISWSSQ_0 = "ISWSSQ_0";
		public const string E_ZKZBINFO_ISWSSQ_1 = "ISWSSQ_1";
		public const string E_ZKZBINFO_ISWSSQ_2 = "ISWSSQ_2";
		public const string E_ZKZBINFO_ISWSSQ_3 = "ISWSSQ_3";
		public const string E_ZKZBINFO_ISWSSQ_4 = "ISWSSQ_4";
		public const string E_ZKZBINFO_ISWSSQ_5 = "ISWSSQ_5";
		public const string E_ZKZBINFO_ISZQ_0 = "ISZQ_0";
		public const string E_ZKZBINFO_ISZQ_1 = "ISZQ_1";
		public const string E_ZKZBINFO_ISZQ_2 = "ISZQ_2";
		public const string E_ZKZBINFO_ISZQ_3 = "ISZQ_3";
		public const string E_ZKZBINFO_ISZQ_4 = "ISZQ_4";
		public const string E_ZKZBINFO_ISZQ_5 = "ISZQ_5";
		public const string E_ZKZBINFO_ISYWYL_0 = "ISYWYL_0";
		public const string E_ZKZBINFO_ISYWYL_1 = "ISYWYL_1";
		public const string E_ZKZBINFO_ISYWYL_2 = "ISYWYL_2";
		public const string E_ZKZBINFO_ISYWYL_3 = "ISYWYL_3";
		public const string E_ZKZBINFO_ISYWYL_4 = "ISYWYL_4";
		public const string E_ZKZBINFO_ISYWYL_5 = "ISYWYL_5";
		public const string E_ZKZBINFO_ISUSEKJYW_0 = "ISUSEKJYW_0";
		public const string E_ZKZBINFO_ISUSEKJYW_1 = "ISUSEKJYW_1";
		public const string E_ZKZBINFO_ISUSEKJYW_2 = "ISUSEKJYW_2";
		public const string E_ZKZBINFO_ISUSEKJYW_3 = "ISUSEKJYW_3";
		public const string E_ZKZBINFO_ISUSEKJYW_4 = "ISUSEKJYW_4";
		public const string E_ZKZBINFO_ISUSEKJYW_5 = "ISUSEKJYW_5";
		/// <summary>
		/// KJYWUSEDAYS_n holds day counts as text, like SPACEDAYS, so summing or comparing them
		/// needs a numeric parse first; as text, "12" sorts before "9".
		/// </summary>
		public const string E_ZKZBINFO_KJYWUSEDAYS_0 = "KJYWUSEDAYS_0";
		public const string E_ZKZBINFO_KJYWUSEDAYS_1 = "KJYWUSEDAYS_1";
		public const string E_ZKZBINFO_KJYWUSEDAYS_2 = "KJYWUSEDAYS_2";
		public const string E_ZKZBINFO_KJYWUSEDAYS_3 = "KJYWUSEDAYS_3";
		public const string E_ZKZBINFO_KJYWUSEDAYS_4 = "KJYWUSEDAYS_4";
		public const string E_ZKZBINFO_KJYWUSEDAYS_5 = "KJYWUSEDAYS_5";
		public const string E_ZKZBINFO_ISSQGY_0 = "ISSQGY_0";
		public const string E_ZKZBINFO_ISSQGY_1 = "ISSQGY_1";
		public const string E_ZKZBINFO_ISSQGY_2 = "ISSQGY_2";
		public const string E_ZKZBINFO_ISSQGY_3 = "ISSQGY_3";
		public const string E_ZKZBINFO_ISSQGY_4 = "ISSQGY_4";
		public const string E_ZKZBINFO_ISSQGY_5 = "ISSQGY_5";

		/// <summary>
		/// Private, so it serves only deserialization of this exact type; it does not call
		/// BuildDataTables because the tables come from the serialized data.
		/// </summary>
		private EZkzbinfoData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		public EZkzbinfoData()
		{
			BuildDataTables();
		}
		
		private void BuildDataTables()
		{
			// Unlike the other DataSets here, this one keeps the table only in a local variable,
			// so after construction it is reached through Tables["E_ZKZBINFO"] or Tables[0], the
			// only table added.
			System.Data.DataTable table;
			table = new System.Data.DataTable("E_ZKZBINFO");
			// No PrimaryKey or unique constraint is set, so rows that repeat an INHOSID and
			// CURRENTINHOSMARK pair are accepted in memory.
			table.Columns.Add(E_ZKZBINFO_INHOSID, typeof(System.String));
			// CURRENTINHOSMARK is the only Int32 column; all 56 others are String.
			table.Columns.Add(E_ZKZBINFO_CURRENTINHOSMARK, typeof(System.Int32));
			// These seven columns are text, so no type check stops any string, an empty string or
			// DBNull from being stored.
			table.Columns.Add(E_ZKZBINFO_ISYYXQX, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYYQXYWCCSHSLS, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYNZCHDD, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_SSBDYSLBLZDQK, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_SHYZCD, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_SPACEDAYS, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_WEIGHTLEVEL, typeof(System.String));
			// Ordinals follow the Add order: the seven single columns take 2 to 8, and group k (0
			// for OPSDRAGELEVEL up to 7 for ISSQGY) starts at 9 + 6k, so ISZQ_0 is 27 and ISSQGY_5
			// is 56.
			table.Columns.Add(E_ZKZBINFO_OPSDRAGELEVEL_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_OPSDRAGELEVEL_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_OPSDRAGELEVEL_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_OPSDRAGELEVEL_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_OPSDRAGELEVEL_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_OPSDRAGELEVEL_5, typeof(System.String));
			// Each group's six columns are added together in suffix order, which keeps _0 to _5 at
			// consecutive ordinals.
			table.Columns.Add(E_ZKZBINFO_ISRETURNOPS_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISRETURNOPS_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISRETURNOPS_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISRETURNOPS_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISRETURNOPS_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISRETURNOPS_5, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISWSSQ_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISWSSQ_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISWSSQ_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISWSSQ_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISWSSQ_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISWSSQ_5, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISZQ_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISZQ_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISZQ_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISZQ_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISZQ_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISZQ_5, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYWYL_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYWYL_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYWYL_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYWYL_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYWYL_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISYWYL_5, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISUSEKJYW_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISUSEKJYW_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISUSEKJYW_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISUSEKJYW_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISUSEKJYW_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISUSEKJYW_5, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_KJYWUSEDAYS_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_KJYWUSEDAYS_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_KJYWUSEDAYS_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_KJYWUSEDAYS_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_KJYWUSEDAYS_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_KJYWUSEDAYS_5, typeof(System.String));
			// ISSQGY is the last group; a new group placed after it keeps every existing ordinal,
			// while one inserted earlier shifts all later ones by six.
			table.Columns.Add(E_ZKZBINFO_ISSQGY_0, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISSQGY_1, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISSQGY_2, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISSQGY_3, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISSQGY_4, typeof(System.String));
			table.Columns.Add(E_ZKZBINFO_ISSQGY_5, typeof(System.String));
			this.Tables.Add(table);
		}
	}
}
