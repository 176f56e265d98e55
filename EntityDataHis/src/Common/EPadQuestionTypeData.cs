/*
 * Builds a typed DataSet that holds one E_PADQUESTION_TYPE table of six string columns, keyed on
 * QUESTIONTYPEID. The public constructor builds this schema, while the serialization constructor
 * leaves the tables to the base DataSet.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;

namespace EntityData.His.Common 
{
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("Code")] 
    public class EPadQuestionTypeData : DataSet
    {

        #region ======DataBase Column Names======

        /// <summary>
        /// Each constant is the column name added in BuildDataTables, so code that indexes rows by
        /// these constants matches the schema.
        /// </summary>
        public const string E_PADQUESTION_TYPE_QUESTIONTYPEID = "QUESTIONTYPEID";
        public const string E_PADQUESTION_TYPE_QUESTIONTYPE = "QUESTIONTYPE";
        public const string E_PADQUESTION_TYPE_CODENO = "CODENO";
        public const string E_PADQUESTION_TYPE_SPELLNO = "SPELLNO";
        public const string E_PADQUESTION_TYPE_CUSTOMNO = "CUSTOMNO";
        public const string E_PADQUESTION_TYPE_STROKENO = "STROKENO";

        #endregion

        /// <summary>
        /// These fields keep the table, key column and key list last built; they stay null in an
        /// instance made through the serialization constructor.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// This constructor does not call BuildDataTables, so the tables come only from the
        /// serialized data.
        /// </summary>
        private EPadQuestionTypeData( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EPadQuestionTypeData()
        {
            BuildDataTables();
        }

        #region ======Private Mathod Builds DataTable Scheme======

        private void BuildDataTables()
        {
            #region BuilderTable

            table = new DataTable( "E_PADQUESTION_TYPE" );
            table.Columns.Add( E_PADQUESTION_TYPE_QUESTIONTYPEID, typeof( string ) );
            table.Columns.Add( E_PADQUESTION_TYPE_QUESTIONTYPE, typeof( string ) );
            table.Columns.Add( E_PADQUESTION_TYPE_CODENO, typeof( string ) );
            table.Columns.Add( E_PADQUESTION_TYPE_SPELLNO, typeof(string ) );
            table.Columns.Add( E_PADQUESTION_TYPE_CUSTOMNO, typeof( string ) );
            table.Columns.Add( E_PADQUESTION_TYPE_STROKENO, typeof(string ) );
            // Primary Key is defined on these table
            list = new ArrayList();
            col = table.Columns[E_PADQUESTION_TYPE_QUESTIONTYPEID];
            list.Add( col );
            // Setting PrimaryKey makes QUESTIONTYPEID reject nulls and duplicates; adding a second
            // row with the same ID throws.
            table.PrimaryKey = ( DataColumn[] )list.ToArray( typeof( DataColumn ) );
            // Only after this Add does the table appear in this DataSet's Tables collection.
            this.Tables.Add( table );

            #endregion

        }
        #endregion ============
    }
}
