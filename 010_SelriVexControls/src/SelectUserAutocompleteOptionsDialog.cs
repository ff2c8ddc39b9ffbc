/*
 * Shows a borderless modal dialog where the user picks which user groups (residents, visitors,
 * deleted users) to include, and returns the choice as a flag set. Show places the dialog at a
 * caller-given rectangle, enables and pre-checks boxes from the allowed and current flags, then
 * reads the boxes back on OK. Texts are translated at construction, and Alt+T on OK opens the
 * translator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using System.Collections.Specialized;

namespace SelriVex.Controls {
  public partial class SelectUserAutocompleteOptionsDialog : Form, ITranslatable {
    /// <summary>
    /// Cancel is its own bit and is returned alone when the dialog is not accepted, so callers can
    /// tell it apart from a group selection.
    /// </summary>
    [Flags]
    public enum Options {
      None = 0,
      Cancel = 1 << 0,
      Residents = 1 << 1,
      Visitors = 1 << 2,
      Deleted = 1 << 3
    };

    public SelectUserAutocompleteOptionsDialog() {
      InitializeComponent();
      LoadStrings();
    }

    /// <summary>
    /// The buttons and the form are removed because LoadStrings sets their texts from DiaText
    /// instead.
    /// </summary>
    public NameValueCollection GetNames() {
      var list = TranslationManager.GetNames(this);
      list.Remove(buttonOK.Name);
      list.Remove(buttonCancel.Name);
      list.Remove(Name);
      return list;
    }

    public void LoadStrings() {
      TranslationManager.LoadStrings(this);
      buttonOK.Text = DiaText.OK;
      buttonCancel.Text = DiaText.CANCEL;
    }

    private void buttonOK_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt) {
        TranslationManager.Manager.Translate(this);
      }
    }

    /// <summary>
    /// Residents is never disabled, and a current flag is checked only if its box is enabled.
    /// Example: allowed Residents, current Visitors leaves nothing checked, so Residents is forced
    /// on.
    /// </summary>
    public static Options Show(Rectangle position, Options allowedOptions, Options currentOptions) {
      SelectUserAutocompleteOptionsDialog dlg = new SelectUserAutocompleteOptionsDialog();

      dlg.Top = position.Top;
      dlg.Left = position.Left;
      dlg.Width = position.Width;

      dlg.checkBoxVisitors.Enabled = allowedOptions.HasFlag(Options.Visitors);
      dlg.checkBoxDeletedUsers.Enabled = allowedOptions.HasFlag(Options.Deleted);
      dlg.checkBoxResidents.Checked = currentOptions.HasFlag(Options.Residents);
      dlg.checkBoxVisitors.Checked = currentOptions.HasFlag(Options.Visitors) && dlg.checkBoxVisitors.Enabled;
      dlg.checkBoxDeletedUsers.Checked = currentOptions.HasFlag(Options.Deleted) && dlg.checkBoxDeletedUsers.Enabled;

      if (!dlg.checkBoxResidents.Checked && !dlg.checkBoxVisitors.Checked && !dlg.checkBoxDeletedUsers.Checked) {
        dlg.checkBoxResidents.Checked = true;
      }

      DialogResult dlgResult = dlg.ShowDialog();
      if (dlgResult == DialogResult.OK) {
        return (dlg.checkBoxResidents.Checked ? Options.Residents : Options.None) 
          | (dlg.checkBoxVisitors.Checked ? Options.Visitors : Options.None) 
          | (dlg.checkBoxDeletedUsers.Checked ? Options.Deleted : Options.None);
      } else {
        return Options.Cancel;
      }
    }

    /// <summary>
    /// Disables OK while no box is checked.
    /// </summary>
    private void checkBox_CheckedChanged(object sender, EventArgs e) {
      buttonOK.Enabled = checkBoxResidents.Checked || checkBoxVisitors.Checked || checkBoxDeletedUsers.Checked;
    }
  }
}
