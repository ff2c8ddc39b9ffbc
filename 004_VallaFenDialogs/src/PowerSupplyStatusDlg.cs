/*
 * Opens a floating window that shows the power supplies configured for one controller, with one
 * control per supply, and remembers the window position separately for each controller address.
 * The static Show method loads the supply definitions and stops with a message when there are
 * none. Otherwise it restores the saved position if it still fits on a screen, then stacks one
 * PowerSupplyControl per supply and works out from the logged-in user whether each may edit.
 * Closing writes the position back under the same key. The translation members read and write
 * PowerSupplyControl's static strings, so they affect every such control.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

using VallaFen.Core;
using VallaFen.Utils;
using VallaFen.Komunikace;
using VallaFen.Database;

namespace VallaFen.Dialogs
{
    public class PowerSupplyStatusDlg : Form, ITranslatable
    {
        #region HelpingVariables
        private IDDatabase _database;
        private APSClient _client;
        #endregion
        /// <summary>
        /// Static and marked Translatable. Show displays it when the controller has no power supply
        /// definitions.
        /// </summary>
        [Translatable]
        private static string rsNoPower = "Konfigurace neobsahuje žádné napájecí zdroje.";
        #region Designed
        private System.ComponentModel.Container components;
        public PowerSupplyStatusDlg(IDDatabase database, APSClient client)
        {
            _database = database;
            _client = client;
            InitializeComponent();
            // Running this in the constructor means translated PowerSupplyControl strings are
            // already in place before Show creates any supply controls.
            LoadStrings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSupplyStatusDlg));
            this.SuspendLayout();
            // 
            // PowerSupplyStatusDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.ClientSize = new System.Drawing.Size(242, 256);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PowerSupplyStatusDlg";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Napájecí zdroje";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PowerSupplyStatusDlg_Closing);
            this.Load += new System.EventHandler(this.PowerSupplyStatusDlg_Load);
            this.Shown += new System.EventHandler(this.PowerSupplyStatusDlg_Shown);
            this.LocationChanged += new System.EventHandler(this.PowerSupplyStatusDlg_LocationChanged);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Returns null when the controller has no supplies. Otherwise it returns the dialog after
        /// it has been shown modelessly, so callers must handle null.
        /// </summary>
        public static PowerSupplyStatusDlg Show(IDDatabase database, APSClient client)
        {
            Cursor.Current = Cursors.WaitCursor;
            Core.IDModuleDefinitionCollection supplyDefinitions = database.LoadPowerSuppliersDefinitionCollection(client.ControllerHWAddress);

            if (supplyDefinitions.Count == 0)
            {
                MessageBox.Show(rsNoPower, DiaText.Dictionary[DiaText.INFORMACE],
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            PowerSupplyStatusDlg dlg = new PowerSupplyStatusDlg(database, client);
            dlg.Tag = client;
            dlg.Text = client.Controller.Name;

            // The section key is the form name plus the controller address formatted as at least
            // two uppercase hex digits. For example, address 10 gives "PowerSupplyStatusDlg0A".
            // The Closing handler must build the same key.
            NameValueCollection settings = ConfigurationFile.GetSection(dlg, dlg.Name + client.ControllerHWAddress.ToString("X2"));
            // A missing or non-numeric saved value falls back to 0.
            int top = 0, left = 0;
            if (settings["Top"] != null)
                if (!Int32.TryParse(settings["Top"], out top))
                    top = 0;
            if (settings["Left"] != null)
                if (!Int32.TryParse(settings["Left"], out left))
                    left = 0;
            // The saved rectangle must lie wholly inside a single screen's bounds. A window that
            // straddled two monitors, or sat on one that is gone, is reset to 0,0.
            Screen[] screens = Screen.AllScreens;
            Rectangle previousLocation = new Rectangle(left, top, dlg.Width, dlg.Height);
            bool isPreviousLocationFound = false;
            for (int screenIndex = 0; screenIndex < screens.Length; screenIndex++)
                if (screens[screenIndex].Bounds.Contains(previousLocation))
                {
                    isPreviousLocationFound = true;
                    break;
                }
            if (!isPreviousLocationFound)
            {
                top = 0;
                left = 0;
            }
            dlg.Top = top;
            dlg.Left = left;
            dlg.Height = 185;

            // It starts as an empty dictionary, so if the lookup fails a local activator simply
            // gets no module rights instead of hitting a null reference.
            Dictionary<int, IDModuleDefinition> database_assignedModules = new Dictionary<int, IDModuleDefinition>();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                database_assignedModules = database.GetAssignedModules(database.LoggedInUser);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            for (int i = 0; i < supplyDefinitions.Count; i++)
            {
                // Supplies are indexed by hardware address minus 0x47, so address 0x47 maps to
                // slot 0 and 0x48 to slot 1. The configured name is copied onto the client's
                // supply object.
                client.PowerSuppliers[supplyDefinitions[i].HWAddress - 0x47].Name = supplyDefinitions[i].Text;
                // Administrators and global activators may always edit. A local activator may edit
                // only if a module is assigned under the key controller address times 0x100, so
                // controller 3 looks up 0x300. The result is the same for every supply.
                bool user_hasRight_toEditVariable = database.LoggedInUser.IsAdministrator() || database.LoggedInUser.IsGlobalEventActivator;
                if (!user_hasRight_toEditVariable)
                    user_hasRight_toEditVariable |= (database.LoggedInUser.IsLocalEventActivator && (database_assignedModules.ContainsKey(client.ControllerHWAddress * 0x100)));

                PowerSupplyControl supply = new PowerSupplyControl(client.PowerSuppliers[supplyDefinitions[i].HWAddress - 0x47], user_hasRight_toEditVariable);
                supply.Parent = dlg;
                supply.Height = 41;
                // Each control is 41 pixels tall with a 1-pixel gap, so the third supply (i = 2)
                // sits at top 84.
                supply.Top = i * (supply.Height + 1);
                dlg.Controls.Add(supply);
                // The client height is count times 42 minus 1, which drops the gap after the last
                // control. With 3 supplies this gives 125. The width follows the supply control's
                // width.
                dlg.ClientSize = new Size(supply.Width, (supplyDefinitions.Count * (supply.Height + 1) - 1));
            }
            Cursor.Current = Cursors.Default;
            dlg.Show();
            return dlg;
        }

        /// <summary>
        /// This stores the current position under the same per-controller section key that Show
        /// reads.
        /// </summary>
        private void PowerSupplyStatusDlg_Closing(object sender, CancelEventArgs e)
        {
            NameValueCollection saveSettings = new NameValueCollection();
            saveSettings.Add("Top", Top.ToString());
            saveSettings.Add("Left", Left.ToString());
            ConfigurationFile.SetSection(this, Name + _client.ControllerHWAddress.ToString("X2"), saveSettings);
        }

        #region ITranslatable Members

        /// <summary>
        /// The form's own name entry is removed, and the PowerSupplyControl static strings are
        /// added so they appear in the translation list. The keys must match those used in
        /// LoadStrings.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection retval = TranslationManager.GetNames(this);
            retval.Remove(Name);
            retval.Add("rsOffSourge1", PowerSupplyControl.rsOffSourge1);
            retval.Add("rsOffSourge2", PowerSupplyControl.rsOffSourge2);
            retval.Add("rsOn", PowerSupplyControl.rsOn);
            retval.Add("rsOff", PowerSupplyControl.rsOff);
            retval.Add("rsReset", PowerSupplyControl.rsReset);
            retval.Add("rsACPower", PowerSupplyControl.rsACPower);
            retval.Add("rsBattery", PowerSupplyControl.rsBattery);
            retval.Add("rsDCOutput", PowerSupplyControl.rsDCOutput);
            retval.Add("rsModuleName", PowerSupplyControl.rsModuleName);
            retval.Add("rsTamper", PowerSupplyControl.rsTamper);
            return retval;
        }

        /// <summary>
        /// Each string is overwritten only when a translation exists, so the default stays
        /// otherwise. Because the fields are static, the change applies to every PowerSupplyControl
        /// in the process.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            string resourceValue = TranslationManager.LoadItem("rsOffSourge1", this);
            if (resourceValue != null) PowerSupplyControl.rsOffSourge1 = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsOffSourge2", this);
            if (resourceValue != null) PowerSupplyControl.rsOffSourge2 = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsOn", this);
            if (resourceValue != null) PowerSupplyControl.rsOn = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsOff", this);
            if (resourceValue != null) PowerSupplyControl.rsOff = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsReset", this);
            if (resourceValue != null) PowerSupplyControl.rsReset = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsACPower", this);
            if (resourceValue != null) PowerSupplyControl.rsACPower = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsBattery", this);
            if (resourceValue != null) PowerSupplyControl.rsBattery = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsDCOutput", this);
            if (resourceValue != null) PowerSupplyControl.rsDCOutput = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsModuleName", this);
            if (resourceValue != null) PowerSupplyControl.rsModuleName = resourceValue;
            resourceValue = TranslationManager.LoadItem("rsTamper", this);
            if (resourceValue != null) PowerSupplyControl.rsTamper = resourceValue;
        }
             
        #endregion

        /// <summary>
        /// This handler and the two below it trace the window position at load, move and first
        /// show. Debug.WriteLine output appears only in builds with DEBUG defined.
        /// </summary>
        private void PowerSupplyStatusDlg_Load(object sender, EventArgs e)
        {
            Debug.WriteLine(string.Format("Load Left = {0}, Top = {1}", Left, Top));
        }

        private void PowerSupplyStatusDlg_LocationChanged(object sender, EventArgs e)
        {
            Debug.WriteLine(string.Format("Location changed Left = {0}, Top = {1}", Left, Top));
        }

        private void PowerSupplyStatusDlg_Shown(object sender, EventArgs e)
        {
            Debug.WriteLine(string.Format("Shown Left = {0}, Top = {1}", Left, Top));
        }
    }
}
