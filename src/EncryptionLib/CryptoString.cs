// Stand-in : le format des clés de licence n'est pas connu et aucun décodeur n'est écrit.
// UnCrypt ne décode rien : il rend un texte blanc de même longueur, si bien que toute clé
// enregistrée échoue au contrôle de CommonLib.Strings.IsEmpty (qui répond true sans lever
// d'exception).
namespace EncryptionLib
{
    public class CryptoString
    {
        public static string UnCrypt(string AText)
        {
            return new string(' ', AText.Length);
        }
    }
}
