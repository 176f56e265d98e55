/*
 * Entity for one item of form content that a patient fills in on a clinical pathway. TableMap maps
 * it to table CP_PATIENTSFORMCONTENTS, with PATIENTSFORMCONTENTSID as the key. Each property pairs
 * a ColumnMap attribute with a protected backing field, and every setter follows one rule: the new
 * value must differ and the base flag _isInitalize must be false. When both hold, an UnChanged
 * entity becomes Modified, and any other EditState is left as it is. Validate adds nothing to the
 * base check, and ToString returns only the table name.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;
using SystemFramework.NewCommon;
namespace EntityData.His.ClinicalPathway {
  /// <summary> 临床路径患者填写的表格内容 </summary> 
  [Serializable()]
  [TableMap("CP_PATIENTSFORMCONTENTS" ,new string[]{"PATIENTSFORMCONTENTSID"})]
  public class CPPatientsformcontentsData : EntityBase {
    
    #region 内部变量
    
    /// <summary> 内容值 </summary> 
    protected string content = string.Empty;
    /// <summary> 是否完成 </summary> 
    protected int iscomplete = 0;
    /// <summary> 是否能编辑 </summary> 
    protected int isedit = 0;
    /// <summary> 是否选填 </summary> 
    protected int isoptional = 0;
    /// <summary> 是否有变异 </summary> 
    protected int isvariation = 0;
    /// <summary> 项目类型（入径状态、诊疗方案、护理记录) </summary> 
    protected string itemtype = string.Empty;
    /// <summary> 操作时间 </summary> 
    protected DateTime? operatime = null;
    /// <summary> 操作人ID </summary> 
    protected string operationuser = string.Empty;
    /// <summary> 患者执行点关联ID </summary> 
    protected string patientscheduleid = string.Empty;
    /// <summary> 主键 </summary> 
    protected string patientsformcontentsid = string.Empty;
    /// <summary> 备注 </summary> 
    protected string remark = null;
    /// <summary> 排序号 </summary> 
    protected int? sortnumber = null;
    #endregion

    /// <summary> 构造函数 </summary>
    public CPPatientsformcontentsData(){ }

    /// <summary> 验证当前实体对象 </summary> 
    public override bool Validate() {
      // Adds no checks of its own, so the result is exactly what base.Validate returns.
      bool ret = base.Validate();

      return ret;
    }

    /// <summary> 返回当前实体对象的字符串表示形式 </summary> 
    public override string ToString() {
      // Returns the mapped table name rather than any field values, so every instance prints the
      // same text.
      return "CP_PATIENTSFORMCONTENTS";
    }

    /// <summary> 内容值 </summary>
    [ColumnMap("CONTENT","CP_PATIENTSFORMCONTENTS", DbType.String,false,"",400)]
    public string Content 
    {
      get 
      {
        return content;
      }
      set 
      {
        // String != compares content, so assigning an equal string, even a different string
        // object, leaves both the field and EditState as they were.
        if (content != value) 
        {
          content = value;
          // While _isInitalize is true, the field still takes the new value but EditState is not
          // touched.
          if (!_isInitalize)
          {
            // Only UnChanged is promoted to Modified. Any other state is left as it is, and this
            // setter never sets any other state.
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 是否完成 </summary>
    [ColumnMap("ISCOMPLETE","CP_PATIENTSFORMCONTENTS", DbType.Int32,false,"",4)]
    public int Iscomplete 
    {
      get 
      {
        return iscomplete;
      }
      set 
      {
        // Int comparison: writing 1 over the initial 0 can mark the entity Modified, while writing
        // 0 over 0 does nothing.
        if (iscomplete != value) 
        {
          iscomplete = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 是否能编辑 </summary>
    [ColumnMap("ISEDIT","CP_PATIENTSFORMCONTENTS", DbType.Int32,false,"",4)]
    public int Isedit 
    {
      get 
      {
        return isedit;
      }
      set 
      {
        if (isedit != value) 
        {
          isedit = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 是否选填 </summary>
    [ColumnMap("ISOPTIONAL","CP_PATIENTSFORMCONTENTS", DbType.Int32,false,"",4)]
    public int Isoptional 
    {
      get 
      {
        return isoptional;
      }
      set 
      {
        if (isoptional != value) 
        {
          isoptional = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 是否有变异 </summary>
    [ColumnMap("ISVARIATION","CP_PATIENTSFORMCONTENTS", DbType.Int32,false,"",4)]
    public int Isvariation 
    {
      get 
      {
        return isvariation;
      }
      set 
      {
        if (isvariation != value) 
        {
          isvariation = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 项目类型（入径状态、诊疗方案、护理记录) </summary>
    [ColumnMap("ITEMTYPE","CP_PATIENTSFORMCONTENTS", DbType.String,false,"",30)]
    public string Itemtype 
    {
      get 
      {
        return itemtype;
      }
      set 
      {
        if (itemtype != value) 
        {
          itemtype = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 操作时间 </summary>
    [ColumnMap("OPERATIME","CP_PATIENTSFORMCONTENTS", DbType.DateTime,true,"",10)]
    public DateTime? Operatime 
    {
      get 
      {
        return operatime;
      }
      set 
      {
        // Lifted != on DateTime?: going from null to a date counts as a change, but writing null
        // over null does not. The field starts null.
        if (operatime != value) 
        {
          operatime = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 操作人ID </summary>
    [ColumnMap("OPERATIONUSER","CP_PATIENTSFORMCONTENTS", DbType.String,false,"",50)]
    public string Operationuser 
    {
      get 
      {
        return operationuser;
      }
      set 
      {
        if (operationuser != value) 
        {
          operationuser = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 患者执行点关联ID </summary>
    [ColumnMap("PATIENTSCHEDULEID","CP_PATIENTSFORMCONTENTS", DbType.String,false,"",30)]
    public string Patientscheduleid 
    {
      get 
      {
        return patientscheduleid;
      }
      set 
      {
        if (patientscheduleid != value) 
        {
          patientscheduleid = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 主键 </summary>
    [ColumnMap("PATIENTSFORMCONTENTSID","CP_PATIENTSFORMCONTENTS", DbType.String,false,"",30)]
    public string Patientsformcontentsid 
    {
      get 
      {
        return patientsformcontentsid;
      }
      set 
      {
        // The key property goes through the same change rule as every other column, so changing
        // the ID of an UnChanged entity marks it Modified.
        if (patientsformcontentsid != value) 
        {
          patientsformcontentsid = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary> 备注 </summary>
    [ColumnMap("REMARK","CP_PATIENTSFORMCONTENTS", DbType.String,true,"",100)]
    public string Remark 
    {
      get 
      {
        return remark;
      }
      set 
      {
        // remark starts as null while the other strings start empty. Null and "" compare as
        // different, so writing "" over the initial null counts as a change.
        if (remark != value) 
        {
          remark = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
    /// <summary>  排序号 </summary>
    [ColumnMap("SORTNUMBER","CP_PATIENTSFORMCONTENTS", DbType.Int32,true,"",4)]
    public int? Sortnumber 
    {
      get 
      {
        return sortnumber;
      }
      set 
      {
        // int? comparison: setting 5 over null, or null over 5, counts as a change. The ColumnMap
        // boolean is true here, as on Operatime and Remark, the three members whose fields start
        // null.
        if (sortnumber != value) 
        {
          sortnumber = value;
          if (!_isInitalize)
          {
            if (base.EditState == EntityState.UnChanged)
            { 
              base.EditState = EntityState.Modified;
            }
          }
        }
      }
    }
  }
}
