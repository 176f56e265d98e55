/*
 * Defines two DataSets for package handling. PrsUnpackageData pairs an unpacking record table with
 * a detail table, both holding UNPACKAGENO, and links them with a relation so each detail row
 * belongs to an existing record. PackageDesinfectionFeeData holds one disinfection-fee table keyed
 * on DESINFECTIONNO and PACKAGEID. Each class builds its schema in BuildDataTables from the public
 * constructor, while its serialization constructor lets the DataSet base restore the schema.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using System.Runtime.Serialization;
 
namespace EntityData.His.ProvideService
{
	/// <summary>
	/// PrsUnpackageData 的摘要说明。
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class PrsUnpackageData : DataSet
	{
		public const string PRS_UNPACKAGE_RECORD_UNPACKAGENO = "UNPACKAGENO";
		public const string PRS_UNPACKAGE_RECORD_STOREROOMID = "STOREROOMID";
		public const string PRS_UNPACKAGE_RECORD_TABLEMAKERID = "TABLEMAKERID";
		public const string PRS_UNPACKAGE_RECORD_UNPACKAGEDATE = "UNPACKAGEDATE";
		public const string PRS_UNPACKAGE_RECORD_AUDITINGFLAG = "AUDITINGFLAG";
		public const string PRS_UNPACKAGE_RECORD_AUDITINGPERSONID = "AUDITINGPERSONID";
		public const string PRS_UNPACKAGE_RECORD_AUDITINGTIME = "AUDITINGTIME";
		public const string PRS_UNPACKAGE_RECORD_ACCOUNTANT = "ACCOUNTANT";
		public const string PRS_UNPACKAGE_RECORD_COMMENTARY = "COMMENTARY";

		/// <summary>
		/// Same text as the record's UNPACKAGENO constant, because the detail table shares that
		/// column name for the relation.
		/// </summary>
		public const string PRS_UNPACKAGE_DETAIL_UNPACKAGENO = "UNPACKAGENO";
		public const string PRS_UNPACKAGE_DETAIL_UNPACKAGESMALLNO = "UNPACKAGESMALLNO";
		public const string PRS_UNPACKAGE_DETAIL_BATCHSERIALNO = "BATCHSERIALNO";
		public const string PRS_UNPACKAGE_DETAIL_PACKAGEID = "PACKAGEID";
		public const string PRS_UNPACKAGE_DETAIL_AMOUNT = "AMOUNT";
		public const string PRS_UNPACKAGE_DETAIL_PROVIDEPRICE = "PROVIDEPRICE";
		public const string PRS_UNPACKAGE_DETAIL_DESINFECTIONPRICE = "DESINFECTIONPRICE";
		public const string PRS_UNPACKAGE_DETAIL_PACKAGENAME = "PACKAGENAME";
		public const string PRS_UNPACKAGE_DETAIL_SPECS = "SPECS";
		public const string PRS_UNPACKAGE_DETAIL_UNIT = "UNIT";
		public const string PRS_UNPACKAGE_DETAIL_STORAGEAMOUNT = "STORAGEAMOUNT";
		
		/// <summary>
		/// Reused for both tables, so after BuildDataTables they refer to the detail table and its
		/// key list.
		/// </summary>
		private DataTable dTable;
		private DataColumn dCol;
		private ArrayList aList;

		public PrsUnpackageData() : base()
		{
			BuildDataTables();
		}

		private PrsUnpackageData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		
		/// <summary>
		/// 构造数据集表
		/// </summary>
		private void BuildDataTables()
		{
			//表：库房拆包记录
			dTable=new DataTable("PRS_UNPACKAGE_RECORD");
			// The key column is named by the literal "UNPACKAGENO" here and in the detail table,
			// so changing either UNPACKAGENO constant would not rename it.
			dTable.Columns.Add("UNPACKAGENO",typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_STOREROOMID,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_TABLEMAKERID,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_UNPACKAGEDATE,typeof(DateTime));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_AUDITINGFLAG,typeof(int));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_AUDITINGPERSONID,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_AUDITINGTIME,typeof(DateTime));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_ACCOUNTANT,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_RECORD_COMMENTARY,typeof(string));

			// A fresh list for each table keeps the record's key column out of the detail table's
			// key.
			aList=new ArrayList();
			dCol=dTable.Columns["UNPACKAGENO"];
			aList.Add(dCol);
			dTable.PrimaryKey=(DataColumn[])aList.ToArray(typeof(DataColumn));
			this.Tables.Add(dTable);

			//表：库房拆包记录细表
			dTable=new DataTable("PRS_UNPACKAGE_DETAIL");
			dTable.Columns.Add("UNPACKAGENO",typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_UNPACKAGESMALLNO,typeof(int));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_BATCHSERIALNO,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_PACKAGEID,typeof(int));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_AMOUNT,typeof(int));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_PROVIDEPRICE,typeof(decimal));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_DESINFECTIONPRICE,typeof(decimal));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_PACKAGENAME,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_SPECS,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_UNIT,typeof(string));
			dTable.Columns.Add(PRS_UNPACKAGE_DETAIL_STORAGEAMOUNT,typeof(int));
			
			aList=new ArrayList();
			dCol=dTable.Columns["UNPACKAGENO"];
			aList.Add(dCol);
			dCol=dTable.Columns[PRS_UNPACKAGE_DETAIL_UNPACKAGESMALLNO];
			aList.Add(dCol);
			// Composite key: one record number can have many detail lines, each with its own
			// UNPACKAGESMALLNO, e.g. ("U1", 1) and ("U1", 2).
			dTable.PrimaryKey=(DataColumn[])aList.ToArray(typeof(DataColumn));
			this.Tables.Add(dTable);

			// Relies on the record table being Tables[0] and the detail table Tables[1], with
			// UNPACKAGENO first in each. With default settings the relation adds a foreign-key
			// constraint to the detail table, so a detail row whose UNPACKAGENO has no record is
			// rejected, and deleting record "U1" cascades to its detail rows.
			this.Relations.Add(Tables[0].Columns[0],Tables[1].Columns[0]);
		}
	}


	//包清消毒记录表
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class PackageDesinfectionFeeData:DataSet
	{
		public const string PRS_DESINFECTIONFEE_DESINFECTIONNO = "DESINFECTIONNO";	
		public const string PRS_DESINFECTIONFEE_PACKAGEID = "PACKAGEID";	
		public const string PRS_DESINFECTIONFEE_STOREROOMID = "STOREROOMID";	
		public const string PRS_DESINFECTIONFEE_OFFICEID = "OFFICEID";	
		public const string PRS_DESINFECTIONFEE_BATCHSERIAL = "BATCHSERIAL";	
		public const string PRS_DESINFECTIONFEE_DESINFECTIONPRICE = "DESINFECTIONPRICE";	
		public const string PRS_DESINFECTIONFEE_AMOUNT = "AMOUNT";	
		public const string PRS_DESINFECTIONFEE_MONEY = "MONEY";	
		public const string PRS_DESINFECTIONFEE_PACKAGESOURCE = "PACKAGESOURCE";	
		public const string PRS_DESINFECTIONFEE_OPERATEDATE = "OPERATEDATE";	
		public const string PRS_DESINFECTIONFEE_OPERATORID = "OPERATORID";	
		
		private DataTable dTable;
		private DataColumn dCol;
		private ArrayList aList;

		public PackageDesinfectionFeeData() : base()
		{
			BuildDataTables();
		}

		private PackageDesinfectionFeeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		
		/// <summary>
		/// 构造数据集表
		/// </summary>
		private void BuildDataTables()
		{
			//表：包清消毒记录
			dTable=new DataTable("PRS_DESINFECTIONFEE");
			dTable.Columns.Add(PRS_DESINFECTIONFEE_DESINFECTIONNO,typeof(string));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_PACKAGEID,typeof(int));
			// Column order follows these Add calls, not the order of the constants, which matters
			// for positional access such as ItemArray.
			dTable.Columns.Add(PRS_DESINFECTIONFEE_DESINFECTIONPRICE,typeof(decimal));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_AMOUNT,typeof(int));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_MONEY,typeof(decimal));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_STOREROOMID,typeof(string));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_OFFICEID,typeof(string));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_BATCHSERIAL,typeof(string));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_PACKAGESOURCE,typeof(string));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_OPERATEDATE,typeof(DateTime));
			dTable.Columns.Add(PRS_DESINFECTIONFEE_OPERATORID,typeof(string));

			aList=new ArrayList();
			dCol=dTable.Columns[PRS_DESINFECTIONFEE_DESINFECTIONNO];
			aList.Add(dCol);
			dCol=dTable.Columns[PRS_DESINFECTIONFEE_PACKAGEID];
			aList.Add(dCol);
			// Key is DESINFECTIONNO plus PACKAGEID: one disinfection number may list several
			// packages, but the same package twice under it raises a ConstraintException.
			dTable.PrimaryKey=(DataColumn[])aList.ToArray(typeof(DataColumn));
			this.Tables.Add(dTable);
		}
	}


}
