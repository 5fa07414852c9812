/*
 * Holds the agent's alarm sound settings in static fields, which Load reads from the registry and
 * Save writes back, both under one subkey.
 */
namespace AgentPim
{
    /// <summary>
    /// Paramètres de l'agent, rangés sous la clef du logiciel (AppLib.AppData.SoftwareRegKey).
    /// </summary>
    public class Config
    {
        public static bool AlarmSoundActive = false;
        public static string AlarmSoundFileName = "";

        private static string Key()
        {
            // Load and Save both use the "Agent" subkey beneath the software's key.
            return AppLib.AppData.SoftwareRegKey + "\\Agent";
        }

        public static void Load()
        {
            AlarmSoundActive = RegistryLib.Value.Read(Key(), "AlarmSoundActive", false);
            AlarmSoundFileName = RegistryLib.Value.Read(Key(), "AlarmSoundFileName", "");
        }

        public static void Save()
        {
            RegistryLib.Value.Write(Key(), "AlarmSoundActive", AlarmSoundActive);
            RegistryLib.Value.Write(Key(), "AlarmSoundFileName", AlarmSoundFileName);
        }
    }
}
