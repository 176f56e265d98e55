/*
 * Builds a DataSet holding one C_AUTOMEDORD_NEW table. The table has ten columns and a
 * three-column primary key made of EXECOFFICE, USAGEID and ITEMNO. The parameterless constructor
 * creates the schema; a deserialized instance takes it from the serialized data.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary> 
	/// Summary description for AutoMedOrdNewData.
	/// </summary> 
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class AutoMedOrdNewData : System.Data.DataSet 
	{
		#region Constructors
        public const string C_AUTOMEDORD_NEW_EXECOFFICE = "EXECOFFICE";
        public const string C_AUTOMEDORD_NEW_USAGEID = "USAGEID";
        /// <summary>
        /// The constant's name ends in USAGE, but the column it names is MEDUSAGE. A lookup by
        /// string must use "MEDUSAGE" or this constant.
        /// </summary>
        public const string C_AUTOMEDORD_NEW_USAGE = "MEDUSAGE";
        public const string C_AUTOMEDORD_NEW_ITEMNO = "ITEMNO";
        public const string C_AUTOMEDORD_NEW_MEDORDTYPE = "MEDORDTYPE";
        public const string C_AUTOMEDORD_NEW_MEDORD = "MEDORD";
        public const string C_AUTOMEDORD_NEW_UNIT = "UNIT";
        public const string C_AUTOMEDORD_NEW_AMOUNT = "AMOUNT";
        public const string C_AUTOMEDORD_NEW_OPERATORID = "OPERATORID";
        public const string C_AUTOMEDORD_NEW_ISEXEOFFICE = "ISEXEOFFICE";

        DataTable  table = null; 
        DataColumn col = null; 

        System.Collections.ArrayList  list;


        private AutoMedOrdNewData(SerializationInfo info, StreamingContext context) : base(info, context)
        { 

        }
        
        public AutoMedOrdNewData()
        {
            BuildDataTables();
        }

        private void BuildDataTables() {
            table = new DataTable("C_AUTOMEDORD_NEW");
            table.Columns.Add(C_AUTOMEDORD_NEW_EXECOFFICE, typeof(string));
            table.Columns.Add(C_AUTOMEDORD_NEW_USAGEID, typeof(string));
            table.Columns.Add(C_AUTOMEDORD_NEW_USAGE, typeof(string));
            table.Columns.Add(C_AUTOMEDORD_NEW_ITEMNO, typeof(string));
            table.Columns.Add(C_AUTOMEDORD_NEW_MEDORDTYPE, typeof(string));
            table.Columns.Add(C_AUTOMEDORD_NEW_MEDORD, typeof(string));
            table.Columns.Add(C_AUTOMEDORD_NEW_UNIT, typeof(string));
            // AMOUNT and ISEXEOFFICE are Int32 columns, so they hold whole numbers only.
            table.Columns.Add(C_AUTOMEDORD_NEW_AMOUNT, typeof(Int32));
            table.Columns.Add(C_AUTOMEDORD_NEW_OPERATORID, typeof(string));
            table.Columns.Add(C_AUTOMEDORD_NEW_ISEXEOFFICE, typeof(Int32));
        
            list = new System.Collections.ArrayList();
            col = table.Columns[C_AUTOMEDORD_NEW_EXECOFFICE];
            list.Add(col);
            col = table.Columns[C_AUTOMEDORD_NEW_USAGEID];
            list.Add(col);
            col = table.Columns[C_AUTOMEDORD_NEW_ITEMNO];
            list.Add(col);
            // The key is composite and ordered. Rows ("A","U1","1") and ("A","U1","2") can
            // coexist, but a second ("A","U1","1") is rejected with a ConstraintException, and
            // none of the three columns may be null. Rows.Find takes an object[] in the same
            // order: EXECOFFICE, then USAGEID, then ITEMNO.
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
