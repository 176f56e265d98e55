/*
 * Builds a DataSet holding one E_CONSULTATION table whose primary key uses all four of its
 * non-CASEID columns. The parameterless constructor creates the schema; deserialization restores
 * it from the stream.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Summary description for ConsultationData.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class ConsultationData : System.Data.DataSet 
	{
		#region Constructors
        public const string E_CONSULTATION_CASEID = "CASEID";
        public const string E_CONSULTATION_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string E_CONSULTATION_DOCTORID = "DOCTORID";
        public const string E_CONSULTATION_INHOSID = "INHOSID";
        public const string E_CONSULTATION_PADRECORDNO = "PADRECORDNO";

        DataTable  table = null; 
        DataColumn col = null; 

        System.Collections.ArrayList  list;


        private ConsultationData(SerializationInfo info, StreamingContext context) : base(info, context)
        { 

        }
        
        public ConsultationData()
        {
            BuildDataTables();
        }

        private void BuildDataTables() {
            table = new DataTable("E_CONSULTATION");
            table.Columns.Add(E_CONSULTATION_CASEID, typeof(string));
            // CURRENTINHOSMARK is an int column and, like the others, becomes part of the key
            // below.
            table.Columns.Add(E_CONSULTATION_CURRENTINHOSMARK, typeof(int));
            table.Columns.Add(E_CONSULTATION_DOCTORID, typeof(string));
            table.Columns.Add(E_CONSULTATION_INHOSID, typeof(string));
            table.Columns.Add(E_CONSULTATION_PADRECORDNO, typeof(string));
        
            list = new System.Collections.ArrayList();
            col = table.Columns[E_CONSULTATION_PADRECORDNO];
            list.Add(col);
            col = table.Columns[E_CONSULTATION_INHOSID];
            list.Add(col);
            col = table.Columns[E_CONSULTATION_CURRENTINHOSMARK];
            list.Add(col);
            col = table.Columns[E_CONSULTATION_DOCTORID];
            list.Add(col);
            // The key order is PADRECORDNO, INHOSID, CURRENTINHOSMARK, DOCTORID, which differs
            // from the column order, so Rows.Find needs its values in this key order. Two rows
            // clash only when all four values match, and none of the four may be null. CASEID is
            // left out of the key and may repeat freely.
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
