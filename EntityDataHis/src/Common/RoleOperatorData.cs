/*
 * Holds role-to-operator assignments in a single T_ROLE_OPERATOR table built at construction: four
 * text columns, with OperatorNo and RoleID together as the primary key, so one operator can hold
 * many roles but each pair appears only once.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{
  [Serializable]
  [DesignerCategory("Code")]
  public class RoleOperatorData : DataSet
  {
    #region 合理用药-角色授权(t_ROLE_OPERATOR)
    public const String T_ROLE_OPERATOR_OperatorNo = "OperatorNo";
    public const String T_ROLE_OPERATOR_RoleID = "RoleID";
    public const String T_ROLE_OPERATOR_Role = "Role";
    public const String T_ROLE_OPERATOR_Commentary = "Commentary";
    #endregion

    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// <summary>
    /// Tables come from the serialized data; BuildDataTables is not run.
    /// </summary>
    private RoleOperatorData(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public RoleOperatorData()
    {
      BuildDataTables();
    }

    private void BuildDataTables()
    {
      this.table = new DataTable("T_ROLE_OPERATOR");
      this.table.Columns.Add(RoleOperatorData.T_ROLE_OPERATOR_OperatorNo, typeof(String));
      this.table.Columns.Add(RoleOperatorData.T_ROLE_OPERATOR_RoleID, typeof(String));
      this.table.Columns.Add(RoleOperatorData.T_ROLE_OPERATOR_Role, typeof(String));
      this.table.Columns.Add(RoleOperatorData.T_ROLE_OPERATOR_Commentary, typeof(String));
      this.list = new ArrayList();
      this.col = this.table.Columns[RoleOperatorData.T_ROLE_OPERATOR_OperatorNo];
      this.list.Add(this.col);
      // Key order is OperatorNo then RoleID, so Rows.Find takes values in that order, e.g.
      // Rows.Find(new object[] { "op1", "r2" }); adding a duplicate pair throws
      // ConstraintException.
      this.col = this.table.Columns[RoleOperatorData.T_ROLE_OPERATOR_RoleID];
      this.list.Add(this.col);
      this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
      this.Tables.Add(this.table);
    }
  }

}
