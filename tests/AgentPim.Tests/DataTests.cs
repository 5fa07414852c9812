/*
 * Runs the agenda's alarm queries against a new database file for each test. The constructor
 * writes an empty file and points the connection string at it with FailIfMissing, so the file must
 * exist before anything opens it. It then runs the schema update. Each test inserts Agenda rows
 * whose dates are offsets from now, then reads the due alarms back through Alarm.Count and the XML
 * from Alarm.GetXmlDataSet. Dispose deletes the file, so no rows carry over from one test to the
 * next.
 */
using System;
using System.Data;
using System.IO;
using Agenda;
using DataBaseLib;
using Xunit;

namespace AgentPim.Tests
{
    /// <summary>
    /// La base de l'agenda telle que MainForm la lit et l'écrit, sur un fichier que le test crée.
    /// </summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps repeated or parallel runs from opening the same file.
        /// </summary>
        private readonly string FileName = Path.Combine(Path.GetTempPath(), "agentpim-" + Guid.NewGuid().ToString("N") + ".db");

        public DataTests()
        {
            // The file has to exist before the connection string below is used, because
            // FailIfMissing stops it from being created.
            File.WriteAllBytes(FileName, new byte[0]);
            DB.Connection.SetDBString("Data Source=" + FileName + ";DateTimeFormat=ISO8601; FailIfMissing=true; Synchronous=off");
            // Builds the tables in the empty file. UpdateKeepsTheRowsOfAnExistingDatabase calls it
            // a second time to check that it leaves existing rows alone.
            AppLib.DataBase.Update();
        }

        public void Dispose()
        {
            File.Delete(FileName);
        }

        private static string At(double AMinutes)
        {
            // Gives now plus AMinutes in the sortable text form stored in the date columns. At(-5)
            // means five minutes ago and At(24 * 60) means a day from now.
            return DateTime.Now.AddMinutes(AMinutes).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static void Add(string ATitle, double AStart, double AAlarm, int AAlarmOn = 1)
        {
            // AAlarmOn goes into the Alarm column, and 0 stores an entry whose alarm is off.
            DB.Execute("INSERT INTO Agenda (Title, StartDate, AlarmDate, Alarm) VALUES (@p0, @p1, @p2, @p3)", ATitle, At(AStart), At(AAlarm), AAlarmOn);
        }

        private static DataTable Rows()
        {
            DataSet _DataSet = new DataSet();
            _DataSet.ReadXml(new StringReader(Alarm.GetXmlDataSet()));
            // When the XML holds no table, an empty DataTable comes back instead of an index
            // error.
            return _DataSet.Tables.Count > 0 ? _DataSet.Tables[0] : new DataTable();
        }

        [Fact]
        public void DueAlarmsAreCountedAndListedOldestFirstWithTheirKind()
        {
            // Only Rendez-vous (alarm 5 minutes ago) and Réunion (alarm 20 minutes ago) are due.
            // Demain rings tomorrow and Déjà vu has its alarm off, which gives a count of 2.
            // Réunion comes first because its alarm is older. It is a Warning because its start is
            // already past, while Rendez-vous, starting in 30 minutes, is a Reminder.
            Add("Rendez-vous", 30, -5);
            Add("Réunion", -10, -20);
            Add("Demain", 24 * 60, 23 * 60);
            Add("Déjà vu", -60, -70, 0);
            Assert.Equal(2, Alarm.Count());
            DataTable _Rows = Rows();
            Assert.Equal(2, _Rows.Rows.Count);
            Assert.EndsWith(" - Réunion", (string)_Rows.Rows[0]["Data"]);
            Assert.Equal("Warning", _Rows.Rows[0]["Type"]);
            Assert.Equal("Reminder", _Rows.Rows[1]["Type"]);
            Assert.StartsWith(DateTime.Now.AddMinutes(30).ToString("dd/MM/yyyy HH:mm"), (string)_Rows.Rows[1]["Data"]);
            // The alarm queries must leave the connection closed once they are done.
            Assert.False(DB.Connection.DBIsOpen());
        }

        [Fact]
        public void ScanMarkHidesAlarmsUntilCancelledOrOlderThanTheDelay()
        {
            Add("Rendez-vous", 30, -5);
            // A fresh scan mark hides the due alarm and cancelling the mark brings it back. A mark
            // stored one minute older than WaitDelay no longer hides it.
            Alarm.SetAgentScan();
            Assert.Equal(0, Alarm.Count());
            Alarm.CancelAgentScan();
            Assert.Equal(1, Alarm.Count());
            DB.Execute("INSERT OR REPLACE INTO Info (Name, Value) VALUES ('AgentScan', @p0)", At(-Alarm.WaitDelay - 1));
            Assert.Equal(1, Alarm.Count());
        }

        [Fact]
        public void DisableAlarmRemovesOnlyThatEntry()
        {
            Add("Un", 30, -5);
            Add("Deux", 30, -6);
            // Row 0 is Deux, because its alarm at -6 is older than Un's at -5. Disabling it leaves
            // only Un.
            Alarm.DisableAlarm(Convert.ToInt32(Rows().Rows[0]["Id"]));
            Assert.Equal(1, Alarm.Count());
            Assert.EndsWith(" - Un", (string)Rows().Rows[0]["Data"]);
        }

        [Fact]
        public void UpdateKeepsTheRowsOfAnExistingDatabase()
        {
            Add("Un", 30, -5);
            Alarm.SetAgentScan();
            AppLib.DataBase.Update();
            // After the second Update, the Agenda row and the Info row written by SetAgentScan
            // must both still be there.
            Assert.Equal(1L, DB.Scalar("SELECT COUNT(*) FROM Agenda"));
            Assert.Equal(1L, DB.Scalar("SELECT COUNT(*) FROM Info"));
        }

        [Fact]
        public void TitleWithXmlCharactersSurvivesTheDataSet()
        {
            // The ampersand, angle brackets and quotes must be escaped in the XML and come back
            // unchanged.
            Add("R&D <bilan> \"final\"", 30, -5);
            Assert.EndsWith(" - R&D <bilan> \"final\"", (string)Rows().Rows[0]["Data"]);
        }

        [Fact]
        public void MissingDatabaseFailsInsteadOfBeingCreated()
        {
            // Points at a file that does not exist. The call must throw, and the file must not be
            // created.
            DB.Connection.SetDBString("Data Source=" + FileName + ".absent;DateTimeFormat=ISO8601; FailIfMissing=true; Synchronous=off");
            Assert.ThrowsAny<Exception>(() => Alarm.Count());
            Assert.False(File.Exists(FileName + ".absent"));
        }
    }
}
