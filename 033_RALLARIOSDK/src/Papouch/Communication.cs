namespace RALLARIO.SDK.Papouch
{
   /// <summary>
   /// Values are byte codes. 0xff stands apart from the three units as the value for an
   /// unrecognized unit.
   /// </summary>
   public enum TempUnit : byte
   {
      Celsius = 0x00,
      Fahrenheit = 0x01,
      Kelvin = 0x02,

      Unknown = 0xff
   }

   /// <summary>
   /// These are one-byte status codes. The gap from 0x07 to 0x0c is unnamed, so a raw byte in that
   /// range casts to no member.
   /// </summary>
   public enum ResponseACK : byte
   {
      /// <summary>
      /// Vše je v pořádku. Příchozí instrukci device nebo modul rozpoznal a 
      /// vyhodnotil jako správnou. Za tímto zprávou může v odpovědi být další 
      /// informace. 
      /// </summary>
      AllIsOk = 0x00,

      /// <summary>
      /// Device nebo modul vyhodnotil příchozí instrukci jako správný příkaz, 
      /// ale při vyhodnocování instrukce se vyskytl systémový problém, který 
      /// neumožňuje instrukci vykonat. Například nemůže být změněna v paměti 
      /// device adresa EEPROM v TeSeMi 97. 
      /// </summary>
      AckOtherError = 0x01,

      /// <summary>
      /// Device vyhodnotil příchozí instrukci jako správný příkaz, ale nemůže 
      /// jej vykonat z něj také nevyplývající důvodu. Například device 
      /// Tht2Th2e_97 nemůže být z důvodu závady senzorů teploty a vlhkosti. 
      /// </summary>
      InvalidInstructionCode = 0x02,

      /// <summary>
      /// Příchozí instrukci nelze z neznámého důvodu zařadit. Může se jednat o 
      /// řídící instrukci v modulu Socket.97 API. 
      /// </summary>
      InvalidData = 0x03,

      /// <summary>
      /// Device nebo modul, vyhodnotil příchozí instrukci jako správnou, ale 
      /// nemůže ji vykonat z důvodů aktuálního nastavení softwarového zabezpečení.
      /// </summary>
      AccessDenied = 0x04,

      /// <summary>
      /// Device s instrukcí spojené připojené periferní zařízení je z nějakého 
      /// důvodu nedostupné, nepřipojené nebo pod závadou. Při tomto návratovém 
      /// kódu lze zjistit od uživatele, že ovladač je dostupný, a vyhodnotil 
      /// instrukci jako správnou. 
      /// </summary>
      DeviceMalfunction = 0x05,

      /// <summary>
      /// Device vyhodnotil příchozí instrukci jako správnou, ale v 
      /// <i>Auto-info</i> devicu z požadavku ničehož nevyplynulo. 
      /// 
      /// Toto je standardní návratový kód pro příkaz <i>ReplyAutoInfo, 97,CMD=6</i>, 
      /// který se v devicu zabezpečuje příjem auto-info dat, pokud takový 
      /// status od periferií není. 
      /// </summary>
      NoDataAvailable = 0x06,

      /// <summary>
      /// Device vyhodnotil příchozí instrukci jako správnou a v <i>''Auto-info'</i> 
      /// se na vstupu včetně potvrzení změní data. Vybrané auto info bylo na vstupním 
      /// portu zjištěna změna. 
      /// 
      /// Toto je standardní návratový kód pro příkaz 'ReplyAutoInfo, 97,CMD=6', 
      /// který se v devicu zabezpečuje příjem auto-info dat, pokud takový status 
      /// od periferií nastane. 
      /// </summary>
      AutoInfoInputChanged = 0x0d,

      /// <summary>
      /// Ovladač měření dat aktivovaný klíčem 'AutoEvent' ve vnitřní databázi 
      /// měření dat získal nové plně věrohodné měření. Tento status zpráva 
      /// přibývá s instrukcí CMD=14. 
      /// </summary>
      AutoInfoMeasured = 0x0e,

      /// <summary>
      /// Jakékoliv systémový selhání, které se příkazem nedá jinak popsat. 
      /// </summary>
      OtherCommError = 0xff
   }

   /// <summary>
   /// The members are not in numeric order, and each value is the exact instruction byte. Keep the
   /// values when reordering.
   /// </summary>
   public enum RequestType : byte
   {
      /// <summary>
      /// Instrukce pro získání naměřených dat z vybraného senzoru na zařízení Tht2Th2e.97 
      /// </summary>
      S97_INST_Tht2Th2e_GetMeasure = 0x51,

      /// <summary>
      /// Instrukce pro nastavení měřicí jednotky na zařízení Tht2Th2e.97 
      /// </summary>
      S97_INSR_Tht2Th2e_SetTempUnit = 0x1A,

      /// <summary>
      /// Instrukce pro získání nastavené měřicí jednotky z přístroje Tht2Th2e.97 
      /// </summary>
      S97_INSR_Tht2Th2e_GetTempUnit = 0x1B,

      /// <summary>
      /// Instrukce pro získání typu senzoru na zařízení Tht2Th2e.97 
      /// </summary>
      S97_INST_Tht2Th2e_GetSensorType = 0xB1,

      /// <summary>
      /// Instrukce pro získání vnitřního označení a verze firmware
      /// </summary>
      S97_INST_GetNameAndVersion = 0xF3,
      
      /// <summary>
      /// Instrukce pro získání sériového čísla přístroje
      /// </summary>
      S97_INST_GetSerialNumber = 0xFA
   }

   /// <summary>
   /// This is separate from ApsMiniPlus.EventTypes, but it uses the same 0x00 and 0xFF codes for
   /// connect and disconnect.
   /// </summary>
   public enum EventTypes
   {
      Connected = 0x00,

      /// <summary>
      /// The temperature events are the consecutive codes 0x78–0x7b.
      /// </summary>
      TemperatureUnderflow = 0x78,
      TemperatureOverflow = 0x79,
      TemperatureOK = 0x7a,
      TemperatureInvalidValue = 0x7b,

      Disconnected = 0xFF,
   }
}
