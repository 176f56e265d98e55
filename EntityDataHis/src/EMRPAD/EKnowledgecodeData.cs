/*
 * Defines an entity object for the E_KNOWLEDGECODE table whose mapping comes from attributes.
 * TableMap names the table and CODENO as its key column, and each property's ColumnMap gives the
 * column name, table, DbType, a flag, a caption and a length. Every setter follows one pattern: it
 * stores a new value only when it differs from the current one, then moves the inherited EditState
 * from UnChanged to Modified unless _isInitalize is set. Validate and ToString override EntityBase
 * members, and Validate adds no checks of its own.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
	/// <summary>
	/// E_KNOWLEDGECODE:知识库目录字典实体类
	/// </summary>
	[Serializable]
	[TableMap( "E_KNOWLEDGECODE", new string[] { "CODENO"} )]
	public class EKnowledgecodeData : EntityBase
	{
		#region Model

		// codeno starts as "0" padded on the left with '0' to four characters, i.e. "0000", so a
		// new entity has a non-null code.
		protected string codeno = "0".PadLeft( 4, '0' );
		protected string customno = null;
		protected string filename = null;
		protected string keycontent = null;
		// keystring and ownertype start as empty strings while the other fields except codeno
		// start null. Together with codeno, these are the three fields whose ColumnMap passes
		// false as the fourth argument.
		protected string keystring = string.Empty;
		protected string keytype = null;
		protected string officeid = null;
		protected string ownerid = null;
		protected string ownertype = string.Empty;
		protected string spellno = null;


		/// <summary>
		/// 代码
		/// </summary>
		[ColumnMap( "CODENO", "E_KNOWLEDGECODE", DbType.String, false, "代码", 20 )]
		public string Codeno
		{
			set
			{
				// The string comparison is by value, so assigning an equal string leaves both the
				// field and EditState untouched.
				if ( this.codeno != value )
				{
					this.codeno = value;
					// The state is only raised from UnChanged: an entity already in another state
					// keeps it. While _isInitalize is true, values load without marking the entity
					// Modified.
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.codeno;
			}
		}
		/// <summary>
		/// 自定义码
		/// </summary>
		[ColumnMap( "CUSTOMNO", "E_KNOWLEDGECODE", DbType.String, true, "自定义码", 20 )]
		public string Customno
		{
			set
			{
				if ( this.customno != value )
				{
					this.customno = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.customno;
			}
		}
		/// <summary>
		/// 文件名称
		/// </summary>
		[ColumnMap( "FILENAME", "E_KNOWLEDGECODE", DbType.String, true, "文件名称", 50 )]
		public string Filename
		{
			set
			{
				if ( this.filename != value )
				{
					this.filename = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.filename;
			}
		}
		/// <summary>
		/// 内容
		/// </summary>
		[ColumnMap( "KEYCONTENT", "E_KNOWLEDGECODE", DbType.String, true, "内容", 1000 )]
		public string Keycontent
		{
			set
			{
				if ( this.keycontent != value )
				{
					this.keycontent = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.keycontent;
			}
		}
		/// <summary>
		/// 关键字
		/// </summary>
		[ColumnMap( "KEYSTRING", "E_KNOWLEDGECODE", DbType.String, false, "关键字", 50 )]
		public string Keystring
		{
			set
			{
				if ( this.keystring != value )
				{
					this.keystring = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.keystring;
			}
		}
		/// <summary>
		/// 类型
		/// </summary>
		[ColumnMap( "KEYTYPE", "E_KNOWLEDGECODE", DbType.String, true, "类型", 20 )]
		public string Keytype
		{
			set
			{
				if ( this.keytype != value )
				{
					this.keytype = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.keytype;
			}
		}
		/// <summary>
		/// 科室ID
		/// </summary>
		[ColumnMap( "OFFICEID", "E_KNOWLEDGECODE", DbType.String, true, "科室ID", 20 )]
		public string Officeid
		{
			set
			{
				if ( this.officeid != value )
				{
					this.officeid = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.officeid;
			}
		}
		/// <summary>
		/// 所有者ID
		/// </summary>
		[ColumnMap( "OWNERID", "E_KNOWLEDGECODE", DbType.String, true, "所有者ID", 20 )]
		public string Ownerid
		{
			set
			{
				if ( this.ownerid != value )
				{
					this.ownerid = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.ownerid;
			}
		}
		/// <summary>
		/// 所有者类型
		/// </summary>
		[ColumnMap( "OWNERTYPE", "E_KNOWLEDGECODE", DbType.String, false, "所有者类型", 20 )]
		public string Ownertype
		{
			set
			{
				if ( this.ownertype != value )
				{
					this.ownertype = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.ownertype;
			}
		}
		/// <summary>
		/// 助记码
		/// </summary>
		[ColumnMap( "SPELLNO", "E_KNOWLEDGECODE", DbType.String, true, "助记码", 20 )]
		public string Spellno
		{
			set
			{
				if ( this.spellno != value )
				{
					this.spellno = value;
					if ( !_isInitalize && this.EditState == EntityState.UnChanged )
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
			get
			{
				return this.spellno;
			}
		}
		#endregion

		#region EntityBase

		// Returns base.Validate() unchanged, so the result is whatever EntityBase decides; no
		// field-specific rule is checked here.
		public override bool Validate()
		{
			bool ret = base.Validate();

			return ret;
		}
		// Returns the table name rather than any field value, so every instance prints the same
		// text.
		public override string ToString()
		{
			return "E_KNOWLEDGECODE";
		}
		#endregion
	}
}
