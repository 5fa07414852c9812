using System;
using System.IO;

using CommonLib;
using AppLib;

namespace AppLib     // Personalisée
{

    /// <summary>
    /// Description résumée de SoftwareDesc.
    /// </summary>
    public class SoftwareDesc
    {
        public static void Initialize(string ASoftRef, string ASoftName, string ASoftSubTitle,
            string ASoftExeFileName, string ASoftDataBaseFileName, string ASoftLabel,
            string ASoftVersion, string ASoftPriceEuro, string ASoftPriceUSD, string ASoftPrixStr,
            TLicence ASoftLicence, string AWebSite, string AEmail)
        {
            // Forwards an empty AVersionFileName; all other arguments keep their position.
            Initialize(ASoftRef, "",
                ASoftName, ASoftSubTitle,
                ASoftExeFileName, ASoftDataBaseFileName, ASoftLabel,
                ASoftVersion, ASoftPriceEuro, ASoftPriceUSD, ASoftPrixStr,
                ASoftLicence, AWebSite, AEmail);
        }
        public static void Initialize(string ASoftRef, string AVersionFileName,
            string ASoftName, string ASoftSubTitle,
            string ASoftExeFileName, string ASoftDataBaseFileName, string ASoftLabel,
            string ASoftVersion, string ASoftPriceEuro, string ASoftPriceUSD, string ASoftPrixStr,
            TLicence ASoftLicence, string AWebSite, string AEmail)
        {
            SoftRef = ASoftRef;
            SoftName = ASoftName;
            SoftSubTitle = ASoftSubTitle;
            SoftExeFileName = ASoftExeFileName;
            SoftDataBaseFileName = ASoftDataBaseFileName;
            SoftLabel = ASoftLabel;
            SoftVersion_ = ASoftVersion;
            SoftPriceEuro = ASoftPriceEuro;
            SoftPriceUSD = ASoftPriceUSD;
            SoftPrixStr = ASoftPrixStr;
            SoftLicence = ASoftLicence;
            // An empty argument keeps the existing value of WebSite or Email. Only "" is treated
            // this way, so null replaces it.
            if (AWebSite != "")
                WebSite = AWebSite;
            if (AEmail != "")
                Email = AEmail;

            // The data directory is named after the software name; Path passes it through
            // AccentReplace before using it.
            SoftDataDirName = ASoftName;
        }

        public static string SoftRef = "";
        public static string SoftName = "";
        public static string SoftSubTitle = "";
        public static string SoftExeFileName = "";
        public static string SoftDataBaseFileName = "";
        public static string SoftLabel = "";
        public static string SoftVersion_ = "";
        public static string SoftPriceEuro = "";
        public static string SoftPriceUSD = "";
        public static string SoftPrixStr = "";
        public static TLicence SoftLicence = TLicence.Shareware;
        public static string WebSite = "www.editor.example";
        public static string Email = "contact@editor.example";
        public static string SoftDataDirName = "";

        // Constantes
        public static string GString = "";
        public static String ProcessName = "";

        public static string GetTitle()
        {
            return GetTitle(false);
        }
        public static string GetTitle(bool aLongVersionString)
        {
            return GetTitle(aLongVersionString, true);
        }
        public static string GetTitle(bool aLongVersionString, bool aShowv)
        {
            return SoftwareDesc.SoftName + " " + (aShowv ? "v" : "") + ((aLongVersionString) ? GetLongVersionString() : GetShortVersionString());
        }
        public static Decimal GetVersion()
        {
            // Stays -1 when the short version is not numeric, including the empty string returned
            // for a file version of fewer than four parts.
            Decimal Result = -1;
            string SoftwareVersion = GetShortVersionString();
            // Both '.' and ',' are turned into the current culture's separator so
            // Convert.ToDecimal parses under any culture. For example, "1.23" under a French
            // culture becomes "1,23", which gives 1.23.
            string SepDec = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (Strings.IsNumeric(SoftwareVersion))
                Result = Convert.ToDecimal(SoftwareVersion.Replace(".", SepDec).Replace(",", SepDec));
            return Result;
        }
        public static int GetVersionToInt()
        {
            // Strips the separators: "1.23" gives 123. An empty short version makes
            // Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(GetShortVersionString().Replace(".", "").Replace(",", ""));
        }
        public static string GetShortVersionString()
        {
            string Result = String.Empty;

            // ATTENTION : On recupere la version du fichier

            string ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Environment.GetCommandLineArgs()[0]).FileVersion;

            // FileVersion is read from the file named by the first command-line argument, the
            // executable path.
            String[] strSplit = ver.Split('.');

            if (strSplit.Length > 3)
            {
                Result = (strSplit.Length > 0 ? strSplit[0] : "") +
                    "." + (strSplit.Length > 1 ? strSplit[1] : "") +
                    (strSplit.Length > 2 ? strSplit[2] : "");
            }
            return Result;
        }

        public static string GetLongVersionString()
        {
            string Result = String.Empty;

            // ATTENTION : On recupere la version du fichier

            string ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Environment.GetCommandLineArgs()[0]).FileVersion;

            String[] strSplit = ver.Split('.');

            Result = (strSplit.Length > 0 ? strSplit[0] : "") +
                "." + (strSplit.Length > 1 ? strSplit[1] : "") +
                (strSplit.Length > 2 ? strSplit[2] : "") +
                "." + (strSplit.Length > 3 ? strSplit[3] : "");

            return Result;
        }
        public static string GetCopyrightString()
        {
            // Uses the current year from the system clock.
            return "© Copyright " + System.DateTime.Now.Year.ToString();
        }
        public static string GetPriceWithCurrencySymbol()
        {
            // Always the euro price; SoftPriceUSD is not used here.
            return SoftPriceEuro + " €";
        }
        public static bool IsFreeware()
        {
            return SoftLicence == TLicence.Freeware;
        }
    }
    public class DataBase
    {
        public static bool clem = false;
        public static bool DM = true;

        public static bool Prepare()
        {
            bool Result = true;
            // Path.Backup() creates the data and Backup directories as a side effect before any
            // copy below. The caption gets the creation date of the backup directory in short date
            // format.
            WinForm.Caption = System.IO.Directory.GetCreationTime(Path.Backup()).ToString("d");

            // Sur les nouvelles installations on recopie les fichiers s'ils existent dans le repertoire du soft (Data initial)
            // soit le repertoire Application , soit sous Mes Documents (si on est en mode réseau initialement)
            // soit sous le lecteur racine. Ensuite c'est mode "réseau" qui gére les ACCèS
            string lDbPath = Path.DataBase() + Path.DataBaseSubDir() + SoftwareDesc.SoftDataBaseFileName;
            // The default seed source is the installed Ressources folder. The next lines switch to
            // the Documents data folder when it already holds the database file.
            string lSoftDbPath = Path.Software() + "Ressources\\DB\\Data\\";
            string lDataDir = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\VelviRel Software Development\\" 
                + Strings.AccentReplace(SoftwareDesc.SoftDataDirName + "\\Data\\"));
            
            if (File.Exists(lDataDir + Path.DataBaseSubDir() + SoftwareDesc.SoftDataBaseFileName)) lSoftDbPath = lDataDir;

            string lSoftDbName = lSoftDbPath + Path.DataBaseSubDir() + SoftwareDesc.SoftDataBaseFileName;
            // Seeding only happens when no database exists at the target, so existing user data is
            // never replaced here.
            if (! File.Exists(lDbPath))
            {
                if (File.Exists(lSoftDbName))
                {
                    // Path.DataBase() has already created the Images, Files and Xml folders, so
                    // the copies below have a destination.
                    File.Copy(lSoftDbName, lDbPath, false);
                    if (Directory.Exists(lSoftDbPath + "Images\\"))
                    {
                        Files.CopyAllFiles(lSoftDbPath + "Images\\", Path.DataBase() + "Images\\", "*.jpg", false);
                    }
                    if (Directory.Exists(lSoftDbPath + "Files\\"))
                        Files.CopyAllFiles(lSoftDbPath + "Files\\", Path.DataBase() + "Files\\", "*.f", false);
                    if (Directory.Exists(lSoftDbPath + "Xml\\"))
                        Files.CopyAllFiles(lSoftDbPath + "Xml\\", Path.DataBase() + "Xml\\", "*.xml", false);
                }
            }

            // On copie les fichiers par défaut dans le repertoire données
            if (Directory.Exists(Path.Software() + "Ressources\\Reports\\"))
            {
                // Runs on every call, whether or not the database was seeded.
                Files.CopyAllFiles(Path.Software() + "Ressources\\Reports\\", Path.Reports(), "*.frx", false);
            }
            return Result;
        }

        // Mise à jour des tables d'informations : crée ce qui manque, sans toucher aux données
        public static bool Update()
        {
            // IF NOT EXISTS makes Update repeatable, but an existing Agenda table is left as it is
            // and never gains new columns.
            DataBaseLib.DB.Execute("CREATE TABLE IF NOT EXISTS Agenda (Id INTEGER PRIMARY KEY, Title TEXT, StartDate TEXT, AlarmDate TEXT, Alarm INTEGER)");
            DataBaseLib.DB.Execute("CREATE TABLE IF NOT EXISTS Info (Name TEXT PRIMARY KEY, Value TEXT)");
            return true;
        }

        public static bool Copy(string aSourceDataDir, string aDestinationDataDir)
        {
            bool Result = false;

            try   // juste pour avoir un Finally
            {
                // SQL Backups DataBase 
                string sourcePath = aSourceDataDir + "Data\\" + Path.DataBaseSubDir();
                string destinationPath = aDestinationDataDir + "Data\\" + Path.DataBaseSubDir();
                // Each destination folder is created before copying. Both arguments must end with
                // a backslash, because the subfolders are appended directly.
                Directories.CreateIfNotExist(destinationPath);

                string sourceFileName = sourcePath + SoftwareDesc.SoftDataBaseFileName;
                string destinationFileName = destinationPath + SoftwareDesc.SoftDataBaseFileName;
                // File.Copy with overwrite false throws IOException when the destination already
                // holds the database, so copying into a populated data directory fails at this
                // step.
                if (File.Exists(sourceFileName)) File.Copy(sourceFileName, destinationFileName, false);

                // XmlBase
                string sourceXmlPath = aSourceDataDir + "Data\\Xml\\";
                string destinationXmlPath = aDestinationDataDir + "Data\\Xml\\";
                Directories.CreateIfNotExist(destinationXmlPath);
                if (Directory.Exists(sourceXmlPath)) Files.CopyAllFiles(sourceXmlPath, destinationXmlPath, "*.xml", false);

                // Files
                string sourceFilesPath = aSourceDataDir + "Data\\Files\\";
                string destinationFilesPath = aDestinationDataDir + "Data\\Files\\";
                Directories.CreateIfNotExist(destinationFilesPath);
                if (Directory.Exists(sourceFilesPath)) Files.CopyAllFiles(sourceFilesPath, destinationFilesPath, "*.f", false);

                // Images
                string sourceImagesPath = aSourceDataDir + "Data\\Images\\";
                string destinationImagesPath = aDestinationDataDir + "Data\\Images\\";
                Directories.CreateIfNotExist(destinationImagesPath);
                if (Directory.Exists(sourceImagesPath)) Files.CopyAllFiles(sourceImagesPath, destinationImagesPath, "*.jpg", false);

                // Reports
                string sourceReportsPath = aSourceDataDir + "Reports\\";
                string destinationReportsPath = aDestinationDataDir + "Reports\\";
                Directories.CreateIfNotExist(destinationReportsPath);
                if (Directory.Exists(sourceReportsPath)) Files.CopyAllFiles(sourceReportsPath, destinationReportsPath, "*.frx", false);

                // Update
                string sourceUpdatePath = aSourceDataDir + "Update\\";
                string destinationUpdatePath = aDestinationDataDir + "Update\\";
                Directories.CreateIfNotExist(destinationUpdatePath);
                if (Directory.Exists(sourceUpdatePath)) Files.CopyAllFiles(sourceUpdatePath, destinationUpdatePath, "*.log", false);
            }
            finally
            {
                // The finally runs before any exception leaves the try, so true is returned only
                // when every copy succeeded. Any exception still propagates to the caller instead
                // of producing false.
                Result = true;
            }
            return Result;
        }

    }
    public class AppData
    {
        public AppData()
        {
        }

        public static bool bart = false;

        public static int Click = 0;
        public static int ClickL = 5;
        public static int Id_File = -1;
        public static int Id_User = -1;
        public static Path.DataLocationDir DataLocationDir = Path.DataLocationDir.Application;
        public static string DataDirectory = "";
        /// <summary>
        /// Computed once, when AppData's statics are first initialized, from SoftName at that
        /// moment. A later change to SoftName is not reflected here, so SoftwareDesc.Initialize
        /// must run before AppData is first touched; otherwise the key ends in a bare backslash.
        /// </summary>
        public static String SoftwareRegKey = @"VelviRel Software Development\" + SoftwareDesc.SoftName;

        public class Location
        {
            public static Path.DataLocationDir GetDataLoc()
            {
                // Returns Root when no value is stored. The stored integer is cast to the enum
                // without a range check.
                Path.DataLocationDir Result = (Path.DataLocationDir)RegistryLib.Value.Read(SoftwareRegKey + "\\Data", "DataLoc", Convert.ToInt32(Path.DataLocationDir.Root));
                // Directory mode without a stored directory falls back to Root.
                if (Result == Path.DataLocationDir.Directory)
                {
                    if (GetDataDir().Trim() == "")
                    {
                        Result = Path.DataLocationDir.Root;
                    }
                }
                return Result;
            }
            public static string GetDataDir()
            {
                return RegistryLib.Value.Read(SoftwareRegKey + "\\Data", "DataDir", "");
            }
            public static void SetDataLoc(Path.DataLocationDir aDataLoc)
            {
                RegistryLib.Value.Write(SoftwareRegKey + "\\Data", "DataLoc", Convert.ToInt32(aDataLoc));
            }
            public static void SetDataDir(string aDataDir)
            {
                RegistryLib.Value.Write(SoftwareRegKey + "\\Data", "DataDir", aDataDir);
            }
            public static bool GetDataReIndex()
            {
                return RegistryLib.Value.Read(SoftwareRegKey + "\\Data", "ReIndex", false);
            }
            public static void SetDataDirReIndex(bool aValue)
            {
                RegistryLib.Value.Write(SoftwareRegKey + "\\Data", "ReIndex", aValue);
            }
        }
    }

    public class Path
    {
        public static string VelviRelTempDir()
        {
            // The temporary folder is recreated if needed on every call.
            string Result = System.IO.Path.GetTempPath() + "VelviRelTempDir\\";
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string Software()
        {
            string Result = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            if (Misc.IsDevSession())
            {
                // Removes the build output folder so development runs use the project directory:
                // "...\App\bin\Debug" becomes "...\App".
                Result = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath).Replace("\\bin\\Debug", "").Replace("\\bin\\x86\\Release", "");
            }
            return Result + "\\";
        }
        public static string Data()
        {
            return Data(AppData.DataLocationDir, AppData.DataDirectory, true);
        }
        public static string Data(bool aCreateIfNotExist)
        {
            return Data(AppData.DataLocationDir, AppData.DataDirectory, aCreateIfNotExist);
        }
        public static string Data(DataLocationDir aDataLoc, string aDataDir, bool aCreateIfNotExist)
        {
            // A development session ignores aDataLoc and always uses the project directory.
            string Result = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            // pour le mode Dev
            if (Misc.IsDevSession())
            {
                Result = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath).Replace("\\bin\\Debug", "").Replace("\\bin\\x86\\Release", "");
            }
            else if (aDataLoc == DataLocationDir.Application)
            {
                Result = Path.Software();
            }
            else if (aDataLoc == DataLocationDir.Documents)
            {
                // Sous Mes Documents
                Result = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Données VelviRel Software Development\\";
                // With aCreateIfNotExist false, only the path is computed and nothing is written
                // to disk.
                if (aCreateIfNotExist)
                {
                    Directories.CreateIfNotExist(Result);
                    Misc.CreateWarnningTextFile(Result, "");
                }
                Result += Strings.AccentReplace(SoftwareDesc.SoftDataDirName + "\\");
                if (aCreateIfNotExist)
                {
                    Directories.CreateIfNotExist(Result);
                    Misc.CreateWarnningTextFile(Result, SoftwareDesc.SoftName);
                }
            }
            else if (aDataLoc == DataLocationDir.Root)
            {
                // Sous le drive source (C:\ par defaut)
                Result = Disk.GetRootDrive() + "Données VelviRel Software Development\\";
                if (aCreateIfNotExist)
                {
                    Directories.CreateIfNotExist(Result);
                    Misc.CreateWarnningTextFile(Result, "");
                }
                Result += Strings.AccentReplace(SoftwareDesc.SoftDataDirName + "\\");
                if (aCreateIfNotExist)
                {
                    Directories.CreateIfNotExist(Result);
                    Misc.CreateWarnningTextFile(Result, SoftwareDesc.SoftName);
                }
            }
            else if (aDataLoc == DataLocationDir.Directory)
            {
                // aDataDir must be non-empty here: indexing its last character throws
                // IndexOutOfRangeException on an empty string.
                Result = aDataDir;
                if (Result[Result.Length - 1].ToString() != "\\") Result += "\\"; // ajoute un "\" à la fin;
                Result += Strings.AccentReplace(SoftwareDesc.SoftDataDirName + "\\");
                if (aCreateIfNotExist)
                {
                    // A failed creation switches the location to Root for the whole session and in
                    // the registry, even though the caller passed an explicit location. It then
                    // shows a warning naming both directories.
                    bool lIsCreateOK = Directories.CreateIfNotExist(Result);
                    if (! lIsCreateOK)
                    {
                        string lDirectoryNotAllow = Result;
                        // POint de répartion sur le répertoire Root
                        AppData.DataLocationDir = Path.DataLocationDir.Root;
                        AppData.Location.SetDataLoc(Path.DataLocationDir.Root);
                        Result = Disk.GetRootDrive() + "Données VelviRel Software Development\\";
                        // Always true at this point, since this branch is only reached when
                        // creation was requested.
                        if (aCreateIfNotExist)
                        {
                            Directories.CreateIfNotExist(Result);
                            Misc.CreateWarnningTextFile(Result, "");
                        }
                        Result += Strings.AccentReplace(SoftwareDesc.SoftDataDirName + "\\");
                        if (aCreateIfNotExist)
                        {
                            Directories.CreateIfNotExist(Result);
                            Misc.CreateWarnningTextFile(Result, SoftwareDesc.SoftName);
                        }
                        System.Windows.Forms.Form form = new System.Windows.Forms.Form();
                        form.TopMost = true;
                        System.Windows.Forms.MessageBox.Show(form, "Vous ne possèdez pas les droits vous permettant d'accèder au répertoire : " 
                            + lDirectoryNotAllow + "\r\n\r\nVos données seront stockées dans le répertoire : " 
                            + Result, "Attention !!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else Misc.CreateWarnningTextFile(Result, SoftwareDesc.SoftName);
                }
            }
            // Guarantees a trailing backslash so callers can append subfolder names directly.
            if (Result[Result.Length - 1].ToString() != "\\")
            {
                Result += "\\"; // ajoute un "\" à la fin;
            }
            return Result;
        }
        public static string LocalData()
        {
            // Data() runs first even when its result is replaced, so its directory creation still
            // happens.
            string Result = Data();
            // In Directory mode, local data stays under Documents rather than in the chosen
            // directory.
            if (AppData.DataLocationDir == DataLocationDir.Directory)
            {
                // Sous Mes Documents
                Result = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Données VelviRel Software Development\\";
                Directories.CreateIfNotExist(Result);
                Misc.CreateWarnningTextFile(Result, "");
                Result += Strings.AccentReplace(SoftwareDesc.SoftDataDirName + "\\");
                Directories.CreateIfNotExist(Result);
                Misc.CreateWarnningTextFile(Result, SoftwareDesc.SoftName);
            }
            return Result;
        }
        public static string DataBase()
        {
            return DataBase(AppData.DataLocationDir, AppData.DataDirectory);
        }
        public static string DataBase(DataLocationDir aDataLoc, string aDataDir)
        {
            // Creates the whole Data subfolder tree on every call.
            string Result = Data(aDataLoc, aDataDir, true) + "Data\\";
            Directories.CreateIfNotExist(Result);
            Directories.CreateIfNotExist(Result + "Images");
            Directories.CreateIfNotExist(Result + "Files");
            Directories.CreateIfNotExist(Result + "Xml");
            Directories.CreateIfNotExist(Result + DataBaseSubDir());
            return Result;
        }
        public static string DataBaseSubDir()
        {
            string Result = string.Empty;
            // A name containing ".MDB" is classed as Access before the ".DB" test; "agenda.db"
            // gives "SQLite\". Any other extension gives "", so the file sits directly in Data\.
            if (SoftwareDesc.SoftDataBaseFileName.ToUpper().IndexOf(".MDB") > -1) Result = "Access\\";
            else if (SoftwareDesc.SoftDataBaseFileName.ToUpper().IndexOf(".DB") > -1) Result = "SQLite\\";
            return Result;
        }

        public static string Backup()
        {
            string Result = Data() + "Backup\\";
            Directories.CreateIfNotExist(Result);
            // The default Backup folder is always created, even when an existing registry path
            // replaces it.
            if (System.IO.Directory.Exists(Registry.Backup.Get())) Result = Registry.Backup.Get();
            Result = Directories.AddAntiSlashAtEndPath(Result);
            return Result;
        }
        public static string Update()
        {
            string Result = Software() + "Update\\";
            if (Misc.IsDevSession())
            {
                if (File.Exists(Software() + "Update\\dbUpdateScript")) Result = Software() + "Update\\";
                else Result = Software() + "Project\\Update\\";
            }
            return Result;
        }
        public static string Export()
        {
            string Result = Data() + "Export\\";
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string DataModel()
        {
            string Result = Software() + "Ressources\\DataModel\\";
            if (Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "DataModel\\")) Result = Software() + "DataModel\\";
                else Result = Software() + "Project\\DataModel\\";
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string Xml()
        {
            string Result = Software() + "Ressources\\Xml\\";
            if (Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Xml\\")) Result = Software() + "Xml\\";
                else Result = Software() + "Project\\Xml\\";
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string Rtf()
        {
            string Result = Software() + "Ressources\\Rtf\\";
            if (Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Rtf\\")) Result = Software() + "Rtf\\";
                else Result = Software() + "Project\\Rtf\\";
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string DataDefault()
        {
            string Result = Software() + "DataDefault\\";
            if (! Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Ressources\\DataDefault\\"))
                {
                    Result = Software() + "Ressources\\DataDefault\\";
                }
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string Resources()
        {
            string Result = Software();
            if (! Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Ressources\\"))
                {
                    Result = Software() + "Ressources\\";
                }
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string ReportsResources()
        {
            string Result = Software() + "Ressources\\Reports\\";
            if (Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Reports\\")) Result = Software() + "Reports\\";
                else Result = Software() + "Project\\Reports\\";
            }
            return Result;
        }
        public static string SoundsResources()
        {
            string Result = Software() + "Sound\\";
            if (! Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Ressources\\Sound\\"))
                {
                    Result = Software() + "Ressources\\Sound\\";
                }
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string ImagesResources()
        {
            string Result = "D:\\PROJECTS\\Common\\Install\\Images\\";
            if (! Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Ressources\\Image\\"))
                {
                    Result = Software() + "Ressources\\Image\\";
                }
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string ImagesSkinsResources()
        {
            return ImagesResources() + "Skins\\";
        }

        public static string Reports()
        {
            string Result = Data() + "Reports\\";
            if (Misc.IsDevSession())
            {
                if (System.IO.Directory.Exists(Software() + "Reports\\")) Result = Software() + "Reports\\";
                else Result = Software() + "Project\\Reports\\";
            }
            Directories.CreateIfNotExist(Result);
            return Result;
        }
        public static string Charts()
        {
            string Result = Software() + "Charts\\";
            Directories.CreateIfNotExist(Result);
            return Result;
        }

        public static Path.DataLocationDir GetDataLocationDirFromIniFile(Path.DataLocationDir ADefault)
        {
            Path.DataLocationDir Result = ADefault;
            String lFileName = Path.Software() + "DataDir.ini";
            if (System.IO.File.Exists(lFileName))
            {
                StringsList AppIniFile = new StringsList(lFileName);

                String strUserPrefLoaded = AppIniFile.GetValue("DataLocationDir");

                // Only these three values are recognised; Directory, an unknown value or a missing
                // key keep ADefault.
                switch (strUserPrefLoaded)
                {
                    case (@"Application"):
                        Result = Path.DataLocationDir.Application;
                        break;
                    case (@"Documents"):
                        Result = Path.DataLocationDir.Documents;
                        break;
                    case (@"Root"):
                        Result = Path.DataLocationDir.Root;
                        break;
                }
                AppIniFile.Dispose();
            }
            return Result;
        }

        /// <summary>
        /// The registry stores these members as integers (see SetDataLoc), so reordering or
        /// inserting members changes the meaning of values already saved.
        /// </summary>
        public enum DataLocationDir
        {
            None,
            Application,
            Documents,
            Root,
            Directory,
            LocalApplicationData,
        };

        public class Registry
        {
            public class Backup
            {
                public static string Get()
                {
                    return RegistryLib.Value.Read(AppData.SoftwareRegKey + "\\Data\\Backup", "Path", "");
                }
                public static void Set(string _Path)
                {
                    RegistryLib.Value.Write(AppData.SoftwareRegKey + "\\Data\\Backup", "Path", _Path);
                }
            }
        }
    }

    public class Misc
    {
        public static bool IsDevSession()
        {
            // Modif 6.14 le 06/10/2014 prise en compte ICD(x86 - Release)
            if (System.Windows.Forms.Application.ExecutablePath.IndexOf("\\bin\\Debug") != -1
                || System.Windows.Forms.Application.ExecutablePath.IndexOf("\\bin\\x86\\Release") != -1)
            {
                return true;
            }
            else return false;
        }

        public static void CreateWarnningTextFile(string APath, string ASoftName)
        {
            StringsList lStrings = new StringsList();
            lStrings.Lines.Add("ATTENTION : NE SUPPRIMEZ PAS CE REPERTOIRE");
            string lLine2 = "Ce répertoire contient les données ";
            // An empty name produces the wording for all the editor's software, used for the
            // shared parent folder.
            if (ASoftName == string.Empty) lLine2 += "des logiciels édités"; else lLine2 += ("du logiciel " + ASoftName + " édité");
            lLine2 += " par VelviRel Software Developpement";
            lStrings.Lines.Add(lLine2);
            lStrings.Lines.Add("Contact : contact@editor.example");
            lStrings.Lines.Add("Site web : www.editor.example");
            // An existing Avertissement.txt is never overwritten.
            if (! File.Exists(APath + "Avertissement.txt")) lStrings.SaveToFile(APath + "Avertissement.txt");
            lStrings.Dispose();
        }
    }
    public class Version
    {
        public static int Get()
        {
            // -1 when no version has been stored yet.
            return RegistryLib.Value.Read(AppData.SoftwareRegKey + "\\Config", "Version", -1);
        }
        public static void Set()
        {
            // Stores the integer form of the short version, for example 123 for "1.23".
            RegistryLib.Value.Write(AppData.SoftwareRegKey + "\\Config", "Version", SoftwareDesc.GetVersionToInt());
        }
    }
}

namespace CommonLib
{
    public class Culture
    {
        public Culture()
        {
        }

        public static char[] Name = { 'p', 'r', 'o', 'd', 'u', 'c', 't', 'k', 'e', 'y' };
        public static string CurrencySymbolStr = "e".ToUpper();
        /// <summary>
        /// Captured once at type initialization; a later change of the current culture does not
        /// update it.
        /// </summary>
        public static string CurrencySymbolString = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

        public class Format
        {
            public static string CurrencyString()
            {
                // The symbol is appended to the format pattern: 12.5 gives "12.50 €" under a
                // French culture.
                return "0.00 " + CurrencySymbolString;
            }
            public static string PercentString()
            {
                // The escaped % is printed literally, with no multiplication by 100: 12.5 gives
                // "12.50 %".
                return "0.00 \\%";
            }
        }
        public enum Language
        {
            English,
            French,
            German,
            Italian,
            Spanish
        }
    }
}
