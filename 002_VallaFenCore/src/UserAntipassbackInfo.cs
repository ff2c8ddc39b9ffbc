using System;
using System.ComponentModel;

namespace VallaFen.Core
{
	/// <summary>
	/// Modelový objekt pro informaci o AntiPassBack stavu uživatele v systému.
	/// </summary>
	public class UserAntipassbackInfo
		: ICloneable
	{
		/// <summary>
		/// Get-only properties, settable only in constructors; a clone copies them as they are.
		/// </summary>
		public int IdUser { get; }
		public long IdEvent { get; }
		public int Flags { get; }
		public int IdTaStatus { get; }

		/// <summary>
		/// Událost v systému. Objektové, často je použito jako vlastnost nad více úrovněmi návaznosti.
		/// </summary>
		/// <remarks>Nastavování MUSÍ být použito, při prvotním přiřazení MUSÍ být tato vlastnost vypočtena a předána.</remarks>
		public ArchiveEvent Event { get; set; }

		/// <summary>
		/// Je událost identifikována jako týmová a bude i zobrazena ve stavu uživatele v právě absolvované trase.
		/// </summary>
		[Browsable(false)]
		public bool IsTaApbEvent
		{
			// True when the TeamAssistance bit is set in Flags; the two-argument constructor
			// leaves Flags at 0, so it is false there.
			get { return (Flags & (int)Attributes.TeamAssistance) == (int)Attributes.TeamAssistance; }
		}

		public UserAntipassbackInfo(int idUser, long idEvent)
		{
			IdUser = idUser;
			IdEvent = idEvent;
		}

		public UserAntipassbackInfo(int idUser, long idEvent, int flags, int idTaStatus)
			:this(idUser, idEvent)
		{
			Flags = flags;
			IdTaStatus = idTaStatus;
		}

		public object Clone()
		{
			// Shallow copy: the clone shares the same Event object.
			return MemberwiseClone();
		}
	}
}
