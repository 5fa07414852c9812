/*
 * Translates known color names between interface languages, using one table that maps lowercase
 * English KnownColor names to French.
 */
using System.Collections.Generic;

namespace GfxLib
{
    public class Colors
    {
        /// <summary>
        /// Noms des couleurs connues (KnownColor) dans une langue de l'interface.
        /// </summary>
        public class Name
        {
            /// <summary>
            /// Keys are lowercase with no spaces and the lookup is case-sensitive, so "steelblue"
            /// is found but "SteelBlue" or "steel blue" is not.
            /// </summary>
            private static readonly Dictionary<string, string> French = new Dictionary<string, string>
            {
                { "transparent", "transparent" }, { "black", "noir" }, { "white", "blanc" },
                { "red", "rouge" }, { "darkred", "rouge foncé" }, { "green", "vert" },
                { "darkgreen", "vert foncé" }, { "lightgreen", "vert clair" }, { "lime", "vert citron" },
                { "olive", "olive" }, { "blue", "bleu" }, { "darkblue", "bleu foncé" },
                { "lightblue", "bleu clair" }, { "navy", "bleu marine" }, { "skyblue", "bleu ciel" },
                { "royalblue", "bleu roi" }, { "steelblue", "bleu acier" }, { "cyan", "cyan" },
                { "turquoise", "turquoise" }, { "yellow", "jaune" }, { "lightyellow", "jaune clair" },
                { "gold", "or" }, { "orange", "orange" }, { "darkorange", "orange foncé" },
                { "brown", "brun" }, { "maroon", "marron" }, { "chocolate", "chocolat" },
                { "beige", "beige" }, { "ivory", "ivoire" }, { "khaki", "kaki" },
                { "gray", "gris" }, { "darkgray", "gris foncé" }, { "lightgray", "gris clair" },
                { "silver", "argent" }, { "pink", "rose" }, { "hotpink", "rose vif" },
                { "purple", "pourpre" }, { "violet", "violet" }, { "magenta", "magenta" },
                { "lavender", "lavande" }, { "indigo", "indigo" }, { "plum", "prune" },
                { "orchid", "orchidée" }, { "salmon", "saumon" }, { "coral", "corail" },
                { "tomato", "tomate" }, { "crimson", "cramoisi" }, { "wheat", "blé" },
                { "snow", "neige" }, { "linen", "lin" }, { "azure", "azur" }
            };

            /// <summary>
            /// Nom en minuscules de la couleur AColorName (nom KnownColor en minuscules) dans la
            /// langue demandée ; "" quand la couleur n'a pas de nom dans cette langue.
            /// </summary>
            public static string Get(CommonType.Language.Item ALanguage, string AColorName)
            {
                // Empty is returned for names missing from the table and for any language other
                // than French or English.
                string _Result = "";
                // The table also controls English: a name outside it, such as "teal", yields "" in
                // English too.
                if (French.TryGetValue(AColorName, out string _French))
                {
                    // For "steelblue", French gives "bleu acier" and English gives "steelblue",
                    // the input returned unchanged.
                    if (ALanguage == CommonType.Language.Item.French) _Result = _French;
                    else if (ALanguage == CommonType.Language.Item.English) _Result = AColorName;
                }
                return _Result;
            }
        }
    }
}
