/*
 * Forwards node maintenance and lookups to PadNodeRules. Each method creates a new rules object,
 * passes its arguments through unchanged and returns the rules' result. The class derives from
 * MarshalByRefObject, so callers in another application domain can use it through a proxy. It
 * keeps no state, so calls may come in any order. Every exception, whatever its type, is rethrown
 * as a LogonException with the original as InnerException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

using BusinessRules.His.ErpPad;
using IBusinessRules.His.ErpPad;


namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// PadNodeFacade 的摘要说明。
	/// </summary>
    public class PadNodeFacade :MarshalByRefObject
    {
        public PadNodeFacade()
        {
		}



        #region "Insert"
        /// <summary>
        /// Returns nothing, so the caller learns of a failed insert only from the LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                rPadNode.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catches every exception type, so an exception that is already a LogonException
                // gets wrapped again. The original stays reachable through InnerException.
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "Update"
        public void updateEntity(DataSet entityData)
        {
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                rPadNode.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "Delete"
        /// <summary>
        /// Deletes by DataSet contents; deleteNode below takes a single ID string instead.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                rPadNode.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// The ID is forwarded without a null or empty check.
        /// </summary>
        public void deleteNode(string nodeID)
        {
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                rPadNode.deleteNode(nodeID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }


        #endregion


        #region "GetByPrimaryKey"
        /// <summary>
        /// This overload takes any key whose compile-time type is not ArrayList; an ArrayList
        /// passed as object also lands here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                return rPadNode.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// The ArrayList of key values is handed over as one argument.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                return rPadNode.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
            
        }

        #endregion


        #region "GetDataSet"
        /// <summary>
        /// 获得Pad节点信息
        /// </summary>
        public DataSet GetNodeInfo()
        {
            // Takes no filter and returns whatever set the rules build.
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                return rPadNode.GetNodeInfo();
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// 根据节点类型获得节点信息
        /// </summary>
        /// <param name="nodetype">节点类型</param>
        /// <param name="applyitemID">项目类型，0表示诊疗项目；1表示药品项目</param>
        public DataSet GetNodeByNodeType(string nodetype, string applyitemID)
        {
            // Both codes are forwarded as strings without checking that applyitemID is one of the
            // documented values.
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                return rPadNode.GetNodeByNodeType(nodetype, applyitemID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }			
        }
        /// <summary>
        /// 根据项目类型获得节点信息
        /// </summary>
        /// <param name="applyitemID">项目类型，0表示诊疗项目；1表示药品项目</param>
        public DataSet GetNodeByApplyItem(string applyitemID)
        {
            // Passes the item type code on unchanged, with the same absence of checking as the
            // two-argument lookup.
            try
            {
                PadNodeRules rPadNode = new PadNodeRules();
                return rPadNode.GetNodeByApplyItem(applyitemID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }			
        }
        #endregion
    }
}
