/*
 * Defines the shape of a single card-authorization table as an ADO.NET DataSet, so callers can
 * fill, read and pass card, account and cardholder details by column name. The public constants
 * hold the column names. Each build method adds one typed column per constant, 65 in all, to a
 * table named T_CARD_AUTHORIZATION and then adds that table to the DataSet. The parameterless
 * constructor yields a table keyed on ACCOUNT_ID, while the string-argument constructor yields the
 * same columns and types in a different order with no primary key. Code that fills or reads rows
 * should index columns through these constants rather than by position, because positions differ
 * between the two shapes.
 */
#region Using directives

using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace EntityData.His.CardClubManager
{
	/// <summary>
	/// Serializable, together with the private serialization constructor below, lets the binary
	/// formatter round-trip this DataSet. DesignerCategory("Code") makes Visual Studio open the
	/// class in the code editor instead of the component designer.
	/// </summary>
	[Serializable]
	[DesignerCategoryAttribute("Code")]
	public class CardAuthorizationData : DataSet
	{
		/// <summary>
		/// Each constant is the exact column name used in the table, so
		/// row[T_CARD_AUTHORIZATION_BALANCE] and row["BALANCE"] reach the same cell. Changing a
		/// string here renames the column the table exposes, and callers or adapter mappings that
		/// use the old text stop finding it.
		/// </summary>
		public const string T_CARD_AUTHORIZATION_ACCOUNT_ID = "ACCOUNT_ID";
		public const string T_CARD_AUTHORIZATION_CARDID = "CARDID";
		public const string T_CARD_AUTHORIZATION_BALANCE = "BALANCE";
		public const string T_CARD_AUTHORIZATION_PROVIDECARDDATE = "PROVIDECARDDATE";
		public const string T_CARD_AUTHORIZATION_CARDVALIDDATE = "CARDVALIDDATE";
		public const string T_CARD_AUTHORIZATION_OPERATOR = "OPERATOR";
		public const string T_CARD_AUTHORIZATION_DIAGNOSEID = "DIAGNOSEID";
		public const string T_CARD_AUTHORIZATION_TYPEID = "TYPEID";
		public const string T_CARD_AUTHORIZATION_CIRCUIT_STATE = "CIRCUIT_STATE";
		public const string T_CARD_AUTHORIZATION_MODEID = "MODEID";
		public const string T_CARD_AUTHORIZATION_MODE_NAME = "MODE_NAME";
		public const string T_CARD_AUTHORIZATION_AUDITING_STATE = "AUDITING_STATE";
		public const string T_CARD_AUTHORIZATION_PASSWORD = "PASSWORD";
		public const string T_CARD_AUTHORIZATION_LASTPASSWORDCHANGEDDATE = "LASTPASSWORDCHANGEDDATE";
		public const string T_CARD_AUTHORIZATION_LASTLOGINDATE = "LASTLOGINDATE";
		public const string T_CARD_AUTHORIZATION_MOTHER_CARDID = "MOTHER_CARDID";
		public const string T_CARD_AUTHORIZATION_CARD_SCORE = "CARD_SCORE";
		public const string T_CARD_AUTHORIZATION_UNITID = "UNITID";
		public const string T_CARD_AUTHORIZATION_RANDOMCODE = "RANDOMCODE";
		public const string T_CARD_AUTHORIZATION_DEPOSIT = "DEPOSIT";
		public const string T_CARD_AUTHORIZATION_INITMONEY = "INITMONEY";
		public const string T_CARD_AUTHORIZATION_ADDMONEY = "ADDMONEY";
		public const string T_CARD_AUTHORIZATION_SAVINGMODE = "SAVINGMODE";
		public const string T_CARD_AUTHORIZATION_UNIT = "UNIT";
		public const string T_CARD_AUTHORIZATION_CHECKLOT = "CHECKLOT";
		public const string T_CARD_AUTHORIZATION_COMPACTUNIT = "COMPACTUNIT";
		public const string T_CARD_AUTHORIZATION_SICKTYPE = "SICKTYPE";
		public const string T_CARD_AUTHORIZATION_RANK = "RANK";
		public const string T_CARD_AUTHORIZATION_SECRECYCLASS = "SECRECYCLASS";
		public const string T_CARD_AUTHORIZATION_PERSONPHOTO = "PERSONPHOTO";
		/// <summary>
		/// The constant name and its value differ here: the column is called SPELLNO, so anything
		/// that matches by the literal name, such as a query alias or column mapping, must use
		/// SPELLNO.
		/// </summary>
		public const string T_CARD_AUTHORIZATION_NAMEPY = "SPELLNO";

		public const string T_CARD_AUTHORIZATION_MODETYPE = "MODETYPE";
		public const string T_CARD_AUTHORIZATION_MEMBERID = "MEMBERID";
		public const string T_CARD_AUTHORIZATION_CARDSECTION_FROM = "CARDSECTION_FROM";
		public const string T_CARD_AUTHORIZATION_CARDSECTION_TO = "CARDSECTION_TO";
		
		public const string T_CARD_AUTHORIZATION_TYPE_NO = "TYPE_NO"; //卡分类号
		public const string T_CARD_AUTHORIZATION_TYPE_NAME = "TYPE_NAME"; //卡分类名称
        public const string T_CARD_AUTHORIZATION_INTERNAL_AUDITING = "INTERNAL_AUDITING"; //内部验证方式
        public const string T_CARD_AUTHORIZATION_INTERNAL_AUDITING_NAME = "INTERNAL_AUDITING_NAME"; //内部验证方式名称
		public const string T_CARD_AUTHORIZATION_USEFUL_LIFE = "USEFUL_LIFE";//使用年限
		public const string T_CARD_AUTHORIZATION_USEFUL_LIFE_UNIT = "USEFUL_LIFE_UNIT";//使用年限单位
		public const string T_CARD_AUTHORIZATION_INITIAL_COST = "INITIAL_COST";//工本费
		/// <summary>
		/// The column is named IS_SET_PWD, without the trailing T of the constant, and both builds
		/// declare it Int32.
		/// </summary>
		public const string T_CARD_AUTHORIZATION_IS_SET_PWDT = "IS_SET_PWD";//是否设置密码
		public const string T_CARD_AUTHORIZATION_OPERATETIME = "OPERATETIME";//操作时间
		public const string T_CARD_AUTHORIZATION_PATIENTNAME = "PATIENTNAME";//患者姓名
		public const string T_CARD_AUTHORIZATION_SEX = "SEX"; //性别名称
		public const string T_CARD_AUTHORIZATION_AGE = "AGE";//年龄
		public const string T_CARD_AUTHORIZATION_AGEUNIT = "AGEUNIT";//年龄单位
		public const string T_CARD_AUTHORIZATION_EMPLOYMENT = "EMPLOYMENT";//从业状况名称
		public const string T_CARD_AUTHORIZATION_NATION = "NATION";//受保人所属民族名称
		public const string T_CARD_AUTHORIZATION_MARRIAGESTATUS = "MARRIAGESTATUS"; //受保人婚姻状况名称
		public const string T_CARD_AUTHORIZATION_BIRTHDAY = "BIRTHDAY"; //出生日期
		public const string T_CARD_AUTHORIZATION_IDENTITYNAME = "IDENTITYNAME";//身份证名称
		public const string T_CARD_AUTHORIZATION_IDENTITYCARD = "IDENTITYCARD";//身份证号码
		public const string T_CARD_AUTHORIZATION_TELEPHONE = "TELEPHONE"; //电话
		public const string T_CARD_AUTHORIZATION_UNITTELEPHONE = "UNITTELEPHONE"; //单位电话
		public const string T_CARD_AUTHORIZATION_WORKUNIT = "WORKUNIT"; //工作单位名称
		public const string T_CARD_AUTHORIZATION_HOMEPLACE = "HOMEPLACE"; //籍贯
		public const string T_CARD_AUTHORIZATION_ADDRESS = "ADDRESS"; //地址
		public const string T_CARD_AUTHORIZATION_REGISTEREDADDRESS = "REGISTEREDADDRESS"; //户籍地址
		public const string T_CARD_AUTHORIZATION_POSTALCODE = "POSTALCODE";//邮政编码
		public const string T_CARD_AUTHORIZATION_UNITPOSTCODE = "UNITPOSTCODE"; //单位邮政编号
		public const string T_CARD_AUTHORIZATION_NATIONALITY = "NATIONALITY"; //国籍名称
		/// <summary>
		/// The column text is BUSINESSTYPE, spelled differently from the constant name.
		/// </summary>
		public const string T_CARD_AUTHORIZATION_BUSSNESSTYPE = "BUSINESSTYPE"; //主管单位业务类型
		/// <summary>
		/// Both builds declare ADDMONEYDATE as String, so readers get text back and must parse it
		/// themselves before comparing it as a date.
		/// </summary>
		public const string T_CARD_AUTHORIZATION_ADDMONEYDATE = "ADDMONEYDATE"; //保卡费，卡片续费日期

		/// <summary>
		/// Holds the table built by whichever BuildDataTables overload ran, and is the only table
		/// added to the DataSet. The serialization constructor does not assign it, so in a
		/// deserialized instance it stays null and the data must be reached through Tables.
		/// </summary>
		private System.Data.DataTable table;
		/// <summary>
		/// col and list are scratch holders used only by the parameterless build to assemble the
		/// primary-key array; the string overload and the serialization constructor leave them
		/// null.
		/// </summary>
		private System.Data.DataColumn col;
		private ArrayList list;
		#region 构造方法
		/// <summary>
		/// Invoked by the runtime during deserialization. The DataSet base restores tables, columns
		/// and rows from info, so BuildDataTables does not run here.
		/// </summary>
		private CardAuthorizationData(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Produces the keyed shape, in which every row needs a distinct, non-null ACCOUNT_ID.
		/// </summary>
		public CardAuthorizationData()
		{
			this.BuildDataTables();
		}

		/// <summary>
		/// Produces the unkeyed shape, with the same 65 columns in another order.
		/// </summary>
		public CardAuthorizationData(string tblname)
		{
			this.BuildDataTables(tblname);
		}

		#endregion  构造方法

		#region 方法
		/// <summary>
		/// Adds the 65 typed columns, makes ACCOUNT_ID the primary key, and only then adds the
		/// table to the DataSet. Every column except the key accepts DBNull. Assigning a value that
		/// cannot convert to a column's type, for example "abc" into the Decimal BALANCE column,
		/// throws ArgumentException when the row value is set.
		/// </summary>
		private void BuildDataTables()
		{
			//主表
			this.table = new System.Data.DataTable("T_CARD_AUTHORIZATION");
			// ACCOUNT_ID is a String column and becomes the key below. CARDID has no constraint,
			// so the same card id may appear in several rows.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ACCOUNT_ID, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDID, typeof(System.String));
			// Decimal keeps amounts exact: 0.1 plus 0.2 stores as 0.3, which Double would not
			// give.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_BALANCE, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PROVIDECARDDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDVALIDDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_OPERATOR, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_DIAGNOSEID, typeof(System.String));
			// TYPEID, CIRCUIT_STATE, MODEID and AUDITING_STATE are Int32 columns, separate from
			// text columns such as MODE_NAME. Nothing in the table links a number to a name, so
			// callers fill each one themselves.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TYPEID, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CIRCUIT_STATE, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MODEID, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MODE_NAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_AUDITING_STATE, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_LASTPASSWORDCHANGEDDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_LASTLOGINDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PASSWORD, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARD_SCORE, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MOTHER_CARDID, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNITID, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TYPE_NO, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TYPE_NAME, typeof(System.String));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_INTERNAL_AUDITING, typeof(System.Int32));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_INTERNAL_AUDITING_NAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_COMPACTUNIT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_USEFUL_LIFE, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_USEFUL_LIFE_UNIT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_INITIAL_COST, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_IS_SET_PWDT, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_DEPOSIT, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_INITMONEY, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ADDMONEY, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_SAVINGMODE, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_OPERATETIME, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PATIENTNAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_SEX, typeof(System.String));
			// AGE is Decimal and carries no unit of its own. Its unit sits in the separate AGEUNIT
			// text column, which is added last.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_AGE, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_EMPLOYMENT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_NATION, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MARRIAGESTATUS, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TELEPHONE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNITTELEPHONE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_BIRTHDAY, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_IDENTITYCARD, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_IDENTITYNAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_WORKUNIT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_HOMEPLACE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ADDRESS, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_NAMEPY, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_REGISTEREDADDRESS, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNITPOSTCODE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_NATIONALITY, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_RANDOMCODE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_POSTALCODE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_BUSSNESSTYPE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MODETYPE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNIT, typeof(System.String));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_CHECKLOT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDSECTION_FROM, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDSECTION_TO, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MEMBERID, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_SICKTYPE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_RANK, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_SECRECYCLASS, typeof(System.String));
			// PERSONPHOTO stores the image as a byte array inside the row, so the full image
			// travels with the row whenever the DataSet is copied or serialized.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PERSONPHOTO, typeof(System.Byte[]));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ADDMONEYDATE, typeof(System.String));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_AGEUNIT, typeof(System.String)); 
			// PrimaryKey takes a DataColumn array, so the key column is collected in list and
			// converted with ToArray(typeof(DataColumn)). The untyped ToArray() returns object[],
			// and the cast below would then fail at run time.
			this.list = new ArrayList();
			this.col = this.table.Columns[T_CARD_AUTHORIZATION_ACCOUNT_ID];
			this.list.Add(this.col);
			// Setting the key makes ACCOUNT_ID unique and non-nullable. Adding a second row with
			// account id "A1" throws ConstraintException, and adding a row without an id throws
			// NoNullAllowedException. The key also enables Rows.Find(accountId) and lets
			// DataSet.Merge update matching rows instead of appending them.
			this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
			// The table is added only after its columns and key are complete. It is then reachable
			// as Tables["T_CARD_AUTHORIZATION"] or Tables[0].
			this.Tables.Add(this.table);
		}

		/// <summary>
		/// Builds the same column names and types as the parameterless build, but in another order
		/// and with no primary key. Without a key, duplicate or null ACCOUNT_ID values are
		/// accepted, Rows.Find throws MissingPrimaryKeyException, and Merge appends incoming rows
		/// rather than matching them.
		/// </summary>
		private void BuildDataTables(string tblname)
		{
			//主表
			this.table = new System.Data.DataTable("T_CARD_AUTHORIZATION");
			// Column types match the keyed build one for one, so copying rows between the two
			// shapes by column name needs no type conversion.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ACCOUNT_ID, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDID, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_BALANCE, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PROVIDECARDDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDVALIDDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_OPERATOR, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_DIAGNOSEID, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TYPEID, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CIRCUIT_STATE, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MODEID, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MODE_NAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_AUDITING_STATE, typeof(System.Int32));

			// UNITPOSTCODE, NATIONALITY and BUSINESSTYPE come right after AUDITING_STATE here.
			// Because of that, ordinal positions from index 12 onward differ from the keyed shape:
			// index 12 is UNITPOSTCODE here but LASTPASSWORDCHANGEDDATE there.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNITPOSTCODE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_NATIONALITY, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_BUSSNESSTYPE, typeof(System.String));

			this.table.Columns.Add(T_CARD_AUTHORIZATION_LASTPASSWORDCHANGEDDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_LASTLOGINDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PASSWORD, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARD_SCORE, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MOTHER_CARDID, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNITID, typeof(System.Int32));
			// SPELLNO and COMPACTUNIT come earlier here than in the keyed build, another reason to
			// read columns by name.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_NAMEPY, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_COMPACTUNIT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TYPE_NO, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TYPE_NAME, typeof(System.String));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_INTERNAL_AUDITING, typeof(System.Int32));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_INTERNAL_AUDITING_NAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_USEFUL_LIFE, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_USEFUL_LIFE_UNIT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_INITIAL_COST, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_IS_SET_PWDT, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_DEPOSIT, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_INITMONEY, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ADDMONEY, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_SAVINGMODE, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_OPERATETIME, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PATIENTNAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_SEX, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_AGE, typeof(System.Decimal));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_EMPLOYMENT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_NATION, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MARRIAGESTATUS, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_TELEPHONE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNITTELEPHONE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_BIRTHDAY, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_IDENTITYCARD, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_IDENTITYNAME, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_WORKUNIT, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_HOMEPLACE, typeof(System.String));
			// RANDOMCODE, REGISTEREDADDRESS, ADDRESS and POSTALCODE follow HOMEPLACE in this
			// order, unlike the keyed build, where SPELLNO sits between ADDRESS and
			// REGISTEREDADDRESS.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_RANDOMCODE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_REGISTEREDADDRESS, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ADDRESS, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_POSTALCODE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDSECTION_FROM, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_CARDSECTION_TO, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MEMBERID, typeof(System.Int32));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_MODETYPE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_UNIT, typeof(System.String));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_CHECKLOT, typeof(System.String));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_SICKTYPE, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_RANK, typeof(System.String));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_SECRECYCLASS, typeof(System.String));
			// As in the keyed build, the photo column holds a byte array and is the only binary
			// column in the table.
			this.table.Columns.Add(T_CARD_AUTHORIZATION_PERSONPHOTO, typeof(System.Byte[]));
			this.table.Columns.Add(T_CARD_AUTHORIZATION_ADDMONEYDATE, typeof(System.String));
            this.table.Columns.Add(T_CARD_AUTHORIZATION_AGEUNIT, typeof(System.String)); 
			// The table is added with no primary key, so no column in this shape enforces
			// uniqueness.
			this.Tables.Add(this.table);
		}

		#endregion 方法
	}
}
