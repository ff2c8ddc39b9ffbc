using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace RALLARIO.SQLReporter.Controls
{
	/// <summary>
	/// One row of the template's variable list: the description and an editor for the value that
	/// fits the variable's type. In design mode it also offers editing all properties in
	/// EditVariablePropertiesDlg and deleting the variable, which the hosting TemplateControl does.
	/// </summary>
	public class VariableControl : UserControl, ITranslatable
	{
		private Variable _variable = null;
		private bool _designMode = true;
		private bool _loading = false;
		private string _failedQuery = null;

		private Label labelDescription;
		private Control editor;
		private Button buttonEdit;
		private Button buttonDelete;

		public event EventHandler ValueChanged;
		public event EventHandler Delete;

		#region ITranslatable

		public NameValueCollection GetNames()
		{
			NameValueCollection names = new NameValueCollection();
			try
			{
				names = TranslationManager.GetNames(this);
				// The control's own name and the label are left out of translation because the
				// label shows the variable's description.
				names.Remove(Name);
				names.Remove(labelDescription.Name);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
			DiaText dt = new DiaText();
			dt.LoadStrings();
			labelDescription.Text = _variable != null ? _variable.Description : string.Empty;
		}

		#endregion

		public Variable Variable
		{
			get { return _variable; }
		}

		/// <summary>
		/// Hides Control.DesignMode. This is the control's own flag, and it shows or hides the Edit
		/// and Delete buttons.
		/// </summary>
		public new bool DesignMode
		{
			get { return _designMode; }
			set
			{
				_designMode = value;
				buttonEdit.Visible = value;
				buttonDelete.Visible = value;
			}
		}

		public bool Selected
		{
			set
			{
				BackColor = value ? SystemColors.Highlight : SystemColors.Control;
				labelDescription.ForeColor = value ? SystemColors.HighlightText : SystemColors.ControlText;
			}
		}

		public VariableControl()
		{
			InitializeComponent();
			LoadStrings();
		}

		public VariableControl(Variable variable) : this()
		{
			_variable = variable;

			if (variable is VariableInt)
			{
				NumericUpDown numeric = new NumericUpDown();
				// The full int range lets any VariableInt value be shown; NumericUpDown throws on
				// values outside Minimum and Maximum.
				numeric.Minimum = int.MinValue;
				numeric.Maximum = int.MaxValue;
				numeric.ValueChanged += new EventHandler(editor_ValueChanged);
				editor = numeric;
			}
			else if (variable is VariableString)
			{
				TextBox textBox = new TextBox();
				textBox.TextChanged += new EventHandler(editor_ValueChanged);
				editor = textBox;
			}
			else if (variable is VariableDateTime)
			{
				DateTimePicker picker = new DateTimePicker();
				picker.Format = DateTimePickerFormat.Custom;
				picker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
				picker.ValueChanged += new EventHandler(editor_ValueChanged);
				editor = picker;
			}
			else if (variable is VariableSelectId)
			{
				ComboBox comboBox = new ComboBox();
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				// Items are KeyValuePair<int, string>. The box shows the text, and the key is the
				// id stored in the variable.
				comboBox.DisplayMember = "Value";
				comboBox.SelectedIndexChanged += new EventHandler(editor_ValueChanged);
				editor = comboBox;
			}

			// For any other variable type editor stays null. ShowVariable and editor_ValueChanged
			// test the same types, so they never touch it.
			if (editor != null)
			{
				editor.Name = "editor";
				editor.Dock = DockStyle.Fill;
				Controls.Add(editor);
				// Docking is laid out in reverse z-order, so bringing the Fill editor to the front
				// makes it take only the space left by the label and buttons.
				editor.BringToFront();
			}
			ShowVariable();
		}

		/// <summary>
		/// Shows the variable's current description and value again, e.g. after its properties
		/// were changed in a property grid.
		/// </summary>
		public override void Refresh()
		{
			ShowVariable();
			base.Refresh();
		}

		private void ShowVariable()
		{
			if (_variable != null)
			{
				// Values set here must not be written back or raise ValueChanged, so
				// editor_ValueChanged checks _loading.
				_loading = true;
				labelDescription.Text = _variable.Description;
				if (_variable is VariableInt)
				{
					((NumericUpDown)editor).Value = ((VariableInt)_variable).Value;
				}
				else if (_variable is VariableString)
				{
					((TextBox)editor).MaxLength = ((VariableString)_variable).Length;
					((TextBox)editor).Text = ((VariableString)_variable).Value;
				}
				else if (_variable is VariableDateTime)
				{
					((DateTimePicker)editor).Value = ((VariableDateTime)_variable).Value;
				}
				else if (_variable is VariableSelectId)
				{
					ComboBox comboBox = (ComboBox)editor;
					// The list is rebuilt on every show; if no key matches the variable's value,
					// nothing is selected.
					comboBox.Items.Clear();
					Dictionary<int, string> items = null;
					try
					{
						items = ((VariableSelectId)_variable).Items;
						// A successful query clears the remembered failure, so a later failure of
						// the same query is shown again.
						_failedQuery = null;
					}
					catch (Exception e)
					{
						// Mono refreshes every control each time a dialog enables the form again, this box
						// too, so a failing query is shown once and not again until it changes.
						if (_failedQuery != ((VariableSelectId)_variable).QueryString)
						{
							_failedQuery = ((VariableSelectId)_variable).QueryString;
							MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					if (items != null)
					{
						foreach (KeyValuePair<int, string> item in items)
						{
							int index = comboBox.Items.Add(item);
							if (item.Key == ((VariableSelectId)_variable).Value)
							{
								comboBox.SelectedIndex = index;
							}
						}
					}
				}
				_loading = false;
			}
		}

		private void editor_ValueChanged(object sender, EventArgs e)
		{
			if (_loading)
			{
				return;
			}

			if (_variable is VariableInt)
			{
				((VariableInt)_variable).Value = (int)((NumericUpDown)editor).Value;
			}
			else if (_variable is VariableString)
			{
				((VariableString)_variable).Value = ((TextBox)editor).Text;
			}
			else if (_variable is VariableDateTime)
			{
				((VariableDateTime)_variable).Value = ((DateTimePicker)editor).Value;
			}
			else if (_variable is VariableSelectId)
			{
				((VariableSelectId)_variable).Value = ((KeyValuePair<int, string>)((ComboBox)editor).SelectedItem).Key;
			}

			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			if (EditVariablePropertiesDlg.Edit(_variable))
			{
				// The dialog may have changed the description, type settings or value, so the row
				// is shown again and the host is told.
				Refresh();
				if (ValueChanged != null)
				{
					ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Deleting is left to the host through the Delete event.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (Delete != null)
			{
				Delete(this, EventArgs.Empty);
			}
		}

		private void InitializeComponent()
		{
			this.labelDescription = new Label();
			this.buttonEdit = new Button();
			this.buttonDelete = new Button();
			this.SuspendLayout();
			// 
			// labelDescription
			// 
			this.labelDescription.Dock = DockStyle.Left;
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new Size(160, 26);
			this.labelDescription.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// buttonEdit
			// 
			this.buttonEdit.Dock = DockStyle.Right;
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new Size(60, 26);
			this.buttonEdit.Text = "Edit...";
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Dock = DockStyle.Right;
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new Size(60, 26);
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// VariableControl
			// 
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonDelete);
			this.Name = "VariableControl";
			this.Padding = new Padding(2);
			this.Size = new Size(400, 30);
			this.ResumeLayout(false);
		}
	}
}
