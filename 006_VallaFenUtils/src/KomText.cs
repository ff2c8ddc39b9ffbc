/*
 * Holds the Czech default texts, each marked [Translatable], for the messages about the connection
 * to the APS server, most with String.Format placeholders. LoadStrings passes the class to
 * TranslationManager.LoadStrings.
 */
using System;

namespace VallaFen.Utils.KomText
{
    /// <summary>
    /// Translatable messages of the APS server connection (VallaFen.Komunikace).
    /// </summary>
    public class Manager
    {
        [Translatable]
        public static string psConnect = "Připojeno k serveru {0}:{1}.";
        [Translatable]
        public static string psErrorLost = "Spojení se serverem {0}:{1} bylo ztraceno.";
        [Translatable]
        public static string psErrorConnectServer = "Chyba spojení se serverem {0}:{1}: {2}";
        [Translatable]
        public static string psErrorConnect = "Nelze se připojit k serveru {0}:{1}.";
        [Translatable]
        public static string psDisconnect = "Odpojeno od serveru {0}:{1}.";
        [Translatable]
        public static string psUploadDone = "Přístupová data byla nahrána.";
        [Translatable]
        public static string psErrorLenghtCode = "Neplatná délka kódu karty.";

        public static void LoadStrings()
        {
            // The new instance holds no state of its own, since every field here is static.
            TranslationManager.LoadStrings(new Manager());
        }
    }
}
