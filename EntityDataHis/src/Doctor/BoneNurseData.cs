/*
 * Builds a DataSet with one R_BONENURSE table for orthopaedic nursing records. Each row stores
 * vital readings, limb observations, the nurse, the patient id, a record date and an operation
 * date. BuildDataTables, called from the public constructor, adds sixteen typed columns, keys the
 * table on BONEID alone and then adds it to the DataSet.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Doctor
{ 
    /// <summary>
    /// 骨科护士记录数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class BoneNurseData : DataSet
    {
        /// <summary>
        /// 体温(数值)
        /// </summary>
        public const string R_BONENURSE_ANIMALHEAT = "ANIMALHEAT";

        /// <summary>
        /// 血型
        /// </summary>
        public const string R_BONENURSE_BLOODMATION = "BLOODMATION";

        /// <summary>
        /// 血压
        /// </summary>
        public const string R_BONENURSE_BLOODPRESSURE = "BLOODPRESSURE";

        /// <summary>
        /// 骨科护士记录ID
        /// </summary>
        public const string R_BONENURSE_BONEID = "BONEID";

        /// <summary>
        /// 呼吸(数值)
        /// </summary>
        public const string R_BONENURSE_BREATH = "BREATH";

        /// <summary>
        /// 肢体色泽
        /// </summary>
        public const string R_BONENURSE_COLOURLUSTRE = "COLOURLUSTRE";

        /// <summary>
        /// 肢体知觉
        /// </summary>
        public const string R_BONENURSE_FEEL = "FEEL";

        /// <summary>
        /// 神智
        /// </summary>
        public const string R_BONENURSE_ILLNESSOBEVER = "ILLNESSOBEVER";

        /// <summary>
        /// 病人ID
        /// </summary>
        public const string R_BONENURSE_INHOSID = "INHOSID";

        /// <summary>
        /// 肢体活动
        /// </summary>
        public const string R_BONENURSE_MOTION = "MOTION";

        /// <summary>
        /// 效果
        /// </summary>
        public const string R_BONENURSE_NURSEEFFECT = "NURSEEFFECT";

        /// <summary>
        /// 护士姓名
        /// </summary>
        public const string R_BONENURSE_NURSENAME = "NURSENAME";

        /// <summary>
        /// 脉搏(数值)
        /// </summary>
        public const string R_BONENURSE_PULSE = "PULSE";

        /// <summary>
        /// 记录日期
        /// </summary>
        public const string R_BONENURSE_RECORDDATE = "RECORDDATE";

        /// <summary>
        /// 手术后肢体温度
        /// </summary>
        public const string R_BONENURSE_TEMPERATURE = "TEMPERATURE";

        /// <summary>
        /// 操作日期
        /// </summary>
        public const string R_BONENURSE_OPERATEDATE = "OPERATEDATE";

        /// <summary>
        /// Scratch fields for BuildDataTables. They hold the table, the single key column and the
        /// list that becomes the PrimaryKey array.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Deserialization constructor. The base class restores the tables from the stream, so
        /// BuildDataTables is skipped and these fields stay null.
        /// </summary>
        private BoneNurseData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public BoneNurseData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("R_BONENURSE");
            // ANIMALHEAT, BREATH and PULSE are decimal columns. Text such as "36.5" is converted
            // when stored, while text that is not a number is rejected with an exception.
            table.Columns.Add(R_BONENURSE_ANIMALHEAT, typeof(System.Decimal));
            table.Columns.Add(R_BONENURSE_BLOODMATION, typeof(System.String));
            // BLOODPRESSURE is a string, so a paired reading such as "120/80" is kept as written
            // rather than split into two numbers.
            table.Columns.Add(R_BONENURSE_BLOODPRESSURE, typeof(System.String));
            // BONEID is the string key of each record, so every record needs its own BONEID value.
            table.Columns.Add(R_BONENURSE_BONEID, typeof(System.String));
            table.Columns.Add(R_BONENURSE_BREATH, typeof(System.Decimal));
            table.Columns.Add(R_BONENURSE_COLOURLUSTRE, typeof(System.String));
            table.Columns.Add(R_BONENURSE_FEEL, typeof(System.String));
            table.Columns.Add(R_BONENURSE_ILLNESSOBEVER, typeof(System.String));
            // INHOSID is not part of the key, so one patient can have any number of rows, each
            // told apart only by BONEID.
            table.Columns.Add(R_BONENURSE_INHOSID, typeof(System.String));
            table.Columns.Add(R_BONENURSE_MOTION, typeof(System.String));
            table.Columns.Add(R_BONENURSE_NURSEEFFECT, typeof(System.String));
            table.Columns.Add(R_BONENURSE_NURSENAME, typeof(System.String));
            table.Columns.Add(R_BONENURSE_PULSE, typeof(System.Decimal));
            // RECORDDATE and OPERATEDATE hold full DateTime values and are kept apart from each
            // other.
            table.Columns.Add(R_BONENURSE_RECORDDATE, typeof(System.DateTime));
            // TEMPERATURE is a string column, unlike the decimal ANIMALHEAT, so the table does not
            // check it for numeric content.
            table.Columns.Add(R_BONENURSE_TEMPERATURE, typeof(System.String));
            table.Columns.Add(R_BONENURSE_OPERATEDATE, typeof(System.DateTime));
            list = new System.Collections.ArrayList();
            col = table.Columns[R_BONENURSE_BONEID];
            list.Add(col);
            // The key makes BONEID unique and non-nullable. Rows.Find(boneId) locates a record,
            // and a duplicate BONEID makes adding the row fail.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            // The table is accessible as Tables["R_BONENURSE"] only once it has been added here.
            Tables.Add(table);
        }
    }
}
