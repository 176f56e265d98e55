/*
 * Defines a DataSet that holds one hand-built table, CLINICPHYSICIANRECIPE, so callers can fill
 * and read recipe rows without a designer-generated schema. Each column name is a public string
 * constant, and rows should be indexed through these constants; the table name and the PACK column
 * are plain literals. The parameterless constructor runs BuildDataTables, which creates the table,
 * adds every column with its CLR type in a fixed order, and only then attaches the table to
 * Tables. A new instance therefore starts with exactly one empty table. An instance restored
 * through serialization takes its tables from the serialized data instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.ClinicDoctor
{
	/// <summary>
	/// Summary description for CLINICPHYSICIANRECIPEData.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class ClinicPhysicianRecipeData : System.Data.DataSet 
	{
		#region Constructors
        /// <summary>
        /// These are the column names stored in the table. The value of each constant, not its
        /// identifier, is what the DataTable uses, so row[CLINICPHYSICIANRECIPE_NAME] reads the
        /// NAME column. Declaring a constant does not add a column; BuildDataTables alone decides
        /// which columns exist and in what order.
        /// </summary>
        public const string CLINICPHYSICIANRECIPE_CLINICRECIPEID = "CLINICRECIPEID";
        public const string CLINICPHYSICIANRECIPE_RECIPELISTNUM = "RECIPELISTNUM";
        public const string CLINICPHYSICIANRECIPE_DIAGNOSEID = "DIAGNOSEID";
        public const string CLINICPHYSICIANRECIPE_NAME = "NAME";
        public const string CLINICPHYSICIANRECIPE_RECIPECONTENT = "RECIPECONTENT";
        public const string CLINICPHYSICIANRECIPE_SPECS = "SPECS";
        public const string CLINICPHYSICIANRECIPE_UNIT = "UNIT";
        public const string CLINICPHYSICIANRECIPE_CARDID = "CARDID";
        public const string CLINICPHYSICIANRECIPE_USAGEID = "USAGEID";
        public const string CLINICPHYSICIANRECIPE_REGISTEROFFICEID = "REGISTEROFFICEID";
        public const string CLINICPHYSICIANRECIPE_DOSE = "DOSE";
        public const string CLINICPHYSICIANRECIPE_REGISTERID = "REGISTERID";
        public const string CLINICPHYSICIANRECIPE_DOSEUNIT = "DOSEUNIT";
        public const string CLINICPHYSICIANRECIPE_DOSECOUNT = "DOSECOUNT";
        public const string CLINICPHYSICIANRECIPE_AMOUNT = "AMOUNT";
        public const string CLINICPHYSICIANRECIPE_UNITPRICE = "UNITPRICE";
        public const string CLINICPHYSICIANRECIPE_TOTALMONEY = "TOTALMONEY";
        public const string CLINICPHYSICIANRECIPE_EXECOFFICEID = "EXECOFFICEID";
        public const string CLINICPHYSICIANRECIPE_EXECOFFICE = "EXECOFFICE";
        public const string CLINICPHYSICIANRECIPE_DOCTORID = "DOCTORID";
        public const string CLINICPHYSICIANRECIPE_OPERATETIME = "OPERATETIME";
        public const string CLINICPHYSICIANRECIPE_OPERATORID = "OPERATORID";
        public const string CLINICPHYSICIANRECIPE_RECIPESTATE = "RECIPESTATE";
        public const string CLINICPHYSICIANRECIPE_RECIPETYPE = "RECIPETYPE";
        public const string CLINICPHYSICIANRECIPE_TOTALAMOUNT = "TOTALAMOUNT";
        public const string CLINICPHYSICIANRECIPE_MEDUSAGE = "MEDUSAGE";
        public const string CLINICPHYSICIANRECIPE_TOHAVEMEDICINEFREQUENCY = "TOHAVEMEDICINEFREQUENCY";
        public const string CLINICPHYSICIANRECIPE_COMPAGESID = "COMPAGESID";
        public const string CLINICPHYSICIANRECIPE_COMPAGESMARKER = "COMPAGESMARKER";
        public const string CLINICPHYSICIANRECIPE_REQUISITIONSTATE = "REQUISITIONSTATE";
        public const string CLINICPHYSICIANRECIPE_WARN = "WARN";
        public const string CLINICPHYSICIANRECIPE_CURRENCYNAME = "CURRENCYNAME";
        public const string CLINICPHYSICIANRECIPE_REMARK = "REMARK";
        public const string CLINICPHYSICIANRECIPE_USEDAYS = "USEDAYS";
        public const string CLINICPHYSICIANRECIPE_TIMES = "TIMES";
        public const string CLINICPHYSICIANRECIPE_SPEC = "SPEC";
        public const string CLINICPHYSICIANRECIPE_CHANGERATIO = "CHANGERATIO";
        public const string CLINICPHYSICIANRECIPE_UNITOLD = "UNITOLD";
        public const string CLINICPHYSICIANRECIPE_POSITION = "POSITION";
        public const string CLINICPHYSICIANRECIPE_ADVICE = "ADVICE";
        public const string CLINICPHYSICIANRECIPE_COORDINATORID = "COORDINATORID";
        public const string CLINICPHYSICIANRECIPE_OFFICEADDRESS = "OFFICEADDRESS";
        public const string CLINICPHYSICIANRECIPE_HUNITPRICE = "HUNITPRICE";
        public const string CLINICPHYSICIANRECIPE_HAMOUNT = "HAMOUNT";
        public const string CLINICPHYSICIANRECIPE_TOXICITY = "TOXICITY";
        public const string CLINICPHYSICIANRECIPE_EXEDOCTORID = "EXEDOCTORID";
        public const string CLINICPHYSICIANRECIPE_EXEOPERATETIME = "EXEOPERATETIME";
        public const string CLINICPHYSICIANRECIPE_APPLYDOCNO = "APPLYDOCNO";
        public const string CLINICPHYSICIANRECIPE_GROUPNUM = "GROUPNUM";
        public const string CLINICPHYSICIANRECIPE_GROUPNUMCHECK = "GROUPNUMCHECK";
        public const string CLINICPHYSICIANRECIPE_ISSPLIT = "ISSPLIT";
        public const string CLINICPHYSICIANRECIPE_DOSAGETYPE = "DOSAGETYPE";
        public const string CLINICPHYSICIANRECIPE_LEECHDOMCLASS = "LEECHDOMCLASS";
        public const string CLINICPHYSICIANRECIPE_USETYPE = "USETYPE";
        public const string CLINICPHYSICIANRECIPE_ANTIBACTERIALLEVEL = "ANTIBACTERIALLEVEL";
        
        /// <summary>
        /// After BuildDataTables runs, this refers to the same DataTable object that sits in
        /// Tables, so a change made through either reference affects the one table.
        /// </summary>
        DataTable  table = null; 
        /// <summary>
        /// Scratch reference used while looking up columns by name; it keeps only the last column
        /// fetched.
        /// </summary>
        DataColumn col = null; 

        System.Collections.ArrayList  list;


        /// <summary>
        /// Deserialization constructor, called by the serialization machinery rather than by
        /// callers. DataSet's own constructor restores the tables and rows from info, so
        /// BuildDataTables is not called here, and the table, col and list fields stay null on such
        /// an instance.
        /// </summary>
        private ClinicPhysicianRecipeData(SerializationInfo info, StreamingContext context) : base(info, context)
        { 

        }
        
        /// <summary>
        /// Building the schema here means any instance created with new already holds the table and
        /// can take rows at once, for example through Tables[0].NewRow().
        /// </summary>
        public ClinicPhysicianRecipeData()
        {
            BuildDataTables();
        }

        /// <summary>
        /// Columns end up in the order of the Add calls, and positional access such as Columns[i]
        /// or ItemArray depends on that order: Columns[0] is CLINICRECIPEID and Columns[1] is
        /// RECIPELISTNUM. Running this method twice on one instance would fail, because Tables.Add
        /// rejects a second table with the same name.
        /// </summary>
        private void BuildDataTables() {
            table = new DataTable("CLINICPHYSICIANRECIPE");
            table.Columns.Add(CLINICPHYSICIANRECIPE_CLINICRECIPEID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_RECIPELISTNUM, typeof(Int32));
            table.Columns.Add(CLINICPHYSICIANRECIPE_DIAGNOSEID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_NAME, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_RECIPECONTENT, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_SPECS, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_UNIT, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_CARDID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_USAGEID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_REGISTEROFFICEID, typeof(string));
            // Doses, quantities and money use decimal, so a value such as 0.1 is stored exactly.
            // Setting a field to a value that cannot convert to decimal throws when the assignment
            // happens.
            table.Columns.Add(CLINICPHYSICIANRECIPE_DOSE, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_REGISTERID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_DOSEUNIT, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_DOSECOUNT, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_AMOUNT, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_UNITPRICE, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_TOTALMONEY, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_EXECOFFICEID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_EXECOFFICE, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_DOCTORID, typeof(string));
            // An OPERATETIME field that was never set reads back as DBNull.Value, not
            // DateTime.MinValue, so check IsNull before casting to DateTime.
            table.Columns.Add(CLINICPHYSICIANRECIPE_OPERATETIME, typeof(DateTime));
            table.Columns.Add(CLINICPHYSICIANRECIPE_OPERATORID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_RECIPESTATE, typeof(Int32));
            table.Columns.Add(CLINICPHYSICIANRECIPE_RECIPETYPE, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_TOTALAMOUNT, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_MEDUSAGE, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_TOHAVEMEDICINEFREQUENCY, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_COMPAGESID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_COMPAGESMARKER, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_REQUISITIONSTATE, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_WARN, typeof(Int32));
            table.Columns.Add(CLINICPHYSICIANRECIPE_CURRENCYNAME, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_REMARK, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_USEDAYS, typeof(Int32));
            table.Columns.Add(CLINICPHYSICIANRECIPE_TIMES, typeof(Int32));           

            // From here the Add order no longer matches the order of the constants. SPEC comes
            // straight after TIMES, and UNITOLD, declared between CHANGERATIO and POSITION, is
            // added later, after PACK.
            table.Columns.Add(CLINICPHYSICIANRECIPE_SPEC, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_CHANGERATIO, typeof(Int32));
            table.Columns.Add(CLINICPHYSICIANRECIPE_POSITION, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_ADVICE, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_COORDINATORID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_OFFICEADDRESS, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_HUNITPRICE, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_HAMOUNT, typeof(decimal));
            table.Columns.Add(CLINICPHYSICIANRECIPE_TOXICITY, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_EXEDOCTORID, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_EXEOPERATETIME, typeof(DateTime));
            table.Columns.Add(CLINICPHYSICIANRECIPE_APPLYDOCNO, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_GROUPNUM, typeof(Int32));
            // GROUPNUMCHECK is the only column here with a default. A row made by NewRow starts
            // with false instead of DBNull, so a direct cast to bool works without a null check.
            table.Columns.Add(CLINICPHYSICIANRECIPE_GROUPNUMCHECK, typeof(bool)).DefaultValue = false;
            table.Columns.Add(CLINICPHYSICIANRECIPE_ISSPLIT, typeof(Int32));
            table.Columns.Add(CLINICPHYSICIANRECIPE_DOSAGETYPE, typeof(string));
            // PACK has no matching constant, so any code that reads or writes it must use the
            // literal name "PACK".
            table.Columns.Add("PACK", typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_UNITOLD, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_LEECHDOMCLASS, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_USETYPE, typeof(string));
            table.Columns.Add(CLINICPHYSICIANRECIPE_ANTIBACTERIALLEVEL, typeof(string));
            list = new System.Collections.ArrayList();
            col = table.Columns[CLINICPHYSICIANRECIPE_CLINICRECIPEID];
            list.Add(col);
            col = table.Columns[CLINICPHYSICIANRECIPE_RECIPELISTNUM];
            list.Add(col);

            // The table is added to the DataSet only after all its columns exist, so anything that
            // inspects Tables sees the complete schema.
            Tables.Add(table);
        }
		#endregion

		#region Properties

		#endregion

		#region Fields
	
		#endregion

	}
}
