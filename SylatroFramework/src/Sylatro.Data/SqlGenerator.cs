/*
 * Builds parameterized statements from a DataTable's schema: its table name, columns, primary key
 * and first parent relation. Every public overload finds a table and hands it to the DataTable
 * overload. That overload builds the text in a StringBuilder while Param records each placeholder
 * and its source column. ParamFields therefore lists the placeholders in their left-to-right order
 * in the text. Computed columns, those with a non-empty Expression, are left out of INSERT and
 * UPDATE. Table and column names are inserted unquoted. The generator keeps no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Sylatro.Data
{
    /// <summary>
    /// 按数据集中表的结构（表名、列、主键、与父表的关系）生成增删改查语句。
    /// 参数名是':'加列名；取行的原始值的参数名是":_"加列名（见ParamField）。
    /// </summary>
    public class SqlGenerator
    {
        /// <summary>
        /// The generator has no fields, so one shared instance serves every caller.
        /// </summary>
        private static readonly SqlGenerator instance = new SqlGenerator();

        private SqlGenerator()
        {
        }

        /// <summary>
        /// 取得生成器的唯一实例
        /// </summary>
        public static SqlGenerator Instance()
        {
            return instance;
        }

        /// <summary>
        /// 为数据集的第一张表生成语句
        /// </summary>
        public SqlStruct GenerateSql(DataSet entityData, SqlOperationType operationType)
        {
            // A DataSet with no tables makes Tables[0] throw IndexOutOfRangeException.
            return GenerateSql(entityData.Tables[0], operationType);
        }

        /// <summary>
        /// 为数据集的第tableIndex张表生成语句
        /// </summary>
        public SqlStruct GenerateSql(DataSet entityData, int tableIndex, SqlOperationType operationType)
        {
            return GenerateSql(entityData.Tables[tableIndex], operationType);
        }

        /// <summary>
        /// 为数据集中名为tableName的表生成语句
        /// </summary>
        public SqlStruct GenerateSql(DataSet entityData, string tableName, SqlOperationType operationType)
        {
            // DataTableCollection returns null for an unknown name, which is turned into an
            // ArgumentException here.
            DataTable table = entityData.Tables[tableName];
            if (table == null)
            {
                throw new ArgumentException("数据集中没有表" + tableName, "tableName");
            }
            return GenerateSql(table, operationType);
        }

        /// <summary>
        /// 为一张表生成语句
        /// </summary>
        public SqlStruct GenerateSql(DataTable table, SqlOperationType operationType)
        {
            List<ParamField> fields = new List<ParamField>();
            StringBuilder sql = new StringBuilder();
            // An operation value that no case handles leaves the SQL empty and the parameter list
            // empty.
            switch (operationType)
            {
                case SqlOperationType.Insert:
                    // Column names go into sql and placeholders into values. The INSERT prefix is
                    // added after the loop.
                    StringBuilder values = new StringBuilder();
                    foreach (DataColumn column in table.Columns)
                    {
                        if (column.Expression.Length > 0) continue;
                        // Both builders grow together, so a comma is added before every column but
                        // the first. With columns A and B plus a computed C in table T, the result
                        // is "INSERT INTO T (A,B) VALUES (:A,:B)".
                        if (values.Length > 0)
                        {
                            sql.Append(',');
                            values.Append(',');
                        }
                        sql.Append(column.ColumnName);
                        values.Append(Param(column, false, fields));
                    }
                    // The prefix is inserted at position 0 because the column list had to be built
                    // first.
                    sql.Insert(0, "INSERT INTO " + table.TableName + " (");
                    sql.Append(") VALUES (").Append(values).Append(')');
                    break;
                case SqlOperationType.Update:
                    sql.Append("UPDATE ").Append(table.TableName).Append(" SET ");
                    bool first = true;
                    foreach (DataColumn column in table.Columns)
                    {
                        if (column.Expression.Length > 0) continue;
                        if (!first) sql.Append(',');
                        first = false;
                        // Key columns are included in SET too, using current values, so an update
                        // can change a row's key.
                        sql.Append(column.ColumnName).Append('=').Append(Param(column, false, fields));
                    }
                    // With key ID and a second column NAME, the result is "UPDATE T SET
                    // ID=:ID,NAME=:NAME WHERE ID=:_ID". ID therefore appears in ParamFields twice:
                    // once for its current value and once for its original value.
                    sql.Append(Where(KeyColumns(table), true, fields));
                    break;
                case SqlOperationType.Delete:
                    sql.Append("DELETE FROM ").Append(table.TableName);
                    // The WHERE uses current-value placeholders, so the row must still hold its
                    // key values.
                    sql.Append(Where(KeyColumns(table), false, fields));
                    break;
                case SqlOperationType.FindByPrimaryKey:
                    sql.Append("SELECT * FROM ").Append(table.TableName);
                    sql.Append(Where(KeyColumns(table), false, fields));
                    break;
                case SqlOperationType.DeleteByForeignKey:
                    sql.Append("DELETE FROM ").Append(table.TableName);
                    // For a child table D whose first parent relation links P_ID, the result is
                    // "DELETE FROM D WHERE P_ID=:P_ID".
                    sql.Append(Where(ForeignKeyColumns(table), false, fields));
                    break;
                case SqlOperationType.FindByForeignKey:
                    sql.Append("SELECT * FROM ").Append(table.TableName);
                    sql.Append(Where(ForeignKeyColumns(table), false, fields));
                    break;
            }
            // The list becomes an array in the order the placeholders were appended.
            return new SqlStruct(sql.ToString(), fields.ToArray());
        }

        private static DataColumn[] KeyColumns(DataTable table)
        {
            // Update, Delete and FindByPrimaryKey all need PrimaryKey to be set on the table.
            if (table.PrimaryKey.Length == 0)
            {
                throw new InvalidOperationException("表" + table.TableName + "没有主键");
            }
            return table.PrimaryKey;
        }

        /// <summary>
        /// 表作为子表参与的第一个关系的子列
        /// </summary>
        private static DataColumn[] ForeignKeyColumns(DataTable table)
        {
            // Only the first parent relation is used. Relations to any other parents are ignored.
            if (table.ParentRelations.Count == 0)
            {
                throw new InvalidOperationException("表" + table.TableName + "没有父表关系");
            }
            return table.ParentRelations[0].ChildColumns;
        }

        private static string Where(DataColumn[] columns, bool original, List<ParamField> fields)
        {
            // The leading space lets the clause be appended directly after the table name.
            StringBuilder where = new StringBuilder(" WHERE ");
            for (int i = 0; i < columns.Length; i++)
            {
                // A two-column key of A and B gives " WHERE A=:A AND B=:B".
                if (i > 0) where.Append(" AND ");
                where.Append(columns[i].ColumnName).Append('=').Append(Param(columns[i], original, fields));
            }
            return where.ToString();
        }

        private static string Param(DataColumn column, bool original, List<ParamField> fields)
        {
            // With original set to true, column NAME becomes ":_NAME"; otherwise it becomes
            // ":NAME".
            string name = (original ? ":_" : ":") + column.ColumnName;
            // Placeholders are recorded in the same order they are written into the text.
            fields.Add(new ParamField(name, column.ColumnName));
            return name;
        }
    }
}
