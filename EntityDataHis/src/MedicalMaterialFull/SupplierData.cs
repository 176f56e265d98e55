/*
 * Maps one row of the T_SUPPLIER table to an entity object holding a supplier's identity, contact
 * details, licence numbers and their expiry dates. Each property returns its backing field. On
 * assignment it stores the new value and may move the inherited EditState from UnChanged to
 * Modified, so code built on EntityBase can tell an edited record from an untouched one. The
 * TableMap and ColumnMap attributes carry the table name, key column, column names, database types
 * and sizes as metadata; the class itself issues no database calls. Validate defers entirely to
 * the base class, and ToString yields the table name.
 */
using System;
using System.Data;
using SystemFramework;
using SystemFramework.NewCommon;
namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// The second argument lists SUPPLIERNO as the only key column, so Supplierno is the property
	/// that identifies a row. The same table name also appears in every ColumnMap and in ToString,
	/// so renaming the table means changing all of them together.
	/// </summary>
	[TableMapAttribute("T_SUPPLIER",new string[]{"SUPPLIERNO"})]
	[Serializable]
	public class SupplierData : EntityBase
	{
		// Does nothing itself, so every field keeps its initializer value and EditState is
		// whatever EntityBase gives it.
		public SupplierData()
		{ 
		}  
   
		// The backing fields follow one pattern: columns whose ColumnMap fourth argument is true
		// start as null, and those with false start at string.Empty, DateTime.MinValue or 1. A
		// freshly built entity therefore holds no null in any column whose flag is false.
		protected string supplierno=string.Empty;
		protected string suppliername=string.Empty;
		protected string tel=null;
		protected string address=null;
		protected string corporation=string.Empty;
		protected string email=null;
		protected string postcode=null;
		protected string remarks=null;
		protected string permitno=string.Empty;
		// A plain DateTime cannot hold null, so until a value is assigned, Permitenddate,
		// Licenseenddate, Torightenddate and Organienddate read back as DateTime.MinValue rather
		// than as absent.
		protected DateTime permitenddate=DateTime.MinValue;
		protected string licenseno=string.Empty;
		protected DateTime licenseenddate=DateTime.MinValue;
		protected string taxregno=string.Empty;
		protected string organizationcode=string.Empty;
		protected string fax=null;
		protected string identityid=null;
		protected string torightno=null;
		protected DateTime torightenddate=DateTime.MinValue;
		protected string qano=null;
		// Qaenddate and Attorneyenddate use Nullable<DateTime> instead, so for these two an unset
		// date is null and HasValue tells it apart from any real date.
		protected Nullable<DateTime> qaenddate=null;
		protected string highersupplierno=null;
		protected string spellcode=null;
		protected DateTime organienddate=DateTime.MinValue;
		protected string attorneyno=null;
		protected Nullable<DateTime> attorneyenddate=null;
		protected string definecode=null;
		// Starts at 1 rather than the int default 0, and the setter performs no range check, so
		// any integer is stored.
		protected int supplierlevel=1;
        // Adds no rules of its own and returns exactly what EntityBase.Validate returns; lengths
        // and required columns declared in ColumnMap are not checked here.
        public override bool Validate()
		{
		  bool isValidate = base.Validate();
		  return isValidate;
		}
		/// <summary>
		/// 返回表名称
		/// </summary>
		public override string ToString()
		{
			// Returns the literal table name instead of any field value, so logging or displaying
			// an instance shows T_SUPPLIER rather than the supplier number or name.
			return "T_SUPPLIER";
		} 
    
		/// <summary>
		/// 使用集中收费的供应商的唯一编码使用时将支付项目对照中的供应商代码由此字段关联 说明 查询 供应商编号  string 50
		/// </summary>
		[ColumnMap("SUPPLIERNO","T_SUPPLIER",DbType.String,false,"",50)]
		public string Supplierno
		{
			get { return supplierno; }
            // Every setter in this class keeps the same rules: an assignment equal to the current
            // value is ignored, otherwise the value is stored, and EditState changes only from
            // UnChanged to Modified. Any other state is left as it is.
            set
            {
				// String != compares contents ordinally and case-sensitively, so assigning "abc"
				// over an equal "abc" leaves EditState alone, while "ABC" counts as a change.
				if(value != supplierno)
                {
					supplierno = value;
					// While the inherited _isInitalize flag is true, values are stored without
					// marking the entity Modified, so filling fields during that phase does not
					// look like an edit. Assignments made before the flag is cleared go unnoticed.
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 供应商名称 查询 供应商名称  string 50
		/// </summary>
		[ColumnMap("SUPPLIERNAME","T_SUPPLIER",DbType.String,false,"",50)]
		public string Suppliername
		{
			get { return suppliername; }
            set
            {
				// Starts as string.Empty, so assigning null counts as a change and marks an
				// UnChanged entity Modified.
				if(value != suppliername)
                {
					suppliername = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 电话  string 20,电话号码 确认 电话  string
		/// </summary>
		[ColumnMap("TEL","T_SUPPLIER",DbType.String,true,"",20)]
		public string Tel
		{
			get { return tel; }
            set
            {
				// Starts as null, and null and "" are unequal, so assigning an empty string marks
				// an UnChanged entity Modified even though the value looked blank before.
				if(value != tel)
                {
					tel = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 地址 确认 地址  string 100
		/// </summary>
		[ColumnMap("ADDRESS","T_SUPPLIER",DbType.String,true,"",100)]
		public string Address
		{
			get { return address; }
            set
            {
				if(value != address)
                {
					address = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 法人代表  string 20 填 法人代表  string
		/// </summary>
		[ColumnMap("CORPORATION","T_SUPPLIER",DbType.String,false,"",20)]
		public string Corporation
		{
			get { return corporation; }
            set
            {
				if(value != corporation)
                {
					corporation = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 邮件地址 确认 邮箱  string 30
		/// </summary>
		[ColumnMap("EMAIL","T_SUPPLIER",DbType.String,true,"",30)]
		public string Email
		{
			get { return email; }
            set
            {
				if(value != email)
                {
					email = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 邮编 确认 邮编  string 20
		/// </summary>
		[ColumnMap("POSTCODE","T_SUPPLIER",DbType.String,true,"",20)]
		public string Postcode
		{
			get { return postcode; }
            set
            {
				if(value != postcode)
                {
					postcode = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 备注  string 100,填 备注  string
		/// </summary>
		[ColumnMap("REMARKS","T_SUPPLIER",DbType.String,true,"",100)]
		public string Remarks
		{
			get { return remarks; }
            set
            {
				if(value != remarks)
                {
					remarks = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 生产许可证号  string 50 填、查询 生产许可证号  string
		/// </summary>
		[ColumnMap("PERMITNO","T_SUPPLIER",DbType.String,false,"",50)]
		public string Permitno
		{
			get { return permitno; }
            set
            {
				if(value != permitno)
                {
					permitno = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 有效期  date  10 选 有效期  date 查询 有效期 date(10)
		/// </summary>
		[ColumnMap("PERMITENDDATE","T_SUPPLIER",DbType.DateTime,false,"",10)]
		public DateTime Permitenddate
		{
			get { return permitenddate; }
            set
            {
				// DateTime comparison uses ticks only, so midnight and 08:00 on the same day
				// differ and mark the entity Modified, while the same instant with a different
				// Kind does not.
				if(value != permitenddate)
                {
					permitenddate = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 营业执照号  string  50  填 营业执照注册号  string
		/// </summary>
		[ColumnMap("LICENSENO","T_SUPPLIER",DbType.String,false,"",50)]
		public string Licenseno
		{
			get { return licenseno; }
            set
            {
				if(value != licenseno)
                {
					// The ColumnMap length is metadata only; this setter, like the other string
					// setters, stores a longer value without truncating or rejecting it.
					licenseno = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 有效期  date  10 选 营业执照有效期  date
		/// </summary>
		[ColumnMap("LICENSEENDDATE","T_SUPPLIER",DbType.DateTime,false,"",10)]
		public DateTime Licenseenddate
		{
			get { return licenseenddate; }
            set
            {
				// Same rule as Permitenddate: until assigned, the value reads back as
				// DateTime.MinValue.
				if(value != licenseenddate)
                {
					licenseenddate = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 纳税登记号  string 50 填 纳税登记证号  string
		/// </summary>
		[ColumnMap("TAXREGNO","T_SUPPLIER",DbType.String,false,"",50)]
		public string Taxregno
		{
			get { return taxregno; }
            set
            {
				if(value != taxregno)
                {
					taxregno = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 组织机构证号  string  50填 组织机构代码证号  string
		/// </summary>
		[ColumnMap("ORGANIZATIONCODE","T_SUPPLIER",DbType.String,false,"",50)]
		public string Organizationcode
		{
			get { return organizationcode; }
            set
            {
				if(value != organizationcode)
                {
					organizationcode = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 传真  string 20 填 传真  string
		/// </summary>
		[ColumnMap("FAX","T_SUPPLIER",DbType.String,true,"",20)]
		public string Fax
		{
			get { return fax; }
            set
            {
				if(value != fax)
                {
					fax = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 税务登记号  string  20 填 税务登记号  string
		/// </summary>
		[ColumnMap("IDENTITYID","T_SUPPLIER",DbType.String,true,"",20)]
		public string Identityid
		{
			get { return identityid; }
            set
            {
				if(value != identityid)
                {
					identityid = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 经营许可证号  string  50 填 经营许可证号  string
		/// </summary>
		[ColumnMap("TORIGHTNO","T_SUPPLIER",DbType.String,true,"",50)]
		public string Torightno
		{
			get { return torightno; }
            set
            {
				if(value != torightno)
                {
					torightno = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 有效期 date 10 选 经营许可有效期  date 经营许可证有效期  date
		/// </summary>
		[ColumnMap("TORIGHTENDDATE","T_SUPPLIER",DbType.DateTime,false,"",10)]
		public DateTime Torightenddate
		{
			get { return torightenddate; }
            set
            {
				// Unlike the QA and attorney dates, this one cannot be cleared to null; assigning
				// DateTime.MinValue is the only way to return it to its initial value.
				if(value != torightenddate)
                {
					torightenddate = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 质量检验证明书号  string 50 填 质量检验证明书号  string
		/// </summary>
		[ColumnMap("QANO","T_SUPPLIER",DbType.String,true,"",50)]
		public string Qano
		{
			get { return qano; }
            set
            {
				if(value != qano)
                {
					qano = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 有效期  date 10 选 质量检验证明书有效期   date 质量检验书有效期  date
		/// </summary>
		[ColumnMap("QAENDDATE","T_SUPPLIER",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Qaenddate
		{
			get { return qaenddate; }
            set
            {
				// Nullable comparison: null against null is equal and leaves state unchanged, null
				// against a date is unequal, and two dates compare as plain DateTime values.
				if(value != qaenddate)
                {
					qaenddate = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 上级供应商编号  string  50 选(权限不做处理) 上级供应商编号  string
		/// </summary>
		[ColumnMap("HIGHERSUPPLIERNO","T_SUPPLIER",DbType.String,true,"",50)]
		public string Highersupplierno
		{
			get { return highersupplierno; }
            set
            {
				// Stored as given, with no check that it names an existing Supplierno or differs
				// from this entity's own number.
				if(value != highersupplierno)
                {
					highersupplierno = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 快速查询码  string 30  快速查询码  string
		/// </summary>
		[ColumnMap("SPELLCODE","T_SUPPLIER",DbType.String,true,"",30)]
		public string Spellcode
		{
			get { return spellcode; }
            set
            {
				// Nothing here derives it from Suppliername, so changing the name leaves this code
				// as it was and both must be assigned if they are to match.
				if(value != spellcode)
                {
					spellcode = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 有效期  date 10 选 组织机构有效期  date  组织机构代码证有效期 date
		/// </summary>
		[ColumnMap("ORGANIENDDATE","T_SUPPLIER",DbType.DateTime,false,"",10)]
		public DateTime Organienddate
		{
			get { return organienddate; }
            set
            {
				if(value != organienddate)
                {
					organienddate = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 委托书号  string 50 填 委托书号  string
		/// </summary>
		[ColumnMap("ATTORNEYNO","T_SUPPLIER",DbType.String,true,"",50)]
		public string Attorneyno
		{
			get { return attorneyno; }
            set
            {
				if(value != attorneyno)
                {
					attorneyno = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 有效期 date 10 选 委托书有效期  date 委托书有效期 date(10)
		/// </summary>
		[ColumnMap("ATTORNEYENDDATE","T_SUPPLIER",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Attorneyenddate
		{
			get { return attorneyenddate; }
            set
            {
				// Same nullable comparison as Qaenddate, so assigning null to an already null date
				// does nothing.
				if(value != attorneyenddate)
                {
					attorneyenddate = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 全局代码  string 30  全局代码  string
		/// </summary>
		[ColumnMap("DEFINECODE","T_SUPPLIER",DbType.String,true,"",30)]
		public string Definecode
		{
			get { return definecode; }
            set
            {
				if(value != definecode)
                {
					definecode = value;
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
		/// <summary>
		/// 供应商级别 int 4 0-集团1-单位
		/// </summary>
		[ColumnMap("SUPPLIERLEVEL","T_SUPPLIER",DbType.Int32,false,"",4)]
		public int Supplierlevel
		{
			get { return supplierlevel; }
            set
            {
				// Integer comparison: assigning 1 to a new entity is not a change, while assigning
				// 0 is, because 1 != 0.
				if(value != supplierlevel)
                {
					supplierlevel = value;
					// Like every other setter, this one never moves the entity back to UnChanged,
					// even when the original value is assigned again, so reverting a field still
					// leaves the entity Modified.
					if(this._isInitalize==false && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
                }
            }
		}
	}
}
