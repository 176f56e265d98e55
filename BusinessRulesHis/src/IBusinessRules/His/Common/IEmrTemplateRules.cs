/*
 * Declares a narrower contract for CEmrTemplateData records than its neighbours, with no Save, no
 * GetByPrimaryKey and no otherConnectionStringIndex forms. It adds the GetByType and GetForDoctor
 * lookups, and GetAll takes three strings.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by EmrTemplateRules: its public members, as the facades call them.
    /// </summary>
    public interface IEmrTemplateRules
    {
        int Insert(CEmrTemplateData entity);
        void Insert(EntityList<CEmrTemplateData> list);

        int Update(CEmrTemplateData entity);

        int Delete(string id);

        EntityList<CEmrTemplateData> GetAll(string operatorid, string strname, string userid);

        EntityList<CEmrTemplateData> GetByType(string tempType);
        EntityList<CEmrTemplateData> GetByType(string tempType, string operatorid);

        EntityList<CEmrTemplateData> GetForDoctor(string userid, string officeid, string filters);
    }
}
