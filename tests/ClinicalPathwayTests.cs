/*
 * Exercises the clinical pathway facades on the running server through remoting proxies, writing
 * rows and reading them back. The first test builds a pathway, one clinical type and two schedule
 * stages with separate Insert calls, then enrols a patient and finds it on the pathway. The second
 * inserts a pathway together with its types in one call and expects Delete to remove both. Each
 * test builds its pathway id from the clock's ticks, so reruns against the same database do not
 * collide on keys.
 */
using System;
using System.Data;
using BusinessFacade.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>ClinicalPathway, through the server's facades.</summary>
    [Collection("server")]
    public class ClinicalPathwayTests
    {
        private readonly ServerFixture server;

        /// <summary>
        /// xUnit passes in the one ServerFixture shared by the whole server collection, so the
        /// server process is started only once for all these tests.
        /// </summary>
        public ClinicalPathwayTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void PathwayWithItsTypeAndScheduleIsReadAndTakesAPatient()
        {
            // Substring(6) drops the leading digits of the tick count and keeps the fast-changing
            // tail, so the id differs on each run.
            string pathId = "CP" + DateTime.Now.Ticks.ToString().Substring(6);
            CPClinicalpathData path = new CPClinicalpathData();
            path.Clinicalpathid = pathId;
            path.Clinicalpathname = "社区获得性肺炎";
            path.Createtime = new DateTime(2026, 12, 1);
            path.Approvaltime = new DateTime(2026, 12, 2);
            path.Dateofadmission = 7m;
            path.Isenable = 1;
            server.Get<CPClinicalpathFacade>().Insert(path);

            CPClinicaltypeData type = new CPClinicaltypeData();
            type.Clinicalpathid = pathId;
            type.Clinicaltypeid = "T1";
            type.Typename = "入院评估";
            type.Typeindex = 1;
            server.Get<CPClinicaltypeFacade>().Insert(type);

            CPPathscheduleFacade schedules = server.Get<CPPathscheduleFacade>();
            for (int day = 1; day <= 2; day++)
            {
                CPPathscheduleData schedule = new CPPathscheduleData();
                schedule.Clinicalpathid = pathId;
                schedule.Pathscheduleid = day;
                // Each stage covers three days: day 1 gives days 1 to 3 and day 2 gives days 4 to
                // 6, which is why the second schedule is expected to end on 6.
                schedule.Startday = day * 3 - 2;
                schedule.Endday = day * 3;
                schedule.Datedescription = "第" + day + "阶段";
                schedules.Insert(schedule);
            }

            Assert.Equal("社区获得性肺炎", server.Get<CPClinicalpathFacade>().GetByPrimaryKey(pathId).Clinicalpathname);
            Assert.Equal("入院评估", server.Get<CPClinicaltypeFacade>().GetByPrimaryKey("T1", pathId).Typename);
            // Get takes a raw SQL condition, so the id is quoted into the text.
            EntityList<CPPathscheduleData> read = schedules.Get("CLINICALPATHID='" + pathId + "'");
            Assert.Equal(2, read.Count);
            Assert.Equal(6, schedules.GetByPrimaryKey(pathId, 2).Endday);

            CPPatientsclinicalData patient = new CPPatientsclinicalData();
            patient.Patientsclinicalid = "P" + pathId;
            patient.Clinicalpathid = pathId;
            patient.Inhosid = "H" + pathId;
            patient.Currentinhosmark = 1;
            patient.Intopathtime = new DateTime(2026, 12, 3);
            patient.Operationuser = "0001";
            CPPatientsclinicalFacade patients = server.Get<CPPatientsclinicalFacade>();
            patients.Insert(patient);

            Assert.Equal(pathId, patients.GetByPrimaryKey("P" + pathId).Clinicalpathid);
            // The patient is looked up by the in-hospital id it was given, with 1 as the second
            // argument; exactly one row is expected, and it must name this pathway.
            DataTable onPath = patients.FindOutPathPatients("H" + pathId, 1).Tables[0];
            Assert.Single(onPath.Rows);
            Assert.Equal(pathId, onPath.Rows[0]["CLINICALPATHID"]);
        }

        [Fact]
        public void DeletedPathwayTakesTheClinicalTypesItWasInsertedWith()
        {
            string pathId = "CD" + DateTime.Now.Ticks.ToString().Substring(6);
            CPClinicalpathData path = new CPClinicalpathData();
            path.Clinicalpathid = pathId;
            path.Clinicalpathname = "急性阑尾炎";
            path.Isenable = 1;
            EntityList<CPClinicaltypeData> typeList = new EntityList<CPClinicaltypeData>();
            for (int i = 1; i <= 2; i++)
            {
                CPClinicaltypeData type = new CPClinicaltypeData();
                type.Clinicalpathid = pathId;
                type.Clinicaltypeid = "T" + i;
                type.Typename = "阶段" + i;
                type.Typeindex = i;
                typeList.Add(type);
            }
            CPClinicalpathFacade paths = server.Get<CPClinicalpathFacade>();
            // Only the types list holds rows and the other five lists are empty, so the pathway
            // goes in with just its two types.
            paths.Insert(path, new EntityList<CPConditioninfoData>(), new EntityList<CPDischargestandardData>(),
                new EntityList<CPPathscheduleData>(), new EntityList<CPPathformdoctorData>(),
                new EntityList<CPDoctorcorrespondenceData>(), typeList);
            CPClinicaltypeFacade types = server.Get<CPClinicaltypeFacade>();
            Assert.Equal(2, types.Get("CLINICALPATHID='" + pathId + "'").Count);

            // After Delete, both the pathway and its types are expected to be gone, checked with
            // the same condition used above.
            paths.Delete(pathId);

            Assert.Empty(paths.Get("CLINICALPATHID='" + pathId + "'"));
            Assert.Empty(types.Get("CLINICALPATHID='" + pathId + "'"));
        }
    }
}
