/*
 * A rule record holding a name, source and destination area ids and a direction string, with
 * translatable Up/Down labels. Its setters set Changed only when the value really changes, and
 * most of them also raise a property notification. The labels are loaded from TranslationManager
 * in the parameterless constructor, which the full constructor calls first, so DirectionString
 * always returns the loaded text.
 */
using System;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core.Veldadex {

	public class VeldadexRule : VeldadexDatabaseObjectBase, ITranslatable {



		public NameValueCollection GetNames() {
			return TranslationManager.GetNames(this);
		}

		public void LoadStrings() {
			TranslationManager.LoadStrings(this);
		}

		private string _name = string.Empty;
		private int _sourceAreaId;
		private int _destinationAreaId;
		private string _direction = string.Empty;

		#region TRANSLATABLE STRINGS
		[Translatable]
		public static string rsUp = "Up";
		[Translatable]
		public static string rsDown = "Down";
		#endregion

		public VeldadexRule() : base() {
			LoadStrings();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the labels load first. It writes the backing
		/// fields directly, so no notifications fire. It then sets Changed to false, so a rule
		/// built this way starts unchanged whatever the Flags and Id setters did.
		/// </summary>
		public VeldadexRule(int id, string name, int sourceAreaId, string direction, int flags, int destinationAreaId) : this() {
			_name = name;
			_sourceAreaId = sourceAreaId;
			_direction = direction;
			_destinationAreaId = destinationAreaId;
			Flags = flags;
			Id = id;
			Changed = false;
		}


		#region PROPERTIES

		[XmlSerializable]
		public string Name {
			get { return _name; }
			set {
				// Unlike the other setters in this class, this one sets Changed but raises no
				// property notification.
				if(_name != value) {
					_name = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public int SourceAreaId {
			get { return _sourceAreaId; }
			set {
				if(_sourceAreaId != value) {
					_sourceAreaId = value;
					Changed = true;
					OnPropertyChanged(nameof(SourceAreaId));
				}
			}
		}

		/// <summary>
		/// This property and the area and id properties below are plain auto-properties: they are
		/// not XmlSerializable and they never set Changed.
		/// </summary>
		public string SourceAreaString { get; set; }

		[XmlSerializable]
		public int DestinationAreaId {
			get { return _destinationAreaId; }
			set {
				if(_destinationAreaId != value) {
					_destinationAreaId = value;
					Changed = true;
					OnPropertyChanged(nameof(DestinationAreaId));
				}
			}
		}

		public string DestinationAreaString { get; set; }

		[XmlSerializable]
		public string Direction {
			get { return _direction; }
			set {
				if(_direction != value) {
					_direction = value;
					Changed = true;
					OnPropertyChanged(nameof(Direction));
				}
			}
		}

		public string DirectionString {
			get {
				// Matching is exact and case-sensitive. "Up" gives rsUp, "Down" gives rsDown, and
				// "up", an empty string or any other value gives an empty string.
				switch(_direction) {
					case "Down":
						return rsDown;
					case "Up":
						return rsUp;
					default:
						return string.Empty;
				}
			}
		}

		public VeldadexArea sourceAreaForSaving {
			get;
			set;
		}
		public VeldadexArea destinationAreaForSaving {
			get;
			set;
		}

		public string VeldadexAreaId {
			get;
			set;
		}

		#endregion
		public override void RandomData(Random random) {
			throw new NotImplementedException();
		}
	}
}
