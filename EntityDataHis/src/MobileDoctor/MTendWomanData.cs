/*
 * Holds one row of M_TEND_WOMAN as an EntityBase object. The TableMap attribute names the table
 * and TENDID as its key column, and each property's ColumnMap attribute gives its column name,
 * DbType, a boolean flag and a length. Every setter writes its backing field only when the new
 * value differs, and then moves EditState from UnChanged to Modified unless _isInitalize is set.
 * As a result, filling the object during initialisation leaves its state alone, while a later real
 * change marks it as modified. Validate and the empty constructor add nothing to the base class,
 * and ToString returns the table name.
 */
using System;
using System.Data;
using System.Data.Common;
using SystemFramework.NewCommon;

namespace EntityData.His.MobileDoctor
{
	/// <summary>
	/// 妇产科护理记单
	/// </summary>
	[Serializable]
	[TableMap("M_TEND_WOMAN", new string[] {"TENDID"})]
	public class MTendWomanData : EntityBase
	{
		// The constructor does no work. The field initialisers below set the starting values.
		public MTendWomanData()
		{
		}
		
		//业务逻辑验证
		public override bool Validate()
		{
			// There is no check specific to this entity. The result is whatever
			// EntityBase.Validate returns.
			return base.Validate();
		}
		
		public override string ToString()
		{
			// This returns the table name rather than any field values, so logging an instance
			// shows only "M_TEND_WOMAN".
			return "M_TEND_WOMAN";
		}
		
		// TENDID, TENDDETAILID and TENDTYPE start as string.Empty, while every other field starts
		// as null. Their ColumnMap flag is false, unlike the remaining columns, where it is true.
		protected string tendid = string.Empty;
		protected string tenddetailid = string.Empty;
		protected string tendtype = string.Empty;
		protected string vaginameasure = null;
		protected string drainagenature = null;
		// This is the only numeric field. Being nullable lets it stay null when no amount has been
		// recorded.
		protected decimal? drainagemeasure = null;
		protected string dry = null;
		protected string exudation = null;
		protected string limb = null;
		protected string standup = null;
		protected string nausea = null;
		protected string bellyache = null;
		protected string hairloss = null;
		protected string oralmucosa = null;
		protected string injectionsite = null;
		protected string leukocytecount = null;

		/// <summary>
		/// 记录号码
		///</summary>
		[ColumnMap("TENDID", "M_TEND_WOMAN", DbType.String, false, "", 10)]
		public string Tendid
		{
		    // The setter pattern below repeats in every property, so a change to the state rule
		    // must be made in each setter.
		    set
		    {
                // String != compares by value, so setting the same text again is ignored. Changing
                // from null to "" counts as a change and marks the object modified.
                if (tendid != value)
		        {
		            tendid = value;
		            // Only the UnChanged state is promoted. An object in any other state, such as
		            // a newly added one, keeps that state. While _isInitalize is true, changes
		            // update the field but not EditState.
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    // The getter returns the field as stored. A new instance gives string.Empty here until
		    // it is set.
		    get { return tendid; }
		}
		/// <summary>
		/// 记录明细号
		///</summary>
		[ColumnMap("TENDDETAILID", "M_TEND_WOMAN", DbType.String, false, "", 10)]
		public string Tenddetailid
		{
		    set
		    {
                if (tenddetailid != value)
		        {
		            tenddetailid = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return tenddetailid; }
		}
		/// <summary>
		/// 记录类型;0-护理记录1-手术记录2-特殊护理
		///</summary>
		[ColumnMap("TENDTYPE", "M_TEND_WOMAN", DbType.String, false, "", 10)]
		public string Tendtype
		{
		    // The type is kept as text, not as a number. The doc comment lists "0", "1" and "2",
		    // and comparisons must use those strings.
		    set
		    {
                if (tendtype != value)
		        {
		            tendtype = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return tendtype; }
		}
		/// <summary>
		/// 阴道器械测量
		///</summary>
		[ColumnMap("VAGINAMEASURE", "M_TEND_WOMAN", DbType.String, true, "", 40)]
		public string Vaginameasure
		{
		    set
		    {
                // VAGINAMEASURE and DRAINAGENATURE are mapped with length 40. The later text
                // columns use 18.
                if (vaginameasure != value)
		        {
		            vaginameasure = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return vaginameasure; }
		}
		/// <summary>
		/// 引流液性质
		///</summary>
		[ColumnMap("DRAINAGENATURE", "M_TEND_WOMAN", DbType.String, true, "", 40)]
		public string Drainagenature
		{
		    set
		    {
                if (drainagenature != value)
		        {
		            drainagenature = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return drainagenature; }
		}
		/// <summary>
		/// 引流液量
		///</summary>
		[ColumnMap("DRAINAGEMEASURE", "M_TEND_WOMAN", DbType.Decimal, true, "", 18)]
		public decimal? Drainagemeasure
		{
		    set
		    {
                // This comparison uses lifted nullable rules: null != null is false, null != 5m is
                // true, and 5m != 5.0m is false because decimal equality ignores trailing zeros.
                // So changing 5 to 5.0 does not mark the object modified.
                if (drainagemeasure != value)
		        {
		            drainagemeasure = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    // The getter returns null when no amount is set. Callers doing arithmetic must handle
		    // that case, for example with GetValueOrDefault.
		    get { return drainagemeasure; }
		}
		/// <summary>
		/// 会阴干燥情况
		///</summary>
		[ColumnMap("DRY", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Dry
		{
		    set
		    {
                // Assigning null to a field that is already null is ignored here, just like an
                // equal string.
                if (dry != value)
		        {
		            dry = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return dry; }
		}
		/// <summary>
		/// 渗出情况
		///</summary>
		[ColumnMap("EXUDATION", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Exudation
		{
		    set
		    {
                if (exudation != value)
		        {
		            exudation = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return exudation; }
		}
		/// <summary>
		/// 下肢活动情况
		///</summary>
		[ColumnMap("LIMB", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Limb
		{
		    set
		    {
                if (limb != value)
		        {
		            limb = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return limb; }
		}
		/// <summary>
		/// 能否起立
		///</summary>
		[ColumnMap("STANDUP", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Standup
		{
		    set
		    {
                // As in the other setters, the state moves to Modified only on the first real
                // change. Later changes leave it at Modified.
                if (standup != value)
		        {
		            standup = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return standup; }
		}
		/// <summary>
		/// 恶心呕吐情况
		///</summary>
		[ColumnMap("NAUSEA", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Nausea
		{
		    set
		    {
                if (nausea != value)
		        {
		            nausea = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return nausea; }
		}
		/// <summary>
		/// 腹痛
		///</summary>
		[ColumnMap("BELLYACHE", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Bellyache
		{
		    set
		    {
                if (bellyache != value)
		        {
		            bellyache = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return bellyache; }
		}
		/// <summary>
		/// 脱发
		///</summary>
		[ColumnMap("HAIRLOSS", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Hairloss
		{
		    set
		    {
                // The value is stored exactly as given. No trimming or length check against the
                // mapped length of 18 happens in this class.
                if (hairloss != value)
		        {
		            hairloss = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return hairloss; }
		}
		/// <summary>
		/// 口腔黏膜情况
		///</summary>
		[ColumnMap("ORALMUCOSA", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Oralmucosa
		{
		    set
		    {
                if (oralmucosa != value)
		        {
		            oralmucosa = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return oralmucosa; }
		}
		/// <summary>
		/// 注射部位的观察
		///</summary>
		[ColumnMap("INJECTIONSITE", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Injectionsite
		{
		    set
		    {
                if (injectionsite != value)
		        {
		            injectionsite = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    get { return injectionsite; }
		}
		/// <summary>
		/// 白细胞计数
		///</summary>
		[ColumnMap("LEUKOCYTECOUNT", "M_TEND_WOMAN", DbType.String, true, "", 18)]
		public string Leukocytecount
		{
		    set
		    {
                // Although the column holds a count, it is typed as a string with DbType.String.
                // The value is saved as text and is not checked as a number.
                if (leukocytecount != value)
		        {
		            leukocytecount = value;
		            if (!_isInitalize&&EditState == EntityState.UnChanged)
		            {
 					    // This is the last setter and follows the same rule. Equal values are
 					    // skipped, and only an UnChanged object outside initialisation becomes
 					    // Modified.
 					    EditState = EntityState.Modified;
                    }
                }
		    }
		    // The getter returns null until a value is assigned, because the field starts as null.
		    get { return leukocytecount; }
		}
	}
}
