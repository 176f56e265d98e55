/*
 * Tests for the medical-record front page, run through the server's facades. A patient row keyed
 * by Diagnoseid and a front page keyed by Baseinfoid are written, often with the same clock-made
 * id in both keys, and then read back with GetMedicalRecord by stay id and visit mark.
 * SaveMedicalRecord takes the front page together with optional lists of surgeries and
 * consultations; a null list is passed wherever a test leaves that part alone. Further tests check
 * that a consultation marked deleted is removed while a surgery with the same Id is kept, and that
 * a list save keeps a surgery that was removed and then added back.
 */
using System;
using System.Collections.Generic;
using BusinessFacade.His.MedicalRecord;
using EntityData.His.MedicalRecord;
using SystemFramework.NewCommon;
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
            // The full tick count makes the key, for example "MR638712345678901234", so it is
            // unique per run.
            string id = "MR" + DateTime.Now.Ticks;
            TPatientInfoFacade patients = server.Get<TPatientInfoFacade>();
            TPatientInfoData patient = new TPatientInfoData();
            patient.Diagnoseid = id;
            patient.Patientname = "Li Wei";
            patient.Sex = "M";
            patient.Age = 41;
            Assert.Equal(1, patients.Insert(patient));
            // Diagnoseid is the patient's key.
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
            // The three null arguments leave out the second argument and both detail lists; the
            // call returns true when the save succeeds.
            Assert.True(records.SaveMedicalRecord(record, null, null, null));
            // The front page is read back by its stay id and visit mark 1, the same values that
            // were set in Inhosid and Currentinhosmark.
            MRBaseinfoData found = records.GetMedicalRecord(id, 1);
            Assert.Equal(id, found.Baseinfoid);
            Assert.Equal("Surgery", found.Admissionoffice);
            Assert.Equal("Zhang", found.Coders);
        }

        [Fact]
        public void FrontPageTakesTheContactAddressOfTheStay()
        {
            string id = "MA" + DateTime.Now.Ticks;
            TPatientInfoData patient = new TPatientInfoData();
            patient.Diagnoseid = id;
            patient.Patientname = "Chen Jie";
            patient.Address = "1 Home Road";
            server.Get<TPatientInfoFacade>().Insert(patient);
            // The stay row is written with raw SQL. @P0 fills INHOSID and DIAGNOSEID, which ties
            // the stay to the patient above, and the stay has its own contact person and address.
            ServerFixture.Put("INSERT INTO H_INHOS_RECORD (INHOSID,INHOSTIMES,CURRENTINHOSMARK,DIAGNOSEID,LINKMAN,ADDRESS) VALUES (@P0,1,1,@P0,'Chen Min','9 Contact Street')", id);

            MRBaseinfoFacade records = server.Get<MRBaseinfoFacade>();
            MRBaseinfoData record = new MRBaseinfoData();
            record.Baseinfoid = id;
            record.Inhosid = id;
            record.Currentinhosmark = 1;
            Assert.True(records.SaveMedicalRecord(record, null, null, null));

            MRBaseinfoData found = records.GetMedicalRecord(id, 1);
            // The contact and address of the front page are expected to come from the stay row,
            // not from the patient.
            Assert.Equal("Chen Min", found.Contact);
            Assert.Equal("9 Contact Street", found.Address);
            // The patient's own address still reads through PatientInfo, unchanged by the stay's
            // address.
            Assert.Equal("1 Home Road", found.PatientInfo.Address);
        }

        [Fact]
        public void ConsultationMarkedDeletedGoesAndTheSurgeryWithItsIdStays()
        {
            string id = "MS" + DateTime.Now.Ticks;
            MRBaseinfoData record = new MRBaseinfoData();
            record.Baseinfoid = id;
            record.Inhosid = id;
            record.Currentinhosmark = 1;
            record.Coders = "Zhang";
            MRSurgeryinfoData surgery = new MRSurgeryinfoData();
            surgery.Baseinfoid = id;
            surgery.Id = 1;
            surgery.Name = "Appendectomy";
            MRSetinfoData consultation = new MRSetinfoData();
            consultation.Baseinfoid = id;
            // The consultation has the same Baseinfoid and Id as the surgery, so a delete that
            // matched only on those values would hit both.
            consultation.Id = 1;
            consultation.Setname = "Cardiology";
            consultation.Groupname = "Consultation";
            MRBaseinfoFacade records = server.Get<MRBaseinfoFacade>();
            Assert.True(records.SaveMedicalRecord(record, null,
                new List<MRSurgeryinfoData> { surgery }, new List<MRSetinfoData> { consultation }));

            MRBaseinfoData found = records.GetMedicalRecord(id, 1);
            found.Coders = "Wang";
            MRSetinfoData stored = server.Get<MRSetinfoFacade>().Get("BASEINFOID='" + id + "'")[0];
            // Marking the stored entity Deleted is how the save is told to remove it, instead of
            // passing an empty list.
            stored.EditState = EntityState.Deleted;
            // The surgery list is null here, so this save carries no surgery changes; only the
            // coder edit and the consultation delete go through.
            records.SaveMedicalRecord(found, null, null, new List<MRSetinfoData> { stored });

            Assert.Empty(server.Get<MRSetinfoFacade>().Get("BASEINFOID='" + id + "'"));
            EntityList<MRSurgeryinfoData> surgeries = server.Get<MRSurgeryinfoFacade>().Get("BASEINFOID='" + id + "'");
            // The surgery that shares its Id with the deleted consultation is expected to be still
            // there.
            Assert.Single(surgeries);
            Assert.Equal("Appendectomy", surgeries[0].Name);
        }

        [Fact]
        public void SurgeryRemovedAndAddedAgainWithItsIdIsKeptBySavingTheList()
        {
            string id = "SR" + DateTime.Now.Ticks;
            MRSurgeryinfoData surgery = new MRSurgeryinfoData();
            surgery.Baseinfoid = id;
            surgery.Id = 1;
            surgery.Name = "Appendectomy";
            MRSurgeryinfoFacade surgeries = server.Get<MRSurgeryinfoFacade>();
            surgeries.Insert(surgery);

            EntityList<MRSurgeryinfoData> list = surgeries.Get("BASEINFOID='" + id + "'");
            // Removing the loaded row and adding a new one with the same Baseinfoid and Id sends a
            // delete and an insert of the same key in one Save.
            list.Remove(list[0]);
            MRSurgeryinfoData again = new MRSurgeryinfoData();
            again.Baseinfoid = id;
            again.Id = 1;
            again.Name = "Cholecystectomy";
            list.Add(again);
            surgeries.Save(list);

            // Assert.Single returns the only row, and that row has to carry the new name, which
            // shows the insert won over the delete.
            Assert.Equal("Cholecystectomy", Assert.Single(surgeries.Get("BASEINFOID='" + id + "'")).Name);
        }
    }
}
