/*
 * Defines an entity object mapped through attributes to the T_ANTIMICROBIALREVIEWS table. Each
 * property has a ColumnMap attribute and keeps its value in a protected field. A setter writes the
 * field only when the new value differs, and then moves EditState to Modified unless the entity is
 * initializing or has already left the UnChanged state. Field initializers set the defaults
 * directly, so building an instance does not touch EditState. ToString returns the table name, and
 * Validate adds nothing to the base check.
 */
namespace EntityData.His.Common
{
    using System;
    using SystemFramework.NewCommon;
	
    /// <summary>
    /// The four names passed to TableMap match the ColumnMap names of Currentinhosmark, Inhosid,
    /// Leechdomno and Medicationtime, so renaming one of those columns means changing it in both
    /// places.
    /// </summary>
    [TableMap("T_ANTIMICROBIALREVIEWS", new string[]{"CURRENTINHOSMARK", "INHOSID", "LEECHDOMNO", "MEDICATIONTIME"})]
    [Serializable]
    public class AntimicrobialreviewsData : EntityBase
    {
        protected int currentinhosmark = 0;
        // The two drug combination fields start as null, while the other string fields start as
        // String.Empty.
        protected string drugcombination = null;
        protected string drugcombinationresult = null;
        protected string inhosid = String.Empty;
        protected string leechdomno = String.Empty;
        protected DateTime medicationtime = DateTime.MinValue;
        protected string commentperson = String.Empty;
        // The field is spelled commentTime while its property is Commenttime; like medicationtime,
        // it starts at DateTime.MinValue.
        protected DateTime commentTime = DateTime.MinValue;

        public AntimicrobialreviewsData()
        {
        }

        /// <summary>
        ///对应的表名
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the table name, not a description of the row, so any code that prints or
            // logs an entity sees only T_ANTIMICROBIALREVIEWS.
            return "T_ANTIMICROBIALREVIEWS";
        }

        #region 属性
        /// <summary>
        /// 属性CURRENTINHOSMARK
        /// </summary>
        [ColumnMap("CURRENTINHOSMARK", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.Int32, false, "", 4)]
        public int Currentinhosmark
        {
            set
            {
                // Assigning the current value returns without any change, so repeated writes of
                // the same number never mark the entity modified.
                if(currentinhosmark != value)
                {
                    currentinhosmark = value;
                    // The condition reduces to: not initializing and EditState equal to UnChanged.
                    // Example: a loaded entity in UnChanged that holds 0 and is then given 5
                    // becomes Modified. An entity in any other state keeps that state, and during
                    // initialization no state change happens at all.
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return currentinhosmark;
            }
        }

        /// <summary>
        /// 属性DRUGCOMBINATION
        /// </summary>
        [ColumnMap("DRUGCOMBINATION", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.String, true, "", 10)]
        public string Drugcombination
        {
            set
            {
                // String != compares contents, so assigning an equal string, or assigning null
                // while the field is still null, changes nothing. Assigning String.Empty over the
                // initial null does count as a change.
                if(drugcombination != value)
                {
                    drugcombination = value;
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return drugcombination;
            }
        }

        /// <summary>
        /// 属性DRUGCOMBINATIONRESULT
        /// </summary>
        [ColumnMap("DRUGCOMBINATIONRESULT", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.String, true, "", 20)]
        public string Drugcombinationresult
        {
            set
            {
                if(drugcombinationresult != value)
                {
                    drugcombinationresult = value;
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return drugcombinationresult;
            }
        }

        /// <summary>
        /// 属性INHOSID
        /// </summary>
        [ColumnMap("INHOSID", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.String, false, "", 20)]
        public string Inhosid
        {
            set
            {
                if(inhosid != value)
                {
                    inhosid = value;
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return inhosid;
            }
        }

        /// <summary>
        /// 属性LEECHDOMNO
        /// </summary>
        [ColumnMap("LEECHDOMNO", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.String, false, "", 10)]
        public string Leechdomno
        {
            set
            {
                if(leechdomno != value)
                {
                    leechdomno = value;
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return leechdomno;
            }
        }

        /// <summary>
        /// 属性COMMENTPERSON
        /// </summary>
        [ColumnMap("COMMENTPERSON", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.String, false,"",30)]
        public string Commentperson
        {
            set
            {
                if(commentperson != value)
                {
                    commentperson = value;
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return commentperson;
            }
        }
        /// <summary>
        /// 属性COMMENTTIME
        /// </summary>
        [ColumnMap("COMMENTTIME", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.DateTime, false, "", 30)]
        public DateTime Commenttime
        {
            set
            {
                // DateTime inequality compares ticks and ignores Kind, so a value that differs
                // only in Kind is treated as unchanged.
                if(commentTime != value)
                {
                    commentTime = value;
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return commentTime;
            }
        }
        /// <summary>
        /// 属性MEDICATIONTIME
        /// </summary>
        [ColumnMap("MEDICATIONTIME", "T_ANTIMICROBIALREVIEWS", System.Data.DbType.DateTime, false, "", 10)]
        public DateTime Medicationtime
        {
            set
            {
                if(medicationtime != value)
                {
                    medicationtime = value;
                    if(!(_isInitalize || base.EditState != EntityState.UnChanged))
                        base.EditState = EntityState.Modified;
                }
            }
            get
            {
                return medicationtime;
            }
        }
        #endregion
        /// <summary>
        /// 验证EntityBase派生类
        /// </summary>
        /// <returns>成功返回true;失败返回false</returns>
        public override bool Validate()
        {
            // Returns whatever the base validation decides; no property of this class is checked
            // here.
            bool isValidate = base.Validate();
		return isValidate;
        }
    }
}
