/*
 * Names the columns of CP_PATIENTSDOCTOR as string constants, so code that builds SQL or reads
 * rows shares one spelling of each column.
 */
namespace EntityDAO.His.ClinicalPathway
{
    /// <summary>
    /// 临床路径患者开医嘱信息表 CP_PATIENTSDOCTOR 的列名。
    /// </summary>
    public static class CPPatientsdoctorTable
    {
        /// <summary>
        /// Each constant holds its own name minus the _FIELD suffix, and the members are in
        /// alphabetical order.
        /// </summary>
        public const string DOSE_FIELD = "DOSE";
        public const string EXPENTION_FIELD = "EXPENTION";
        public const string FREQID_FIELD = "FREQID";
        public const string ISGENERATE_FIELD = "ISGENERATE";
        public const string MEDORDGROUP_FIELD = "MEDORDGROUP";
        public const string MEDORDID_FIELD = "MEDORDID";
        public const string MEDORDTYPE_FIELD = "MEDORDTYPE";
        public const string OFFICEID_FIELD = "OFFICEID";
        public const string OFFICENAME_FIELD = "OFFICENAME";
        public const string PATIENTSCLINICALID_FIELD = "PATIENTSCLINICALID";
        public const string PATIENTSDOCTORID_FIELD = "PATIENTSDOCTORID";
        public const string PATIENTSFORMCONTENTSID_FIELD = "PATIENTSFORMCONTENTSID";
        public const string REMARK_FIELD = "REMARK";
        public const string UNIT_FIELD = "UNIT";
        public const string UNITPRICE_FIELD = "UNITPRICE";
        public const string USAGEID_FIELD = "USAGEID";
    }
}
