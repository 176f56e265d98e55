/*
 * Holds one field or arithmetic expression chosen for a custom report. It is a set of public
 * get/set properties over private fields, with no logic, checks or defaults beyond each type's own
 * zero or null.
 */
namespace BusinessRules.His.PatientCase.ReportBase
{
    /// <summary>
    /// 该类用于存储报表定制界面中选中的字段和算术表达式，包含较为丰富的字段信息
    /// </summary>
   public class ReportFieldInfo
    {
        #region 属性定义 ...

        #region "Set-Get"

        private string _reportID;       // C#规范定义字段名时，下划线（_）放前面；JAVA正好相反，下划下放后面。
        
        public string ReportID
        {
            get { return _reportID; }
            set { _reportID = value; }
        }

        private string _fieldID;
        
        public string FieldID
        {
            get { return _fieldID; }
            set { _fieldID = value; }
        }

        private string _fieldName;
       
         public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

       private string _fieldChineseName;
       
       public string FieldChineseName
        {
            get { return _fieldChineseName; }
            set { _fieldChineseName = value; }
        }

       /// <summary>
       /// Numeric codes are kept as plain int. Nothing here limits or interprets the value, so any
       /// meaning comes from the code that fills it.
       /// </summary>
       private int _dataType;
       
       public int DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        private int _length;
       
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        private int _precision;
       
        public int Precision
        {
            get { return _precision; }
            set { _precision = value; }
        }

        private int _dataSourceReference;
        
        public int DataSourceReference
        {
            get { return _dataSourceReference; }
            set { _dataSourceReference = value; }
        }

        private int _fieldNameDisplayIndex;
        
        public int FieldNameDisplayIndex
        {
            get { return _fieldNameDisplayIndex; }
            set { _fieldNameDisplayIndex = value; }
        }

        /// <summary>
        /// Formula is stored exactly as given; this class neither parses nor validates it.
        /// </summary>
        private string _formula;
       
        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }

        /// <summary>
        /// IsTwoDimensional and IsSelected are int rather than bool, so any int value is accepted
        /// and returned unchanged.
        /// </summary>
        private int _isTwoDimensional;
        
        public int IsTwoDimensional
        {
            get { return _isTwoDimensional; }
            set { _isTwoDimensional = value; }
        }

        private int _isSelected;
       
       public int IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        private string _defaultValue;
       
       /// <summary>
       /// DefaultValue stays a string whatever DataType holds; no conversion happens here.
       /// </summary>
       public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }


        #endregion

        #endregion
    }    
}
