/*
 * An entity for one T_PHYSIOLOGYSTATE row, keyed by STATEID in its TableMap attribute. Each setter
 * stores a changed value and, unless _isInitalize is set, moves EditState from UnChanged to
 * Modified.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
	[Serializable]
	[TableMap("T_PHYSIOLOGYSTATE", new string[] {"STATEID"})]
	public class TPhysiologystateData : EntityBase
	{
		#region Fileds
		// Fields whose ColumnMap passes true start as null, and those passing false start as
		// string.Empty. So assigning "" to a fresh Mark still counts as a change.
		protected string mark = null;
		protected string stateid = string.Empty;
		protected string statename = string.Empty;
		#endregion
		#region Constructors
		public TPhysiologystateData() : base() {}
		#endregion
		#region Methods
		public override bool Validate()
		{
			bool blRet = base.Validate();

			return blRet;
		}
		public override string ToString()
		{
			return "T_PHYSIOLOGYSTATE";
		}
		[ColumnMap("MARK", "T_PHYSIOLOGYSTATE", DbType.String, true, "", 20)]
		public string Mark
		{
			set
			{
				if (mark != value)
				{
					mark = value;
					if (!_isInitalize)
					{
						// Only an UnChanged entity is promoted to Modified; any other EditState is
						// kept as it is.
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return mark;
			}
		}
		[ColumnMap("STATEID", "T_PHYSIOLOGYSTATE", DbType.String, false, "", 10)]
		public string Stateid
		{
			set
			{
				if (stateid != value)
				{
					stateid = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return stateid;
			}
		}
		[ColumnMap("STATENAME", "T_PHYSIOLOGYSTATE", DbType.String, false, "", 50)]
		public string Statename
		{
			set
			{
				if (statename != value)
				{
					statename = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return statename;
			}
		}
		#endregion
	}
}
