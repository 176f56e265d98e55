using System;
using BusinessFacade.His.MedicalRecord;
using EntityData.His.MedicalRecord;
using Xunit;

namespace Tests
{
    /// <summary>MedicalRecord, through the server's facades.</summary>
    [Collection("server")]
    public class MedicalRecordTests
    {
        private readonly ServerFixture server;

        public MedicalRecordTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void PatientAndFrontPageAreAddedAndRead()
        {
            string id = "MR" + DateTime.Now.Ticks;
            TPatientInfoFacade patients = server.Get<TPatientInfoFacade>();
            TPatientInfoData patient = new TPatientInfoData();
            patient.Diagnoseid = id;
            patient.Patientname = "Li Wei";
            patient.Sex = "M";
            patient.Age = 41;
            Assert.Equal(1, patients.Insert(patient));
            TPatientInfoData foundPatient = patients.GetByPrimaryKey(id);
            Assert.Equal("Li Wei", foundPatient.Patientname);
            Assert.Equal(41, foundPatient.Age);

            MRBaseinfoFacade records = server.Get<MRBaseinfoFacade>();
            MRBaseinfoData record = new MRBaseinfoData();
            record.Baseinfoid = id;
            record.Inhosid = id;
            record.Currentinhosmark = 1;
            record.Healthcard = "HC1";
            record.Medicalcode = "MC1";
            record.Admissionoffice = "Surgery";
            record.Coders = "Zhang";
            Assert.True(records.SaveMedicalRecord(record, null, null, null));
            MRBaseinfoData found = records.GetMedicalRecord(id, 1);
            Assert.Equal(id, found.Baseinfoid);
            Assert.Equal("Surgery", found.Admissionoffice);
            Assert.Equal("Zhang", found.Coders);
        }
    }
}
