/*
 * Builds a DataSet holding one S_CHARGE_KIND table, keyed by CHARGEKINDID. The parameterless
 * constructor adds all ten columns and the key before the table joins the DataSet. Deserialization
 * restores the schema from the stream instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Summary description for ChargeKindData.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class ChargeKindData : System.Data.DataSet 
	{
		#region Constructors
        /// <summary>
        /// Column names used both to build the table and to index its rows; each constant's value
        /// is the exact name stored.
        /// </summary>
        public const string S_CHARGE_KIND_CHARGEKINDID = "CHARGEKINDID";
        public const string S_CHARGE_KIND_CODENO = "CODENO";
        public const string S_CHARGE_KIND_SPELLNO = "SPELLNO";
        public const string S_CHARGE_KIND_CUSTOMNO = "CUSTOMNO";
        public const string S_CHARGE_KIND_STROKENO = "STROKENO";
        public const string S_CHARGE_KIND_CHARGEKIND = "CHARGEKIND";
        public const string S_CHARGE_KIND_USECONFINE = "USECONFINE";
        public const string S_CHARGE_KIND_ALLOWARREARAGE = "ALLOWARREARAGE";
        public const string S_CHARGE_KIND_ISNOTMEDINSURANCE = "ISNOTMEDINSURANCE";
        public const string S_CHARGE_KIND_MEDICAREINTERFACENAME = "MEDICAREINTERFACENAME";

        DataTable  table = null; 
        DataColumn col = null; 

        System.Collections.ArrayList  list;


        /// <summary>
        /// Deserialization constructor. The base class restores the table and its key from info,
        /// and BuildDataTables does not run.
        /// </summary>
        private ChargeKindData(SerializationInfo info, StreamingContext context) : base(info, context)
        { 

        }
        
        public ChargeKindData()
        {
            BuildDataTables();
        }

        private void BuildDataTables() {
            table = new DataTable("S_CHARGE_KIND");
            table.Columns.Add(S_CHARGE_KIND_CHARGEKINDID, typeof(string));
            table.Columns.Add(S_CHARGE_KIND_CODENO, typeof(string));
            table.Columns.Add(S_CHARGE_KIND_SPELLNO, typeof(string));
            table.Columns.Add(S_CHARGE_KIND_CUSTOMNO, typeof(string));
            table.Columns.Add(S_CHARGE_KIND_STROKENO, typeof(string));
            table.Columns.Add(S_CHARGE_KIND_CHARGEKIND, typeof(string));
            table.Columns.Add(S_CHARGE_KIND_USECONFINE, typeof(string));
            // ALLOWARREARAGE is the only numeric column here; it is decimal, while every other
            // column is a string.
            table.Columns.Add(S_CHARGE_KIND_ALLOWARREARAGE, typeof(decimal));
            table.Columns.Add(S_CHARGE_KIND_ISNOTMEDINSURANCE, typeof(string));
            table.Columns.Add(S_CHARGE_KIND_MEDICAREINTERFACENAME, typeof(string));
        
            list = new System.Collections.ArrayList();
            col = table.Columns[S_CHARGE_KIND_CHARGEKINDID];
            list.Add(col);
            // A single-column key means each CHARGEKINDID appears at most once and can never be
            // null. Rows.Find(id) returns the matching row or null, and adding a duplicate id
            // throws a ConstraintException.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            Tables.Add(table);
        }
		#endregion

		#region Properties

		#endregion

		#region Fields
	
		#endregion

	}
}
