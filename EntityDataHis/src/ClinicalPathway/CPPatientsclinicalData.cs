/*
 * Holds one row of CP_PATIENTSCLINICAL as a plain object. Each property is tagged with a ColumnMap
 * attribute giving a column name, table, DbType, a flag and a length. Each backing field starts at
 * a fixed default, and every setter follows one pattern: it does nothing when the new value equals
 * the old one. Otherwise it stores the value and, if _isInitalize is false and EditState is still
 * UnChanged, moves EditState to Modified. So edits made after loading show up in EditState, while
 * values assigned while _isInitalize is true leave it untouched.
 */
using System;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway {
#region CPPatientsclinicalData
/// <summary>
/// 以下表格定义作为实体类的自动生成程序中此类所绑定的表格结构(实体数据类映射配置信息)：
/// CP_PATIENTSCLINICAL 病人进出临床路径表
///  列名 类型 长度 主键 默认值 非空 说明
///  PATIENTSCLINICALID VARCHAR2 30 True   False  患者临床路径流水号
///  CLINICALPATHID VARCHAR2 30 False   False  临床路径编码
///  INHOSID VARCHAR2 30 False   False  就诊号
///  DATEOFADMISSIONCOUNT NUMBER 5 False   False  入院第几天进入路径
///  CURRENTINHOSMARK NUMBER 4 False   False  当时出入院标志0院外、1在院、2出院
///  INTOPATHTIME DATE 10 False   False  进入时间
///  OUTPATHTIME DATE 10 False   True  退出时间
///  ISNORMAL NUMBER 4 False   False  脱离正常轨道0正常、1脱离
///  OPERATIONUSER VARCHAR2 50 False   False  操作员
/// </summary>
[TableMap("CP_PATIENTSCLINICAL",new string[] { "PATIENTSCLINICALID" })]
[Serializable()]
public class CPPatientsclinicalData : EntityBase{
	#region Private Variables
	protected string patientsclinicalid= string.Empty;
	protected string clinicalpathid= string.Empty;
	protected string inhosid= string.Empty;
	protected decimal dateofadmissioncount= 0;
	protected int currentinhosmark= 0;
	// Starts at DateTime.MinValue because the non-nullable type has no empty state. OUTPATHTIME
	// below is the only member that can be null.
	protected DateTime intopathtime= DateTime.MinValue;
	protected DateTime? outpathtime= null;
	protected int isnormal= 0;
	protected string operationuser= string.Empty;
	#endregion
	public CPPatientsclinicalData() {
	}
	
	#region public Method
	// Adds no checks of its own and returns whatever EntityBase.Validate decides.
	public override bool Validate() {
		bool result = base.Validate();
		return result;
	}
	
	// Returns the table name rather than any field values, so every instance prints the same text.
	public override string ToString() {
		return "CP_PATIENTSCLINICAL";
	}
	#endregion
	#region Public Properties
	[ColumnMap("PATIENTSCLINICALID","CP_PATIENTSCLINICAL",DbType.String,false,"",30)]
	public string Patientsclinicalid
	{
		get { return this.patientsclinicalid; }
		set {
			// Strings are compared by value, so assigning an equal string leaves EditState alone.
			// Assigning null while the field holds its empty-string default does count as a change
			// and marks the entity Modified.
			if(this.patientsclinicalid!=value) {
				this.patientsclinicalid = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	[ColumnMap("CLINICALPATHID","CP_PATIENTSCLINICAL",DbType.String,false,"",30)]
	public string Clinicalpathid
	{
		get { return this.clinicalpathid; }
		set {
			if(this.clinicalpathid!=value) {
				this.clinicalpathid = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	[ColumnMap("INHOSID","CP_PATIENTSCLINICAL",DbType.String,false,"",30)]
	public string Inhosid
	{
		get { return this.inhosid; }
		set {
			if(this.inhosid!=value) {
				this.inhosid = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	[ColumnMap("DATEOFADMISSIONCOUNT","CP_PATIENTSCLINICAL",DbType.Decimal,false,"",5)]
	public decimal Dateofadmissioncount
	{
		get { return this.dateofadmissioncount; }
		set {
			if(this.dateofadmissioncount!=value) {
				this.dateofadmissioncount = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	[ColumnMap("CURRENTINHOSMARK","CP_PATIENTSCLINICAL",DbType.Int32,false,"",4)]
	public int Currentinhosmark
	{
		get { return this.currentinhosmark; }
		set {
			if(this.currentinhosmark!=value) {
				this.currentinhosmark = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	[ColumnMap("INTOPATHTIME","CP_PATIENTSCLINICAL",DbType.DateTime,false,"",10)]
	public DateTime Intopathtime
	{
		get { return this.intopathtime; }
		set {
			if(this.intopathtime!=value) {
				this.intopathtime = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	// The fourth ColumnMap argument is true only on this property, which is also the only member
	// with a nullable type.
	[ColumnMap("OUTPATHTIME","CP_PATIENTSCLINICAL",DbType.DateTime,true,"",10)]
	public DateTime? Outpathtime
	{
		get { return this.outpathtime; }
		set {
			// This is a lifted comparison of DateTime? values, where null against null counts as
			// equal. Clearing an exit time that is already null does not mark the entity, but
			// replacing null with any date, or a date with null, does.
			if(this.outpathtime!=value) {
				this.outpathtime = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	[ColumnMap("ISNORMAL","CP_PATIENTSCLINICAL",DbType.Int32,false,"",4)]
	public int Isnormal
	{
		get { return this.isnormal; }
		set {
			if(this.isnormal!=value) {
				this.isnormal = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	[ColumnMap("OPERATIONUSER","CP_PATIENTSCLINICAL",DbType.String,false,"",50)]
	public string Operationuser
	{
		get { return this.operationuser; }
		set {
			if(this.operationuser!=value) {
				this.operationuser = value;
				if(!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
			}
		}
	}
	#endregion
}
#endregion
}
