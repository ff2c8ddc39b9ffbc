using System.Drawing;

namespace SelriVex.EventsOnline
{
  /// <summary>
  /// Reprezentuje načtenou kartu
  /// </summary>
  public class CollectedCard
  {
    /// <summary>
    /// Hodnoty statusu karty
    /// </summary>
    /// <remarks>
    /// Jednotlivá hodnota výčtu reflektují jednotlivé STATUS_CODE v tabulce `CardStatuses`
    /// </remarks>
    public enum CardStatuses
    {
      /// <summary>
      /// Neznámý status
      /// </summary>
      Unknown = 0,
      /// <summary>
      /// Nová karta v databázi
      /// </summary>
      NewCard = 1,
      /// <summary>
      /// Smazaná karta
      /// </summary>
      DeletedCard = 2,
      /// <summary>
      /// Existující karta
      /// </summary>
      ExistingCard = 3,
      /// <summary>
      /// Karta přiřazená k osobě
      /// </summary>
      AssignedCard = 4,
      /// <summary>
      /// Chyba
      /// </summary>
      Error = 5
    }

    private ulong _uid = 0;
    private int _id = 0;
    private int _idPerson = 0;
    private string _description = string.Empty;
    /// <summary>
    /// Stays Unknown until a status is set, so a card built from a UID alone shows the unknown-card
    /// icon.
    /// </summary>
    private CardStatuses _cardStatus = CardStatuses.Unknown;
    private string _statusDescription = string.Empty;

    /// <summary>
    /// UID karty
    /// </summary>
    public ulong Uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// UID karty formátovaný pro zobrazení (HEX + nuly v prefixu)
    /// </summary>
    public string UidString
    {
      // Always 16 upper-case hex digits padded with leading zeros, so a UID of 0x1A2B shows as
      // 000000000000001A2B and every card lines up in a list.
      get { return _uid.ToString("X16"); }
    }
    /// <summary>
    /// ID karty v databázi
    /// </summary>
    public int Id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// ID osoby, ke které je karta přiřazena
    /// </summary>
    public int IdPerson
    {
      get { return _idPerson; }
      set { _idPerson = value; }
    }
    /// <summary>
    /// Popis karty (data z databáze)
    /// </summary>
    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }
    /// <summary>
    /// Status karty
    /// </summary>
    public CardStatuses CardStatus
    {
      get { return _cardStatus; }
      set { _cardStatus = value; }
    }
    /// <summary>
    /// Ikona stavu karty
    /// </summary>
    public Bitmap StatusImage
    {
      get
      {
        // Each status value maps to one fixed 16-pixel icon; Unknown and any value outside the
        // enum, such as a STATUS_CODE added to the table later, fall through to the unknown-card
        // icon.
        switch (CardStatus)
        {
          case CardStatuses.AssignedCard:
            return Properties.Resources.Person_Assigned_16;
          case CardStatuses.DeletedCard:
            return Properties.Resources.Bin_16;
          case CardStatuses.ExistingCard:
            return Properties.Resources.Card_Assigned_16;
          case CardStatuses.NewCard:
            return Properties.Resources.Card_Known_16;
          case CardStatuses.Error:
            return Properties.Resources.GT_Alarm_16;
          default:
            return Properties.Resources.Card_Unknown_16;
        }
      }
    }
    /// <summary>
    /// Popis statusu karty
    /// </summary>
    public string StatusDescription
    {
      get { return _statusDescription; }
      set { _statusDescription = value; }
    }
    /// <summary>
    /// Konstruktor
    /// </summary>
    public CollectedCard()
    { }
    /// <summary>
    /// Konstrukto
    /// </summary>
    /// <param name="uid">UID karty</param>
    public CollectedCard(ulong uid) : this()
    {
      // Only the UID is set here; Id, IdPerson and the texts keep their zero or empty defaults
      // until filled from the database.
      _uid = uid;
    }
  }
}
