/*
 * Represents one row of the MR_SETINFO table, keyed by the pair BASEINFOID and ID as given in
 * TableMap. Each mapped property's setter stores the new value and, only when the value really
 * differs, moves the inherited EditState from UnChanged to Modified, unless the inherited
 * _isInitalize flag is set. SetInfoIndex is kept in memory only and plays no part in that change
 * tracking.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalRecord
{
    /// <summary>
    /// MRSetinfoData 的摘要说明。
    /// </summary>
    [TableMap("MR_SETINFO", new string[]{"BASEINFOID","ID"})]
    [Serializable]
    public class MRSetinfoData : EntityBase
    {


        public MRSetinfoData()
        {
        }
        public override bool Validate()
        {
            // Adds no checks of its own, so the result is whatever the base validation returns.
            bool flag=base.Validate();
            return flag;
        }
        public override string ToString()
        {
            // Returns the mapped table name rather than any field values.
            return "MR_SETINFO";
        }
        #region Attributes
        #region baseinfoid
        protected string baseinfoid=string.Empty;

        [ColumnMap("BASEINFOID","MR_SETINFO",System.Data.DbType.String,false,"",50)]
		public string Baseinfoid
		{
			get{return this.baseinfoid;}
			set
			{
				// Comparing first means assigning an equal value leaves EditState untouched.
				if(this.baseinfoid!=value)
				{
					this.baseinfoid = value;
					// Only UnChanged becomes Modified, so any other state is kept; while
					// _isInitalize is true nothing is marked.
					if(!_isInitalize&&this.EditState==EntityState.UnChanged)
						this.EditState=EntityState.Modified;
				}
			}
		}
		#endregion

		#region id
        // Backs SetInfoIndex; it has no ColumnMap, unlike the fields around it.
        private int setInfoIndex;
		protected int id=0;

        [ColumnMap("ID","MR_SETINFO",System.Data.DbType.Int32,false,"",4)]
        public int Id
		{
			get{return this.id;}
			set
			{
				if(this.id!=value)
				{
					this.id = value;
					if(!_isInitalize&&this.EditState==EntityState.UnChanged)
						this.EditState=EntityState.Modified;
				}
			}
		}
		#endregion

		#region setname
		protected string setname=string.Empty;

		[ColumnMap("SETNAME","MR_SETINFO",System.Data.DbType.String,false,"",50)]
        public string Setname
		{
			get{return this.setname;}
			set
			{
				if(this.setname!=value)
				{
					this.setname = value;
					if(!_isInitalize&&this.EditState==EntityState.UnChanged)
						this.EditState=EntityState.Modified;
				}
			}
		}
		#endregion

		#region groupname
		protected string groupname=string.Empty;

		[ColumnMap("GROUPNAME","MR_SETINFO",System.Data.DbType.String,false,"",50)]
        public string Groupname
		{
			get{return this.groupname;}
			set
			{
				if(this.groupname!=value)
				{
					this.groupname = value;
					if(!_isInitalize&&this.EditState==EntityState.UnChanged)
						this.EditState=EntityState.Modified;
				}
			}
		}
		#endregion

		#region setvalue
		// Starts as null rather than empty, and its ColumnMap is the only one here whose fourth
		// argument is true.
		protected string setvalue=null;

		[ColumnMap("SETVALUE","MR_SETINFO",System.Data.DbType.String,true,"",50)]
        public string Setvalue
		{
			get{return this.setvalue;}
			set
			{
				if(this.setvalue!=value)
				{
					this.setvalue = value;
					if(!_isInitalize&&this.EditState==EntityState.UnChanged)
						this.EditState=EntityState.Modified;
				}
			}
		}
        #endregion

        #region SetInfoIndex
        /// <summary>
        /// 索引，用于索引前端控件顺序
        /// </summary>
        public int SetInfoIndex
        {
            get { return setInfoIndex; }
            // This setter skips change tracking, so reordering never marks the entity Modified.
            set { setInfoIndex = value; }
        }
        #endregion

        #endregion
    }
}
