/*
 * Defines a DataSet with one table, H_BESPEAK_RECORD. It has eleven typed columns and is keyed on
 * BESPEAKID alone. The parameterless constructor builds the schema through BuildDataTables.
 * Deserialization instead relies on the base DataSet constructor to restore the schema and data.
 */
#region
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
#endregion

namespace EntityData.His.Inpatient
{
    [Serializable, DesignerCategory("Code")]
    public class BespeakRecordData: DataSet
    {
        public const string H_BESPEAK_RECORD_BESPEAKID = "BESPEAKID";
        public const string H_BESPEAK_RECORD_DIAGNOSEID = "DIAGNOSEID";
        public const string H_BESPEAK_RECORD_BESPEAKMODEID = "BESPEAKMODEID";
        public const string H_BESPEAK_RECORD_BESPEAKOFFICEID = "BESPEAKOFFICEID";
        public const string H_BESPEAK_RECORD_BESPEAKDOCTORID = "BESPEAKDOCTORID";
        public const string H_BESPEAK_RECORD_BESPEAKDATE = "BESPEAKDATE";
        public const string H_BESPEAK_RECORD_LINKMAN = "LINKMAN";
        public const string H_BESPEAK_RECORD_LINKMODE = "LINKMODE";
        public const string H_BESPEAK_RECORD_OPERATEDATE = "OPERATEDATE";
        public const string H_BESPEAK_RECORD_OPERATORID = "OPERATORID";
        public const string H_BESPEAK_RECORD_BESPEAKSTATE = "BESPEAKSTATE";

        private  DataTable table;
        private  DataColumn col;
        private  ArrayList list;

        /// <summary>
        /// The body is empty on purpose for this path. If BuildDataTables ran here as well, a
        /// second table named H_BESPEAK_RECORD would be added next to the restored one, which
        /// throws a DuplicateNameException.
        /// </summary>
        private BespeakRecordData(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        public BespeakRecordData()
        {
            this.BuildDataTables();
        }
        private void  BuildDataTables()
        {
            table = new System.Data.DataTable("H_BESPEAK_RECORD");
            table.Columns.Add(H_BESPEAK_RECORD_BESPEAKID,typeof(System.String));
            table.Columns.Add(H_BESPEAK_RECORD_DIAGNOSEID,typeof(System.String));
            table.Columns.Add(H_BESPEAK_RECORD_BESPEAKMODEID,typeof(System.String));
            table.Columns.Add(H_BESPEAK_RECORD_BESPEAKOFFICEID,typeof(System.String));
            table.Columns.Add(H_BESPEAK_RECORD_BESPEAKDOCTORID,typeof(System.String));
            // BESPEAKDATE and OPERATEDATE only accept DateTime values or DBNull. Strings must be
            // parsed before they are assigned.
            table.Columns.Add(H_BESPEAK_RECORD_BESPEAKDATE,typeof(System.DateTime));
            table.Columns.Add(H_BESPEAK_RECORD_LINKMAN,typeof(System.String));
            table.Columns.Add(H_BESPEAK_RECORD_LINKMODE,typeof(System.String));
            table.Columns.Add(H_BESPEAK_RECORD_OPERATEDATE,typeof(System.DateTime));
            table.Columns.Add(H_BESPEAK_RECORD_OPERATORID,typeof(System.String));
            // BESPEAKSTATE is Decimal, so row[...] returns a boxed decimal. Unbox it as decimal
            // before converting it to another numeric type.
            table.Columns.Add(H_BESPEAK_RECORD_BESPEAKSTATE,typeof(System.Decimal));
            list = new System.Collections.ArrayList();
            col = table.Columns[H_BESPEAK_RECORD_BESPEAKID];
            list.Add(col);
            // With BESPEAKID as the only key, Rows.Find takes a single value. A duplicate or null
            // BESPEAKID throws when the row is added.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);
        }

    }
}
