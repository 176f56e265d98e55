/*
 * Declares message operations that work on untyped ADO.NET data: a DataSet goes in for insert,
 * update and delete, and a DataSet comes back from the key, MessageID and date-range lookups.
 * FindRollBackInfo and FindRollBackInfo_Current share one signature of beginTime, endTime, inHosID
 * and officeID.
 */
using System;
using System.Collections;
using System.Data;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by MessageRules: its public members, as the facades call them.
    /// </summary>
    public interface IMessageRules
    {
        void insertEntity(DataSet entityData);

        void updateEntity(DataSet entityData);

        void deleteEntity(DataSet entityData);

        DataSet FindByPrimaryKey(object strKeyValue);
        DataSet FindByPrimaryKey(ArrayList KeyValue);

        DataSet FindMessage(string MessageID);

        void updateMessage(string Content, string MessageID, string Fromer);

        DataSet FindRollBackInfo(DateTime beginTime, DateTime endTime, string inHosID, string officeID);

        DataSet FindRollBackInfo_Current(DateTime beginTime, DateTime endTime, string inHosID, string officeID);
    }
}
