/*
 * Maps rows of the YBMTAPPLYDETAIL table to and from YBMTApplyDetailData entities through an
 * injected IDataAccess. Insert, Update and Delete, each in a single-entity and a list form, send
 * parameterized statements over the table's own columns, with MTAPPLYDETAILNO as the row key.
 * Reads build a two-part UNION query. Drug rows are joined to T_CODEX_DETAIL for conversion and
 * unit data, and treatment rows are joined to YBMTAPPLYCHECKITEM and S_MEDORD_DETAIL for check
 * item data; each half pads the other half's columns with constants. Every read passes each row
 * through GetData, and every database call sits inside a try block that rethrows any exception as
 * a LogonException carrying the original message and the original exception as its inner
 * exception.
 */
using EntityData.His.Medicare;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System;
using System.Data;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// 医保药品诊疗申请明细实体类DAO。
	/// </summary>
	public class YBMTApplyDetailDAO
	{
		/// <summary>
		/// Shared by all methods. No connection or transaction is opened in this class, so
		/// connection lifetime and any transaction belong to whoever passes this in.
		/// </summary>
		private IDataAccess data;

		public YBMTApplyDetailDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 根据读到的IDataReader的数据记录得到一实体。
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		private YBMTApplyDetailData GetData(IDataReader reader)
		{
			// Same mapping with no extra delegate; every read method in this class maps rows
			// through this form.
			return this.GetData(reader, null);
		}

		/// <summary>
		/// 根据读到的IDataReader的数据记录得到一实体，并对实体的属性赋值后返回。
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="action">委托，对实体进行赋值</param>
		/// <returns></returns>
		private YBMTApplyDetailData GetData(IDataReader reader, Action<IDataReader, YBMTApplyDetailData> action)
		{
			// Starts from a fresh entity, and any column that is DBNull is skipped, so its
			// property keeps the entity type's default. Every column read below must exist in the
			// reader's result, which is why both halves of the SELECT statements alias constants
			// such as CheckItemID and ItemListAmout.
			YBMTApplyDetailData entity = new YBMTApplyDetailData();

			// 单位价格
			if (reader["UNPRICE"] != DBNull.Value)
			{
				entity.Unprice = Convert.ToDecimal(reader["UNPRICE"]);
			}

			// 用量单位
			if (reader["UNIT"] != DBNull.Value)
			{
				entity.Unit = reader["UNIT"].ToString();
			}

			// 每次用量
			if (reader["UNITAMOUNT"] != DBNull.Value)
			{
				entity.Unitamount = Convert.ToDecimal(reader["UNITAMOUNT"]);
			}

			// 金额
			if (reader["MONEY"] != DBNull.Value)
			{
				entity.Money = Convert.ToDecimal(reader["MONEY"]);
			}

			// 医保药品诊疗明细主编码
			if (reader["MTAPPLYNO"] != DBNull.Value)
			{
				entity.Mtapplyno = reader["MTAPPLYNO"].ToString();
			}

			// HIS药品诊疗项目编码
			if (reader["HISITEMNO"] != DBNull.Value)
			{
				entity.Hisitemno = reader["HISITEMNO"].ToString();
			}

			// HIS药品诊疗项目名称
			if (reader["HISITEMNAME"] != DBNull.Value)
			{
				entity.Hisitemname = reader["HISITEMNAME"].ToString();
			}

			// 医保药品诊疗项目编码
			if (reader["MEDITEMNO"] != DBNull.Value)
			{
				entity.Meditemno = reader["MEDITEMNO"].ToString();
			}

			// 药品诊疗用量
			if (reader["MTUSAGE"] != DBNull.Value)
			{
				// Convert.ToInt32 rounds a fractional numeric value to the nearest integer with
				// ties going to even, e.g. 2.5 gives 2 and 3.5 gives 4; the same holds for
				// MTCYCLE, USEDTOTALAMOUNT, STOPFLAG and ITEMLISTAMOUT.
				entity.Mtusage = Convert.ToInt32(reader["MTUSAGE"]);
			}

			// 用药（诊疗）总量
			if (reader["USEAMOUNT"] != DBNull.Value)
			{
				entity.Useamount = Convert.ToDecimal(reader["USEAMOUNT"]);
			}

			// 用药年周期
			if (reader["MTCYCLE"] != DBNull.Value)
			{
				entity.Mtcycle = Convert.ToInt32(reader["MTCYCLE"]);
			}

			// 药品诊疗范围内用药总量
			if (reader["APPLYTOTALAMOUNT"] != DBNull.Value)
			{
				entity.Applytotalamount = Convert.ToDecimal(reader["APPLYTOTALAMOUNT"]);
			}

			// 已累计使用慢性病处方上限
			if (reader["USEDTOTALAMOUNT"] != DBNull.Value)
			{
				entity.Usedtotalamount = Convert.ToInt32(reader["USEDTOTALAMOUNT"]);
			}

			// 医保药品诊疗申请明细序号
			if (reader["MTAPPLYDETAILNO"] != DBNull.Value)
			{
				entity.Mtapplydetailno = reader["MTAPPLYDETAILNO"].ToString();
			}

			if (reader["STOPFLAG"] != DBNull.Value)
			{
				entity.Stopflag = Convert.ToInt32(reader["STOPFLAG"]);
			}

			// 停用时间
			if (reader["STOPDATE"] != DBNull.Value)
			{
				entity.Stopdate = Convert.ToDateTime(reader["STOPDATE"]);
			}

			// 收费项目类别(医疗目录对照")
			if (reader["WJBM"] != DBNull.Value)
			{
				entity.Wjbm = reader["WJBM"].ToString();
			}

			// 病历业务管理门类中的业务顺序号1（病理号）
			if (reader["ITEM1"] != DBNull.Value)
			{
				entity.Item1 = reader["ITEM1"].ToString();
			}

			// 病历业务管理门类中的业务顺序号2（医嘱号、指令项编号）
			if (reader["ITEM2"] != DBNull.Value)
			{
				entity.Item2 = reader["ITEM2"].ToString();
			}

			// 收费项目类别
			if (reader["ITEMTYPE"] != DBNull.Value)
			{
				entity.Itemtype = reader["ITEMTYPE"].ToString();
			}

			// 换算比
			if (reader["CHANGERATIO"] != DBNull.Value)
			{
				// The value is turned into text first and then parsed, so it must read as a whole
				// number or Convert.ToInt32 throws FormatException; treatment rows always carry
				// the constant 1 here.
				entity.changeratio = Convert.ToInt32(reader["CHANGERATIO"].ToString());
			}

			// 一片药品的剂量
			if (reader["SPEC"] != DBNull.Value)
			{
				// Same text-then-parse step as CHANGERATIO, here into a decimal; treatment rows
				// always carry the constant 1.
				entity.Spec = Convert.ToDecimal(reader["SPEC"].ToString());
			}

			// 门诊默认用药单位
			if (reader["OUTPATIENTUNIT"] != DBNull.Value)
			{
				entity.Outpatientunit = reader["OUTPATIENTUNIT"].ToString();
			}

			// 药品剂量单位
			if (reader["DOSAGEUNIT"] != DBNull.Value)
			{
				entity.DoseUnit = reader["DOSAGEUNIT"].ToString();
			}

			//检查项目ID
			if (reader["CHECKITEMID"] != DBNull.Value)
			{
				// Drug rows carry the query constants '' for both check item columns and 1 for the
				// amount; only treatment rows carry real check item values.
				entity.CheckItemID = reader["CHECKITEMID"].ToString();
			}

			//检查项目名称
			if (reader["CHECKITEMNAME"] != DBNull.Value)
			{
				entity.CheckItemName = reader["CHECKITEMNAME"].ToString();
			}

			//检查数量
			if (reader["ITEMLISTAMOUT"] != DBNull.Value)
			{
				// For treatment rows this is SMD.AMOUNT from the medical order detail the row was
				// joined to.
				entity.ItemListAmout = Convert.ToInt32(reader["ITEMLISTAMOUT"]);
			}

			// The optional delegate runs after every standard column is mapped, so it can read
			// extra columns from the same row or overwrite any property just set.
			if (action != null)
			{
				action(reader, entity);
			}

			// Runs after the delegate, so whatever the delegate assigned is part of the accepted
			// state as well.
			entity.AcceptChange();

			return entity;
		}

		/// <summary>
		/// 将一实体写入数据库。
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(YBMTApplyDetailData entity)
		{
			try
			{
				// Only the table's own columns are written. CHANGERATIO, SPEC, OUTPATIENTUNIT,
				// DOSAGEUNIT and the check item fields come from joins on read and are not stored
				// by this statement.
				string sqlText = @"INSERT INTO YBMTAPPLYDETAIL (UNPRICE,UNIT,UNITAMOUNT,MONEY,MTAPPLYNO,HISITEMNO,HISITEMNAME,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,USEDTOTALAMOUNT,MTAPPLYDETAILNO,STOPFLAG,STOPDATE,WJBM,ITEM1,ITEM2,ITEMTYPE) VALUES (@UNPRICE,@UNIT,@UNITAMOUNT,@MONEY,@MTAPPLYNO,@HISITEMNO,@HISITEMNAME,@MEDITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@APPLYTOTALAMOUNT,@USEDTOTALAMOUNT,@MTAPPLYDETAILNO,@STOPFLAG,@STOPDATE,@WJBM,@ITEM1,@ITEM2,@ITEMTYPE)";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@UNPRICE", entity.Unprice);
				parms.Add("@UNIT", entity.Unit);
				parms.Add("@UNITAMOUNT", entity.Unitamount);
				parms.Add("@MONEY", entity.Money);
				parms.Add("@MTAPPLYNO", entity.Mtapplyno);
				parms.Add("@HISITEMNO", entity.Hisitemno);
				parms.Add("@HISITEMNAME", entity.Hisitemname);
				parms.Add("@MEDITEMNO", entity.Meditemno);
				parms.Add("@MTUSAGE", entity.Mtusage);
				parms.Add("@USEAMOUNT", entity.Useamount);
				parms.Add("@MTCYCLE", entity.Mtcycle);
				parms.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
				parms.Add("@USEDTOTALAMOUNT", entity.Usedtotalamount);
				parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);
				parms.Add("@STOPFLAG", entity.Stopflag);
				parms.Add("@STOPDATE", entity.Stopdate);
				parms.Add("@WJBM", entity.Wjbm);
				parms.Add("@ITEM1", entity.Item1);
				parms.Add("@ITEM2", entity.Item2);
				parms.Add("@ITEMTYPE", entity.Itemtype);

				// Returns the affected row count reported by the data layer, which is 1 for a
				// successful single-row insert.
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 将一组实体写入相应的数据库表。
		/// </summary>
		/// <param name="entitys"></param>
		/// <returns></returns>
		public int Insert(EntityList<YBMTApplyDetailData> entitys)
		{
			try
			{
				string sqlText = @"INSERT INTO YBMTAPPLYDETAIL (UNPRICE,UNIT,UNITAMOUNT,MONEY,MTAPPLYNO,HISITEMNO,HISITEMNAME,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,USEDTOTALAMOUNT,MTAPPLYDETAILNO,STOPFLAG,STOPDATE,WJBM,ITEM1,ITEM2,ITEMTYPE) VALUES (@UNPRICE,@UNIT,@UNITAMOUNT,@MONEY,@MTAPPLYNO,@HISITEMNO,@HISITEMNAME,@MEDITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@APPLYTOTALAMOUNT,@USEDTOTALAMOUNT,@MTAPPLYDETAILNO,@STOPFLAG,@STOPDATE,@WJBM,@ITEM1,@ITEM2,@ITEMTYPE)";

				int count = 0;

				// Each entity gets its own statement and parameter set. No transaction is opened
				// here, so if one insert throws, the rows already inserted stay unless the
				// caller's data access runs inside a transaction.
				foreach (YBMTApplyDetailData entity in entitys)
				{
					QueryParameterCollection parms = new QueryParameterCollection();
					parms.Add("@UNPRICE", entity.Unprice);
					parms.Add("@UNIT", entity.Unit);
					parms.Add("@UNITAMOUNT", entity.Unitamount);
					parms.Add("@MONEY", entity.Money);
					parms.Add("@MTAPPLYNO", entity.Mtapplyno);
					parms.Add("@HISITEMNO", entity.Hisitemno);
					parms.Add("@HISITEMNAME", entity.Hisitemname);
					parms.Add("@MEDITEMNO", entity.Meditemno);
					parms.Add("@MTUSAGE", entity.Mtusage);
					parms.Add("@USEAMOUNT", entity.Useamount);
					parms.Add("@MTCYCLE", entity.Mtcycle);
					parms.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
					parms.Add("@USEDTOTALAMOUNT", entity.Usedtotalamount);
					parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);
					parms.Add("@STOPFLAG", entity.Stopflag);
					parms.Add("@STOPDATE", entity.Stopdate);
					parms.Add("@WJBM", entity.Wjbm);
					parms.Add("@ITEM1", entity.Item1);
					parms.Add("@ITEM2", entity.Item2);
					parms.Add("@ITEMTYPE", entity.Itemtype);

					// The sum counts the rows inserted, e.g. three entities each inserting one row
					// give 3. An empty list returns 0 without touching the database.
					count += data.ExecuteNonQuery(sqlText, parms);
				}

				return count;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 将实体的更改写入数据库。
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Update(YBMTApplyDetailData entity)
		{
			try
			{
				// MTAPPLYDETAILNO appears only in WHERE. An update therefore overwrites every
				// other stored column with the entity's current values, but it never changes the
				// key.
				string sqlText = @"UPDATE YBMTAPPLYDETAIL SET UNPRICE=@UNPRICE,UNIT=@UNIT,UNITAMOUNT=@UNITAMOUNT,MONEY=@MONEY,MTAPPLYNO=@MTAPPLYNO,HISITEMNO=@HISITEMNO,HISITEMNAME=@HISITEMNAME,MEDITEMNO=@MEDITEMNO,MTUSAGE=@MTUSAGE,USEAMOUNT=@USEAMOUNT,MTCYCLE=@MTCYCLE,APPLYTOTALAMOUNT=@APPLYTOTALAMOUNT,USEDTOTALAMOUNT=@USEDTOTALAMOUNT,STOPFLAG=@STOPFLAG,STOPDATE=@STOPDATE,WJBM=@WJBM,ITEM1=@ITEM1,ITEM2=@ITEM2,ITEMTYPE=@ITEMTYPE WHERE MTAPPLYDETAILNO=@MTAPPLYDETAILNO";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@UNPRICE", entity.Unprice);
				parms.Add("@UNIT", entity.Unit);
				parms.Add("@UNITAMOUNT", entity.Unitamount);
				parms.Add("@MONEY", entity.Money);
				parms.Add("@MTAPPLYNO", entity.Mtapplyno);
				parms.Add("@HISITEMNO", entity.Hisitemno);
				parms.Add("@HISITEMNAME", entity.Hisitemname);
				parms.Add("@MEDITEMNO", entity.Meditemno);
				parms.Add("@MTUSAGE", entity.Mtusage);
				parms.Add("@USEAMOUNT", entity.Useamount);
				parms.Add("@MTCYCLE", entity.Mtcycle);
				parms.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
				parms.Add("@USEDTOTALAMOUNT", entity.Usedtotalamount);
				parms.Add("@STOPFLAG", entity.Stopflag);
				parms.Add("@STOPDATE", entity.Stopdate);
				parms.Add("@WJBM", entity.Wjbm);
				parms.Add("@ITEM1", entity.Item1);
				parms.Add("@ITEM2", entity.Item2);
				parms.Add("@ITEMTYPE", entity.Itemtype);
				parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);

				// Returns 0 when no row has the entity's MTAPPLYDETAILNO, so callers can detect a
				// missing row from the count.
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 将一组实体的更改写入数据库。
		/// </summary>
		/// <param name="entitys"></param>
		public void Update(EntityList<YBMTApplyDetailData> entitys)
		{
			try
			{
				string sqlText = @"UPDATE YBMTAPPLYDETAIL SET UNPRICE=@UNPRICE,UNIT=@UNIT,UNITAMOUNT=@UNITAMOUNT,MONEY=@MONEY,MTAPPLYNO=@MTAPPLYNO,HISITEMNO=@HISITEMNO,HISITEMNAME=@HISITEMNAME,MEDITEMNO=@MEDITEMNO,MTUSAGE=@MTUSAGE,USEAMOUNT=@USEAMOUNT,MTCYCLE=@MTCYCLE,APPLYTOTALAMOUNT=@APPLYTOTALAMOUNT,USEDTOTALAMOUNT=@USEDTOTALAMOUNT,STOPFLAG=@STOPFLAG,STOPDATE=@STOPDATE,WJBM=@WJBM,ITEM1=@ITEM1,ITEM2=@ITEM2,ITEMTYPE=@ITEMTYPE WHERE MTAPPLYDETAILNO=@MTAPPLYDETAILNO";

				int count = 0;

				// Each entity is matched on its own MTAPPLYDETAILNO by a separate statement. As
				// with the list Insert, no transaction is opened, so earlier updates stay if a
				// later one throws.
				foreach (YBMTApplyDetailData entity in entitys)
				{
					QueryParameterCollection parms = new QueryParameterCollection();
					parms.Add("@UNPRICE", entity.Unprice);
					parms.Add("@UNIT", entity.Unit);
					parms.Add("@UNITAMOUNT", entity.Unitamount);
					parms.Add("@MONEY", entity.Money);
					parms.Add("@MTAPPLYNO", entity.Mtapplyno);
					parms.Add("@HISITEMNO", entity.Hisitemno);
					parms.Add("@HISITEMNAME", entity.Hisitemname);
					parms.Add("@MEDITEMNO", entity.Meditemno);
					parms.Add("@MTUSAGE", entity.Mtusage);
					parms.Add("@USEAMOUNT", entity.Useamount);
					parms.Add("@MTCYCLE", entity.Mtcycle);
					parms.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
					parms.Add("@USEDTOTALAMOUNT", entity.Usedtotalamount);
					parms.Add("@STOPFLAG", entity.Stopflag);
					parms.Add("@STOPDATE", entity.Stopdate);
					parms.Add("@WJBM", entity.Wjbm);
					parms.Add("@ITEM1", entity.Item1);
					parms.Add("@ITEM2", entity.Item2);
					parms.Add("@ITEMTYPE", entity.Itemtype);
					parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);

					count += data.ExecuteNonQuery(sqlText, parms);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除数据库中的一行实体。
		/// </summary>
		/// <param name="mtapplydetailno"></param>
		/// <returns></returns>
		public int Delete(string mtapplydetailno)
		{
			try
			{
				// Removes the row whose key equals the argument. The return is the affected row
				// count, 0 if none matched.
				string sqlText = @"DELETE FROM YBMTAPPLYDETAIL WHERE MTAPPLYDETAILNO=@MTAPPLYDETAILNO";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@MTAPPLYDETAILNO", mtapplydetailno);


				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 将实体的删除写入数据库。
		/// </summary>
		/// <param name="entitys"></param>
		public void Delete(EntityList<YBMTApplyDetailData> entitys)
		{
			try
			{
				string sqlText = @"DELETE FROM YBMTAPPLYDETAIL WHERE MTAPPLYDETAILNO=@MTAPPLYDETAILNO";

				int count = 0;

				// Only each entity's MTAPPLYDETAILNO is read; its other property values have no
				// influence on which row is deleted.
				foreach (YBMTApplyDetailData entity in entitys)
				{
					QueryParameterCollection parms = new QueryParameterCollection();
					parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);

					count += data.ExecuteNonQuery(sqlText, parms);
				}

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获得所有实体的列表，不排序。
		/// </summary>
		/// <returns></returns>
		public EntityList<YBMTApplyDetailData> GetAll()
		{
			return this.GetAll(null, null);
		}

		/// <summary>
		/// 获得所有实体的列表，并根据参数提供的信息进行排序。
		/// </summary>
		/// <param name="isOrderBy">是否按order by进行排序</param>
		/// <param name="context">order by或完整sql语句的内容</param>
		/// <returns></returns>
		public EntityList<YBMTApplyDetailData> GetAll(bool isOrderBy, string context)
		{
			// With isOrderBy true, context becomes the sort expression. Otherwise it lands in the
			// sqlText argument, so GetAll(false, x) returns the same rows as GetAll().
			if (isOrderBy)
			{
				return this.GetAll(context, null);
			}
			return this.GetAll(null, context);
		}

		/// <summary>
		/// 获得所有实体的列表，并根据参数提供的信息进行排序。
		/// </summary>
		/// <param name="orderBy">不带ORDER BY的排序语句，为空则不排序</param>
		/// <param name="sqlText">未使用，始终执行固定的查询语句</param>
		/// <returns></returns>
		public EntityList<YBMTApplyDetailData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<YBMTApplyDetailData> entitys = new EntityList<YBMTApplyDetailData>();
				// E.g. "HISITEMNO" becomes " ORDER BY HISITEMNO", while null or "" adds no clause
				// and leaves the row order to the database.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // The drug half is an inner join on HISITEMNO = T.LEECHDOMDETAILNO, so a drug row
                // with no matching T_CODEX_DETAIL entry is left out. The constants '' and 1 fill
                // the check item columns that GetData expects.
                sqlText = @"SELECT YBMTAPPLYDETAIL.*,CHANGERATIO,SPEC,OUTPATIENTUNIT,DOSAGEUNIT,'' CheckItemID,''CheckItemName,1 ItemListAmout FROM YBMTAPPLYDETAIL,T_CODEX_DETAIL as T WHERE YBMTAPPLYDETAIL.HISITEMNO = T.LEECHDOMDETAILNO  AND YBMTAPPLYDETAIL.ITEMTYPE = '药品' ";
                // The treatment half links ITEM2 to a check item, that item's HISITEMNO to an
                // order, and the detail's HISITEMNO to the order line's ITEMID, and it fills
                // CHANGERATIO and SPEC with 1 and OUTPATIENTUNIT with '单位'. UNION drops rows that
                // are identical across both halves. The ORDER BY appended at the end sorts the
                // combined result. Rows whose ITEMTYPE is neither value never appear.
                sqlText = sqlText + @" union  SELECT YBMTAPPLYDETAIL.*, 1 CHANGERATIO, 1 SPEC, '单位' OUTPATIENTUNIT,'' DOSAGEUNIT,YC.HISITEMNO AS CheckItemID,YC.HISITEMNAME AS CheckItemName,SMD.AMOUNT AS ItemListAmout  FROM YBMTAPPLYDETAIL,YBMTAPPLYCHECKITEM YC,S_MEDORD_DETAIL SMD  WHERE YBMTAPPLYDETAIL.ITEM2 = YC.MTAPPLYCHECKITEMLNO AND YC.HISITEMNO = SMD.MEDORDID AND YBMTAPPLYDETAIL.HISITEMNO = SMD.ITEMID AND ITEMTYPE = '诊疗' " + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					// Every returned row becomes one entity in read order. The using block
					// disposes the reader even when mapping throws partway.
					while (reader.Read())
					{
						YBMTApplyDetailData entity = this.GetData(reader);
						entitys.Add(entity);
					}
				}
				return entitys;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获得所有符合条件的实体的列表，不进行排序。
		/// </summary>
		/// <param name="whereClause">不带WHERE关键词的查询条件</param>
		/// <returns></returns>
		public EntityList<YBMTApplyDetailData> Get(string whereClause)
		{
			return this.Get(whereClause, null, null);
		}

		/// <summary>
		/// 获得所有实体的列表，并根据参数提供的信息进行排序。
		/// </summary>
		/// <param name="whereClause">不带WHERE关键词的查询条件</param>
		/// <param name="isOrderBy">是否按order by进行排序</param>
		/// <param name="context">order by或完整sql语句的内容</param>
		/// <returns></returns>
		public EntityList<YBMTApplyDetailData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null);
			}
			return this.Get(whereClause, null, context);
		}

		/// <summary>
		/// 获得所有符合条件的实体的列表，并根据参数提供的信息进行排序。
		/// </summary>
		/// <param name="whereClause">不带WHERE关键词的查询条件</param>
		/// <param name="orderBy">不带ORDER BY的排序语句</param>
		/// <param name="sqlText">未使用，始终执行固定的查询语句</param>
		/// <returns></returns>
		public EntityList<YBMTApplyDetailData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<YBMTApplyDetailData> entitys = new EntityList<YBMTApplyDetailData>();

				// E.g. "YBMTAPPLYDETAIL.MTAPPLYNO='A1'" becomes " AND
				// YBMTAPPLYDETAIL.MTAPPLYNO='A1'". The text is concatenated verbatim into the SQL,
				// so callers must supply it fully formed.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" AND " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                sqlText = @"SELECT YBMTAPPLYDETAIL.*,CHANGERATIO,SPEC,OUTPATIENTUNIT,DOSAGEUNIT,'' CheckItemID,''CheckItemName,1 ItemListAmout FROM YBMTAPPLYDETAIL,T_CODEX_DETAIL as T WHERE YBMTAPPLYDETAIL.HISITEMNO = T.LEECHDOMDETAILNO  AND YBMTAPPLYDETAIL.ITEMTYPE = '药品' " + whereClause;
                // The same condition is appended to both halves, so any column it names must
                // resolve in both FROM lists. Qualifying it with YBMTAPPLYDETAIL. works in either
                // half because that table is joined in each.
                sqlText = sqlText + @" union  SELECT YBMTAPPLYDETAIL.*, 1 CHANGERATIO, 1 SPEC, '单位' OUTPATIENTUNIT,'' DOSAGEUNIT,YC.HISITEMNO AS CheckItemID,YC.HISITEMNAME AS CheckItemName,SMD.AMOUNT AS ItemListAmout  FROM YBMTAPPLYDETAIL,YBMTAPPLYCHECKITEM YC,S_MEDORD_DETAIL SMD  WHERE YBMTAPPLYDETAIL.ITEM2 = YC.MTAPPLYCHECKITEMLNO AND YC.HISITEMNO = SMD.MEDORDID AND YBMTAPPLYDETAIL.HISITEMNO = SMD.ITEMID AND ITEMTYPE = '诊疗' " + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						YBMTApplyDetailData entity = this.GetData(reader);
						entitys.Add(entity);
					}
				}

				return entitys;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据实体的主键获得实体。
		/// </summary>
		/// <param name="mtapplydetailno"></param>
		/// <returns></returns>
		public YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno)
		{
			return this.GetByPrimaryKey(mtapplydetailno, null);
		}

		/// <summary>
		/// 根据实体的主键获得实体。
		/// </summary>
		/// <param name="mtapplydetailno">医保药品诊疗申请明细序号</param>
		/// <param name="sqlText">未使用，始终执行固定的查询语句。如果找不到数据，则返回null。</param>
		/// <returns></returns>
		public YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno, string sqlText)
		{
			try
			{
				YBMTApplyDetailData entity = null;

                // The key condition sits inside each half, and both halves share the one
                // @MTAPPLYDETAILNO parameter, so a single value filters drug and treatment rows
                // alike.
                sqlText = @"SELECT YBMTAPPLYDETAIL.*,CHANGERATIO,SPEC,OUTPATIENTUNIT,DOSAGEUNIT,'' CheckItemID,''CheckItemName,1 ItemListAmout  FROM YBMTAPPLYDETAIL,T_CODEX_DETAIL as T WHERE YBMTAPPLYDETAIL.HISITEMNO = T.LEECHDOMDETAILNO  AND YBMTAPPLYDETAIL.ITEMTYPE = '药品' AND MTAPPLYDETAILNO=@MTAPPLYDETAILNO ";
                sqlText = sqlText + @" union  SELECT YBMTAPPLYDETAIL.*, 1 CHANGERATIO, 1 SPEC, '单位' OUTPATIENTUNIT,'' DOSAGEUNIT,YC.HISITEMNO AS CheckItemID,YC.HISITEMNAME AS CheckItemName,SMD.AMOUNT AS ItemListAmout  FROM YBMTAPPLYDETAIL,YBMTAPPLYCHECKITEM YC,S_MEDORD_DETAIL SMD  WHERE YBMTAPPLYDETAIL.ITEM2 = YC.MTAPPLYCHECKITEMLNO AND YC.HISITEMNO = SMD.MEDORDID AND YBMTAPPLYDETAIL.HISITEMNO = SMD.ITEMID AND ITEMTYPE = '诊疗' AND MTAPPLYDETAILNO=@MTAPPLYDETAILNO ";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@MTAPPLYDETAILNO", mtapplydetailno);

				using (IDataReader reader = data.ExecuteReader(sqlText, parms))
				{
					// Each returned row overwrites entity, so only the last row read is kept. A
					// treatment detail joined to several order lines can yield more than one
					// distinct row, and then the last one wins. With no rows, entity stays null
					// and null is returned.
					while (reader.Read())
					{
						entity = this.GetData(reader);
					}
				}

				return entity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
