/*
 * Defines a DataSet with one wide table, H_INHOS_RECORD. The table holds 62 typed columns, and the
 * key is INHOSID plus CURRENTINHOSMARK. Besides H_INHOS_RECORD fields it carries the
 * T_PATIENT_INFO columns PATIENTNAME, SEX and BIRTHDAY, and an OFFICEID column, so a single row
 * can hold a record together with those extra values. The parameterless constructor calls
 * BuildDataTables to build the schema. Deserialization leaves that work to the base DataSet
 * constructor.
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
    /// <summary>
    /// DesignerCategory("Code") makes the designer open the class as code, not as a component
    /// surface. Serializable, together with the private constructor, lets the set be
    /// binary-serialized.
    /// </summary>
    [Serializable, DesignerCategory("Code")]
    public class InHosRecordData: DataSet
    {
        public const string H_INHOS_RECORD_INHOSID = "INHOSID";
        public const string H_INHOS_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string H_INHOS_RECORD_DIAGNOSEID = "DIAGNOSEID";
        public const string H_INHOS_RECORD_CASEID = "CASEID";
        public const string H_INHOS_RECORD_FEETYPEID = "FEETYPEID";
        public const string H_INHOS_RECORD_SICKTYPEID = "SICKTYPEID";
        public const string H_INHOS_RECORD_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";
        public const string H_INHOS_RECORD_LINKMAN = "LINKMAN";
        public const string H_INHOS_RECORD_RELATION = "RELATION";
        public const string H_INHOS_RECORD_INHOSOFFICEID = "INHOSOFFICEID";
        public const string H_INHOS_RECORD_INHOSOFFICE = "INHOSOFFICE";
        public const string H_INHOS_RECORD_ADDRESS = "ADDRESS";
        public const string H_INHOS_RECORD_ENTERHOSDATE = "ENTERHOSDATE";
        public const string H_INHOS_RECORD_LINKMODE = "LINKMODE";
        public const string H_INHOS_RECORD_ENTERMODE = "ENTERMODE";
        public const string H_INHOS_RECORD_ENTERHOSDIAGNOSEID = "ENTERHOSDIAGNOSEID";
        public const string H_INHOS_RECORD_ENTEROFFICEDATE = "ENTEROFFICEDATE";
        public const string H_INHOS_RECORD_OFFICEBEDID = "OFFICEBEDID";
        public const string H_INHOS_RECORD_BEDDATE = "BEDDATE";
        public const string H_INHOS_RECORD_ADVANCEMONEY = "ADVANCEMONEY";
        public const string H_INHOS_RECORD_TOTALCONSUMEMONEY = "TOTALCONSUMEMONEY";
        public const string H_INHOS_RECORD_INHOSTRACK = "INHOSTRACK";
        public const string H_INHOS_RECORD_BALANCEMONEY = "BALANCEMONEY";
        public const string H_INHOS_RECORD_CLINICDOCTORID = "CLINICDOCTORID";
        public const string H_INHOS_RECORD_INTRODUCER = "INTRODUCER";
        public const string H_INHOS_RECORD_CAUTIONERID = "CAUTIONERID";
        public const string H_INHOS_RECORD_INHOSPURPOSEID = "INHOSPURPOSEID";
        public const string H_INHOS_RECORD_INHOSTIMES = "INHOSTIMES";
        public const string H_INHOS_RECORD_INHOSSTATE = "INHOSSTATE";
        public const string H_INHOS_RECORD_MOTHERID = "MOTHERID";
        public const string H_INHOS_RECORD_OPERATORID = "OPERATORID";
        public const string H_INHOS_RECORD_BESPEAKID = "BESPEAKID";
        public const string H_INHOS_RECORD_AGE = "AGE";
        public const string H_INHOS_RECORD_AGEUNIT = "AGEUNIT";
        public const string H_INHOS_RECORD_TRANSACTDATE = "TRANSACTDATE";
        public const string H_INHOS_RECORD_MARK = "MARK";
        public const string H_INHOS_RECORD_CHARGEDOCTORID = "CHARGEDOCTORID";
        public const string H_INHOS_RECORD_CHARGEDOCTOR = "CHARGEDOCTOR";
        public const string H_INHOS_RECORD_RELATIONTELEPHONE = "RELATIONTELEPHONE";
        public const string H_INHOS_RECORD_RELATIONPOSTCODE = "RELATIONPOSTCODE";
        public const string H_INHOS_RECORD_PAYMODEID = "PAYMODEID";
        public const string H_INHOS_RECORD_ALLOWARREARAGEMONEY = "ALLOWARREARAGEMONEY";
        /// <summary>
        /// These T_PATIENT_INFO constants name columns that this same table holds, next to the
        /// H_INHOS_RECORD ones.
        /// </summary>
        public const string T_PATIENT_INFO_PATIENTNAME = "PATIENTNAME";
        public const string T_PATIENT_INFO_SEX = "SEX";
        /// <summary>
        /// T_PATIENT_INFO_AGE and H_INHOS_RECORD_AGE are both "AGE". Either constant reaches the
        /// one AGE column, and the table never gets a second column by that name.
        /// </summary>
        public const string T_PATIENT_INFO_AGE = "AGE";
        public const string T_PATIENT_INFO_BIRTHDAY = "BIRTHDAY";
        public const string H_INHOS_RECORD_CHARGEFEE = "CHARGEFEE";
        public const string H_INHOS_RECORD_CHEQUEFEE = "CHEQUEFEE";
        public const string H_INHOS_RECORD_LIMITFUND = "LIMITFUND";
        public const string H_INHOS_RECORD_FEETYPE = "FEETYPE";
        public const string H_INHOS_RECORD_CAUTIONER = "CAUTIONER";
        public const string H_INHOS_RECORD_CLINICDOCTOR = "CLINICDOCTOR";
        public const string H_INHOS_RECORD_ENTERHOSDIAGNOSE = "ENTERHOSDIAGNOSE";
        public const string H_INHOS_RECORD_ENTERHOSOFFICE = "ENTERHOSOFFICE";
        public const string H_INHOS_RECORD_PAYMODE = "PAYMODE";
        public const string H_INHOS_RECORD_ISNOTMEDINSURANCE = "ISNOTMEDINSURANCE";
        public const string H_INHOS_RECORD_TENDLEVEL = "TENDLEVEL";
        public const string H_INHOS_RECORD_MEDREGISTERID = "MEDREGISTERID";
        public const string H_INHOS_RECORD_SUPDOCTORID = "SUPDOCTORID";
        public const string H_INHOS_RECORD_DIRECTORDOCTORID = "DIRECTORDOCTORID";
        public const string H_INHOS_RECORD_DUTYNURSEID = "DUTYNURSEID";
        public const string H_INHOS_RECORD_STATUS = "STATUS";

        /// <summary>
        /// These fields are working variables for BuildDataTables only. After deserialization they
        /// stay null, so other code must go through Tables and not through them.
        /// </summary>
        private  DataTable table;
        private  DataColumn col;
        private  ArrayList list;

        /// <summary>
        /// The base constructor restores the table and its rows from the serialized data. Calling
        /// BuildDataTables here would add a duplicate H_INHOS_RECORD table.
        /// </summary>
        private InHosRecordData(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        public InHosRecordData()
        {
            this.BuildDataTables();
        }
        /// <summary>
        /// Adds every column before the key is set, because the key lookups further down find
        /// columns by name. The finished table is added to Tables last.
        /// </summary>
        private void  BuildDataTables()
        {
            // Callers reach the table as Tables["H_INHOS_RECORD"] or as Tables[0], since it is the
            // only table.
            table = new System.Data.DataTable("H_INHOS_RECORD");
            table.Columns.Add(H_INHOS_RECORD_INHOSID,typeof(System.String));
            // CURRENTINHOSMARK is Decimal in this table, so row[...] returns a boxed decimal.
            // Casting that value straight to int throws an InvalidCastException.
            table.Columns.Add(H_INHOS_RECORD_CURRENTINHOSMARK,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_DIAGNOSEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_CASEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_FEETYPEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_SICKTYPEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ENTERHOSOFFICEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_LINKMAN,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_RELATION,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_INHOSOFFICEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_INHOSOFFICE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ADDRESS,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ENTERHOSDATE,typeof(System.DateTime));
            table.Columns.Add(H_INHOS_RECORD_LINKMODE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ENTERMODE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ENTERHOSDIAGNOSEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ENTEROFFICEDATE,typeof(System.DateTime));
            table.Columns.Add(H_INHOS_RECORD_OFFICEBEDID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_BEDDATE,typeof(System.DateTime));
            table.Columns.Add(H_INHOS_RECORD_ADVANCEMONEY,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_TOTALCONSUMEMONEY,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_INHOSTRACK,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_BALANCEMONEY,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_CLINICDOCTORID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_INTRODUCER,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_CAUTIONERID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_INHOSPURPOSEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_INHOSTIMES,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_INHOSSTATE,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_MOTHERID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_OPERATORID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_BESPEAKID,typeof(System.String));
            // The column is added with the literal "AGE", which matches both AGE constants. Adding
            // either constant as a second column would throw a DuplicateNameException.
            table.Columns.Add("AGE",typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_AGEUNIT,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_TRANSACTDATE,typeof(System.DateTime));
            table.Columns.Add(H_INHOS_RECORD_MARK,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_CHARGEDOCTORID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_CHARGEDOCTOR,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_RELATIONTELEPHONE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_RELATIONPOSTCODE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_PAYMODEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ALLOWARREARAGEMONEY,typeof(System.Decimal));
            table.Columns.Add(T_PATIENT_INFO_PATIENTNAME,typeof(System.String));
            table.Columns.Add(T_PATIENT_INFO_SEX,typeof(System.String));
            // OFFICEID has no constant, so code that reads or writes it has to use the literal
            // name.
            table.Columns.Add("OFFICEID",typeof(System.String));
            table.Columns.Add(T_PATIENT_INFO_BIRTHDAY,typeof(System.DateTime));
            table.Columns.Add(H_INHOS_RECORD_CHARGEFEE,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_CHEQUEFEE,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_LIMITFUND,typeof(System.Decimal));
            table.Columns.Add(H_INHOS_RECORD_FEETYPE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_CAUTIONER,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_CLINICDOCTOR,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ENTERHOSDIAGNOSE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ENTERHOSOFFICE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_PAYMODE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_ISNOTMEDINSURANCE,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_TENDLEVEL,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_MEDREGISTERID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_SUPDOCTORID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_DIRECTORDOCTORID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_DUTYNURSEID,typeof(System.String));
            table.Columns.Add(H_INHOS_RECORD_STATUS,typeof(System.String));
            // The key is INHOSID followed by CURRENTINHOSMARK. Rows.Find expects the values in
            // that order, for example Find(new object[] { inhosId, 1m }), where the decimal
            // matches the column type.
            list = new System.Collections.ArrayList();
            col = table.Columns[H_INHOS_RECORD_INHOSID];
            list.Add(col);
            col = table.Columns[H_INHOS_RECORD_CURRENTINHOSMARK];
            list.Add(col);
            // The key marks both columns as non-null and as unique in pairs. A row with the same
            // INHOSID but a different CURRENTINHOSMARK is accepted, while an exact repeat of both
            // values throws a ConstraintException.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);

        }

    }
}
