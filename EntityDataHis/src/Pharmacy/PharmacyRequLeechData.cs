/*
 * Builds a DataSet with one table, P_PHARMACYREQULEECH, describing requisition lines: requisition
 * and line numbers, drug code and batch, prices, quantities, storeroom, requester, date and a
 * dispensed state, plus descriptive fields such as name, specs, pack, unit and spell code. The
 * public constructor defines the columns and a two-column primary key in BuildDataTables; the
 * serialization constructor leaves restoring the schema to the DataSet base. Column names are
 * exposed as constants so callers read and write rows without literal strings.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// PharmacyRequLeechData 的摘要说明。
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class PharmacyRequLeechData :DataSet
	{
		//要素

        /// <summary>
        ///请领单号
        /// </summary>
        public const string P_PHARMACYREQULEECH_REQUISITIONNO = "REQUISITIONNO";
        /// <summary>
        ///请领详单号
        /// </summary>
        public const string P_PHARMACYREQULEECH_REQUISITIONSMALLNO = "REQUISITIONSMALLNO";
        /// <summary>
        ///药品代码
        /// </summary>
        public const string P_PHARMACYREQULEECH_LEECHDOMNO = "LEECHDOMNO";
        /// <summary>
        ///批号
        /// </summary>
        public const string P_PHARMACYREQULEECH_BATCHSERIAL = "BATCHSERIAL";
        /// <summary>
        ///进价
        /// </summary>
        public const string P_PHARMACYREQULEECH_BUYPRICE = "BUYPRICE";
        /// <summary>
        ///批发价
        /// </summary>
        public const string P_PHARMACYREQULEECH_WHOLESALEPRICE = "WHOLESALEPRICE";
        /// <summary>
        ///零售价
        /// </summary>
        public const string P_PHARMACYREQULEECH_RETAILPRICE = "RETAILPRICE";
        /// <summary>
        ///请领数量
        /// </summary>
        public const string P_PHARMACYREQULEECH_REQUISITIONAMOUNT = "REQUISITIONAMOUNT";
        /// <summary>
        ///请领金额
        /// </summary>
        public const string P_PHARMACYREQULEECH_MONEY = "MONEY";
        /// <summary>
        ///库房代码
        /// </summary>
        public const string P_PHARMACYREQULEECH_STOREROOMID = "STOREROOMID";
       
        /// <summary>
        ///请领人科室
        /// </summary>
        public const string P_PHARMACYREQULEECH_REQUISITIONDEPARTID = "REQUISITIONDEPARTID";
        /// <summary>
        ///请领时间
        /// </summary>
        public const string P_PHARMACYREQULEECH_REQUISITIONDATE = "REQUISITIONDATE";
       
        /// <summary>
        ///请领人
        /// </summary>
        public const string P_PHARMACYREQULEECH_REQUISITIONPERSONID = "REQUISITIONPERSONID";
        /// <summary>
        ///状态 取值1已发药、0未发药
        /// </summary>
        public const string P_PHARMACYREQULEECH_STATE = "STATE";
		/// <summary>
		/// The columns from here down have no doc comments; their meaning rests only on the column
		/// name and the type given in BuildDataTables.
		/// </summary>
		public const string P_PHARMACYREQULEECH_LEECHDOMNAME="LEECHDOMNAME";
		public const string P_PHARMACYREQULEECH_SPECS="SPECS";
		public const string P_PHARMACYREQULEECH_LEECHDOMCLASS="LEECHDOMCLASS";
		public const string P_PHARMACYREQULEECH_PACK="PACK";
		public const string P_PHARMACYREQULEECH_UNIT="UNIT";
		public const string P_PHARMACYREQULEECH_MEDICARETYPE="MEDICARETYPE";
		public const string P_PHARMACYREQULEECH_BID="BID";
		public const string P_PHARMACYREQULEECH_AMOUNT="AMOUNT";
		public const string P_PHARMACYREQULEECH_PACKREQUISITIONAMOUNT="PACKREQUISITIONAMOUNT";
		public const string P_PHARMACYREQULEECH_CHANGERATIO="CHANGERATIO";
		public const string P_PHARMACYREQULEECH_CURRENCYNAME="CURRENCYNAME";
		public const string P_PHARMACYREQULEECH_STOREROOMNAME="STOREROOMNAME";

		public const string P_PHARMACYREQULEECH_SPELLNO="SPELLNO";
		public const string P_PHARMACYREQULEECH_ALIASNO="ALIASNO";
		 public const string P_PHARMACYREQULEECH_CUSTOMNO="CUSTOMNO";
		 public const string P_PHARMACYREQULEECH_DOSAGETYPE="DOSAGETYPE";
		public const string P_PHARMACYREQULEECH_LEECHDOMALIAS="LEECHDOMALIAS";

		public const string P_PHARMACYREQULEECH_MARK="MARK";
	    public const string P_PHARMACYREQULEECH_PACKAMOUNT="PACKAMOUNT";
		public const string P_PHARMACYREQULEECH_STORAGEUPERLIMIT="STORAGEUPERLIMIT";
		public const string P_PHARMACYREQULEECH_PACKSTORAGEUPERLIMIT="PACKSTORAGEUPERLIMIT";

	  /// <summary>
	  /// Working references filled in BuildDataTables; afterwards table is the single table and
	  /// list holds the key columns. The deserialization constructor does not set them.
	  /// </summary>
	  private DataTable table;
		private DataColumn col;
		private ArrayList list;

		public PharmacyRequLeechData():base()
		{
			BuildDataTables();
		}


		/// <summary>
		/// The DataSet base restores tables and keys from info, so BuildDataTables is not called
		/// here; adding a second table of the same name would clash with the restored one.
		/// </summary>
		private PharmacyRequLeechData(SerializationInfo info, StreamingContext context): base(info, context)
		{}


		/// <summary>
		/// 构造数据集药材请领清单表
		/// </summary>
		private void BuildDataTables()
		{
			table=new DataTable("P_PHARMACYREQULEECH");
			// Columns appear in ItemArray in the order of these Add calls, so positional access
			// depends on this order.
			table.Columns.Add(P_PHARMACYREQULEECH_REQUISITIONNO, typeof(string));
			// The line number is typed decimal; the key below pairs it with REQUISITIONNO.
			table.Columns.Add(P_PHARMACYREQULEECH_REQUISITIONSMALLNO, typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_LEECHDOMNO, typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_BATCHSERIAL, typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_BUYPRICE, typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_WHOLESALEPRICE, typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_RETAILPRICE, typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_REQUISITIONAMOUNT, typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_MONEY, typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_STOREROOMID, typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_REQUISITIONDEPARTID, typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_REQUISITIONDATE, typeof(DateTime));
			table.Columns.Add(P_PHARMACYREQULEECH_REQUISITIONPERSONID, typeof(string));
			// Holds 1 for dispensed and 0 for not yet dispensed, per the constant's comment,
			// stored as a decimal.
			table.Columns.Add(P_PHARMACYREQULEECH_STATE, typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_LEECHDOMNAME,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_SPECS,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_LEECHDOMCLASS,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_PACK,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_UNIT,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_MEDICARETYPE,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_BID,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_AMOUNT,typeof(decimal));
			// PACKREQUISITIONAMOUNT, PACKAMOUNT and PACKSTORAGEUPERLIMIT are string columns,
			// unlike their unpacked counterparts, so sorting or filtering on them is textual: "10"
			// orders before "9".
			table.Columns.Add(P_PHARMACYREQULEECH_PACKREQUISITIONAMOUNT,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_CHANGERATIO,typeof(decimal));
			table.Columns.Add(P_PHARMACYREQULEECH_CURRENCYNAME,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_STOREROOMNAME,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_SPELLNO,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_ALIASNO,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_CUSTOMNO,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_DOSAGETYPE,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_LEECHDOMALIAS,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_MARK,typeof(string));
			table.Columns.Add(P_PHARMACYREQULEECH_PACKAMOUNT,typeof(string));
			// The only int column in the table; a value that cannot convert to int throws when the
			// row field is set.
			table.Columns.Add(P_PHARMACYREQULEECH_STORAGEUPERLIMIT,typeof(int));
			table.Columns.Add(P_PHARMACYREQULEECH_PACKSTORAGEUPERLIMIT,typeof(string));
			

            list = new ArrayList();
            col = table.Columns[P_PHARMACYREQULEECH_REQUISITIONNO];
            list.Add(col);
            col = table.Columns[P_PHARMACYREQULEECH_REQUISITIONSMALLNO];
            list.Add(col);
            // Key is REQUISITIONNO plus REQUISITIONSMALLNO: rows ("R1", 1) and ("R1", 2) can both
            // exist, but a second ("R1", 1) raises a ConstraintException, and neither column
            // accepts null afterwards.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);
		}
	}
	
}
