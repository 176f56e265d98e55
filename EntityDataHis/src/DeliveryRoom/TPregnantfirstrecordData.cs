/*
 * Holds one row of the T_PREGNANTFIRSTRECORD table as a serializable entity. Each protected field
 * backs one public property, and the property's ColumnMap attribute ties it to a column name, a
 * DbType and a number. The TableMap attribute lists DIAGNOSEID and OUTPATIENTID. Every setter
 * follows the same path: compare the incoming value with the field, store it only if it differs,
 * then switch the inherited EditState to Modified unless the inherited _isInitalize flag is true
 * or the entity is Added. Values set while _isInitalize is true therefore leave EditState
 * untouched. Validate defers to the base class, and ToString returns the table name.
 */
namespace EntityData.His.DeliveryRoom
{
    /// <summary>
    /// 产科首次病程(t_pregnantfirstrecord)数据访问实体类
    /// </summary>
	[System.Serializable]
	[SystemFramework.NewCommon.TableMap("T_PREGNANTFIRSTRECORD", new string[] { "DIAGNOSEID", "OUTPATIENTID" })]
	public class TPregnantfirstrecordData : SystemFramework.NewCommon.EntityBase
	{
		#region Model
		// Backing fields start as null to mean "no value in this column". Nullable value types
		// (Int32?, Double?, DateTime?) let numeric and date columns stay null instead of reading
		// as 0 or DateTime.MinValue.
		protected System.Int32? abdominalround = null;
		protected System.String bloodpressure = null;
		protected System.String breast = null;
		protected System.Int32? childre = null;
		// Kept as a String mapped to DbType.String with 30 in its ColumnMap, so any date or time
		// text it holds is neither parsed nor checked by this class.
		protected System.String datehour = null;
		// Starts as string.Empty rather than null, like outpatientid. These two are the columns
		// named in TableMap, and the only ones whose ColumnMap fourth argument is false.
		protected System.String diagnoseid = string.Empty;
		protected System.String diagnosis = null;
		protected System.String direction = null;
		protected System.String doctor = null;
		// The three DateTime? fields (this one, firstdiagnosis and theperiod) are independent.
		// Nothing here derives one from another or checks their order.
		protected System.DateTime? expectchildbirthdate = null;
		protected System.String familyhistory = null;
		protected System.String fetalheart = null;
		protected System.DateTime? firstdiagnosis = null;
		protected System.String firstperiod = null;
		protected System.Int32? fundushigh = null;
		protected System.Int32? gecrestdiameter = null;
		protected System.Int32? geratchetdiameter = null;
		protected System.Int32? geshamediameter = null;
		protected System.String heart = null;
		// Together with weight, the only Double? fields. Every other number in the record is an
		// Int32?.
		protected System.Double? height = null;
		protected System.String hemachrome = null;
		protected System.String husbandblood = null;
		protected System.String husbandrh = null;
		protected System.String limbs = null;
		protected System.String liver = null;
		protected System.String lung = null;
		// Stored as an Int32?. This class gives its values no meaning and does no range check.
		protected System.Int32? lying = null;
		protected System.String nipple = null;
		protected System.String other = null;
		// Starts as string.Empty, so a freshly constructed entity holds "" here, not null, until a
		// value is assigned.
		protected System.String outpatientid = string.Empty;
		protected System.String period = null;
		protected System.String periodweek = null;
		protected System.String pharmacy = null;
		protected System.Int32? plateletcount = null;
		protected System.String pregnancyknowledge = null;
		protected System.String pregnantblood = null;
		protected System.String pregnantprevioushistory = null;
		protected System.String pregnantreaction = null;
		protected System.String pregnantrh = null;
		protected System.Int32? pregnanttime = null;
		protected System.String pregnantweek = null;
		protected System.String presentillnesshistory = null;
		protected System.String pressentation = null;
		protected System.String previoushistory = null;
		// Not read by any logic in this class. It is only stored, compared in its setter and
		// exposed.
		protected System.Int32? printtype = null;
		protected System.String quickening = null;
		protected System.String spinal = null;
		protected System.String spleen = null;
		protected System.DateTime? theperiod = null;
		// Held as an Int32?, while periodweek, which has the same summary text, is a String. The
		// class does not keep the two in step.
		protected System.Int32? times = null;
		protected System.String touchpoison = null;
		protected System.String touchradiation = null;
		protected System.Int32? transverseoutletdiameter = null;
		protected System.String urineprotein = null;
		protected System.String virusinfection = null;
		protected System.Double? weight = null;

		#endregion

		/// <summary>
		/// 初始化实体
		/// </summary>
		public TPregnantfirstrecordData()
		{
		}

		// Returns base.Validate() unchanged. This class contributes no rule of its own, so the
		// result is whatever the base entity decides.
		public override bool Validate()
		{
			bool result = base.Validate();

			return result;
		}

		// Returns the same literal that TableMap and every ColumnMap in this class use. Renaming
		// the table means changing all of these strings together.
		public override string ToString()
		{
			return "T_PREGNANTFIRSTRECORD";
		}

		#region 属性定义

        /// <summary>
        /// 腹围(cm)(ABDOMINALROUND)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("ABDOMINALROUND", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Abdominalround
		{
			get { return abdominalround; }
			set
			{
				// For nullable types the lifted != is true when exactly one side is null or both
				// hold different values. Null over null is no change, 5 over 5 is no change, and 0
				// over null is a change.
				if (abdominalround != value || !(abdominalround == value))
				{
					// The new value is stored whenever the values differ, even while _isInitalize
					// is true. Only the EditState update below is conditional.
					abdominalround = value;
					// The state switches only when not initializing and not Added. A new Added
					// entity stays Added however often it is edited. Any other EditState,
					// including Modified itself, is overwritten with Modified.
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						// Setting Modified again on an already Modified entity changes nothing, so
						// repeated edits are harmless. Reassigning an equal value never reaches
						// this line.
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 血压(BLOODPRESSURE)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("BLOODPRESSURE", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 40)]
		public System.String Bloodpressure
		{
			get { return bloodpressure; }
			set
			{
				// String != compares contents ordinally, and null and "" count as different.
				// Assigning "" to a fresh entity whose field is null therefore marks it Modified.
				if (bloodpressure != value)
				{
					bloodpressure = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 乳房(BREAST)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("BREAST", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Breast
		{
			get { return breast; }
			set
			{
				// The setter neither trims nor truncates. A value longer than the 20 in this
				// column's ColumnMap is stored as given.
				if (breast != value)
				{
					breast = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 子宫壁(CHILDRE)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("CHILDRE", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Childre
		{
			get { return childre; }
			set
			{
				// Assigning null over 5 is a change and marks the entity, while null over null
				// returns without touching EditState.
				if (childre != value || !(childre == value))
				{
					childre = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 日期时间(DATEHOUR)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("DATEHOUR", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 30)]
        public System.String Datehour
		{
			get { return datehour; }
			set
			{
				// Compared as plain text, so "08:00" and "8:00" differ and switching between them
				// dirties the entity even if they mean the same time.
				if (datehour != value)
				{
					datehour = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 诊断编号(DIAGNOSEID)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("DIAGNOSEID", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, false, "", 20)]
        public System.String Diagnoseid
		{
			get { return diagnoseid; }
			set
			{
				// The field starts as "", so assigning "" to a new entity is no change, but
				// assigning null is one and stores null in a column whose ColumnMap fourth
				// argument is false.
				if (diagnoseid != value)
				{
					diagnoseid = value;
					// A change to this TableMap-listed column follows the same rule as any other
					// column: a loaded entity becomes Modified.
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 初步诊断(DIAGNOSIS)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("DIAGNOSIS", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 40)]
		public System.String Diagnosis
		{
			get { return diagnosis; }
			set
			{
				// The comparison is case-sensitive, so replacing "abc" with "ABC" counts as a
				// change.
				if (diagnosis != value)
				{
					diagnosis = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 产道(DIRECTION)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("DIRECTION", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Direction
		{
			get { return direction; }
			set
			{
				// Whitespace matters: a value with a trailing space differs from the same text
				// without it and marks the entity.
				if (direction != value)
				{
					direction = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 医生(DOCTOR)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("DOCTOR", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Doctor
		{
			get { return doctor; }
			set
			{
				// When the entity is Added, this assignment stores the name but EditState stays
				// Added.
				if (doctor != value)
				{
					doctor = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 预产期(EXPECTCHILDBIRTHDATE)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("EXPECTCHILDBIRTHDATE", "T_PREGNANTFIRSTRECORD", System.Data.DbType.DateTime, true, "", 4)]
		public System.DateTime? Expectchildbirthdate
		{
			get { return expectchildbirthdate; }
			set
			{
				// DateTime equality compares ticks, so the same calendar day at midnight and at
				// noon are different values and the entity is marked.
				if (expectchildbirthdate != value || !(expectchildbirthdate == value))
				{
					expectchildbirthdate = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 家族史(FAMILYHISTORY)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("FAMILYHISTORY", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 30)]
		public System.String Familyhistory
		{
			get { return familyhistory; }
			set
			{
				// The setter raises no event. The only side effect beyond storing the value is the
				// EditState update.
				if (familyhistory != value)
				{
					familyhistory = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 胎心(FETALHEART)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("FETALHEART", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Fetalheart
		{
			get { return fetalheart; }
			set
			{
				// While _isInitalize is true, a new value is stored here but EditState keeps
				// whatever state it had.
				if (fetalheart != value)
				{
					fetalheart = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 初诊时间(FIRSTDIAGNOSIS)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("FIRSTDIAGNOSIS", "T_PREGNANTFIRSTRECORD", System.Data.DbType.DateTime, true, "", 10)]
		public System.DateTime? Firstdiagnosis
		{
			get { return firstdiagnosis; }
			set
			{
				// DateTime equality ignores Kind, so two values with equal ticks but different
				// Kind count as equal and are not stored.
				if (firstdiagnosis != value || !(firstdiagnosis == value))
				{
					firstdiagnosis = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 初潮年龄(FIRSTPERIOD)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("FIRSTPERIOD", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Firstperiod
		{
			get { return firstperiod; }
			set
			{
				// Kept as text, so no numeric comparison applies; "13" and "13 " are different
				// values here.
				if (firstperiod != value)
				{
					firstperiod = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 宫底高度(cm)(FUNDUSHIGH)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("FUNDUSHIGH", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Fundushigh
		{
			get { return fundushigh; }
			set
			{
				// No range check: 0 or a negative number is stored like any other value and marks
				// the entity.
				if (fundushigh != value || !(fundushigh == value))
				{
					fundushigh = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 入口前后径(GECRESTDIAMETER)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("GECRESTDIAMETER", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Gecrestdiameter
		{
			get { return gecrestdiameter; }
			set
			{
				// Assigning the same number twice stores it once. The second call finds no
				// difference and returns.
				if (gecrestdiameter != value || !(gecrestdiameter == value))
				{
					gecrestdiameter = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 坐棘径(GERATCHETDIAMETER)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("GERATCHETDIAMETER", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Geratchetdiameter
		{
			get { return geratchetdiameter; }
			set
			{
				// Example: the field holds 10; setting 10 leaves both the field and EditState as
				// they were, and setting 11 stores 11 and marks a loaded entity Modified.
				if (geratchetdiameter != value || !(geratchetdiameter == value))
				{
					geratchetdiameter = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 耻骨弓径(GESHAMEDIAMETER)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("GESHAMEDIAMETER", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Geshamediameter
		{
			get { return geshamediameter; }
			set
			{
				// Like the other Int32? measurements here, null is a valid value and clearing a
				// stored number counts as a change.
				if (geshamediameter != value || !(geshamediameter == value))
				{
					geshamediameter = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 心(HEART)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("HEART", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Heart
		{
			get { return heart; }
			set
			{
				// The getter returns the field as stored, null included. No default text replaces
				// a missing value.
				if (heart != value)
				{
					heart = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 身高(cm)(HEIGHT)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("HEIGHT", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Double, true, "", 8)]
		public System.Double? Height
		{
			get { return height; }
			set
			{
				// Double.NaN != NaN is true, so assigning NaN over NaN counts as a change on every
				// call and marks the entity each time.
				if (height != value || !(height == value))
				{
					height = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 血红蛋白(HEMACHROME)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("HEMACHROME", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Hemachrome
		{
			get { return hemachrome; }
			set
			{
				// Kept as text, so "120" and "120.0" differ and switching between them counts as a
				// change.
				if (hemachrome != value)
				{
					hemachrome = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 丈夫血型(HUSBANDBLOOD)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("HUSBANDBLOOD", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 5)]
		public System.String Husbandblood
		{
			get { return husbandblood; }
			set
			{
				// The setter does not compare the value with the 5 in this column's ColumnMap;
				// longer strings are stored unchanged.
				if (husbandblood != value)
				{
					husbandblood = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 丈夫RH血型(HUSBANDRH)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("HUSBANDRH", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 5)]
		public System.String Husbandrh
		{
			get { return husbandrh; }
			set
			{
				// Same string rule as husbandblood: null, "" and any text are all distinct values.
				if (husbandrh != value)
				{
					husbandrh = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 四肢(LIMBS)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("LIMBS", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Limbs
		{
			get { return limbs; }
			set
			{
				// An empty string over null is a change; null over null is not.
				if (limbs != value)
				{
					limbs = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 肝(LIVER)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("LIVER", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Liver
		{
			get { return liver; }
			set
			{
				// This setter has the same shape as every other string setter in the class.
				if (liver != value)
				{
					liver = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 肺(LUNG)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("LUNG", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Lung
		{
			get { return lung; }
			set
			{
				// The value is stored before EditState is checked. The field is updated whatever
				// the state decision turns out to be.
				if (lung != value)
				{
					lung = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 胎位(LYING)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("LYING", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Lying
		{
			get { return lying; }
			set
			{
				// The stored number is not interpreted or range-checked here; any Int32 value or
				// null is accepted.
				if (lying != value || !(lying == value))
				{
					lying = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 乳头(NIPPLE)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("NIPPLE", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Nipple
		{
			get { return nipple; }
			set
			{
				// No normalization is applied, so different spellings of the same finding are
				// stored as different values.
				if (nipple != value)
				{
					nipple = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 其它(OTHER)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("OTHER", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 40)]
		public System.String Other
		{
			get { return other; }
			set
			{
				// The setter does not compare the value with the 40 in this column's ColumnMap.
				if (other != value)
				{
					other = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 门诊号(OUTPATIENTID)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("OUTPATIENTID", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, false, "", 12)]
        public System.String Outpatientid
		{
			get { return outpatientid; }
			set
			{
				// The field starts as "", so on a new entity "" is no change and null is. Like
				// Diagnoseid, it is a column whose ColumnMap fourth argument is false.
				if (outpatientid != value)
				{
					outpatientid = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 行经情况(PERIOD)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PERIOD", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Period
		{
			get { return period; }
			set
			{
				// Kept as free text; nothing here splits or parses it.
				if (period != value)
				{
					period = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 经期(PERIODWEEK)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PERIODWEEK", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Periodweek
		{
			get { return periodweek; }
			set
			{
				// This text field and the Int32? Times share a summary, but setting one never
				// updates the other.
				if (periodweek != value)
				{
					periodweek = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 药物情况(PHARMACY)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PHARMACY", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 50)]
		public System.String Pharmacy
		{
			get { return pharmacy; }
			set
			{
				// Given 50 in its ColumnMap; the setter does not compare length.
				if (pharmacy != value)
				{
					pharmacy = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 血小板计数(PLATELETCOUNT)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PLATELETCOUNT", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Plateletcount
		{
			get { return plateletcount; }
			set
			{
				// Accepts any Int32 value including 0 and negatives; the setter does no range or
				// unit check.
				if (plateletcount != value || !(plateletcount == value))
				{
					plateletcount = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 妊娠知识(PREGNANCYKNOWLEDGE)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREGNANCYKNOWLEDGE", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 50)]
		public System.String Pregnancyknowledge
		{
			get { return pregnancyknowledge; }
			set
			{
				// Null and "" are distinct here: clearing text to "" after a load marks the entity
				// even if null was loaded.
				if (pregnancyknowledge != value)
				{
					pregnancyknowledge = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 妊娠血型(PREGNANTBLOOD)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREGNANTBLOOD", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 5)]
		public System.String Pregnantblood
		{
			get { return pregnantblood; }
			set
			{
				// Stored as given; nothing here relates it to husbandblood.
				if (pregnantblood != value)
				{
					pregnantblood = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 妊娠史(PREGNANTPREVIOUSHISTORY)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREGNANTPREVIOUSHISTORY", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 30)]
		public System.String Pregnantprevioushistory
		{
			get { return pregnantprevioushistory; }
			set
			{
				// Same string rule as the other history fields: any content difference, including
				// case, marks a loaded entity.
				if (pregnantprevioushistory != value)
				{
					pregnantprevioushistory = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 妊娠反应(PREGNANTREACTION)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREGNANTREACTION", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 30)]
		public System.String Pregnantreaction
		{
			get { return pregnantreaction; }
			set
			{
				// Stored exactly as given, with no trimming.
				if (pregnantreaction != value)
				{
					pregnantreaction = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 妊娠RH血型(PREGNANTRH)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREGNANTRH", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 5)]
		public System.String Pregnantrh
		{
			get { return pregnantrh; }
			set
			{
				// Independent of husbandrh; the two values are not compared with each other.
				if (pregnantrh != value)
				{
					pregnantrh = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 妊娠次数(PREGNANTTIME)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREGNANTTIME", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Pregnanttime
		{
			get { return pregnanttime; }
			set
			{
				// Null and 0 differ, so assigning 0 to a field holding null counts as a change.
				if (pregnanttime != value || !(pregnanttime == value))
				{
					pregnanttime = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 孕周(PREGNANTWEEK)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREGNANTWEEK", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 10)]
		public System.String Pregnantweek
		{
			get { return pregnantweek; }
			set
			{
				// Kept as text with 10 in its ColumnMap, so values such as week-plus-day notation
				// are stored without parsing.
				if (pregnantweek != value)
				{
					pregnantweek = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 现病史(PRESENTILLNESSHISTORY)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PRESENTILLNESSHISTORY", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 40)]
		public System.String Presentillnesshistory
		{
			get { return presentillnesshistory; }
			set
			{
				// Updated in place; no previous value is kept, so the old text cannot be recovered
				// from the entity.
				if (presentillnesshistory != value)
				{
					presentillnesshistory = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 胎先露(PRESSENTATION)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PRESSENTATION", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Pressentation
		{
			get { return pressentation; }
			set
			{
				// The property and field keep their spelling; the ColumnMap names the column the
				// same way.
				if (pressentation != value)
				{
					pressentation = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 既往史(PREVIOUSHISTORY)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PREVIOUSHISTORY", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 30)]
		public System.String Previoushistory
		{
			get { return previoushistory; }
			set
			{
				// Only the EditState flag records that a change happened, not which property
				// changed.
				if (previoushistory != value)
				{
					previoushistory = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 列印类型(PRINTTYPE)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("PRINTTYPE", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Printtype
		{
			get { return printtype; }
			set
			{
				// Any Int32 value or null is accepted, and no code in this class branches on it.
				if (printtype != value || !(printtype == value))
				{
					printtype = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 胎动(QUICKENING)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("QUICKENING", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 30)]
		public System.String Quickening
		{
			get { return quickening; }
			set
			{
				// Stored as text with 30 in its ColumnMap.
				if (quickening != value)
				{
					quickening = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 脊柱(SPINAL)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("SPINAL", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Spinal
		{
			get { return spinal; }
			set
			{
				// Reassigning the current text returns early and leaves EditState untouched.
				if (spinal != value)
				{
					spinal = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 脾(SPLEEN)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("SPLEEN", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Spleen
		{
			get { return spleen; }
			set
			{
				// An empty entity holds null here until assigned.
				if (spleen != value)
				{
					spleen = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 末次月经(THEPERIOD)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("THEPERIOD", "T_PREGNANTFIRSTRECORD", System.Data.DbType.DateTime, true, "", 4)]
		public System.DateTime? Theperiod
		{
			get { return theperiod; }
			set
			{
				// Nothing here checks this date against expectchildbirthdate or firstdiagnosis;
				// each date is set on its own.
				if (theperiod != value || !(theperiod == value))
				{
					theperiod = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 经期(TIMES)
        /// </summary>
		[SystemFramework.NewCommon.ColumnMap("TIMES", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Times
		{
			get { return times; }
			set
			{
				// Assigning 0 over null counts as a change, while null over null does not.
				if (times != value || !(times == value))
				{
					times = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 接触毒物(TOUCHPOISON)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("TOUCHPOISON", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 40)]
		public System.String Touchpoison
		{
			get { return touchpoison; }
			set
			{
				// Has 40 in its ColumnMap; the setter does no length check.
				if (touchpoison != value)
				{
					touchpoison = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 接触放射线(TOUCHRADIATION)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("TOUCHRADIATION", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 40)]
		public System.String Touchradiation
		{
			get { return touchradiation; }
			set
			{
				// Same string handling as touchpoison; the two fields are independent.
				if (touchradiation != value)
				{
					touchradiation = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 骨盆横径(cm)(TRANSVERSEOUTLETDIAMETER)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("TRANSVERSEOUTLETDIAMETER", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Int32, true, "", 4)]
		public System.Int32? Transverseoutletdiameter
		{
			get { return transverseoutletdiameter; }
			set
			{
				// Accepts any Int32 value, including 0 and negatives, without checking its range.
				if (transverseoutletdiameter != value || !(transverseoutletdiameter == value))
				{
					transverseoutletdiameter = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 尿蛋白(URINEPROTEIN)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("URINEPROTEIN", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 20)]
		public System.String Urineprotein
		{
			get { return urineprotein; }
			set
			{
				// Kept as text, so results written in different forms count as different values.
				if (urineprotein != value)
				{
					urineprotein = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 病毒感染(VIRUSINFECTION)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("VIRUSINFECTION", "T_PREGNANTFIRSTRECORD", System.Data.DbType.String, true, "", 40)]
		public System.String Virusinfection
		{
			get { return virusinfection; }
			set
			{
				// Has 40 in its ColumnMap; stored without length check or trimming.
				if (virusinfection != value)
				{
					virusinfection = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
        /// <summary>
        /// 体重(kg)(WEIGHT)
        /// </summary>
        [SystemFramework.NewCommon.ColumnMap("WEIGHT", "T_PREGNANTFIRSTRECORD", System.Data.DbType.Double, true, "", 8)]
		public System.Double? Weight
		{
			get { return weight; }
			set
			{
				// Lifted double equality treats 0.0 and -0.0 as equal, so switching between them
				// is not a change, while NaN over NaN always is.
				if (weight != value || !(weight == value))
				{
					weight = value;
					if (!_isInitalize && (EditState != SystemFramework.NewCommon.EntityState.Added))
					{
						EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}

        #endregion
	}
}
