/*
 * Builds a DataSet holding one table named T_CHARGEATTITEM, keyed by the integer column ID. The
 * parameterless constructor creates the six columns and the key before adding the table to the
 * DataSet.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Summary description for ChargeatItemData.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class ChargeatItemData : System.Data.DataSet 
	{
		#region Constructors
        /// <summary>
        /// The constants' values are the stored column names; the prefix and the table name use
        /// CHARGEATTITEM even though the class is named ChargeatItemData.
        /// </summary>
        public const string T_CHARGEATTITEM_ID = "ID";
        public const string T_CHARGEATTITEM_ITEMID = "ITEMID";
        public const string T_CHARGEATTITEM_LEECHDOMNO = "LEECHDOMNO";
        public const string T_CHARGEATTITEM_AMOUNT = "AMOUNT";
        public const string T_CHARGEATTITEM_ITEMNAME = "ITEMNAME";
        public const string T_CHARGEATTITEM_LEECHDOMNAME = "LEECHDOMNAME";

        DataTable  table = null; 
        DataColumn col = null; 

        System.Collections.ArrayList  list;


        private ChargeatItemData(SerializationInfo info, StreamingContext context) : base(info, context)
        { 

        }
        
        public ChargeatItemData()
        {
            BuildDataTables();
        }

        private void BuildDataTables() {
            table = new DataTable("T_CHARGEATTITEM");
            // ID is Int32, so Rows.Find should be given an int, for example Rows.Find(5). A string
            // such as "5" is converted to the column type for the lookup.
            table.Columns.Add(T_CHARGEATTITEM_ID, typeof(Int32));
            table.Columns.Add(T_CHARGEATTITEM_ITEMID, typeof(string));
            table.Columns.Add(T_CHARGEATTITEM_LEECHDOMNO, typeof(string));
            table.Columns.Add(T_CHARGEATTITEM_AMOUNT, typeof(decimal));
            table.Columns.Add(T_CHARGEATTITEM_ITEMNAME, typeof(string));
            table.Columns.Add(T_CHARGEATTITEM_LEECHDOMNAME, typeof(string));
        
            list = new System.Collections.ArrayList();
            col = table.Columns[T_CHARGEATTITEM_ID];
            list.Add(col);
            // The key makes ID unique and non-null, so a second row with ID 5 throws a
            // ConstraintException.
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
