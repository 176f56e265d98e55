/*
 * Reads and writes the line items of outbound stock documents in T_OUTLIST_STOREROOM, and runs
 * several report queries over outbound, return and stock tables, all through the class's data
 * field. The write methods build one SqlStruct whose ParamFields map placeholders to column names.
 * They run it once per DataRow and throw as soon as a row affects nothing. The read methods bind
 * their values into a QueryParameterCollection and fill a new DataSet. FindMaxSmallNo reports the
 * highest line number of a document. FindSameLeechdomDiffBatchnoData returns a drug's batch lines
 * for re-allocation, and ReDistributeBatcherialAmount writes the adjusted amounts back.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
  public partial class OutStoreRoomDAO: Sylatro.Framework.IEntityDAO
  {
    /// <summary>
    /// 由出库窗体调用，执行更新汇总表中数据的操作【智能字段处理】
    /// </summary>
    /// <param name="modifiedRows"></param>
    public void UpdateGatherOutStoreRoomData(DataRow[] ModifiedRows)
    {
      try
      {
        SqlStruct updateCommand = new SqlStruct();

        // The row is matched on OUTSTORAGENO, SMALLSTORAGENO, LEECHDOMNO and BATCHSERIAL, so each
        // row updates only its own batch line.
        updateCommand.SqlString = @"UPDATE T_OUTLIST_STOREROOM SET BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,MONEY=:MONEY WHERE OUTSTORAGENO=:OUTSTORAGENO and SMALLSTORAGENO=:SMALLSTORAGENO and LEECHDOMNO=:LEECHDOMNO and BATCHSERIAL=:BATCHSERIAL";
        // Every column named here must exist in each row passed in. Prices and MONEY are written
        // as they stand in the row; nothing is recomputed here.
        updateCommand.ParamFields = new ParamField[] {new ParamField(":LEECHDOMNO","LEECHDOMNO"), 
        new ParamField(":BUYPRICE","BUYPRICE"),new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"), 
        new ParamField(":RETAILPRICE","RETAILPRICE"),new ParamField(":MONEY","MONEY"), 
        new ParamField(":OUTSTORAGENO","OUTSTORAGENO"),
        new ParamField(":SMALLSTORAGENO","SMALLSTORAGENO"),
        new ParamField(":BATCHSERIAL","BATCHSERIAL")};

        // An empty array runs nothing. A row matching no line throws, which stops the loop after
        // the earlier rows have already been executed. The catch then wraps that exception in a
        // second LogonException.
        foreach (DataRow row in ModifiedRows)
        {
          int result = data.ExecuteNonQuery(row, updateCommand);

          if (result == 0)
          {
            throw new LogonException("更新出库数据失败！");
          }
        }

      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }

    /// <summary>
    /// 查出某个出库单下出库小号的最大值
    /// </summary>
    /// <param name="outstorageNo"></param>
    /// <returns></returns>
    public int FindMaxSmallNo(string outstorageNo)
    {
      try
      {
        // A document with no lines makes MAX return NULL, which arrives here as DBNull.
        string sqlStr = "";
        sqlStr = "SELECT MAX(SMALLSTORAGENO) AS SMALLSTORAGENO FROM T_OUTLIST_STOREROOM WHERE OUTSTORAGENO=:OUTSTORAGENO";

        QueryParameterCollection param = new QueryParameterCollection(1);
        param.Add(":OUTSTORAGENO", outstorageNo);
        Object count = data.ExecuteScalar(sqlStr, param);
        if (count == DBNull.Value)
        {
          return 0;
        }
        else
        {
          return Convert.ToInt32(count);
        }
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message + ";\n获取最大出库小号失败!", ex);
      }
    }

    /// <summary>
    /// 查询出相同医剂编码下的不同批号的数据
    /// </summary>
    /// <param name="oustorageNo">医剂数据</param>
    /// <returns></returns>
    public DataSet FindSameLeechdomDiffBatchnoData(string oustorageNo, string leechdomno)
    {
      try
      {
        string sqlStr = "";
        // Every line of the given drug in the given document is returned, with the highest
        // BATCHSERIAL first.
        sqlStr = "SELECT * FROM T_OUTLIST_STOREROOM " +
        " WHERE OUTSTORAGENO=:OUTSTORAGENO AND LEECHDOMNO=:LEECHDOMNO ORDER BY BATCHSERIAL DESC";
        QueryParameterCollection param = new QueryParameterCollection(2);
        param.Add(":OUTSTORAGENO", oustorageNo);
        param.Add(":LEECHDOMNO", leechdomno);

        DataSet returnValue = new DataSet();
        data.ExecuteDataset(sqlStr, param, returnValue);

        return returnValue;
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }
    /// <summary>
    /// 重新调整每批药品的出库数量【智能重新分配批次数据调用】
    /// </summary>
    /// <param name="outStoreroomDetailData">通过驻留法智能分配批次后的表数据</param>
    public void ReDistributeBatcherialAmount(DataSet outStoreroomDetailData)
    {
      try
      {
        // AMOUNT is written here as well, unlike in the price-only update.
        SqlStruct update = new SqlStruct();
        // Matching on all four key columns means each row updates only its own batch line, as in
        // the price update.
        update.SqlString = "UPDATE T_OUTLIST_STOREROOM " +
        " SET BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY"
        + " WHERE OUTSTORAGENO=:OUTSTORAGENO and SMALLSTORAGENO=:SMALLSTORAGENO AND "
        + "LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
        update.ParamFields = new ParamField[]{new ParamField(":LEECHDOMNO","LEECHDOMNO"), 
        new ParamField(":BUYPRICE","BUYPRICE"),new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"), 
        new ParamField(":RETAILPRICE","RETAILPRICE"),new ParamField(":MONEY","MONEY"), 
        new ParamField(":OUTSTORAGENO","OUTSTORAGENO"), 
        new ParamField(":SMALLSTORAGENO","SMALLSTORAGENO"), 
        new ParamField(":BATCHSERIAL","BATCHSERIAL"),new ParamField(":AMOUNT","AMOUNT")};

        // Only the first table of the DataSet is read, whatever its name.
        DataTable tempTable = outStoreroomDetailData.Tables[0];

        // Each row must still match an existing line on all four keys. Rows that would add a new
        // batch line fail here with the update error.
        foreach (DataRow row in tempTable.Rows)
        {
          int result = data.ExecuteNonQuery(row, update);

          if (result == 0)
          {
            throw new LogonException("更新出库数据失败！");
          }
        }
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }

    public void insertOutListData(DataSet entityData)
    {
      try
      {
        SqlStruct insert = new SqlStruct();
        // Each row inserts one line. The document, line number, drug and batch serial all come
        // from the row, so the caller must set SMALLSTORAGENO itself.
        insert.SqlString = @"INSERT INTO T_OUTLIST_STOREROOM
				(OUTSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,BATCHSERIAL, BATCHNO, BUYPRICE, WHOLESALEPRICE, RETAILPRICE, AMOUNT, MONEY,VALIDITY)
				values (:OUTSTORAGENO,:SMALLSTORAGENO,:LEECHDOMNO,:BATCHSERIAL,:BATCHNO,:BUYPRICE,
				:WHOLESALEPRICE, :RETAILPRICE,:AMOUNT,:MONEY,:VALIDITY)";
        insert.ParamFields = new ParamField[]{new ParamField(":SMALLSTORAGENO","SMALLSTORAGENO"),
        new ParamField(":LEECHDOMNO","LEECHDOMNO"),new ParamField(":BATCHSERIAL","BATCHSERIAL"),
        new ParamField(":BATCHNO","BATCHNO"),new ParamField(":BUYPRICE","BUYPRICE"),
        new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),new ParamField(":RETAILPRICE","RETAILPRICE"),
        new ParamField(":AMOUNT","AMOUNT"),new ParamField(":MONEY","MONEY"),
        new ParamField(":VALIDITY","VALIDITY"),new ParamField(":OUTSTORAGENO","OUTSTORAGENO")};

        // The table is looked up by the name "T_OUTLIST_STOREROOM"; a DataSet holding it under
        // another name has no such table to read.
        DataTable tempTable = entityData.Tables["T_OUTLIST_STOREROOM"];

        foreach (DataRow row in tempTable.Rows)
        {
          int result = data.ExecuteNonQuery(row, insert);

          if (result == 0)
          {
            throw new LogonException("插入入库数据失败！");
          }
        }
      }
      catch (Exception ex)
      {
        // Failures leave this method as a plain Exception wrapping the original, not as a
        // LogonException as in the other methods.
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// 查找药库药房出库详细信息
    /// </summary>
    /// <param name="officeId">院内数据库本身的ID操作员的科室(如果是存储对方单位的单位编码查不到)</param>
    /// <param name="leechdomNo">医材代码</param>
    /// <returns></returns>
    public DataSet FindOutStoreInfo(string officeId, string leechdomNo)
    {
      try
      {
        string sqlStr;
        DataSet ds = new DataSet();
        QueryParameterCollection param = new QueryParameterCollection();
        // Rows are kept only when OUTSTORAGESTATE is 1 and the receiving unit is officeId. Each
        // row carries the line columns plus the document date, the unit and the change ratio, with
        // the newest document first.
        sqlStr = "SELECT TS.OUTSTORAGEDATE,TL.*,TD.UNIT,TD.CHANGERATIO FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX_DETAIL AS TD "
        + "WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO "
        + " AND TL.LEECHDOMNO = :LEECHDOMNO AND TS.ACCEPTUNITID = :OFFICEID AND TS.OUTSTORAGESTATE = 1 ORDER BY TS.OUTSTORAGEDATE DESC";
        param.Add(":OFFICEID", officeId);
        param.Add(":LEECHDOMNO", leechdomNo);
        data.ExecuteDataset(sqlStr, param, ds);
        return ds;
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }

    /// <summary>
    /// 查找药库药房出库详细信息
    /// </summary>
    /// <param name="startTime">开始时间(已格式化过)</param>
    /// <param name="endTime">结束时间(已格式化过)</param>
    /// <param name="outOfficeID">院内数据库本身的ID操作员的科室(如果是存储对方单位的单位编码查不到)</param>
    /// <returns></returns>
    public DataSet FindYcsyInfo(string startTime, string endTime, string outOfficeID)
    {
      try
      {
        string sqlStr;
        DataSet ds = new DataSet();
        QueryParameterCollection param = new QueryParameterCollection();
        // Five branches are stacked with UNION ALL and then summed per office. Outbound lines of
        // class '医材' add to YBMONEY or TSMONEY, depending on whether RECIPROCITY starts with '特殊'.
        // Department and pharmacy returns subtract the same way. Each money value is
        // BUYPRICE/CHANGERATIO*AMOUNT; for example, price 10, ratio 5 and amount 3 give 6. UNION
        // ALL keeps equal rows from different branches so the outer SUM counts both.
        sqlStr = @" SELECT 科室,OFFICEID,SUM(AMOUNT) AS AMOUNT,SUM(YBMONEY) AS YBMONEY,SUM(TSMONEY) AS TSMONEY "
              + ",SUM(VIRTUALMONEY)AS VIRTUALMONEY, SUM(CANUSEOFFICETSMONEY) AS CANUSEOFFICETSMONEY "
              + " FROM "
              + " (SELECT T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,SUM(TL.AMOUNT) AS AMOUNT,SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT) AS YBMONEY"
                  + ",0 AS TSMONEY ,0 AS VIRTUALMONEY,0 AS CANUSEOFFICETSMONEY "
                  + " FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE "
                  + " WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                  + " AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 "
                  + " AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OFFICEID "
                  + " AND T_OFFICE.OFFICETYPE <> '二级库' AND TC.RECIPROCITY NOT LIKE '特殊%' "
                  + " GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID "
                  + " UNION ALL "
                  + " SELECT T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,SUM(TL.AMOUNT) AS AMOUNT,0 AS YBMONEY"
                  + ",SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT) AS TSMONEY ,0 AS VIRTUALMONEY, 0 AS CANUSEOFFICETSMONEY "
                  + " FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE "
                  + " WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                  + " AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID  AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 "
                  + " AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OFFICEID "
                  + " AND T_OFFICE.OFFICETYPE <> '二级库' AND TC.RECIPROCITY LIKE '特殊%' "
                  + " GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID "
                  + " UNION ALL "
                  + " SELECT  T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,-1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,-1*SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT) AS YBMONEY"
                  + ",0 AS TSMONEY ,0 AS VIRTUALMONEY, 0 AS CANUSEOFFICETSMONEY "
                  + " FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE "
                  + " WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                  + " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID "
                  + " AND TW.AUDITINGTIME >= :STARTTIME AND TW.AUDITINGTIME < :ENDTIME AND TW.WITHDRAWUNITID = :OFFICEID "
                  + " AND TC.RECIPROCITY NOT LIKE '特殊%' AND TW.WITHDRAWSTATE = 1 "
                  + " GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID "
                  + " UNION ALL "
                  + " SELECT  T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,-1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,0 AS YBMONEY"
                  + ",-1*SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT) AS TSMONEY ,0 AS VIRTUALMONEY, 0 AS CANUSEOFFICETSMONEY "
                  + " FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE "
                  + " WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                  + " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID "
                  + " AND TW.AUDITINGTIME >= :STARTTIME AND TW.AUDITINGTIME < :ENDTIME AND TW.WITHDRAWUNITID = :OFFICEID "
                  + " AND TC.RECIPROCITY LIKE '特殊%' AND TW.WITHDRAWSTATE = 1 "
                  + " GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID "
                  + " UNION ALL "
                  + " SELECT   T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,0 AS AMOUNT,0 AS YBMONEY,0 AS TSMONEY ,  SUM(TS.STORAGEUPERLIMIT*TD.BUYPRICE) AS VIRTUALMONEY"
                  + ",SUM(TS.AMOUNT*TD.BUYPRICE) AS CANUSEOFFICETSMONEY "
                  + " FROM  T_COUNT_STORAGE AS TS,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE "
                  + " WHERE  TC.LEECHDOMNO = TD.LEECHDOMNO  AND T_OFFICE.OFFICEID=TS.DRUGSTOREID AND TS.LEECHDOMNO=TD.LEECHDOMDETAILNO  AND TC.LEECHDOMCLASS = '医材' AND TD.ISACCOUNT='是' "
                  + "GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID "
                  + ") T "
                  + " GROUP BY 科室,OFFICEID "
                  + " ORDER BY 科室 ";
        // The time values are bound as the strings passed in, so their format must suit the
        // AUDITINGTIME comparison in the database.
        param.Add(":STARTTIME", startTime);
        param.Add(":ENDTIME", endTime);
        param.Add(":OFFICEID", outOfficeID);
        data.ExecuteDataset(sqlStr, param, ds);
        return ds;
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }

    /// <summary>
    /// 获取药房领药入库出库汇总Dataset【药房院内服务客户端--门诊药房每日收支汇总表】
    /// </summary>
    /// <param name="OfficeID"></param>
    /// <param name="StartTime"></param>
    /// <param name="EndTime"></param>
    /// <returns></returns>
    public DataSet GetInOutTwoStorageGather(string OfficeID, DateTime StartTime, DateTime EndTime)
    {
      try
      {
        string sqlStr;
        DataSet ds = new DataSet();
        QueryParameterCollection param = new QueryParameterCollection();
        param.Clear();
        // Totals are grouped by LEECHDOMUSE under the alias LEECHDOMCLASS. Buy and wholesale
        // values are divided by CHANGERATIO, but retail is not. Each line is rounded to 2 places
        // before summing; for example, amount 3, buy price 10 and ratio 4 give 7.5. The WHERE
        // tests on columns of the outer-joined tables drop lines with no matching header or drug
        // record.
        sqlStr = @" SELECT LEECHDOMUSE  LEECHDOMCLASS,SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.BUYPRICE/CHANGERATIO,2))  购入价,
  SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.WHOLESALEPRICE/CHANGERATIO,2))  批发价,
  SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.RETAILPRICE,2))  零售价
FROM  
T_OUTLIST_STOREROOM left outer join   T_CODEX_DETAIL
on T_OUTLIST_STOREROOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO left  outer join T_CODEX
on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO left outer join T_OUT_STOREROOM  
on T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO 
WHERE  ACCEPTUNITID=:PharmacyID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND OUTSTORAGESTATE=1  and LEECHDOMCLASS is not  null
GROUP BY LEECHDOMUSE "; //出库药品不分类型
        param.Add(":PharmacyID", OfficeID);
        param.Add(":StartTime", StartTime);
        param.Add(":EndTime", EndTime);
        data.ExecuteDataset(sqlStr, param, ds, "T_INOUTSTOREROOMGATHER");
        return ds;
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }

    /// <summary>
    /// 获取静脉液出库单据领用查询结果表【药剂科客户端--静脉液出库单据领用查询表】
    /// </summary>
    /// <param name="OfficeID"></param>
    ///  <param name="LEECHDOMNO"></param>
    /// <param name="StartTime"></param>
    /// <param name="EndTime"></param>
    /// <returns></returns>
    public DataSet GetVenaLiquidQueryResult(string OfficeID, string LEECHDOMNO, DateTime StartTime, DateTime EndTime)
    {
      try
      {
        string sqlStr;
        // Only the date part is kept, widened to the whole day. A start at any hour becomes
        // midnight of that day, and the end becomes 23:59:59 of its day, with BETWEEN including
        // both ends.
        string startdate = StartTime.ToString("yyyy-MM-dd 00:00:00");
        string enddate = EndTime.ToString("yyyy-MM-dd 23:59:59");

        DataSet ds = new DataSet();
        QueryParameterCollection param = new QueryParameterCollection();
        // Only an empty string selects the all-drugs query. Any other value, null included, takes
        // the branch that filters on @LEECHDOMNO.
        if (LEECHDOMNO == "")
        {
          // Outbound lines and returns are stacked with UNION ALL, and returns appear with negated
          // amount and money. Both parts keep only pharmacy-type offices whose name contains '静脉'.
          // The operator name comes from the auditing person.
          sqlStr = @" select w.OUTSTORAGENO , c.TRADENAME ,c.LEECHDOMDETAILNO ,c.SPECS ,c.UNIT,l.RETAILPRICE,l.AMOUNT,l.MONEY, 
w.AUDITINGTIME,o.OFFICE,w.TABLEMAKERID,u.operatorname   USERNAME   from T_CODEX_DETAIL C,T_OUTLIST_STOREROOM L, T_OUT_STOREROOM w , t_operator  u , T_OFFICE O 
 where c.LEECHDOMdetailNO=l.LEECHDOMNO and l.OUTSTORAGENO =w.OUTSTORAGENO 
    and  w.AUDITINGTIME  between @startdate and  @enddate and w.OUTUNITID=@officeid   and u.operatorid =w.AUDITINGPERSONID 
  and w.ACCEPTUNITID =o.OFFICEID and o.OFFICE like '%静脉%' and o.OFFICETYPE ='药房' 
 union all 
 select w.WITHDRAWNO , c.TRADENAME ,c.LEECHDOMDETAILNO ,c.SPECS ,c.UNIT,l.RETAILPRICE ,-l.WITHDRAWAMOUNT, 
 -l.MONEY,w.AUDITINGTIME,o.OFFICE,w.TABLEMAKERID,u.operatorname   USERNAME   from T_CODEX_DETAIL C,T_LISTWITH_LEECHDOM L, T_WITHDRAW_LEECHDOM w , t_operator  u , T_OFFICE O 
 where c.LEECHDOMdetailNO=l.LEECHDOMNO and l.WITHDRAWNO =w.WITHDRAWNO 
   and   w.AUDITINGTIME between @startdate and  @enddate and w.WITHDRAWUNITID=@officeid   and u.operatorid =w.AUDITINGPERSONID  
  and DEPARTMENTID =o.OFFICEID and o.OFFICE like '%静脉%' and o.OFFICETYPE ='药房'";
        }
        else
        {
          sqlStr = @" select w.OUTSTORAGENO , c.TRADENAME ,c.LEECHDOMDETAILNO ,c.SPECS ,c.UNIT,l.RETAILPRICE,l.AMOUNT,l.MONEY, 
w.AUDITINGTIME,o.OFFICE,w.TABLEMAKERID,u.operatorname   USERNAME   from T_CODEX_DETAIL C,T_OUTLIST_STOREROOM L, T_OUT_STOREROOM w , t_operator  u , T_OFFICE O 
 where c.LEECHDOMdetailNO=l.LEECHDOMNO and l.OUTSTORAGENO =w.OUTSTORAGENO
 and l.LEECHDOMNO =@LEECHDOMNO
    and  w.AUDITINGTIME  between @startdate and  @enddate and w.OUTUNITID=@officeid   and u.operatorid =w.AUDITINGPERSONID 
  and w.ACCEPTUNITID =o.OFFICEID and o.OFFICE like '%静脉%' and o.OFFICETYPE ='药房' 
 union all 
 select w.WITHDRAWNO , c.TRADENAME ,c.LEECHDOMDETAILNO ,c.SPECS ,c.UNIT,l.RETAILPRICE ,-l.WITHDRAWAMOUNT, 
 -l.MONEY,w.AUDITINGTIME,o.OFFICE,w.TABLEMAKERID,u.operatorname   USERNAME   from T_CODEX_DETAIL C,T_LISTWITH_LEECHDOM L, T_WITHDRAW_LEECHDOM w , t_operator  u , T_OFFICE O 
 where c.LEECHDOMdetailNO=l.LEECHDOMNO and l.WITHDRAWNO =w.WITHDRAWNO 
 and l.LEECHDOMNO =@LEECHDOMNO 
   and   w.AUDITINGTIME between @startdate and  @enddate and w.WITHDRAWUNITID=@officeid   and u.operatorid =w.AUDITINGPERSONID  
  and DEPARTMENTID =o.OFFICEID and o.OFFICE like '%静脉%' and o.OFFICETYPE ='药房'";
          // This name is added only in the filtered branch, because only that SQL contains the
          // placeholder.
          param.Add("@LEECHDOMNO", LEECHDOMNO);
        }
        param.Add("@officeid", OfficeID);
        param.Add("@startdate", startdate);
        param.Add("@enddate", enddate);
        data.ExecuteDataset(sqlStr, param, ds);
        return ds;
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }

    /// <summary>
    /// 根据UDI码获取出库信息【药剂科--UDI码接收处理程序】
    /// </summary>
    /// <param name="barcode">UDI码</param>
    /// <returns>
    /// OUTSTORAGEMODE 客户端功能
    /// OUTUNITID 出库科室ID或对方单位ID
    /// ACCEPTUNITID 验收科室ID
    /// ACCEPTPERSON 接收人ID
    /// OUTSTORAGEPERSON 发货人ID
    /// OUTSTORAGEDATE 出库日期
    /// </returns>

    public DataSet GetOutStockByBarCode(string barcode)
    {
      try
      {
        DataSet returnvalue = new DataSet();
        // Inbound lines whose PLCODE equals the barcode are linked to outbound lines by drug and
        // batch serial. Every outbound line of that batch gives a row, so one barcode can return
        // several documents or none.
        string strsql = "select OUTSTORAGEMODE,OUTUNITID,ACCEPTUNITID,ACCEPTPERSON,OUTSTORAGEPERSON,OUTSTORAGEDATE from T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_INLIST_STOREROOM where T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO and T_OUTLIST_STOREROOM.LEECHDOMNO=T_INLIST_STOREROOM.LEECHDOMNO and T_OUTLIST_STOREROOM.BATCHSERIAL=T_INLIST_STOREROOM.BATCHSERIAL and T_INLIST_STOREROOM.PLCODE=@BARCODE";
        QueryParameterCollection param = new QueryParameterCollection();
        param.Add("@BARCODE", barcode);
        data.ExecuteDataset(strsql, param, returnvalue);
        return returnvalue;
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }
  }
}
