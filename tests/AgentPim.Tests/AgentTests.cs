using Xunit;

namespace AgentPim.Tests
{
    /// <summary>
    /// Les jobs de l'agent (A1 à A10), chacun joué dans un processus de l'agent ; une seule classe,
    /// donc l'un après l'autre, car ils partagent le dossier de l'exe.
    /// </summary>
    public class AgentTests
    {
        [Fact] public void A1_StartReadsConfigAndPreparesTables() => AgentProcess.Run(nameof(AgentScenarios.Start));
        [Fact] public void A2_ScanShowsDueAlarmsUpToEightRows() => AgentProcess.Run(nameof(AgentScenarios.Scan));
        [Fact] public void A2_AgentClosesWhenDatabaseIsGone() => AgentProcess.Run(nameof(AgentScenarios.DatabaseGone));
        [Fact]
        public void A2_AlarmSoundPlaysIntoSink()
        {
            AgentProcess.Run(nameof(AgentScenarios.AlarmSound));
            // 0,3 s de son décodé : bien plus que l'entête d'un fichier vide
            Assert.True(new System.IO.FileInfo(AgentProcess.SoundFile).Length > 1000);
        }
        [Fact] public void A2_UnreadableSoundFileLeavesAgentRunning() => AgentProcess.Run(nameof(AgentScenarios.AlarmSoundUnreadable));
        [Fact] public void A3_DismissDisablesAndShrinksThenHides() => AgentProcess.Run(nameof(AgentScenarios.Dismiss));
        [Fact] public void A4_CloseButtonSlidesDownAndResumesScan() => AgentProcess.Run(nameof(AgentScenarios.CloseButton));
        [Fact] public void A5_LaunchItemStartsHost() => AgentProcess.Run(nameof(AgentScenarios.LaunchHost));
        [Fact] public void A6_OptionsOkSavesCancelKeeps() => AgentProcess.Run(nameof(AgentScenarios.Options));
        [Fact] public void A7_AboutShowsSoftwareName() => AgentProcess.Run(nameof(AgentScenarios.About));
        [Fact] public void A8_QuitClosesAgent() => AgentProcess.Run(nameof(AgentScenarios.Quit));
        [Fact] public void A9_TrayDoubleClickLiftsWaitDelay() => AgentProcess.Run(nameof(AgentScenarios.TrayDoubleClick));
        [Fact] public void A10_DoubleClickOpensEntryInHost() => AgentProcess.Run(nameof(AgentScenarios.OpenEntry));
    }
}
