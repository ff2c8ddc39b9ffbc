using System;
using RALLARIO.Winform.Translations;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core.Veldadex {
	/// <summary>
	/// A lift-integration building. Setting VeldadexBuildingId or Name to a new value marks it changed
	/// and raises a property notification. Setting the same value does neither.
	/// </summary>
	public class VeldadexBuilding : VeldadexDatabaseObjectBase  {

		private string _veldadexBuildingId = string.Empty;
		private string _name = string.Empty;


		public VeldadexBuilding() {

		}

		public VeldadexBuilding(int id, int flags) : base(id, flags)
		{

		}
		/// <summary>
		/// Writes the field directly, so building from stored data sets no Changed flag and raises
		/// no event.
		/// </summary>
		public VeldadexBuilding(int id, string veldadexBuildingId, int flags) : this(id, flags) {

			_veldadexBuildingId = veldadexBuildingId;
		}

		#region PROPERTIES

		[XmlSerializable]
		public string VeldadexBuildingId {
			get { return _veldadexBuildingId; }
			set {
				if(_veldadexBuildingId != value) {
					_veldadexBuildingId = value;
					Changed = true;
					OnPropertyChanged(nameof(VeldadexBuildingId));
				}
			}
		}

		[XmlSerializable]
		public string Name {
			get { return _name; }
			set {
				if(_name != value) {
					_name = value;
					Changed = true;
					OnPropertyChanged(nameof(Name));
				}
			}
		}

		#endregion

		public override string ToString() {
			return Name;
		}

		public override void RandomData(Random random) {
			throw new NotImplementedException();
		}

		public int AreasCount { get; set; }

		/// <summary>
		/// For example, Name "Lobby" and VeldadexBuildingId "B1" give "Lobby (Id: B1)".
		/// </summary>
		public string DDLString {
			get { return $"{Name} (Id: {VeldadexBuildingId})"; }
			
		}
	}
}
