/*
 * Builds a DataSet with one table, T_USERS, keyed on USERID, with text, date, decimal and int
 * columns named by the constants below. The public constructor creates the schema once through
 * BuildDataTables and stores the table, key column and key list in private fields. The private
 * constructor serves deserialization, where the base DataSet restores the table and those fields
 * stay null. Callers read and write cells with the same constants, so each constant's value must
 * match its column.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Common
{
	/// <summary>
	/// UsersData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class UsersData : DataSet
	{
		#region private variables


		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// Deserialization path: the base class restores the table from the serialized data;
		/// running BuildDataTables as well would add a second table of the same name and fail.
		/// </summary>
		private UsersData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public UsersData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("T_USERS");
        
			table.Columns.Add(T_USERS_USERID, typeof(string));
			table.Columns.Add(T_USERS_CODENO, typeof(string));
			table.Columns.Add(T_USERS_SPELLNO, typeof(string));
			table.Columns.Add(T_USERS_CUSTOMNO, typeof(string));
			table.Columns.Add(T_USERS_STROKENO, typeof(string));
			table.Columns.Add(T_USERS_USERNAME, typeof(string));
			table.Columns.Add(T_USERS_SEX, typeof(string));
			// BIRTHDAY and STOPDATE are DateTime columns; a cell never set reads as DBNull.Value,
			// so casting it straight to DateTime throws.
			table.Columns.Add(T_USERS_BIRTHDAY, typeof(DateTime));
			table.Columns.Add(T_USERS_NATION, typeof(string));
			table.Columns.Add(T_USERS_DIPLOMA, typeof(string));
			table.Columns.Add(T_USERS_OFFICEID, typeof(string));
			table.Columns.Add(T_USERS_LABORAGENO, typeof(string));
			table.Columns.Add(T_USERS_DUTY, typeof(string));
			table.Columns.Add(T_USERS_ROLE, typeof(string));
			table.Columns.Add(T_USERS_VESTDEPT, typeof(string));
			// These four columns are decimal, so whole and fractional amounts are both held
			// exactly.
			table.Columns.Add(T_USERS_EXAMINEMONEY, typeof(decimal));
			table.Columns.Add(T_USERS_REGISTERLIMITNO, typeof(decimal));
			table.Columns.Add(T_USERS_BESPEAKLIMITNO, typeof(decimal));
			table.Columns.Add(T_USERS_PLEDGEMONEY, typeof(decimal));
			table.Columns.Add(T_USERS_WORKKIND, typeof(string));
			table.Columns.Add(T_USERS_OFFICE, typeof(string));
			// PRESCRIPTIONRIGHT is int, while STOPFLAG below is string; code that compares these
			// two columns must use the matching type.
			table.Columns.Add(T_USERS_PRESCRIPTIONRIGHT, typeof(int));
			table.Columns.Add(T_USERS_STOPFLAG, typeof(string));
			table.Columns.Add(T_USERS_STOPDATE, typeof(DateTime));
			table.Columns.Add(T_USERS_STOPOPERATOR, typeof(string));
			table.Columns.Add(T_USERS_CONTROLAREA, typeof(string));
			table.Columns.Add(T_USERS_EXAMINENAME, typeof(string));
			
			list = new ArrayList();
			col = table.Columns[T_USERS_USERID];
			list.Add(col);			
			// USERID becomes unique and non-null, so two rows with the same user id cannot coexist
			// in the table, and Rows.Find takes one string.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);



		}
		#endregion

		/// <summary>
		/// Renaming any value here renames the column and breaks callers indexing with the old
		/// text.
		/// </summary>
		public const string T_USERS_USERID= "USERID";
		public const string T_USERS_CODENO= "CODENO";
		public const string T_USERS_SPELLNO= "SPELLNO";
		public const string T_USERS_CUSTOMNO= "CUSTOMNO";
		public const string T_USERS_STROKENO= "STROKENO";
		public const string T_USERS_USERNAME= "USERNAME";
		public const string T_USERS_SEX= "SEX";
		public const string T_USERS_BIRTHDAY= "BIRTHDAY";
		public const string T_USERS_NATION= "NATION";
		public const string T_USERS_DIPLOMA= "DIPLOMA";
		public const string T_USERS_OFFICEID= "OFFICEID";
		public const string T_USERS_LABORAGENO= "LABORAGENO";
		public const string T_USERS_DUTY= "DUTY";
		public const string T_USERS_ROLE= "ROLE";
		public const string T_USERS_VESTDEPT= "VESTDEPT";
		public const string T_USERS_EXAMINEMONEY= "EXAMINEMONEY";
		public const string T_USERS_REGISTERLIMITNO= "REGISTERLIMITNO";
		public const string T_USERS_BESPEAKLIMITNO= "BESPEAKLIMITNO";
		public const string T_USERS_PLEDGEMONEY= "PLEDGEMONEY";
		public const string T_USERS_WORKKIND= "WORKKIND";
		public const string T_USERS_OFFICE= "OFFICE";
		public const string T_USERS_PRESCRIPTIONRIGHT= "PRESCRIPTIONRIGHT";
		public const string T_USERS_STOPFLAG= "STOPFLAG";
		public const string T_USERS_STOPDATE= "STOPDATE";
		public const string T_USERS_STOPOPERATOR= "STOPOPERATOR";
		public const string T_USERS_CONTROLAREA= "CONTROLAREA";
		public const string T_USERS_EXAMINENAME= "EXAMINENAME";
		
	}
}
