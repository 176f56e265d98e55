/*
 * Holds one observation of a birth process as an EntityBase subclass mapped by TableMap to
 * DR_BIRTHPROCESSOBSERVATIONRECORD, keyed on BIRTHPROCESSID alone. Each property wraps a protected
 * field and carries a ColumnMap giving column, DbType, label and size. All setters share one rule:
 * an assignment equal to the current value is dropped, a new value is stored, and EditState
 * becomes Modified only when _isInitalize is false and EditState is still at its default, so at
 * most the first change after load flips it. Validate and ToString simply pass through to the base
 * check and return the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
namespace EntityData.His.DeliveryRoom
{
    /// <summary>
    ///<para targetDbType="Oracle" dbTableType="Table">主表</para>
    ///<para create_date="2012-3-16 10:36">分娩产程观察记录Entity类.此类代码是系统工具自动生成的，请不要手动修改这些代码.</para>
    /// </summary>
    [TableMap("DR_BIRTHPROCESSOBSERVATIONRECORD", new string[] { "BIRTHPROCESSID" })]
    [Serializable]
    public class DRBirthprocessobservationrecordData:EntityBase
    {
        #region  变量
        // The Int32 key starts at 0, the same value the setter compares against, so a new entity's
        // key reads 0 until one is assigned.
        protected int birthprocessid = 0;
        /// <summary>
        /// 产程的唯一标识
        /// </summary>
        [ColumnMap("BIRTHPROCESSID", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.Int32, false, "产程唯一标识", 4)]
        public int Birthprocessid
        {
            get
            {
                return birthprocessid;
            }
            set
            {
                // Value types are compared with !=, so writing 0 to a new entity counts as no
                // change and leaves EditState untouched.
                if (birthprocessid != value)
            	{
            		birthprocessid = value;
                    // Every setter in this class uses this same guard; after the first one sets
                    // Modified, the condition is false for all later changes, which are stored
                    // without touching EditState again.
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        // Text fields whose ColumnMap flag is false start as string.Empty, while those whose flag
        // is true (Cervical, Cervicaldilatation, Fetalposition, Presentationheight,
        // Presentationpart, Treatment) start as null; in this class the initial value always
        // follows that flag.
        protected string birthregistration = string.Empty;
        /// <summary>
        /// 分娩登记号
        /// </summary>
        [ColumnMap("BIRTHREGISTRATION", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, false, "分娩登记号", 20)]
        public string Birthregistration
        {
            get
            {
                return birthregistration;
            }
            set
            {
                // Because this field starts as string.Empty, assigning "" to a new entity is
                // ignored, but assigning null is a change because null does not equal "", and can
                // mark the entity Modified.
                if (! ( birthregistration == value   ))
            	{
            		birthregistration = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string bloodpressure = string.Empty;
        /// <summary>
        /// 血压
        /// </summary>
        [ColumnMap("BLOODPRESSURE", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, false, "血压", 12)]
        public string Bloodpressure
        {
            get
            {
                return bloodpressure;
            }
            set
            {
                if (! ( bloodpressure == value   ))
            	{
            		bloodpressure = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string caul = string.Empty;
        /// <summary>
        /// 胎膜
        /// </summary>
        [ColumnMap("CAUL", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, false, "胎膜", 12)]
        public string Caul
        {
            get
            {
                return caul;
            }
            set
            {
                if (! ( caul == value   ))
            	{
            		caul = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        // Starts as null, unlike the empty-string fields above, so a reader of Cervical must
        // handle null on a fresh entity.
        protected string cervical = null;
        /// <summary>
        /// 宫颈
        /// </summary>
        [ColumnMap("CERVICAL", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, true, "宫颈", 12)]
        public string Cervical
        {
            get
            {
                return cervical;
            }
            set
            {
                // Here the reverse of the empty-string fields holds: assigning null is ignored,
                // while assigning "" is stored and can mark the entity Modified.
                if (! ( cervical == value   ))
            	{
            		cervical = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string cervicaldilatation = null;
        /// <summary>
        /// 宫口
        /// </summary>
        [ColumnMap("CERVICALDILATATION", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, true, "宫口", 12)]
        public string Cervicaldilatation
        {
            get
            {
                return cervicaldilatation;
            }
            set
            {
                if (! ( cervicaldilatation == value   ))
            	{
            		cervicaldilatation = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string contractioninterval = string.Empty;
        /// <summary>
        /// 宫缩间隔
        /// </summary>
        [ColumnMap("CONTRACTIONINTERVAL", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, false, "宫缩间隔", 12)]
        public string Contractioninterval
        {
            get
            {
                return contractioninterval;
            }
            set
            {
                if (! ( contractioninterval == value   ))
            	{
            		contractioninterval = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string contractionsustained = string.Empty;
        /// <summary>
        /// 宫缩持续
        /// </summary>
        [ColumnMap("CONTRACTIONSUSTAINED", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, false, "宫缩持续", 12)]
        public string Contractionsustained
        {
            get
            {
                return contractionsustained;
            }
            set
            {
                if (! ( contractionsustained == value   ))
            	{
            		contractionsustained = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected int fetalheart = 0;
        /// <summary>
        /// 胎心
        /// </summary>
        [ColumnMap("FETALHEART", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.Int32, false, "胎心", 4)]
        public int Fetalheart
        {
            get
            {
                return fetalheart;
            }
            set
            {
                // Same value-type comparison as the key: on a new entity, setting 140 stores it
                // and marks Modified; setting 140 again does nothing.
                if (fetalheart != value)
            	{
            		fetalheart = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string fetalposition = null;
        /// <summary>
        /// 胎位
        /// </summary>
        [ColumnMap("FETALPOSITION", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, true, "胎位", 12)]
        public string Fetalposition
        {
            get
            {
                return fetalposition;
            }
            set
            {
                if (! ( fetalposition == value   ))
            	{
            		fetalposition = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        // Starts at DateTime.MinValue, so a new entity reports that value until a time is
        // assigned, and assigning DateTime.MinValue itself counts as no change.
        protected DateTime observetime = DateTime.MinValue;
        /// <summary>
        /// 观察时间
        /// </summary>
        [ColumnMap("OBSERVETIME", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.DateTime, false, "观察时间", 10)]
        public DateTime Observetime
        {
            get
            {
                return observetime;
            }
            set
            {
                // DateTime == compares ticks only and ignores Kind, so the same clock value with a
                // different Kind is treated as unchanged and the stored Kind is kept.
                if (! ( observetime == value   ))
            	{
            		observetime = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string presentationheight = null;
        /// <summary>
        /// 先露棘平线
        /// </summary>
        [ColumnMap("PRESENTATIONHEIGHT", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, true, "先露棘平线", 12)]
        public string Presentationheight
        {
            get
            {
                return presentationheight;
            }
            set
            {
                if (! ( presentationheight == value   ))
            	{
            		presentationheight = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string presentationpart = null;
        /// <summary>
        /// 先露方位
        /// </summary>
        [ColumnMap("PRESENTATIONPART", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, true, "先露方位", 12)]
        public string Presentationpart
        {
            get
            {
                return presentationpart;
            }
            set
            {
                if (! ( presentationpart == value   ))
            	{
            		presentationpart = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        // The sizes in ColumnMap are not checked here; the setter stores a string of any length,
        // so Scrutator can hold more than 16 characters in memory.
        protected string scrutator = string.Empty;
        /// <summary>
        /// 检查者
        /// </summary>
        [ColumnMap("SCRUTATOR", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, false, "检查者", 16)]
        public string Scrutator
        {
            get
            {
                return scrutator;
            }
            set
            {
                if (! ( scrutator == value   ))
            	{
            		scrutator = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        // Treatment has the largest size in this class, 50, against 12 for most text fields; again
        // the setter does not enforce it.
        protected string treatment = null;
        /// <summary>
        /// 处置
        /// </summary>
        [ColumnMap("TREATMENT", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, true, "处置", 50)]
        public string Treatment
        {
            get
            {
                return treatment;
            }
            set
            {
                if (! ( treatment == value   ))
            	{
            		treatment = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string uterinecontraction = string.Empty;
        /// <summary>
        /// 宫缩强度
        /// </summary>
        [ColumnMap("UTERINECONTRACTION", "DR_BIRTHPROCESSOBSERVATIONRECORD", DbType.String, false, "宫缩强度", 12)]
        public string Uterinecontraction
        {
            get
            {
                return uterinecontraction;
            }
            set
            {
                // The last mapped field, and like the others it starts from string.Empty and
                // follows the shared change rule.
                if (! ( uterinecontraction == value   ))
            	{
            		uterinecontraction = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        #endregion
        #region 构造函数和析构函数
        // Does no work; every field keeps its initializer, and _isInitalize and EditState start at
        // whatever EntityBase gives them.
        public DRBirthprocessobservationrecordData() 
        {
        }
        #endregion
        #region 复制和校验
        public override bool Validate()
        {
            // No class-specific checks are added; the outcome depends entirely on
            // EntityBase.Validate.
            bool result = base.Validate();
            return result;            
        }
        /// <summary>
        /// 获取数据实体表名
        /// </summary>
        /// <returns>类名</returns>
        public override string ToString()
        {
            // Returns the mapped table name, matching the TableMap attribute, not the class name.
            return ("DR_BIRTHPROCESSOBSERVATIONRECORD");
        }
        #endregion

        
    }
}
