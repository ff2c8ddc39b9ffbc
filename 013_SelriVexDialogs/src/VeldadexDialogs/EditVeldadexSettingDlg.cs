/*
 * Lets the user edit buildings, their areas fetched from a web API, and per-building rules, all in
 * memory, and writes every change to the database only when the dialog closes with OK. The static
 * Edit loads each building with its areas and rules into _buildings and two dictionaries keyed by
 * those same building objects, binds them to the grids and combo box, and shows the dialog. The
 * add, refresh, edit and remove handlers change only these collections and put the database ids of
 * removed records into three deletion lists. After OK, Edit deletes rule links, rules, areas and
 * buildings in that order, then saves changed buildings, areas and rules and the delay value.
 * OpenConnection must run before any API request because it sets the client's base address and
 * credential headers.
 */
using VallaFen.Core;
using VallaFen.Core.Veldadex;
using VallaFen.Database;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using rallario.tur;

namespace SelriVex.Dialogs.VeldadexDialogs
{
	public partial class EditVeldadexSettingDlg : Form, ITranslatable
	{
		public string Caption { get; set; }

		/// <summary>
		/// Key under which Edit reads and saves the maximum request delay; the value shown is
		/// limited by the spinner's range of 0 to 20.
		/// </summary>
		public const string VeldadexMaxDelayPromenaName = "VeldadexMaxRequestDelay";

		/// <summary>
		/// Assigned only by Edit, before OpenConnection reads the stored credentials from it.
		/// </summary>
		private IDDatabase _database;
		/// <summary>
		/// The grid and the combo box both bind to this source over _buildings, so adding or
		/// removing through it changes _buildings itself.
		/// </summary>
		private BindingSource _bindingSourceBuildings = new BindingSource();
		private BindingSource _bindingSourceRules = new BindingSource();
		private List<VeldadexBuilding> _buildings = new List<VeldadexBuilding>();

		/// <summary>
		/// Only records with Id &gt; 0 land here; items that were never saved are simply dropped
		/// from the binding sources. The lists are read only after OK.
		/// </summary>
		private List<int> _buildingsToDelete = new List<int>();
		private List<int> _buildingAreasToDelete = new List<int>();
		private List<int> _rulesToDelete = new List<int>();
		/// <summary>
		/// Both dictionaries are keyed by the VeldadexBuilding instances held in _buildings. Rules
		/// hold references to area objects from these lists, and their area ids are read from those
		/// references at save time.
		/// </summary>
		private Dictionary<VeldadexBuilding, List<VeldadexArea>> _veldadexAreas = new Dictionary<VeldadexBuilding, List<VeldadexArea>>();
		private Dictionary<VeldadexBuilding, List<VeldadexRule>> _veldadexRules = new Dictionary<VeldadexBuilding, List<VeldadexRule>>();

		/// <summary>
		/// Configured once by OpenConnection; its default headers go with every request made in
		/// this dialog.
		/// </summary>
		public HttpClient client = new HttpClient();

		/// <summary>
		/// Automatic column generation is switched off so that only the designer's columns, bound
		/// through DataPropertyName, are shown.
		/// </summary>
		public EditVeldadexSettingDlg()
		{
			InitializeComponent();
			LoadStrings();
			dataGridViewBuildings.AutoGenerateColumns = false;
			dataGridViewRules.AutoGenerateColumns = false;
		}

		/// <summary>
		/// The three dialog buttons are left out because LoadStrings gives them shared texts from
		/// DiaText.
		/// </summary>
		public NameValueCollection GetNames()
		{
			NameValueCollection retval = TranslationManager.GetNames(this);
			retval.Remove(buttonOK.Name);
			retval.Remove(buttonCancel.Name);
			retval.Remove(buttonHelp.Name);
			return retval;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
			buttonOK.Text = DiaText.OK;
			buttonCancel.Text = DiaText.CANCEL;
			buttonHelp.Text = DiaText.HELP;
		}

		private void OpenConnection()
		{
			// Relative paths such as "building/{id}" are resolved against this address, which
			// relies on its trailing slash.
			client.BaseAddress = new Uri("https://api.veldadex.com/api/");
			client.DefaultRequestHeaders.Accept.Clear();
			client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/vnd.collection+json"));

			// Both credentials are stored encrypted. An empty stored value, or one that throws
			// while being decrypted, leaves that credential as an empty string, and its header is
			// still added.
			string id = "";
			string secret = "";

			string cTmp= (string)_database.ReadPromennaDescription("Veldadex_Id", string.Empty);
			if (string.IsNullOrEmpty(cTmp))
				id = string.Empty;
			else
			{
				try
				{
					id = Turing.Decrypt(cTmp);
				}
				catch (Exception)
				{ }
			}

			cTmp= (string)_database.ReadPromennaDescription("Veldadex_Pass", string.Empty);
			if (string.IsNullOrEmpty(cTmp))
				secret = string.Empty;
			else
			{
				try
				{
					secret = Turing.Decrypt(cTmp);
				}
				catch (Exception)
				{ }
			}
			client.DefaultRequestHeaders.Add("x-ibm-client-id", id);
			client.DefaultRequestHeaders.Add("x-ibm-client-secret", secret);
		}

		/// <summary>
		/// Alt+T pressed while OK has focus starts translation of this form.
		/// </summary>
		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			// ALT+t
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}

		/// <summary>
		/// {0} is the API building id and {1} is the name of the building already in the list.
		/// </summary>
		[Translatable]
		static string rsBuildingAlredyExists = "Building with Id \"{0}\" alredy exists. Its name is \"{1}\".";

		[Translatable]
		static string rsReallyDeleteBuilding = "Do you really want to delete selected buildings ({0})?";

		[Translatable]
		static string rsReallyDeleteRules = "Do you really want to delete selected rules ({0})?";

		/// <summary>
		/// {0} is the numeric status and {1} is the enum name, for example 404 and NotFound.
		/// </summary>
		[Translatable]
		static string rsErrorDownloadBuilding = "Error accessing building data. Please check your Veldadex Building Id.\r\nResponse code: {0}; Response meaning: {1}";

		[Translatable]
		static string rsErrorDownloadBuildingAreas = "Error downloading building areas from Veldadex API. Please check your rights to work with the building.";
		
		[Translatable]
		public static string rsVeldadexApiChanged = "Veldadex API has changed, please contact application creator.";

		/// <summary>
		/// Loads the data, shows the dialog modally and saves on OK. An exception during the save
		/// is only shown in a message box, so writes made before it stay in the database.
		/// </summary>
		public static bool Edit(IDDatabase database)
		{
			var form = new EditVeldadexSettingDlg();
			form._database = database;

			form.OpenConnection();

			// AreasCount is set first and Changed is cleared afterwards, so a building that was
			// only loaded is not saved again on OK.
			foreach (var buildingId in database.VeldadexBuildingGetIdList(false))
			{
				var building = database.VeldadexBuildingLoad(buildingId);
				var areas = database.VeldadexAreaGetIdListByBuildingId(false, building.Id);
				building.AreasCount = areas.Count;
				building.Changed = false;
				form._buildings.Add(building);

				List<VeldadexArea> areasInBuilding = new List<VeldadexArea>();
				foreach (var areaId in areas)
				{
					areasInBuilding.Add(database.VeldadexAreaLoad(areaId));
				}
				form._veldadexAreas.Add(building, areasInBuilding);

				var rules = database.VeldadexRuleGetIdListForSelectedBuilding(false, building.Id);
				var rulesInBuilding = new List<VeldadexRule>();
				foreach (var ruleId in rules)
				{
					VeldadexRule rule = database.VeldadexRuleLoad(ruleId);

					// Rules keep the area objects themselves as well as their ids. A
					// DestinationAreaId of 0 or less means the rule has no destination, and it is
					// shown as an empty string.
					var areaSrc = areasInBuilding.Find(x => x.Id == rule.SourceAreaId);
					rule.sourceAreaForSaving = areaSrc;
					rule.SourceAreaString = areaSrc.Name;
					if (rule.DestinationAreaId>0)
					{
						var areaDst = areasInBuilding.Find(x => x.Id == rule.DestinationAreaId);
						rule.destinationAreaForSaving = areaDst;
						rule.DestinationAreaString = areaDst.Name;
					}
					else
					{
						rule.destinationAreaForSaving = null;
						rule.DestinationAreaString = string.Empty;
					}
					rulesInBuilding.Add(rule);
				}
				form._veldadexRules.Add(building, rulesInBuilding);
			}
			form._buildings = form._buildings.OrderBy(x => x.Name).ToList();

			form._bindingSourceBuildings = new BindingSource();
			form._bindingSourceBuildings.DataSource = form._buildings;
			form._bindingSourceBuildings.Sort = "Name ASC";
			form.dataGridViewBuildings.DataSource = form._bindingSourceBuildings;
			// The grid and the combo box share one BindingSource and so move together when the
			// current building changes.
			form.comboBoxSelectedBuilding.DataSource = form._bindingSourceBuildings;
			form.comboBoxSelectedBuilding.DisplayMember = "DDLString";

			form.dataGridViewRules.DataSource = form._bindingSourceRules;
			// NumericUpDown throws ArgumentOutOfRangeException when the stored value lies outside
			// 0 to 20.
			form.numericUpDownMaximalRequestDelay.Value = (int)database.ReadPromennaValue(VeldadexMaxDelayPromenaName, 2);

			try
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Areas that a refresh dropped are joined by every stored area of each deleted
					// building. Rules of deleted buildings are added to _rulesToDelete with no
					// duplicates.
					List<int> areasForRulesDeletion = new List<int>();
					areasForRulesDeletion.AddRange(form._buildingAreasToDelete);
					foreach (var buildingIdToDelete in form._buildingsToDelete)
					{
						var areasToRemove = database.VeldadexAreaGetIdListByBuildingId(false, buildingIdToDelete);
						areasForRulesDeletion.AddRange(areasToRemove);
						var rulesToRemove = database.VeldadexRuleGetIdListForSelectedBuilding(false, buildingIdToDelete);
						foreach (var ruleToRemove in rulesToRemove)
						{
							if (!form._rulesToDelete.Contains(ruleToRemove))
								form._rulesToDelete.Add(ruleToRemove);
						}
					}

					// Link records that point at a rule through IdRule are deleted first, then
					// rules, areas and buildings, so every record goes before the ones it refers
					// to.
					var rulesPravidlo = database.VeldadexRulesPravidlosLoad(false);
					foreach (var ruleToRemove in rulesPravidlo)
					{
						if (form._rulesToDelete.Contains(ruleToRemove.IdRule))
							database.Delete(ruleToRemove);
					}

					foreach (var ruleIdToDelete in form._rulesToDelete)
					{
						database.VeldadexRuleDelete(ruleIdToDelete);
					}
					foreach (var areaIdToDelete in areasForRulesDeletion)
					{
						database.VeldadexAreaDelete(areaIdToDelete);
					}
					foreach (var buildingIdToDelete in form._buildingsToDelete)
					{
						database.VeldadexBuildingDelete(buildingIdToDelete);
					}
					// Every building in the list must have entries in both _veldadexAreas and
					// _veldadexRules, or the indexers below throw. The add handler guarantees this by
					// adding a building only after its areas were downloaded.
					foreach (var building in form._buildings)
					{
						if (building.Changed)
							database.VeldadexBuildingSave(building);
						// BuildingId is copied from the building after the building's own save,
						// and an area is written only if it is marked Changed.
						foreach (var area in form._veldadexAreas[building])
						{
							area.BuildingId = building.Id;
							if (area.Changed)
								database.VeldadexAreaSave(area);
						}
						foreach (var rule in form._veldadexRules[building])
						{
							// The ids come from the referenced area objects after those areas were
							// saved above. A rule with no destination area is stored with
							// DestinationAreaId 0.
							rule.SourceAreaId = rule.sourceAreaForSaving.Id;
							if (rule.destinationAreaForSaving != null)
							{
								rule.DestinationAreaId = rule.destinationAreaForSaving.Id;
							}
							else
							{
								rule.DestinationAreaId = 0;
							}
							if (rule.Changed)
								database.VeldadexRuleSave(rule);
						}

					}
					// Reached only when every earlier delete and save succeeded.
					database.SavePromennaValue(VeldadexMaxDelayPromenaName, (int)form.numericUpDownMaximalRequestDelay.Value);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

			return false;
		}

		/// <summary>
		/// The order matters: first the duplicate check, then the download that fills
		/// _veldadexAreas, then the empty rule list, and only after that is the building added to
		/// the binding source. Adding it can move the combo selection, and that handler indexes
		/// _veldadexRules.
		/// </summary>
		private async void buttonAddBuilding_Click(object sender, EventArgs e)
		{
			VeldadexBuilding result = EditVeldadexBuildingDlg.New();
			if (result != null)
			{
				// Duplicates are detected by VeldadexBuildingId only, not by name.
				var alredyExists = (_bindingSourceBuildings.DataSource as List<VeldadexBuilding>).Find(x => x.VeldadexBuildingId == result.VeldadexBuildingId);
				if (alredyExists != null)
				{
					MessageBox.Show(String.Format(rsBuildingAlredyExists, alredyExists.VeldadexBuildingId, alredyExists.Name), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				Cursor.Current = Cursors.WaitCursor;
				// On success this also puts the building's areas into _veldadexAreas, which the next
				// line reads.
				var downloaded = await ReloadBuildingAreas(result);
				if (downloaded)
				{
					result.AreasCount = _veldadexAreas[result].Count;
					_veldadexRules.Add(result, new List<VeldadexRule>());
					_bindingSourceBuildings.Add(result);
					// Rebinds the rules grid to whatever building the combo box now shows.
					comboBoxSelectedBuilding_SelectedIndexChanged(this, e);
				}
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Enabled only when exactly one row is selected, and the handler checks that again.
		/// </summary>
		private async void buttonRefreshBuilding_Click(object sender, EventArgs e)
		{
			if (dataGridViewBuildings.SelectedRows.Count == 1)
			{
				Cursor.Current = Cursors.WaitCursor;
				// The same object is a key in _veldadexAreas, so the merge updates its existing area
				// list in place.
				var building = (VeldadexBuilding)dataGridViewBuildings.SelectedRows[0].DataBoundItem;
				var downloaded = await ReloadBuildingAreas(building);
				if (downloaded)
				{
					building.AreasCount = _veldadexAreas[building].Count;
					dataGridViewBuildings.Refresh();
				}
				Cursor.Current = Cursors.Default;
			}
		}

		private void buttonEditBuilding_Click(object sender, EventArgs e)
		{
			EditBuilding();
		}

		/// <summary>
		/// Only Name is copied from the edit dialog's result onto the bound building. The combo
		/// handler then rebinds the rules for the current selection.
		/// </summary>
		private void EditBuilding()
		{
			if (dataGridViewBuildings.SelectedRows.Count == 1)
			{
				VeldadexBuilding building = EditVeldadexBuildingDlg.Edit(dataGridViewBuildings.SelectedRows[0].DataBoundItem as VeldadexBuilding);
				if (building != null)
				{
					(dataGridViewBuildings.SelectedRows[0].DataBoundItem as VeldadexBuilding).Name = building.Name;
					comboBoxSelectedBuilding_SelectedIndexChanged(this, EventArgs.Empty);
				}
			}
		}

		private void buttonRemoveBuilding_Click(object sender, EventArgs e)
		{
			if (dataGridViewBuildings.SelectedRows.Count > 0)
			{
				if (MessageBox.Show(String.Format(rsReallyDeleteBuilding, dataGridViewBuildings.SelectedRows.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Removed buildings keep their entries in the two dictionaries. Those entries
					// are never saved, because the save loop walks only _buildings.
					foreach (DataGridViewRow row in dataGridViewBuildings.SelectedRows)
					{
						VeldadexBuilding building = row.DataBoundItem as VeldadexBuilding;
						// A building with Id 0 or less was never saved, so it only needs removing
						// from the list.
						if (building.Id > 0)
						{
							_buildingsToDelete.Add(building.Id);
						}
						_bindingSourceBuildings.Remove(building);
						comboBoxSelectedBuilding_SelectedIndexChanged(this, e);
					}
				}
			}
		}

		/// <summary>
		/// Edit and refresh need exactly one selected row, while remove works on any number of
		/// rows.
		/// </summary>
		private void dataGridViewBuildings_SelectionChanged(object sender, EventArgs e)
		{
			buttonEditBuilding.Enabled = dataGridViewBuildings.SelectedRows.Count == 1;
			buttonRefreshBuilding.Enabled = dataGridViewBuildings.SelectedRows.Count == 1;
			buttonRemoveBuilding.Enabled = dataGridViewBuildings.SelectedRows.Count > 0;
		}

		/// <summary>
		/// Checks that the building exists before asking for its areas. If the first call fails,
		/// _veldadexAreas is left untouched.
		/// </summary>
		private async Task<bool> ReloadBuildingAreas(VeldadexBuilding building)
		{
			try
			{
				//Get building
				var response = await client.GetAsync("building/" + building.VeldadexBuildingId);
				// Any status other than 200 counts as failure, including other 2xx codes.
				if (response.StatusCode != HttpStatusCode.OK)
				{
					MessageBox.Show(String.Format(rsErrorDownloadBuilding, (int)response.StatusCode, response.StatusCode.ToString()), 
						DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				//Get areas
				var responseAreas = await GetAreasFromAPI(building);
				if (!responseAreas)
				{
					MessageBox.Show(rsErrorDownloadBuildingAreas, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}


		private void buttonHelp_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start(
					"file://" +
					Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
					Path.DirectorySeparatorChar +
					DiaText.UsersGuideFileName);
			}
			catch
			{
				MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns false on a non-200 response and leaves _veldadexAreas as it is. The first
		/// download for a building stores the parsed list. Later downloads merge by API AreaId:
		/// with stored areas "x" and "y" and a response of "y" and "z", "y" keeps its object but
		/// takes the new name, "z" is appended, and "x" is removed and, if saved, queued in
		/// _buildingAreasToDelete.
		/// </summary>
		private async Task<bool> GetAreasFromAPI(VeldadexBuilding building)
		{
			HttpResponseMessage response = await client.GetAsync("building/" + building.VeldadexBuildingId + "/area/");
			// The body is read before the status is checked, so it is read for failed responses as
			// well.
			var responseString= await response.Content.ReadAsStringAsync();
			if (response.StatusCode == HttpStatusCode.OK)
			{
				Response areaResponse;
				
				try
				{
					areaResponse = JsonConvert.DeserializeObject<Response>(responseString);
				}
				catch (Exception ex)
				{
					// API has changed and cannot be properly parsed, have to change it here
					Console.WriteLine(ex);
					MessageBox.Show(rsVeldadexApiChanged, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.DialogResult = DialogResult.None;
					return false;
				}

				List<VeldadexArea> parsedAreas = new List<VeldadexArea>();
				// A response without collection or items throws here, and ReloadBuildingAreas
				// catches it and shows the message.
				foreach (var area in areaResponse.collection.items)
				{
					parsedAreas.Add(ParseArea(area));
				}

				if (_veldadexAreas.ContainsKey(building))
				{
					var areas = _veldadexAreas[building];
					// Every stored area starts as false, and any area still false after the loop
					// no longer exists in the API response.
					Dictionary<VeldadexArea, bool> areasSearched = new Dictionary<VeldadexArea, bool>();
					foreach (var area in areas)
					{
						areasSearched.Add(area, false);
					}

					foreach (var parsedArea in parsedAreas)
					{
						// Areas are matched by the API's AreaId string, because the database Id is
						// not part of the response.
						var parsedBefore = areas.Find(x => x.AreaId == parsedArea.AreaId);
						if (parsedBefore != null)
						{
							areasSearched[parsedBefore] = true;
							parsedBefore.Name = parsedArea.Name;
						}
						else
						{
							areas.Add(parsedArea);
						}
					}
					foreach (var area in areasSearched)
					{
						if (!area.Value)
						{
							areas.Remove(area.Key);
							if (area.Key.Id > 0)
								_buildingAreasToDelete.Add(area.Key.Id);
						}
					}
				}
				else
				{
					_veldadexAreas.Add(building, parsedAreas);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only the "id" and "shortName" entries are read, and other names are ignored. An entry
		/// that is missing leaves the default value of its property.
		/// </summary>
		private VeldadexArea ParseArea(VeldadexApiArea area)
		{
			VeldadexArea retval = new VeldadexArea();
			foreach (var value in area.data)
			{
				switch (value.name)
				{
					case "id":
						retval.AreaId = (string)value.value;
						break;
					case "shortName":
						retval.Name = (string)value.value;
						break;
					default:
						break;
				}
			}
			return retval;
		}

		/// <summary>
		/// Also called directly after buildings are added, edited or removed. An index of -1, as
		/// with an empty list, clears the rules grid and disables the rules panel and the New
		/// button.
		/// </summary>
		private void comboBoxSelectedBuilding_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxSelectedBuilding.SelectedIndex >= 0)
			{
				panelAllRulesContainer.Enabled = true;
				buttonNewRule.Enabled = true;
				// The rules binding source wraps the building's own list, so rules added or
				// removed through it change _veldadexRules directly.
				_bindingSourceRules.DataSource = _veldadexRules[(VeldadexBuilding)(comboBoxSelectedBuilding.SelectedItem)];
			}
			else
			{
				_bindingSourceRules.DataSource = null;
				buttonNewRule.Enabled = false;
				panelAllRulesContainer.Enabled = false;
			}
		}

		private void buttonNewRule_Click(object sender, EventArgs e)
		{
			// The rule dialog gets the current building's areas, so a new rule can refer only to
			// areas of that building.
			VeldadexRule result = EditVeldadexRuleDlg.New(_veldadexAreas[(VeldadexBuilding)(comboBoxSelectedBuilding.SelectedItem)]);
			if (result != null)
			{
				_bindingSourceRules.Add(result);
				dataGridViewRules.Refresh();
			}
		}

		/// <summary>
		/// Edit needs exactly one selected row, while delete works on any number.
		/// </summary>
		private void dataGridViewRules_SelectionChanged(object sender, EventArgs e)
		{
			buttonEditRule.Enabled = dataGridViewRules.SelectedRows.Count == 1;
			buttonDeleteRule.Enabled = dataGridViewRules.SelectedRows.Count > 0;
		}

		private void buttonEditRule_Click(object sender, EventArgs e)
		{
			if (dataGridViewRules.SelectedRows.Count == 1)
			{
				VeldadexRule rule = EditVeldadexRuleDlg.Edit(dataGridViewRules.SelectedRows[0].DataBoundItem as VeldadexRule, _veldadexAreas[(VeldadexBuilding)(comboBoxSelectedBuilding.SelectedItem)]);
				if (rule != null)
				{
					// The fields are copied onto the bound instance instead of replacing it, so
					// the grid row and the list in _veldadexRules keep the same object.
					VeldadexRule changedRule = dataGridViewRules.SelectedRows[0].DataBoundItem as VeldadexRule;
					changedRule.Direction = rule.Direction;
					changedRule.Flags = rule.Flags;
					changedRule.VeldadexAreaId = rule.VeldadexAreaId;
					changedRule.Name = rule.Name;
					changedRule.SourceAreaId = rule.SourceAreaId;
					changedRule.SourceAreaString = rule.SourceAreaString;
					changedRule.DestinationAreaId = rule.DestinationAreaId;
					changedRule.DestinationAreaString = rule.DestinationAreaString;
				}
			}
		}

		private void buttonDeleteRule_Click(object sender, EventArgs e)
		{
			if (dataGridViewRules.SelectedRows.Count > 0)
			{
				if (MessageBox.Show(String.Format(rsReallyDeleteRules, dataGridViewRules.SelectedRows.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					foreach (DataGridViewRow item in dataGridViewRules.SelectedRows)
					{
						VeldadexRule rule = item.DataBoundItem as VeldadexRule;
						// A rule with Id 0 or less was never saved, so it is only removed from the
						// list.
						if (rule.Id > 0)
						{
							_rulesToDelete.Add(rule.Id);
						}
						_bindingSourceRules.Remove(rule);
					}
				}
			}
		}

		/// <summary>
		/// These classes mirror the JSON response, where collection.items is an array of areas and
		/// each area has a data list of name/value pairs.
		/// </summary>
		private class Response
		{
			public Items collection { get; set; }
		}

		private class Items
		{
			public VeldadexApiArea[] items { get; set; }
		}

		private class VeldadexApiArea
		{
			public List<Value> data { get; set; }
		}

		public class Value
		{
			public string name { get; set; }
			public object value { get; set; }
		}
	}
}
