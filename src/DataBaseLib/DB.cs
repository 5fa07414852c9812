using System;
using System.Data;
using Mono.Data.Sqlite;

namespace DataBaseLib
{
    /// <summary>
    /// Accès à la base de données : une connexion est ouverte le temps de chaque requête, avec des
    /// valeurs passées en paramètres (@p0, @p1...). Seul le type SQLite est servi.
    /// </summary>
    public class DB
    {
        public static TDataBaseType DataBaseType = TDataBaseType.dbt_Sqlite;

        public class Connection
        {
            private static string DBString = "";
            private static SqliteConnection Current = null;

            public static void SetDBString(string AConnectionString)
            {
                DBString = AConnectionString;
            }

            // La base est-elle utilisée en ce moment ?
            public static bool DBIsOpen()
            {
                return Current != null && Current.State != ConnectionState.Closed;
            }

            internal static SqliteConnection Open()
            {
                Current = new SqliteConnection(DBString);
                Current.Open();
                return Current;
            }
        }

        private static SqliteCommand Command(SqliteConnection AConnection, string ASql, object[] AParameters)
        {
            SqliteCommand _Command = new SqliteCommand(ASql, AConnection);
            for (int i = 0; i < AParameters.Length; i++)
                _Command.Parameters.AddWithValue("@p" + i, AParameters[i]);
            return _Command;
        }

        // Exécute une requête sans résultat et renvoie le nombre de lignes touchées
        public static int Execute(string ASql, params object[] AParameters)
        {
            using (SqliteConnection _Connection = Connection.Open())
            using (SqliteCommand _Command = Command(_Connection, ASql, AParameters))
                return _Command.ExecuteNonQuery();
        }

        // Première valeur du résultat, null s'il est vide
        public static object Scalar(string ASql, params object[] AParameters)
        {
            using (SqliteConnection _Connection = Connection.Open())
            using (SqliteCommand _Command = Command(_Connection, ASql, AParameters))
                return _Command.ExecuteScalar();
        }

        public static DataTable Query(string ASql, params object[] AParameters)
        {
            DataTable _Table = new DataTable();
            using (SqliteConnection _Connection = Connection.Open())
            using (SqliteCommand _Command = Command(_Connection, ASql, AParameters))
            using (SqliteDataReader _Reader = _Command.ExecuteReader())
                _Table.Load(_Reader);
            return _Table;
        }
    }

    public class Location
    {
        // Fichier de la base, comme AppLib.DataBase.Prepare le construit
        public static string DataBasePath()
        {
            return AppLib.Path.DataBase() + AppLib.Path.DataBaseSubDir() + AppLib.SoftwareDesc.SoftDataBaseFileName;
        }
    }
}
