/*
 * Holds one row of the T_PREGNANTREPEATRECORD table as an entity object, with one nullable or
 * plain field per column and a property over each field. The attributes carry the mapping:
 * TableMap names the table and its two key columns, and each ColumnMap gives the column name,
 * table, DbType, a flag, an empty default string and a size. Every setter follows the same
 * pattern. Assigning an equal value does nothing. Assigning a different value stores it and, when
 * _isInitalize is false and EditState is UnChanged, moves the entity to Modified. Only the base
 * class reads that state afterwards.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.DeliveryRoom {
    /// <summary>
    /// Serializable works here because every field is a string, a nullable number, a nullable
    /// DateTime or an int, all of which .NET can serialize.
    /// </summary>
    [Serializable]
    [TableMap("T_PREGNANTREPEATRECORD", new string[]{"DIAGNOSEID", "REPEATERID"})]
    public class TPregnantrepeatrecordData : EntityBase {
        // The constructor adds nothing, so the fields keep their initializers. Every string is
        // null except diagnoseid, which is empty. Every nullable number and the date are null, and
        // repeaterid is 0.
        public TPregnantrepeatrecordData() {
        }

        // Validate adds no checks of its own and returns only the base result. An empty diagnoseid
        // or a zero repeaterid is not rejected here.
        public override bool Validate() {
            bool result =  base.Validate();
            return result;
        }

        // ToString returns the table name, not any field values, so two different records print
        // the same text.
        public override string ToString() {
            return "T_PREGNANTREPEATRECORD";
        }

        // The backing fields are protected, so a subclass can write them directly. Writing a field
        // that way skips the setter, which means EditState is not touched.
        protected string abdominalround = null;

        /// <summary>
        /// 腹定线
        /// </summary>
        [ColumnMap("ABDOMINALROUND", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 20)]
        public string Abdominalround {
            get {
                return  abdominalround;
            }
            set {
                // String == compares content, so assigning a different string instance with the
                // same characters counts as no change. Null and empty are different values,
                // though, so assigning "" over null passes this guard and can mark the entity
                // Modified.
                if(abdominalround == value) return;
                    abdominalround = value;
                // Only UnChanged moves to Modified; any other EditState value is left as it is.
                // While _isInitalize is true, values are stored but the state never changes, so
                // loading data does not look like an edit.
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string bloodpressure = null;

        /// <summary>
        /// 血压
        /// </summary>
        [ColumnMap("BLOODPRESSURE", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 20)]
        public string Bloodpressure {
            get {
                return  bloodpressure;
            }
            set {
                if(bloodpressure == value) return;
                    bloodpressure = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The check date is a nullable DateTime, and its column size is 10.
        protected DateTime? checkupdate = null;

        /// <summary>
        /// 检查日期
        /// </summary>
        [ColumnMap("CHECKUPDATE", "T_PREGNANTREPEATRECORD", DbType.DateTime, true, "", 10)]
        public DateTime? Checkupdate {
            get {
                return  checkupdate;
            }
            set {
                // Lifted == on DateTime? treats two nulls as equal and null versus any date as a
                // change. DateTime equality compares ticks only, so two dates that differ only in
                // Kind count as unchanged.
                if(checkupdate == value) return;
                    checkupdate = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The diagnosis id starts as an empty string rather than null. It is one of the two key
        // columns, so a new entity carries an empty key part until one is set.
        protected string diagnoseid = string.Empty;

        /// <summary>
        /// 诊断ID
        /// </summary>
        [ColumnMap("DIAGNOSEID", "T_PREGNANTREPEATRECORD", DbType.String, false, "", 20)]
        public string Diagnoseid {
            get {
                return  diagnoseid;
            }
            set {
                if(diagnoseid == value) return;
                    diagnoseid = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string direction = null;

        /// <summary>
        /// 方式正确性
        /// </summary>
        [ColumnMap("DIRECTION", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 10)]
        public string Direction {
            get {
                return  direction;
            }
            set {
                if(direction == value) return;
                    direction = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string doctor = null;

        /// <summary>
        /// 医生代码
        /// </summary>
        [ColumnMap("DOCTOR", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 20)]
        public string Doctor {
            get {
                return  doctor;
            }
            set {
                if(doctor == value) return;
                    doctor = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string edema = null;

        /// <summary>
        /// 水肿情况
        /// </summary>
        [ColumnMap("EDEMA", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 20)]
        public string Edema {
            get {
                return  edema;
            }
            set {
                if(edema == value) return;
                    edema = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The fetal heart rate is stored as a nullable int, so "not recorded" (null) is kept
        // separate from 0.
        protected int? fetalheartrate = null;

        /// <summary>
        /// 胎心
        /// </summary>
        [ColumnMap("FETALHEARTRATE", "T_PREGNANTREPEATRECORD", DbType.Int32, true, "", 4)]
        public int? Fetalheartrate {
            get {
                return  fetalheartrate;
            }
            set {
                // Lifted int? equality makes null to 0, or 0 to null, a real change that can mark
                // the entity Modified.
                if(fetalheartrate == value) return;
                    fetalheartrate = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The fundal height is a nullable int with size 4, which matches the Int32 width.
        protected int? fundushigh = null;

        /// <summary>
        /// 宫高
        /// </summary>
        [ColumnMap("FUNDUSHIGH", "T_PREGNANTREPEATRECORD", DbType.Int32, true, "", 4)]
        public int? Fundushigh {
            get {
                return  fundushigh;
            }
            set {
                if(fundushigh == value) return;
                    fundushigh = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // At size 50, the guidance column allows more than most string columns here, which are 20.
        protected string guidanceprocessing = null;

        /// <summary>
        /// 指导及处理意见
        /// </summary>
        [ColumnMap("GUIDANCEPROCESSING", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 50)]
        public string Guidanceprocessing {
            get {
                return  guidanceprocessing;
            }
            set {
                if(guidanceprocessing == value) return;
                    guidanceprocessing = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string hemachrome = null;

        /// <summary>
        /// 血色素
        /// </summary>
        [ColumnMap("HEMACHROME", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 20)]
        public string Hemachrome {
            get {
                return  hemachrome;
            }
            set {
                if(hemachrome == value) return;
                    hemachrome = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string linkup = null;

        /// <summary>
        /// 确保衔接
        /// </summary>
        [ColumnMap("LINKUP", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 20)]
        public string Linkup {
            get {
                return  linkup;
            }
            set {
                if(linkup == value) return;
                    linkup = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The outpatient id is the only column with size 12.
        protected string outpatientid = null;

        /// <summary>
        /// 门诊ID
        /// </summary>
        [ColumnMap("OUTPATIENTID", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 12)]
        public string Outpatientid {
            get {
                return  outpatientid;
            }
            set {
                if(outpatientid == value) return;
                    outpatientid = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The pregnancy week is kept as a string of size 10, not as a number, so its format is up
        // to the caller.
        protected string pregnantweek = null;

        /// <summary>
        /// 孕周
        /// </summary>
        [ColumnMap("PREGNANTWEEK", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 10)]
        public string Pregnantweek {
            get {
                return  pregnantweek;
            }
            set {
                if(pregnantweek == value) return;
                    pregnantweek = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string pressentation = null;

        /// <summary>
        /// 先露部位
        /// </summary>
        [ColumnMap("PRESSENTATION", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 10)]
        public string Pressentation {
            get {
                return  pressentation;
            }
            set {
                if(pressentation == value) return;
                    pressentation = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The print flag is a nullable int, not a bool. The code gives no meaning to its
        // particular values.
        protected int? printtype = null;

        /// <summary>
        /// 是否打印
        /// </summary>
        [ColumnMap("PRINTTYPE", "T_PREGNANTREPEATRECORD", DbType.Int32, true, "", 4)]
        public int? Printtype {
            get {
                return  printtype;
            }
            set {
                if(printtype == value) return;
                    printtype = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // The second key part is a plain int that starts at 0. It cannot be null, so 0 is the only
        // "not set" value.
        protected int repeaterid = 0;

        /// <summary>
        /// 复查ID
        /// </summary>
        [ColumnMap("REPEATERID", "T_PREGNANTREPEATRECORD", DbType.Int32, false, "", 4)]
        public int Repeaterid {
            get {
                return  repeaterid;
            }
            set {
                // On a fresh entity, setting Repeaterid to 0 hits this early return because the
                // field is already 0, so no edit is recorded.
                if(repeaterid == value) return;
                    repeaterid = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // At size 100, the subjective symptom column is the widest here.
        protected string subjectivesympton = null;

        /// <summary>
        /// 自觉症状
        /// </summary>
        [ColumnMap("SUBJECTIVESYMPTON", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 100)]
        public string Subjectivesympton {
            get {
                return  subjectivesympton;
            }
            set {
                if(subjectivesympton == value) return;
                    subjectivesympton = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        protected string urineprotein = null;

        /// <summary>
        /// 尿蛋白
        /// </summary>
        [ColumnMap("URINEPROTEIN", "T_PREGNANTREPEATRECORD", DbType.String, true, "", 20)]
        public string Urineprotein {
            get {
                return  urineprotein;
            }
            set {
                if(urineprotein == value) return;
                    urineprotein = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }

        // Weight is a nullable double with size 8, which matches the Double width.
        protected double? weight = null;

        /// <summary>
        /// 体重
        /// </summary>
        [ColumnMap("WEIGHT", "T_PREGNANTREPEATRECORD", DbType.Double, true, "", 8)]
        public double? Weight {
            get {
                return  weight;
            }
            set {
                // With doubles, NaN never equals itself. Assigning NaN over a stored NaN therefore
                // passes this guard and can mark an UnChanged entity Modified. Values such as 0.0
                // and -0.0 compare equal and are treated as unchanged.
                if(weight == value) return;
                    weight = value;
                if (!_isInitalize && EditState == EntityState.UnChanged) {
                    EditState = EntityState.Modified;
                }
            }
        }
    }
}
