/*
 * Declares ClinicBriefemrData operations for single entities only. There are no list forms, no
 * Save and no nullable index overloads. Most reads take a diagnose id or register id with an
 * office id, and SaveProof takes two plain strings.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by ClinicBriefemrRules: its public members, as the facades call them.
    /// </summary>
    public interface IClinicBriefemrRules
    {
        int Insert(ClinicBriefemrData entity);

        int Update(ClinicBriefemrData entity);

        int Delete(string id);

        EntityList<ClinicBriefemrData> GetAll();
        EntityList<ClinicBriefemrData> GetAll(string DiagnoseId, string Officeid);

        ClinicBriefemrData GetByid(string DiagnoseId, string Officeid);

        EntityList<ClinicBriefemrData> GetHistoryEmr(string DiagnoseId, string Officeid);

        EntityList<ClinicBriefemrData> GetHistoryEmrByRegisterId(string RegisterId, string Officeid);

        ClinicBriefemrData GetByDiagnoseIdOrRegisterID(string diagnoseID, string registerID);

        /// <summary>
        /// Unlike the two-argument GetHistoryEmr, this overload adds a name and a DateTime range,
        /// passed as DateTime rather than strings.
        /// </summary>
        EntityList<ClinicBriefemrData> GetHistoryEmr(string DiagnoseId, string PName, string Officeid, DateTime sTime, DateTime eTime);

        EntityList<ClinicBriefemrData> GetDiagnosisProof(string DiagnoseID, string Registerid, string PatientName, DateTime StartTime, DateTime EndTime, string keshi);

        EntityList<ClinicBriefemrData> GetDiagnosisProofByCard(string DiagnoseID, string keshi);

        int SaveProof(string proofNotice, string emrID);
    }
}
