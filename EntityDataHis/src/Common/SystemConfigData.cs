/*
 * Provides an empty typed DataSet for T_SYSTEM_CONFIG in which all six columns are strings.
 * Setting content and default values are therefore held as text, and any conversion is left to the
 * code that reads them. The public constructor creates and registers the table, and the
 * serialization constructor relies on the base DataSet to restore it.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_SYSTEM_CONFIG table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class SystemConfigData : DataSet
	{
		#region T_SYSTEM_CONFIG
		public const string T_SYSTEM_CONFIG_CONFIGURENO = "CONFIGURENO";
		public const string T_SYSTEM_CONFIG_SETTYPE = "SETTYPE";
		public const string T_SYSTEM_CONFIG_SETCONTENT = "SETCONTENT";
		public const string T_SYSTEM_CONFIG_DEFAULTVALUE = "DEFAULTVALUE";
		public const string T_SYSTEM_CONFIG_DETAIL = "DETAIL";
		public const string T_SYSTEM_CONFIG_OPTIONALPARA = "OPTIONALPARA";
		#endregion

		DataTable table = null;

		public SystemConfigData()
		{
			BuildDataTables();
		}

		protected SystemConfigData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The order of these Add calls fixes the column order, which matters to any code that
		/// reads rows by index rather than by the constants.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("T_SYSTEM_CONFIG");
			table.Columns.Add(T_SYSTEM_CONFIG_CONFIGURENO, typeof(string));
			table.Columns.Add(T_SYSTEM_CONFIG_SETTYPE, typeof(string));
			table.Columns.Add(T_SYSTEM_CONFIG_SETCONTENT, typeof(string));
			table.Columns.Add(T_SYSTEM_CONFIG_DEFAULTVALUE, typeof(string));
			table.Columns.Add(T_SYSTEM_CONFIG_DETAIL, typeof(string));
			table.Columns.Add(T_SYSTEM_CONFIG_OPTIONALPARA, typeof(string));
			Tables.Add(table);
		}
	}
}
