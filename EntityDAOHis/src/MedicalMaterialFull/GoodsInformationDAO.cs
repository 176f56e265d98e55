/*
 * Maps rows of T_GOODSINFORMATION to GoodsInformationData entities and back, through the
 * IDataAccess passed to the constructor. Insert, Update and Delete bind entity values to named
 * parameters. GetAll, Get and GetByPrimaryKey run SELECTs and turn each reader row into an entity
 * through GetData. The DataSet methods return raw result sets, most of them joining the barcode,
 * manufacturer, tender and supplier tables for one barcode. Every method that runs a query
 * rethrows any failure as a LogonException carrying the original message and inner exception, so
 * callers only need to catch that type.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.MedicalMaterialFull
{
	public class GoodsInformationDAO
	{
		/// <summary>
		/// This is the only access path to the database, shared by every query method. The
		/// constructor sets it once and never checks it for null, so a null here only fails at the
		/// first query, and that failure comes back wrapped in a LogonException.
		/// </summary>
		private IDataAccess data;


		public GoodsInformationDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Overload for the query methods; it reads only the standard columns and passes no extra
		/// hook.
		/// </summary>
		private GoodsInformationData GetData(IDataReader reader)
		{
			return GetData(reader,null);
		}
		/// <summary>
		/// The reader must already be on a row (after Read returned true). Every column below is
		/// read by name, so a custom sqlText given to GetAll, Get or GetByPrimaryKey must select
		/// all of them. The optional action runs afterwards to copy any extra columns.
		/// </summary>
		private GoodsInformationData GetData(IDataReader reader,Action<IDataReader,GoodsInformationData> action){
			GoodsInformationData entity=new GoodsInformationData();
			
			// A NULL column is skipped, so the matching property keeps the value the new entity
			// started with.
			if(reader["GOODSNO"]!=DBNull.Value)entity.Goodsno=reader["GOODSNO"].ToString();
			if(reader["COMMONNAME"]!=DBNull.Value)entity.Commonname=reader["COMMONNAME"].ToString();
			if(reader["REGISTERNAME"]!=DBNull.Value)entity.Registername=reader["REGISTERNAME"].ToString();
			if(reader["COMNAMESPELLCODE"]!=DBNull.Value)entity.Comnamespellcode=reader["COMNAMESPELLCODE"].ToString();
			if(reader["REGNAMESPELLCODE"]!=DBNull.Value)entity.Regnamespellcode=reader["REGNAMESPELLCODE"].ToString();
			if(reader["GOODSNAME"]!=DBNull.Value)entity.Goodsname=reader["GOODSNAME"].ToString();
			if(reader["GOODSMODEL"]!=DBNull.Value)entity.Goodsmodel=reader["GOODSMODEL"].ToString();
			if(reader["UNIT"]!=DBNull.Value)entity.Unit=reader["UNIT"].ToString();
			// Convert.ToInt32 rounds a fractional database value to the nearest even integer, so
			// 2.5 becomes 2 and 3.5 becomes 4. A non-numeric value throws, and the caller's catch
			// wraps that exception.
			if(reader["ISREUSE"]!=DBNull.Value)entity.Isreuse=Convert.ToInt32(reader["ISREUSE"]);
			if(reader["MAXNUM"]!=DBNull.Value)entity.Maxnum=Convert.ToInt32(reader["MAXNUM"]);
			if(reader["COMNAMEDEFINECODE"]!=DBNull.Value)entity.Comnamedefinecode=reader["COMNAMEDEFINECODE"].ToString();
			if(reader["REGNAMEDEFINECODE"]!=DBNull.Value)entity.Regnamedefinecode=reader["REGNAMEDEFINECODE"].ToString();
			if(reader["GOODSUSAGE"]!=DBNull.Value)entity.Goodsusage=reader["GOODSUSAGE"].ToString();
			if(reader["PRODUCTADDRESS"]!=DBNull.Value)entity.Productaddress=reader["PRODUCTADDRESS"].ToString();
			if(reader["REGTRADEMARK"]!=DBNull.Value)entity.Regtrademark=reader["REGTRADEMARK"].ToString();
			if(reader["STOPFLAG"]!=DBNull.Value)entity.Stopflag=Convert.ToInt32(reader["STOPFLAG"]);
			if(reader["APPROVALNO"]!=DBNull.Value)entity.Approvalno=reader["APPROVALNO"].ToString();
			if(reader["INSPECCERTIFICODE"]!=DBNull.Value)entity.Inspeccertificode=reader["INSPECCERTIFICODE"].ToString();
			if(reader["REGISTRATIONNO"]!=DBNull.Value)entity.Registrationno=reader["REGISTRATIONNO"].ToString();
			if(reader["PURCHASEPRICE"]!=DBNull.Value)entity.Purchaseprice=Convert.ToDecimal(reader["PURCHASEPRICE"]);
			if(reader["ISACCOUNTING"]!=DBNull.Value)entity.Isaccounting=Convert.ToInt32(reader["ISACCOUNTING"]);
			if(reader["CREATETIME"]!=DBNull.Value)entity.Createtime=Convert.ToDateTime(reader["CREATETIME"]);
			if(reader["REMARKS"]!=DBNull.Value)entity.Remarks=reader["REMARKS"].ToString();
			if(reader["ISTRACKING"]!=DBNull.Value)entity.Istracking=Convert.ToInt32(reader["ISTRACKING"]);
			if(reader["RETAILPRICE"]!=DBNull.Value)entity.Retailprice=Convert.ToDecimal(reader["RETAILPRICE"]);
			if(reader["WHOLESALEPRICE"]!=DBNull.Value)entity.Wholesaleprice=Convert.ToDecimal(reader["WHOLESALEPRICE"]);
			if(reader["SORTLISTNO"]!=DBNull.Value)entity.Sortlistno=reader["SORTLISTNO"].ToString();
			if(reader["MANUFACTURERNO"]!=DBNull.Value)entity.Manufacturerno=reader["MANUFACTURERNO"].ToString();
			if(reader["GOODSID"]!=DBNull.Value)entity.Goodsid=reader["GOODSID"].ToString();
			// The hook runs after the standard columns and before AcceptChange. Values it sets are
			// therefore treated the same as the mapped columns.
			if(action!=null)action(reader,entity);
			// Kept last so that whatever AcceptChange records covers every value assigned above,
			// including the hook's.
			entity.AcceptChange();
			return entity;
		}

		/// <summary>
		/// 增加一条数据 GoodsInformationData数据实体类
		/// </summary>
		public int Insert(GoodsInformationData entity)
		{
			try
			{
				// GOODSID is inserted from the entity and not produced by the statement, so the
				// caller must set Goodsid before calling.
				string sqlText="INSERT INTO T_GOODSINFORMATION (GOODSNO,COMMONNAME,REGISTERNAME,COMNAMESPELLCODE,REGNAMESPELLCODE,GOODSNAME,GOODSMODEL,UNIT,ISREUSE,COMNAMEDEFINECODE,REGNAMEDEFINECODE,GOODSUSAGE,PRODUCTADDRESS,REGTRADEMARK,STOPFLAG,APPROVALNO,INSPECCERTIFICODE,REGISTRATIONNO,PURCHASEPRICE,ISACCOUNTING,CREATETIME,REMARKS,ISTRACKING,RETAILPRICE,WHOLESALEPRICE,SORTLISTNO,MANUFACTURERNO,GOODSID,MAXNUM) VALUES (@GOODSNO,@COMMONNAME,@REGISTERNAME,@COMNAMESPELLCODE,@REGNAMESPELLCODE,@GOODSNAME,@GOODSMODEL,@UNIT,@ISREUSE,@COMNAMEDEFINECODE,@REGNAMEDEFINECODE,@GOODSUSAGE,@PRODUCTADDRESS,@REGTRADEMARK,@STOPFLAG,@APPROVALNO,@INSPECCERTIFICODE,@REGISTRATIONNO,@PURCHASEPRICE,@ISACCOUNTING,@CREATETIME,@REMARKS,@ISTRACKING,@RETAILPRICE,@WHOLESALEPRICE,@SORTLISTNO,@MANUFACTURERNO,@GOODSID,@MAXNUM)";
				QueryParameterCollection param=new QueryParameterCollection();
				
// Parameters are matched by name. Each @ placeholder in sqlText needs an Add with the same name,
// and the order of the Add calls does not matter.
param.Add("@GOODSNO",entity.Goodsno);
param.Add("@COMMONNAME",entity.Commonname);
param.Add("@REGISTERNAME",entity.Registername);
param.Add("@COMNAMESPELLCODE",entity.Comnamespellcode);
param.Add("@REGNAMESPELLCODE",entity.Regnamespellcode);
param.Add("@GOODSNAME",entity.Goodsname);
param.Add("@GOODSMODEL",entity.Goodsmodel);
param.Add("@UNIT",entity.Unit);
param.Add("@ISREUSE",entity.Isreuse);
param.Add("@COMNAMEDEFINECODE",entity.Comnamedefinecode);
param.Add("@REGNAMEDEFINECODE",entity.Regnamedefinecode);
param.Add("@GOODSUSAGE",entity.Goodsusage);
param.Add("@PRODUCTADDRESS",entity.Productaddress);
param.Add("@REGTRADEMARK",entity.Regtrademark);
param.Add("@STOPFLAG",entity.Stopflag);
param.Add("@APPROVALNO",entity.Approvalno);
param.Add("@INSPECCERTIFICODE",entity.Inspeccertificode);
param.Add("@REGISTRATIONNO",entity.Registrationno);
param.Add("@PURCHASEPRICE",entity.Purchaseprice);
param.Add("@ISACCOUNTING",entity.Isaccounting);
param.Add("@CREATETIME",entity.Createtime);
param.Add("@REMARKS",entity.Remarks);
param.Add("@ISTRACKING",entity.Istracking);
param.Add("@RETAILPRICE",entity.Retailprice);
param.Add("@WHOLESALEPRICE",entity.Wholesaleprice);
param.Add("@SORTLISTNO",entity.Sortlistno);
param.Add("@MANUFACTURERNO",entity.Manufacturerno);
param.Add("@GOODSID",entity.Goodsid);
param.Add("@MAXNUM",entity.Maxnum);

				// The value ExecuteNonQuery returns is passed to the caller unchanged.
				int ret=data.ExecuteNonQuery(sqlText,param);
				return ret;
			}
			catch(Exception ex)
			{
				// The original exception is kept as the inner exception, so the database error is
				// still available to callers.
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 修改一条数据:GoodsInformationData数据实体类
		/// </summary>
		public int Update(GoodsInformationData entity)
		{
			try
			{
				// GOODSID only appears in the WHERE clause, so it selects the row and cannot be
				// changed. Every other column is overwritten, including CREATETIME, so the entity
				// must hold complete values. An id with no matching row updates nothing.
				string sqlText="UPDATE T_GOODSINFORMATION SET GOODSNO=@GOODSNO,COMMONNAME=@COMMONNAME,REGISTERNAME=@REGISTERNAME,COMNAMESPELLCODE=@COMNAMESPELLCODE,REGNAMESPELLCODE=@REGNAMESPELLCODE,GOODSNAME=@GOODSNAME,GOODSMODEL=@GOODSMODEL,UNIT=@UNIT,ISREUSE=@ISREUSE,COMNAMEDEFINECODE=@COMNAMEDEFINECODE,REGNAMEDEFINECODE=@REGNAMEDEFINECODE,GOODSUSAGE=@GOODSUSAGE,PRODUCTADDRESS=@PRODUCTADDRESS,REGTRADEMARK=@REGTRADEMARK,STOPFLAG=@STOPFLAG,APPROVALNO=@APPROVALNO,INSPECCERTIFICODE=@INSPECCERTIFICODE,REGISTRATIONNO=@REGISTRATIONNO,PURCHASEPRICE=@PURCHASEPRICE,ISACCOUNTING=@ISACCOUNTING,CREATETIME=@CREATETIME,REMARKS=@REMARKS,ISTRACKING=@ISTRACKING,RETAILPRICE=@RETAILPRICE,WHOLESALEPRICE=@WHOLESALEPRICE,SORTLISTNO=@SORTLISTNO,MANUFACTURERNO=@MANUFACTURERNO,MAXNUM=@MAXNUM WHERE GOODSID=@GOODSID";
				QueryParameterCollection param=new QueryParameterCollection();
				
param.Add("@GOODSNO",entity.Goodsno);
param.Add("@COMMONNAME",entity.Commonname);
param.Add("@REGISTERNAME",entity.Registername);
param.Add("@COMNAMESPELLCODE",entity.Comnamespellcode);
param.Add("@REGNAMESPELLCODE",entity.Regnamespellcode);
param.Add("@GOODSNAME",entity.Goodsname);
param.Add("@GOODSMODEL",entity.Goodsmodel);
param.Add("@UNIT",entity.Unit);
param.Add("@ISREUSE",entity.Isreuse);
param.Add("@COMNAMEDEFINECODE",entity.Comnamedefinecode);
param.Add("@REGNAMEDEFINECODE",entity.Regnamedefinecode);
param.Add("@GOODSUSAGE",entity.Goodsusage);
param.Add("@PRODUCTADDRESS",entity.Productaddress);
param.Add("@REGTRADEMARK",entity.Regtrademark);
param.Add("@STOPFLAG",entity.Stopflag);
param.Add("@APPROVALNO",entity.Approvalno);
param.Add("@INSPECCERTIFICODE",entity.Inspeccertificode);
param.Add("@REGISTRATIONNO",entity.Registrationno);
param.Add("@PURCHASEPRICE",entity.Purchaseprice);
param.Add("@ISACCOUNTING",entity.Isaccounting);
param.Add("@CREATETIME",entity.Createtime);
param.Add("@REMARKS",entity.Remarks);
param.Add("@ISTRACKING",entity.Istracking);
param.Add("@RETAILPRICE",entity.Retailprice);
param.Add("@WHOLESALEPRICE",entity.Wholesaleprice);
param.Add("@SORTLISTNO",entity.Sortlistno);
param.Add("@MANUFACTURERNO",entity.Manufacturerno);
// @MAXNUM is added before @GOODSID here, unlike in Insert. That is harmless because binding is by
// name.
param.Add("@MAXNUM",entity.Maxnum);
param.Add("@GOODSID",entity.Goodsid);

				int ret=data.ExecuteNonQuery(sqlText,param);
				return ret;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		
		/// <summary>
		/// 根据主键删除一条数据:GoodsInformationData数据实体类
		/// </summary>
		public int Delete(string goodsid)
		{
			try
			{
				// The row is removed by GOODSID alone. An unknown id deletes nothing.
				string sqlText="DELETE FROM T_GOODSINFORMATION WHERE GOODSID=@GOODSID";
				QueryParameterCollection param=new QueryParameterCollection();
				
param.Add("@GOODSID",goodsid);

				int ret=data.ExecuteNonQuery(sqlText,param);
				return ret;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		

	    /// <summary>
		/// 查询全部数据:GoodsInformationData数据实体类的集合
		/// </summary>
		public EntityList<GoodsInformationData> GetAll()
		{
			// No ORDER BY and the default SELECT; rows come back in whatever order the database
			// returns them.
			return GetAll(null,null);
			
		}
		/// <summary>
		/// 查询全部数据:GoodsInformationData数据实体类的集合
		/// </summary>
		public EntityList<GoodsInformationData> GetAll(bool isOrderBy,string context)
		{
			// The flag decides what context means. For example, GetAll(true,"GOODSNAME") sorts the
			// default query by GOODSNAME, while GetAll(false,someSelect) runs someSelect unsorted.
			if(isOrderBy)return GetAll(context,null);
			else return GetAll(null,context);
		}
		/// <summary>
		/// orderBy and sqlText are pasted into the statement as text, not bound as parameters.
		/// </summary>
		public EntityList<GoodsInformationData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				EntityList<GoodsInformationData> ret=new EntityList<GoodsInformationData>();
// An empty or null orderBy adds nothing. Otherwise the text is appended after a leading space, so
// "GOODSNAME DESC" becomes " ORDER BY GOODSNAME DESC".
orderBy=string.IsNullOrEmpty(orderBy)?string.Empty:" ORDER BY "+orderBy;
				// A custom sqlText replaces the default SELECT, and orderBy is still appended to
				// it. The custom query must return every column GetData reads.
				sqlText=string.IsNullOrEmpty(sqlText)?"SELECT GOODSNO,COMMONNAME,REGISTERNAME,COMNAMESPELLCODE,REGNAMESPELLCODE,GOODSNAME,GOODSMODEL,UNIT,ISREUSE,COMNAMEDEFINECODE,REGNAMEDEFINECODE,GOODSUSAGE,PRODUCTADDRESS,REGTRADEMARK,STOPFLAG,APPROVALNO,INSPECCERTIFICODE,REGISTRATIONNO,PURCHASEPRICE,ISACCOUNTING,CREATETIME,REMARKS,ISTRACKING,RETAILPRICE,WHOLESALEPRICE,SORTLISTNO,MANUFACTURERNO,GOODSID,MAXNUM FROM T_GOODSINFORMATION"+orderBy:sqlText+orderBy;
				// The using block disposes the reader even when GetData throws during the loop.
				using(IDataReader reader=data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						GoodsInformationData entity=GetData(reader);
						ret.Add(entity);
					}
				}
				// When no rows match, an empty list is returned, not null.
				return ret;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据条件查询数据:GoodsInformationData数据实体类的集合
		/// </summary>
		public EntityList<GoodsInformationData> Get(string whereClause)
		{
			return Get(whereClause,null,null);
			
		}
		/// <summary>
		/// 根据条件查询数据:GoodsInformationData数据实体类的集合
		/// </summary>
		public EntityList<GoodsInformationData> Get(string whereClause,bool isOrderBy,string context)
		{
			// Same choice as the GetAll overload: context becomes the ORDER BY text when the flag
			// is true, and the replacement SELECT when it is false.
			if(isOrderBy)return Get(whereClause,context,null);
			else return Get(whereClause,null,context);
		}
		public EntityList<GoodsInformationData> Get(string whereClause,string orderBy,string sqlText)
		{
			try
			{
				EntityList<GoodsInformationData> ret=new EntityList<GoodsInformationData>();
// Traced example: Get("STOPFLAG=0","GOODSNAME",null) runs the default SELECT followed by " WHERE
// STOPFLAG=0 ORDER BY GOODSNAME". The where text is raw SQL, not a parameter.
whereClause=string.IsNullOrEmpty(whereClause)?string.Empty:" WHERE "+whereClause;
orderBy=string.IsNullOrEmpty(orderBy)?string.Empty:" ORDER BY "+orderBy;
				// A custom sqlText gets " WHERE ..." appended directly, so it must not contain its
				// own WHERE or ORDER BY when a clause is also passed.
				sqlText=string.IsNullOrEmpty(sqlText)?"SELECT GOODSNO,COMMONNAME,REGISTERNAME,COMNAMESPELLCODE,REGNAMESPELLCODE,GOODSNAME,GOODSMODEL,UNIT,ISREUSE,COMNAMEDEFINECODE,REGNAMEDEFINECODE,GOODSUSAGE,PRODUCTADDRESS,REGTRADEMARK,STOPFLAG,APPROVALNO,INSPECCERTIFICODE,REGISTRATIONNO,PURCHASEPRICE,ISACCOUNTING,CREATETIME,REMARKS,ISTRACKING,RETAILPRICE,WHOLESALEPRICE,SORTLISTNO,MANUFACTURERNO,GOODSID,MAXNUM FROM T_GOODSINFORMATION"+whereClause+orderBy:sqlText+whereClause+orderBy;
				using(IDataReader reader=data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						GoodsInformationData entity=GetData(reader);
						ret.Add(entity);
					}
				}
				return ret;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据主键查询一条数据:GoodsInformationData数据实体类
		/// </summary>
		public GoodsInformationData GetByPrimaryKey(string goodsid)
		{
			// Uses the default lookup by GOODSID.
			return GetByPrimaryKey(goodsid,null);
		}
		public GoodsInformationData GetByPrimaryKey(string goodsid,string sqlText)
		{
			try
			{
				// Stays null when no row matches, so callers must check for null.
				GoodsInformationData entity = null;
				
				// The @GOODSID parameter is bound whether or not sqlText is custom, so a custom
				// query can reference it.
				sqlText=string.IsNullOrEmpty(sqlText)?"SELECT GOODSNO,COMMONNAME,REGISTERNAME,COMNAMESPELLCODE,REGNAMESPELLCODE,GOODSNAME,GOODSMODEL,UNIT,ISREUSE,COMNAMEDEFINECODE,REGNAMEDEFINECODE,GOODSUSAGE,PRODUCTADDRESS,REGTRADEMARK,STOPFLAG,APPROVALNO,INSPECCERTIFICODE,REGISTRATIONNO,PURCHASEPRICE,ISACCOUNTING,CREATETIME,REMARKS,ISTRACKING,RETAILPRICE,WHOLESALEPRICE,SORTLISTNO,MANUFACTURERNO,GOODSID,MAXNUM FROM T_GOODSINFORMATION WHERE GOODSID=@GOODSID":sqlText;
				QueryParameterCollection param=new QueryParameterCollection();
param.Add("@GOODSID",goodsid);
			
				
				using(IDataReader reader=data.ExecuteReader(sqlText,param))
				{
					// If the query returns several rows, each one overwrites entity and the last
					// row read is returned.
					while(reader.Read())
					{
						entity=GetData(reader);
					}
				}
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

	/// <summary>
	/// Returns a DataSet with one table named t_goodsinformation holding a single unnamed column.
	/// An empty table gives one row whose value is DBNull, because MAX over no rows yields NULL.
	/// </summary>
	public DataSet FindMaxNum()
{
	try{
	DataSet dataSet=new DataSet();
	string SQLString = "select max(Maxnum) from t_goodsinformation";
	data.ExecuteDataset(SQLString, dataSet, "t_goodsinformation");
	return dataSet;}
	catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
}

		/// <summary>
		/// SELECT * follows the table's current columns, so the DataSet schema can differ from the
		/// fixed column list used by GetAll.
		/// </summary>
		public DataSet FindAll()
{
	try{
	DataSet dataSet=new DataSet();
	string SQLString = "SELECT * FROM t_goodsinformation";
	data.ExecuteDataset(SQLString, dataSet, "t_goodsinformation");
	return dataSet;}
	catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
}

/// <summary>
/// The comma joins are inner joins, so this returns one row per barcode record matching the goods
/// number, and no rows for an unknown barcode. The result table is named t_goodsinformation even
/// though it holds columns from both tables.
/// </summary>
public DataSet GetInformationAndBarcodeByBarcode(string barcode)
		{
		try
			{
			DataSet dataSet=new DataSet();
			string sqlText="select T_GOODSINFORMATION.*,T_GOODSBARCODE.* "
			+"from T_GOODSINFORMATION,T_GOODSBARCODE "
			+"where T_GOODSINFORMATION.GOODSNO=T_GOODSBARCODE.GOODSNO and BARCODE=@BARCODE";
			QueryParameterCollection param=new QueryParameterCollection();
			param.Add("@BARCODE",barcode);
			data.ExecuteDataset(sqlText, param, dataSet, "t_goodsinformation");
			return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
}

/// <summary>
/// Adds the manufacturer through MANUFACTURERNO. A goods row with no matching manufacturer is
/// dropped from the result entirely.
/// </summary>
public DataSet GetManufacturer(string barcode)
		{
		try
			{
			DataSet dataSet=new DataSet();
			string sqlText="select T_GOODSINFORMATION.*,T_GOODSBARCODE.*,T_MANUFACTURER.* "
			+"from T_GOODSINFORMATION,T_GOODSBARCODE,T_MANUFACTURER "
			+"where T_GOODSINFORMATION.GOODSNO=T_GOODSBARCODE.GOODSNO and T_GOODSINFORMATION.MANUFACTURERNO=T_MANUFACTURER.MANUFACTURERNO and BARCODE=@BARCODE";
			QueryParameterCollection param=new QueryParameterCollection();
			param.Add("@BARCODE",barcode);
			data.ExecuteDataset(sqlText, param, dataSet, "t_goodsinformation");
			return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
}

/// <summary>
/// Joins tender records by GOODSID, so one barcode can produce several rows, one per tender record
/// of that goods item.
/// </summary>
public DataSet GetTenderInfomation(string barcode)
		{
		try
			{
			DataSet dataSet=new DataSet();
			string sqlText="select T_GOODSINFORMATION.*,T_GOODSBARCODE.*,T_TENDERINFORMATION.* "
			+"from T_GOODSINFORMATION,T_GOODSBARCODE,T_TENDERINFORMATION "
			+"where T_GOODSINFORMATION.GOODSNO=T_GOODSBARCODE.GOODSNO and T_GOODSINFORMATION.GOODSID=T_TENDERINFORMATION.GOODSID and BARCODE=@BARCODE";
			QueryParameterCollection param=new QueryParameterCollection();
			param.Add("@BARCODE",barcode);
			data.ExecuteDataset(sqlText, param, dataSet, "t_goodsinformation");
			return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
}

/// <summary>
/// The supplier is reached through the tender record's SUPPLIERNO, so each tender record yields its
/// own supplier row.
/// </summary>
public DataSet GetSupplier(string barcode)
		{
		try
			{
			DataSet dataSet=new DataSet();
			string sqlText="select T_GOODSINFORMATION.*,T_GOODSBARCODE.*,T_TENDERINFORMATION.*,T_SUPPLIER.* "
			+"from T_GOODSINFORMATION,T_GOODSBARCODE,T_TENDERINFORMATION,T_SUPPLIER "
			+"where T_GOODSINFORMATION.GOODSNO=T_GOODSBARCODE.GOODSNO and T_GOODSINFORMATION.GOODSID=T_TENDERINFORMATION.GOODSID and T_TENDERINFORMATION.SUPPLIERNO=T_SUPPLIER.SUPPLIERNO and BARCODE=@BARCODE";
			QueryParameterCollection param=new QueryParameterCollection();
			param.Add("@BARCODE",barcode);
			data.ExecuteDataset(sqlText, param, dataSet, "t_goodsinformation");
			return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
}

		/// <summary>
		/// Unlike the neighbouring methods, this returns only six display columns and keeps only
		/// tender rows whose STATE is 3.
		/// </summary>
		public DataSet GetMedicalMaterialByBarCode(string barcode)
		{
			try
			{
			DataSet dataSet=new DataSet();
				string sqlText="select GOODSNAME,GOODSMODEL,SUPPLIERNAME,FACTORYNAME,UNIT,PURCHASEPRICE from " +
						" T_GOODSINFORMATION,T_MANUFACTURER,";
				// The statement is built in pieces. Each fragment ends in a comma or a space so
				// that table names and conditions do not run together.
				sqlText+="T_TENDERINFORMATION,T_SUPPLIER,T_GOODSBARCODE where T_GOODSINFORMATION.MANUFACTURERNO=T_MANUFACTURER.MANUFACTURERNO and T_GOODSINFORMATION.GOODSID=T_TENDERINFORMATION.GOODSID ";
				sqlText+="and T_TENDERINFORMATION.SUPPLIERNO=T_SUPPLIER.SUPPLIERNO and T_GOODSINFORMATION.GOODSNO=T_GOODSBARCODE.GOODSNO and T_TENDERINFORMATION.STATE=3 and T_GOODSBARCODE.BARCODE=@BARCODE";
				
			QueryParameterCollection param=new QueryParameterCollection();
			param.Add("@BARCODE",barcode);
			data.ExecuteDataset(sqlText, param, dataSet, "t_goodsinformation");
			return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
