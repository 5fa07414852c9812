using System;
using System.Data;
using System.Security;
using DataBaseLib;
using XmlConfigLib;

namespace Agenda
{
    /// <summary>
    /// Alarmes de l'agenda : une entrée est échue quand Alarm = 1 et que AlarmDate n'est pas après
    /// maintenant. La marque de scrutation de l'agent (table Info) les tient cachées pendant le
    /// délai d'attente.
    /// </summary>
    public class Alarm
    {
        // Délai d'attente de l'agent, en minutes, après un affichage
        public static int WaitDelay = 5;

        private const string AgentScanName = "AgentScan";
        private const string DueCondition = "Alarm = 1 AND datetime(AlarmDate) <= datetime(@p0)";

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        // Nombre d'alarmes échues ; 0 tant que la marque de scrutation a moins de WaitDelay minutes
        public static int Count()
        {
            object _Scan = DB.Scalar("SELECT Value FROM Info WHERE Name = @p0", AgentScanName);
            if (_Scan != null && _Scan != DBNull.Value && DateTime.TryParse(Convert.ToString(_Scan), out DateTime _ScanDate)
                && DateTime.Now < _ScanDate.AddMinutes(WaitDelay))
                return 0;
            return Convert.ToInt32(DB.Scalar("SELECT COUNT(*) FROM Agenda WHERE " + DueCondition, Now()));
        }

        /// <summary>
        /// Alarmes échues, la plus ancienne en tête : Id, Data (date et heure de début puis titre)
        /// et Type ("Warning" quand le début est passé, "Reminder" quand il est à venir).
        /// </summary>
        public static string GetXmlDataSet()
        {
            DataTable _Table = DB.Query("SELECT Id, strftime('%d/%m/%Y %H:%M', StartDate) AS Start, Title, datetime(StartDate) <= datetime(@p0) AS Past"
                + " FROM Agenda WHERE " + DueCondition + " ORDER BY datetime(AlarmDate), Id", Now());
            string _Result = XmlString.OpenDataSet();
            foreach (DataRow _Row in _Table.Rows)
            {
                _Result += XmlString.OpenTable("Alarm");
                _Result += XmlString.SetData("Id", Convert.ToString(_Row["Id"]));
                _Result += XmlString.SetData("Data", SecurityElement.Escape(Convert.ToString(_Row["Start"]) + " - " + Convert.ToString(_Row["Title"])));
                _Result += XmlString.SetData("Type", Convert.ToInt32(_Row["Past"]) == 1 ? "Warning" : "Reminder");
                _Result += XmlString.CloseTable("Alarm");
            }
            return _Result + XmlString.CloseDataSet();
        }

        public static void SetAgentScan()
        {
            DB.Execute("INSERT OR REPLACE INTO Info (Name, Value) VALUES (@p0, @p1)", AgentScanName, Now());
        }

        // Forcer le prochain délai d'attente à zéro
        public static void CancelAgentScan()
        {
            DB.Execute("DELETE FROM Info WHERE Name = @p0", AgentScanName);
        }

        public static void DisableAlarm(int AId)
        {
            DB.Execute("UPDATE Agenda SET Alarm = 0 WHERE Id = @p0", AId);
        }
    }

    public class HostApp
    {
        // Lance le logiciel hôte, sur l'entrée AId quand elle n'est pas -1
        public static void Launch(int AId)
        {
            System.Diagnostics.Process.Start(AppLib.Path.Software() + AppLib.SoftwareDesc.SoftExeFileName, AId != -1 ? AId.ToString() : "");
        }
    }
}
