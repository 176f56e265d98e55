/*
 * Builds a DataSet with two tables and a DataRelation between them. PRS_PACKAGEINSTORAGE_RECORD is
 * keyed on PACKAGEINSTORAGENO. PRS_PACKAGEINSTORAGE_DETAIL is keyed on PACKAGEINSTORAGENO plus
 * SMALLPACKAGEINSTORAGENO. The constructor builds the record table, then the detail table, then
 * the relation, and the relation finds both tables by position, so that order must hold. The
 * serialization constructor restores the tables through the DataSet base constructor without
 * calling BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;



namespace EntityData.His.ProvideService
{
    /// <summary>
    /// 物品入库
    /// </summary>
    [Serializable][DesignerCategory("Code")]
	public class PackageInstorageData:DataSet
    {
        //数据表：Prs_packageInstorage_Record
        public const string PRS_PACKAGEINSTORAGE_RECORD_PACKAGEINSTORAGENO="PACKAGEINSTORAGENO";
        public const string PRS_PACKAGEINSTORAGE_RECORD_INSTORAGEMODE = "INSTORAGEMODE";
        public const string PRS_PACKAGEINSTORAGE_RECORD_STOREROOMID = "STOREROOMID";
        public const string PRS_PACKAGEINSTORAGE_RECORD_PACKAGEDATE = "PACKAGEDATE";
        public const string PRS_PACKAGEINSTORAGE_RECORD_OPERATORID = "OPERATORID";
        public const string PRS_PACKAGEINSTORAGE_RECORD_OPERATEDATE = "OPERATEDATE";
        public const string PRS_PACKAGEINSTORAGE_RECORD_ACCOUNTANT = "ACCOUNTANT";
        public const string PRS_PACKAGEINSTORAGE_RECORD_AUDITINGFLAG = "AUDITINGFLAG";
        public const string PRS_PACKAGEINSTORAGE_RECORD_AUDITINGPERSONID = "AUDITINGPERSONID";
        public const string PRS_PACKAGEINSTORAGE_RECORD_AUDITINGTIME = "AUDITINGTIME";
        public const string PRS_PACKAGEINSTORAGE_RECORD_COMMENTARY = "COMMENTARY";
        public const string PRS_PACKAGEINSTORAGE_RECORD_BELONGOFFICEID = "BELONGOFFICEID";

        //数据表：Prs_packageInstorage_Detail
        public const string PRS_PACKAGEINSTORAGE_DETAIL_PACKAGEINSTORAGENO = "PACKAGEINSTORAGENO";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_SMALLPACKAGEINSTORAGENO = "SMALLPACKAGEINSTORAGENO";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_PACKAGEID = "PACKAGEID";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_PACKAGENAME = "PACKAGENAME";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_MAXPACKAGENUM = "MAXPACKAGENUM";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_BATCHSERIAL = "BATCHSERIAL";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_PROVIDEPRICE = "PROVIDEPRICE";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_DESINFECTIONPRICE = "DESINFECTIONPRICE";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_AMOUNT = "AMOUNT";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_SPECS = "SPECS";
        public const string PRS_PACKAGEINSTORAGE_DETAIL_INVALIDATIONDATE = "INVALIDATIONDATE";

        /// <summary>
        /// dTable is reused for both tables. After the first Tables.Add it is reassigned, and the
        /// record table stays reachable through Tables[0].
        /// </summary>
        private DataTable dTable;
		private DataColumn dCol;
		private ArrayList aList;
        
        public PackageInstorageData()
        {
            BuildDataTables();
        }
        private void BuildDataTables()
        {
            #region 数据表：Prs_packageInstorage_Record
            dTable=new DataTable("PRS_PACKAGEINSTORAGE_RECORD");
            // PACKAGEINSTORAGENO is added first so that it is column 0, which the relation at the
            // end of this method depends on.
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_PACKAGEINSTORAGENO,typeof(string));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_INSTORAGEMODE,typeof(string));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_STOREROOMID,typeof(string));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_PACKAGEDATE,typeof(DateTime));
			dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_OPERATORID,typeof(string));
			dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_OPERATEDATE,typeof(DateTime));
			dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_ACCOUNTANT,typeof(string));
			dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_AUDITINGFLAG,typeof(int));
			dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_AUDITINGPERSONID,typeof(string));
			dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_AUDITINGTIME,typeof(DateTime));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_COMMENTARY, typeof(string));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_RECORD_BELONGOFFICEID, typeof(string));
            aList = new ArrayList();
            dCol = dTable.Columns[PRS_PACKAGEINSTORAGE_RECORD_PACKAGEINSTORAGENO];
			aList.Add(dCol);
			// A single-column key makes PACKAGEINSTORAGENO unique and non-null in the record
			// table.
			dTable.PrimaryKey = (DataColumn[])(aList.ToArray(typeof(DataColumn)));
			Tables.Add(dTable);
            #endregion

            #region 数据表：Prs_packageInstorage_Detail
            dTable = new DataTable("PRS_PACKAGEINSTORAGE_DETAIL");
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_PACKAGEINSTORAGENO, typeof(string));
            // SMALLPACKAGEINSTORAGENO is the second key column and separates detail rows under one
            // record number. For example, ("A1", 1) and ("A1", 2) can coexist, but a second ("A1",
            // 1) throws ConstraintException.
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_SMALLPACKAGEINSTORAGENO, typeof(int));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_PACKAGEID, typeof(int));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_PACKAGENAME, typeof(string));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_MAXPACKAGENUM, typeof(int));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_BATCHSERIAL, typeof(string));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_PROVIDEPRICE, typeof(decimal));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_DESINFECTIONPRICE, typeof(decimal));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_AMOUNT, typeof(int));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_SPECS, typeof(string));
            dTable.Columns.Add(PRS_PACKAGEINSTORAGE_DETAIL_INVALIDATIONDATE, typeof(DateTime));
            // STOPFLAG is added with a literal name and has no constant, so callers must use the
            // text "STOPFLAG".
            dTable.Columns.Add("STOPFLAG", typeof(int));
            // A fresh list keeps the record table's key column out of the detail table's key.
            aList = new ArrayList();
            dCol = dTable.Columns[PRS_PACKAGEINSTORAGE_DETAIL_PACKAGEINSTORAGENO];
            aList.Add(dCol);
            dCol = dTable.Columns[PRS_PACKAGEINSTORAGE_DETAIL_SMALLPACKAGEINSTORAGENO];
            aList.Add(dCol);
            dTable.PrimaryKey = (DataColumn[])(aList.ToArray(typeof(DataColumn)));
            Tables.Add(dTable);
            #endregion

            // Relations.Add(parent, child) links record column 0 to detail column 0 and, by
            // default, creates a ForeignKeyConstraint. While constraints are enforced, a detail
            // row whose PACKAGEINSTORAGENO has no record row throws when added, so records must be
            // filled before details. The default cascade rule deletes a record's detail rows with
            // it.
            Relations.Add(Tables[0].Columns[0], Tables[1].Columns[0]);
        }
		/// <summary>
		/// Initializes a new instance of the PackageInstorageData class with the specified SerializationInfo and StreamingContext.
		/// </summary>
		PackageInstorageData(SerializationInfo info, StreamingContext context):base(info,context){}
    }
}
