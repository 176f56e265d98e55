#pragma warning disable 1591

namespace EntityData.His.Inpatient {

    using System;
    using System.Data;
    using System.Collections;
    using System.Runtime.Serialization;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class InHosLeechdomRecordData : DataSet {
    
        /// <summary>
        /// Constant values are the exact column names used by BuildDataTables. ORDERID is not part
        /// of the primary key and has no unique constraint, so two rows may carry the same ORDERID.
        /// </summary>
        public const string H_INHOSLEECHDOM_RECORD_ORDERID = "ORDERID";

        public const string H_INHOSLEECHDOM_RECORD_INHOSID = "INHOSID";

        public const string H_INHOSLEECHDOM_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        public const string H_INHOSLEECHDOM_RECORD_DETAILACCOUNTID = "DETAILACCOUNTID";

        public const string H_INHOSLEECHDOM_RECORD_LEECHDOMNO = "LEECHDOMNO";

        public const string H_INHOSLEECHDOM_RECORD_ECIPENUM = "ECIPENUM";

        public const string H_INHOSLEECHDOM_RECORD_UNITPRICE = "UNITPRICE";

        public const string H_INHOSLEECHDOM_RECORD_AMOUNT = "AMOUNT";

        public const string H_INHOSLEECHDOM_RECORD_MONEY = "MONEY";

        public const string H_INHOSLEECHDOM_RECORD_DOSAGE = "DOSAGE";

        public const string H_INHOSLEECHDOM_RECORD_BILLOFOFFICEID = "BILLOFOFFICEID";

        public const string H_INHOSLEECHDOM_RECORD_BILLOFDOCTORID = "BILLOFDOCTORID";

        public const string H_INHOSLEECHDOM_RECORD_STOREROOM = "STOREROOM";

        public const string H_INHOSLEECHDOM_RECORD_OCCUROFFICEID = "OCCUROFFICEID";

        public const string H_INHOSLEECHDOM_RECORD_OPERATEDATE = "OPERATEDATE";

        public const string H_INHOSLEECHDOM_RECORD_OPERATORID = "OPERATORID";

        public const string H_INHOSLEECHDOM_RECORD_LEAVEHOSLEECHDOM = "LEAVEHOSLEECHDOM";

        public const string H_INHOSLEECHDOM_RECORD_LEECHDOMSTATE = "LEECHDOMSTATE";

        /// <summary>
        /// LEECHDOMNAME is declared here but added after SENDLEECHDOMMARK and MEDICARETYPE. Its
        /// column ordinal is therefore 20, one past the position its declaration suggests.
        /// </summary>
        public const string H_INHOSLEECHDOM_RECORD_LEECHDOMNAME = "LEECHDOMNAME";
        
        public const string H_INHOSLEECHDOM_RECORD_SPECS = "SPECS";

        public const string H_INHOSLEECHDOM_RECORD_UNIT = "UNIT";

        public const string H_INHOSLEECHDOM_RECORD_STOREROOMID = "STOREROOMID";

        public const string H_INHOSLEECHDOM_RECORD_SUMMARY = "SUMMARY";

        public const string H_INHOSLEECHDOM_RECORD_PITCHON = "PITCHON";

        public const string H_INHOSLEECHDOM_RECORD_HANGID = "HANGID";

        public const string H_INHOSLEECHDOM_RECORD_HANGITEMID = "HANGITEMID";

        public const string H_INHOSLEECHDOM_RECORD_HANGTIME = "HANGTIME";

        public const string H_INHOSLEECHDOM_RECORD_SENDLEECHDOMMARK = "SENDLEECHDOMMARK";
        
        public const string H_INHOSLEECHDOM_RECORD_MEDICARETYPE = "MEDICARETYPE";
        
        /// <summary>
        /// Unlike the other constants, this one carries a different table prefix. BuildDataTables
        /// still adds it as an ordinary String column of this table, with no relation to any other
        /// table.
        /// </summary>
        public const string T_PATIENT_INFO_PATIENTNAME = "PATIENTNAME";
        
        public const string H_INHOSLEECHDOM_RECORD_OLDAMOUNT = "OLDAMOUNT";
        
        public const string H_INHOSLEECHDOM_RECORD_CURRENCYNAME = "CURRENCYNAME";
        
        public const string H_INHOSLEECHDOM_RECORD_UNITAMOUNT = "UNITAMOUNT";
        
        public const string H_INHOSLEECHDOM_RECORD_OLDUNITAMOUNT = "OLDUNITAMOUNT";
        
        public const string H_INHOSLEECHDOM_RECORD_INHOSPITALUNIT = "INHOSPITALUNIT";
        
        public const string H_INHOSLEECHDOM_RECORD_CHANGERATIO = "CHANGERATIO";
        
        public const string H_INHOSLEECHDOM_RECORD_OLDUNITPRICE = "OLDUNITPRICE";

        public const string H_INHOSLEECHDOM_RECORD_DIAGNOSEID = "DIAGNOSEID";

        public const string H_INHOSLEECHDOM_RECORD_LEECHSOURCETYPE = "LEECHSOURCETYPE";

        public const string H_INHOSLEECHDOM_RECORD_APPLYID = "APPLYID";

        public const string H_INHOSLEECHDOM_RECORD_SERIALNO= "SERIALNO";

        public const string H_INHOSLEECHDOM_RECORD_TJHMONEY = "TJHMONEY";

        public const string H_INHOSLEECHDOM_RECORD_TJHUNITPRICE = "TJHUNITPRICE";

        public const string H_INHOSLEECHDOM_RECORD_ISCHANGEPHARMACY = "ISCHANGEPHARMACY";

        public const string H_INHOSLEECHDOM_RECORD_MESSAGESTATE = "MESSAGESTATE";

        public const string H_INHOSLEECHDOM_RECORD_CHANGELEECHDOMNO = "CHANGELEECHDOMNO";

        public const string H_INHOSLEECHDOM_RECORD_CHANGEUNITPRICE = "CHANGEUNITPRICE";

        public const string H_INHOSLEECHDOM_RECORD_CHANGEMONEY = "CHANGEMONEY";

        public const string H_INHOSLEECHDOM_RECORD_ISCHANGELEECHDOMSTATE = "ISCHANGELEECHDOMSTATE";
        
        public const string H_INHOSLEECHDOM_RECORD_SENDLEECHDOMPHARMACYID = "SENDLEECHDOMPHARMACYID";
        
        public const string H_INHOSLEECHDOM_RECORD_LEECHDOMCLASS = "LEECHDOMCLASS";
        
        public const string H_INHOSLEECHDOM_RECORD_EXECTYPE = "EXECTYPE";
        
        public const string H_INHOSLEECHDOM_RECORD_PACK = "PACK";
       
        public const string H_INHOSLEECHDOM_RECORD_DOSAGEPHYSICIAN = "DOSAGEPHYSICIAN";
        
        public const string H_INHOSLEECHDOM_RECORD_FREQ = "FREQ";
        
        public const string H_INHOSLEECHDOM_RECORD_DOSE = "DOSE";
        
        public const string H_INHOSLEECHDOM_RECORD_DOSEUNIT = "DOSEUNIT";
        
        /// <summary>
        /// NMEDICARETYPE is declared right after DOSEUNIT, but BuildDataTables adds it after
        /// DOSAGETYPE, so its ordinal follows that later position.
        /// </summary>
        public const string H_INHOSLEECHDOM_RECORD_NMEDICARETYPE = "NMEDICARETYPE";
        
        public const string H_INHOSLEECHDOM_RECORD_CODEXEXECTYPE = "CODEXEXECTYPE";
        
        public const string H_INHOSLEECHDOM_RECORD_CHARGESTATE = "CHARGESTATE";
        
        public const string H_INHOSLEECHDOM_RECORD_DOSAGETYPE = "DOSAGETYPE";
        
        public const string H_INHOSLEECHDOM_RECORD_MEDICINEAPPROVE = "MEDICINEAPPROVE";
        
        public const string H_INHOSLEECHDOM_RECORD_EXECOFFICETYPE = "EXECOFFICETYPE";

        public const string H_INHOSLEECHDOM_RECORD_TRANSNUMBER = "TRANSNUMBER";

        public const string H_INHOSLEECHDOM_RECORD_UPLOADTIME = "UPLOADTIME";

        public const string H_INHOSLEECHDOM_RECORD_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";

        public const string H_INHOSLEECHDOM_RECORD_OCCURDATE = "OCCURDATE";

        /// <summary>
        /// BATCHSERIAL has no table prefix in its constant name. Its column is String.
        /// </summary>
        public const string BATCHSERIAL = "BATCHSERIAL";

        /// <summary>
        /// Scratch fields filled only by BuildDataTables: table is the single table added to the
        /// DataSet, and col and list carry the four key columns into the PrimaryKey array. After
        /// the serialization constructor they stay null, so use Tables to reach the table.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// 类构造函数
        /// </summary>
        private InHosLeechdomRecordData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {

        }

        /// <summary>
        /// 类构造函数
        /// </summary>
        public InHosLeechdomRecordData() {
            // Without this call the DataSet has no tables, and Tables["H_INHOSLEECHDOM_RECORD"]
            // would return null.
            BuildDataTables();
        }

        /// <summary>
        /// 构建DATATABLE
        /// </summary>
        private void BuildDataTables() {
            table = new DataTable("H_INHOSLEECHDOM_RECORD");

            DataColumn dc;
            // cols refers to table.Columns, so the first Add through cols and the later Adds
            // through table.Columns all target the same collection.
            DataColumnCollection cols = table.Columns;


            // ORDERID is Int32 and is the first column, at ordinal 0.
            dc= cols.Add(H_INHOSLEECHDOM_RECORD_ORDERID, typeof(System.Int32) );

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_INHOSID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CURRENTINHOSMARK, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DETAILACCOUNTID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMNO, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_ECIPENUM, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNITPRICE, typeof(System.Decimal));

            // AMOUNT is Int32, while OLDAMOUNT, UNITAMOUNT and OLDUNITAMOUNT are Decimal. Values
            // set here must convert to the column's own type.
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_AMOUNT, typeof(System.Int32));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_MONEY, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGE, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_BILLOFOFFICEID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_BILLOFDOCTORID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_STOREROOM, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_OCCUROFFICEID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_OPERATEDATE, typeof(System.DateTime));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_OPERATORID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEAVEHOSLEECHDOM, typeof(System.Decimal));

            // LEECHDOMSTATE is Decimal and forms the last part of the primary key, so it cannot be
            // null in any row.
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMSTATE, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_SENDLEECHDOMMARK, typeof(System.Int32));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_MEDICARETYPE, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMNAME, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_SPECS, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNIT, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_STOREROOMID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_SUMMARY, typeof(System.String));

            // PITCHON is the only Boolean column in the table.
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_PITCHON, typeof(System.Boolean));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANGID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANGITEMID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANGTIME, typeof(System.DateTime));
            
            table.Columns.Add(T_PATIENT_INFO_PATIENTNAME, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_OLDAMOUNT, typeof(System.Decimal));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CURRENCYNAME, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNITAMOUNT, typeof(System.Decimal));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_OLDUNITAMOUNT, typeof(System.Decimal));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_INHOSPITALUNIT, typeof(System.String));
            
            // CHANGERATIO is Int32 even though the price and money columns around it are Decimal.
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGERATIO, typeof(System.Int32));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_OLDUNITPRICE, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DIAGNOSEID, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHSOURCETYPE, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_APPLYID, typeof(System.String));

            // SERIALNO is Int32 and is not part of the key, so repeated serial numbers are allowed
            // across rows.
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_SERIALNO, typeof(System.Int32));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_TJHMONEY, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_TJHUNITPRICE, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_ISCHANGEPHARMACY, typeof(System.Int32));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_MESSAGESTATE, typeof(System.Int32));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGELEECHDOMNO, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGEUNITPRICE, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGEMONEY, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_ISCHANGELEECHDOMSTATE, typeof(System.Int32));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_SENDLEECHDOMPHARMACYID, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMCLASS, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_EXECTYPE, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_PACK, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGEPHYSICIAN, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_FREQ, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSE, typeof(System.Decimal));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSEUNIT, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CODEXEXECTYPE, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHARGESTATE, typeof(System.Int32));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGETYPE, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_NMEDICARETYPE, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_MEDICINEAPPROVE, typeof(System.String));
            
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_EXECOFFICETYPE, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_TRANSNUMBER, typeof(System.String));

            // UPLOADTIME is typed String, so its values are kept as text and get no DateTime
            // conversion or ordering, unlike OCCURDATE below, which is DateTime.
            table.Columns.Add(H_INHOSLEECHDOM_RECORD_UPLOADTIME, typeof(System.String));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_DISCOUNTDEFRAY, typeof(System.Decimal));

            table.Columns.Add(H_INHOSLEECHDOM_RECORD_OCCURDATE, typeof(System.DateTime));

            table.Columns.Add(BATCHSERIAL, typeof(System.String));
            
            // This is the only column named by a literal rather than a constant, so looking it up
            // by name needs this exact string. It is the last column, at ordinal 68.
            table.Columns.Add("ANTIBACTERIALLEVEL", typeof(System.String));            
            
            // Key columns go into list in this order, and an object[] passed to Rows.Find must
            // give its values in the same order: INHOSID, DETAILACCOUNTID, LEECHDOMNO,
            // LEECHDOMSTATE.
            list = new ArrayList();
            col = table.Columns[H_INHOSLEECHDOM_RECORD_INHOSID];
            list.Add(col);
            col = table.Columns[H_INHOSLEECHDOM_RECORD_DETAILACCOUNTID];
            list.Add(col);
            col = table.Columns[H_INHOSLEECHDOM_RECORD_LEECHDOMNO];
            list.Add(col);
            col = table.Columns[H_INHOSLEECHDOM_RECORD_LEECHDOMSTATE];
            list.Add(col);

            // Setting PrimaryKey adds a unique constraint over the four columns together and makes
            // each of them non-nullable. For example, two rows sharing INHOSID, DETAILACCOUNTID
            // and LEECHDOMNO can coexist if one has LEECHDOMSTATE 0 and the other 1. Adding a row
            // that matches all four values of an existing row throws ConstraintException.
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            // The table is attached only after all 69 columns and the composite key are in place.
            Tables.Add(table);
        }
    }
}

#pragma warning restore 1591
