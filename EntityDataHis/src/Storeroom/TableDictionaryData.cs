/*
 * Builds a typed DataSet with two linked tables. T_Table_Dictionary holds table-level entries
 * keyed by DICTIONARYID. T_Field_Dictionary holds field-level entries keyed by DICTIONARYID,
 * TABLENAME and FIELDNAME. BuildDataTables creates the table dictionary, then the field
 * dictionary, and finally links their DICTIONARYID columns. The table and list fields are shared
 * between the two steps. The serialization constructor leaves the schema, relation included, to
 * the base DataSet.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
    [Serializable]
    [DesignerCategory("Code")]
    public class TableDictionaryData : DataSet
    {
        /// <summary>
        /// The values name the columns of T_Table_Dictionary.
        /// </summary>
        public const string T_Table_Dictionary_DictionaryID = "DICTIONARYID";
        public const string T_Table_Dictionary_TableName = "TABLENAME";
        public const string T_Table_Dictionary_ChineseName = "CHINESENAME";
        public const string T_Table_Dictionary_RelationTable = "RELATIONTABLE";
        public const string T_Table_Dictionary_Relation = "RELATION";
        public const string T_Table_Dictionary_TableType = "TABLETYPE";
        public const string T_Table_Dictionary_Comment = "COMMENT";

        #region T_Field_Dictionary
        /// <summary>
        /// The DictionaryID, TableName and ChineseName values match those of the table constants,
        /// so both sets name the same columns; the field table's comment column is COMMENTARY.
        /// </summary>
        public const string T_Field_Dictionary_DictionaryID = "DICTIONARYID";
        public const string T_Field_Dictionary_TableName = "TABLENAME";
        public const string T_Field_Dictionary_FieldName = "FIELDNAME";
        public const string T_Field_Dictionary_ChineseName = "CHINESENAME";
        public const string T_Field_Dictionary_FieldType = "FIELDTYPE";
        public const string T_Field_Dictionary_FieldLength = "FIELDLENGTH";
        public const string T_Field_Dictionary_FieldPrecision = "FIELDPRECISION";
        public const string T_Field_Dictionary_IsPrimary = "ISPRIMARY";
        public const string T_Field_Dictionary_IsForergnKey = "ISFORERGNKEY";
        public const string T_Field_Dictionary_Show = "SHOW";
        public const string T_Field_Dictionary_ShowOrder = "SHOWORDER";
        public const string T_Field_Dictionary_ShowWidth = "SHOWWIDTH";
        public const string T_Field_Dictionary_ComputeField = "COMPUTEFIELD";
        public const string T_Field_Dictionary_ComputeFormula = "COMPUTEFORMULA";
        public const string T_Field_Dictionary_Comment = "COMMENTARY";
        #endregion

        /// <summary>
        /// Shared by both parts of BuildDataTables: table is reassigned to the second table, and
        /// list is reused for its key.
        /// </summary>
        private DataTable table;
        private DataColumn col;

        private ArrayList list;

        private TableDictionaryData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public TableDictionaryData()
        {
            BuildDataTables();
        }


        private void BuildDataTables()
        {

            #region Table_Dictionary table

            table = new DataTable("T_Table_Dictionary");

            // DICTIONARYID must stay the first column added, because the relation at the end links
            // Columns[0] of each table.
            table.Columns.Add("DICTIONARYID", typeof(string));
            table.Columns.Add("TABLENAME", typeof(string));
            table.Columns.Add("CHINESENAME", typeof(string));
            table.Columns.Add(T_Table_Dictionary_RelationTable, typeof(string));
            table.Columns.Add(T_Table_Dictionary_Relation, typeof(string));
            table.Columns.Add(T_Table_Dictionary_TableType, typeof(string));
            // This takes the T_Table_Dictionary comment name, so the column in this table is
            // COMMENT, the value of T_Table_Dictionary_Comment.
            table.Columns.Add(T_Table_Dictionary_Comment, typeof(string));

            list = new ArrayList();
            // Setting this key makes DICTIONARYID unique in the parent table, which the relation
            // needs.
            col = table.Columns["DICTIONARYID"];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);
            #endregion

            #region  Field_Dictionary
            // Reassigning table is fine because the first table is already held by Tables.
            table = new DataTable("T_Field_Dictionary");

            // DICTIONARYID is again added first; the relation depends on it being Columns[0].
            table.Columns.Add("DICTIONARYID", typeof(string));
            table.Columns.Add("TABLENAME", typeof(string));
            table.Columns.Add(T_Field_Dictionary_FieldName, typeof(string));
            table.Columns.Add("CHINESENAME", typeof(string));
            table.Columns.Add(T_Field_Dictionary_FieldType, typeof(string));
            table.Columns.Add(T_Field_Dictionary_FieldLength, typeof(int));
            table.Columns.Add(T_Field_Dictionary_FieldPrecision, typeof(int));
            table.Columns.Add(T_Field_Dictionary_IsPrimary, typeof(string));
            table.Columns.Add(T_Field_Dictionary_IsForergnKey, typeof(string));
            table.Columns.Add(T_Field_Dictionary_Show, typeof(string));
            table.Columns.Add(T_Field_Dictionary_ShowOrder, typeof(int));
            table.Columns.Add(T_Field_Dictionary_ShowWidth, typeof(int));
            table.Columns.Add(T_Field_Dictionary_ComputeField, typeof(string));
            table.Columns.Add(T_Field_Dictionary_ComputeFormula, typeof(string));
            table.Columns.Add(T_Field_Dictionary_Comment, typeof(string));

            // Clearing is required: a key mixing the parent's DICTIONARYID column with this
            // table's columns throws ArgumentException.
            list.Clear();
            // The composite key means the same FIELDNAME may repeat under a different DICTIONARYID
            // or TABLENAME. Rows.Find takes all three values in this order.
            col = table.Columns["DICTIONARYID"];
            list.Add(col);
            col = table.Columns["TABLENAME"];
            list.Add(col);
            col = table.Columns[T_Field_Dictionary_FieldName];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);
            #endregion

            // Adds a relation, with the default name Relation1, from the parent DICTIONARYID to
            // the child DICTIONARYID, which also creates a foreign key constraint. While
            // EnforceConstraints is on, a field row whose DICTIONARYID has no parent row throws.
            // Under the default Cascade rules, deleting or rekeying a parent row does the same to
            // its field rows.
            this.Relations.Add(Tables[0].Columns[0], Tables[1].Columns[0]);
        }

    }
}
