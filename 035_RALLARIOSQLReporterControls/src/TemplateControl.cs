/*
 * Edits one Template as a user control. Setting Template rebuilds one VariableControl row per
 * shown variable in panelVariablesList and fills the name and query boxes. Entering a row selects
 * it and loads its Variable into propertyGridVariable. Edits from the grid, the text boxes and the
 * add menu write back into the held template and set Changed, which raises ValuesChanged.
 * Switching DesignMode shows or hides the design panels and reassigns Template, so the rows are
 * rebuilt under the new visibility rule.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Configuration;
using SelriVex;

namespace RALLARIO.SQLReporter.Controls
{
	public partial class TemplateControl : UserControl, ITranslatable
	{
		/// <summary>
		/// Setting this to true raises ValuesChanged; setting it to false never does.
		/// </summary>
		private bool _changed = false;
		private Template _template = null;
		private bool _designMode = true;

		#region ITranslations

		[Translatable]
		private static string rsDesignMode = "Design mode";
		[Translatable]
		private static string rsUserMode = "User mode";
		[Translatable]
		private static string rsVariables = "Variables";

		public NameValueCollection GetNames()
		{
			NameValueCollection names = new NameValueCollection();
			try
			{
				names= TranslationManager.GetNames(this);
				names.Remove(Name);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// If the lookup throws, the error is shown and the empty collection created above is
			// returned.
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
			DiaText dt = new DiaText();
			dt.LoadStrings();

			toolStripLabelVariables.Text = rsVariables;

			// Only VariableControl children are retranslated; other child controls are skipped.
			foreach (Control con in panelVariablesList.Controls)
			{
				if (con is VariableControl)
				{
					((VariableControl)con).LoadStrings();
				}
			}
		}
		#endregion

		#region Interface

		public bool Changed
		{
			get {
				return _changed;
			}
			set {
				// The event fires before _changed is stored, so a handler that reads Changed still
				// sees the old value.
				if (value && ValuesChanged != null)
				{
					ValuesChanged(this);
				}
				_changed = value;
			}
		}

		public bool DesignMode
		{
			get {
				return _designMode;
			}
			set {
				// Assigning the current value does nothing, so no rows are rebuilt.
				if (_designMode != value)
				{
					splitterVariablesListProperties.Visible = (bool)value;
					panelSelectedVariableProperties.Visible = (bool)value;

					toolStripButtonModeDesignUser.Text = (bool)value ? rsUserMode : rsDesignMode;

					panelScript.Visible = (bool)value;
					toolStripSplitButtonAddVariable.Visible = (bool)value;

					_designMode = value;
					// This must come after _designMode is stored, because the Template setter
					// reads DesignMode to decide which variables get a row.
					this.Template = this.Template;

					foreach (Control con in panelVariablesList.Controls)
					{
						if (con is VariableControl)
						{
							((VariableControl)con).DesignMode = _designMode;
						}
					}
				}
			}
		}

		public Template Template
		{
			get {
				return _template;
			}
			set {
				// Handlers are detached before each removal. The casts assume every child here is
				// a VariableControl.
				while (panelVariablesList.Controls.Count > 0)
				{
					panelVariablesList.Controls[0].Enter -= Control_Enter;
					((VariableControl)panelVariablesList.Controls[0]).ValueChanged -= Control_ValueChanged;
					((VariableControl)panelVariablesList.Controls[0]).Delete -= Control_Delete;
					panelVariablesList.Controls.RemoveAt(0);
				}
				_template = null;
				if (value != null)
				{
					foreach (Variable variable in value.Variables)
					{
						// In design mode every variable gets a row; otherwise only variables whose
						// IsPublic is true do.
						if (DesignMode || variable.IsPublic)
						{
							AddVariableControl(variable);
						}
					}

					// These run while _template is still null, so the TextChanged handlers do not
					// write back into the template being loaded.
					textBoxTemplateName.Text = value.Name;
					textBoxQueryString.Text = value.QueryString;
					_template = value;
				}
			}
		}
		#endregion

		public event ValuesChangeEventHanlder ValuesChanged;

		public TemplateControl()
		{
			InitializeComponent();
			LoadStrings();
		}

		private void NewVariable(Variable variable)
		{
			// Requires a loaded template. The variable goes to the head of the template's list,
			// and Select focuses its new row.
			_template.Variables.Insert(0, variable);
			AddVariableControl(variable).Select();
		}

		private VariableControl AddVariableControl(Variable variable)
		{
			VariableControl vc = new VariableControl(variable);
			vc.Dock = DockStyle.Top;

			vc.Enter += new EventHandler(Control_Enter);
			vc.ValueChanged += new EventHandler(Control_ValueChanged);
			vc.Delete += new EventHandler(Control_Delete);
			// The new row takes the current mode, the same as rows created in the DesignMode
			// setter.
			vc.DesignMode = DesignMode;
			panelVariablesList.Controls.Add(vc);
			return vc;
		}

		void Control_Delete(object sender, EventArgs e)
		{
			// If the answer is not Yes, neither the template nor the rows change.
			if (SelriVex.Dialogs.ExtendedMessageBox.Question(DiaText.rsDeleteItemQuestion, ParentForm)
				== DialogResult.Yes)
			{
				Variable variable = ((VariableControl)sender).Variable;
				_template.Variables.Remove(variable);
				((VariableControl)sender).ValueChanged -= Control_ValueChanged;
				((VariableControl)sender).Delete -= Control_Delete;
				panelVariablesList.Controls.Remove((VariableControl)sender);

				propertyGridVariable.SelectedObject = null;
			}
		}

		void Control_ValueChanged(object sender, EventArgs e)
		{
			// This is a reference comparison. The grid is redrawn only when it shows this row's
			// variable.
			if (propertyGridVariable.SelectedObject == ((VariableControl)sender).Variable)
			{
				propertyGridVariable.Refresh();
			}
		}

		void Control_Enter(object sender, EventArgs e)
		{
			// Only the sending row is marked Selected and shown in the grid; every other row is
			// cleared.
			foreach (Control con in panelVariablesList.Controls)
			{
				if (con is VariableControl)
				{
					if (con == sender)
					{
						((VariableControl)con).Selected = true;
						propertyGridVariable.SelectedObject = ((VariableControl)con).Variable;
					}
					else
					{
						((VariableControl)con).Selected = false;
					}
				}
			}
		}

		private void toolStripMenuItemAddInt_Click(object sender, EventArgs e)
		{
			NewVariable(new VariableInt("@Number", "Description", true, 0));
			Changed = true;
		}

		private void toolStripMenuItemAddVarchar_Click(object sender, EventArgs e)
		{
			NewVariable(new VariableString("@Text", "Description", true, "text", 20));
			Changed = true;
		}

		private void toolStripMenuItemAddDateTime_Click(object sender, EventArgs e)
		{
			NewVariable(new VariableDateTime("@Text", "Description", true, DateTime.Now));
			Changed = true;
		}

		private void toolStripMenuItemAddDictionary_Click(object sender, EventArgs e)
		{
			// Defaults are key 0 and a query that lists Key and Value ordered by Value. The
			// template's GetDictionary is passed in as a delegate.
			NewVariable(new VariableSelectId("@Key", "Select value", true,
				0,
				"select\r\n  Key\r\n ,Value\r\nfrom\r\n KeyValue\r\norder by\r\n Value",
				_template.GetDictionary));
			Changed = true;
		}

		private void propertyGridVariable_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// refresh panelVariablesList
			foreach (Control con in panelVariablesList.Controls)
			{
				// Only the first row whose Variable is the grid's object (by reference) is
				// refreshed.
				if (con is VariableControl && ((VariableControl)con).Variable == ((PropertyGrid)s).SelectedObject)
				{
					con.Refresh();
					break;
				}
			}
			Changed = true;
		}

		private void textBoxTemplateName_TextChanged(object sender, EventArgs e)
		{
			if (_template != null)
			{
				// The value is stored only while a template is loaded, but Changed is set either
				// way.
				_template.Name = textBoxTemplateName.Text;
			}
			Changed = true;
		}

		private void textBoxQueryString_TextChanged(object sender, EventArgs e)
		{
			if (_template != null)
			{
				_template.QueryString = textBoxQueryString.Text;
			}
			Changed = true;
		}

		private void createScriptHeaderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_template != null)
			{
				StringBuilder sb = new StringBuilder();
				// All declarations are written before any SET line, so each SET follows every
				// declaration. Non-public variables are included, and an empty list gives an empty
				// header.
				foreach (Variable variable in _template.Variables)
				{
					sb.AppendLine(variable.SQLDeclare());
				}
				foreach (Variable variable in _template.Variables)
				{
					sb.AppendLine(variable.SQLSet());
				}
				textBoxScriptHeader.Text = sb.ToString();
			}
		}

		private void toolStripButtonModeDesignUser_Click(object sender, EventArgs e)
		{
			DesignMode = !DesignMode;
		}

		private void TemplateControl_Load(object sender, EventArgs e)
		{
			// Strings are applied again on Load, in addition to the call in the constructor.
			LoadStrings();
		}
	}
}
