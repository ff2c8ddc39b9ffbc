/*
 * Lets a user attach, play, loop and remove one audio file held in an IDFile, saving each change
 * through the GTDatabase given in Database. The File setter fills the file-name label and loop
 * box, then EnableButtons sets the status icon and which buttons work from the file's Id. Opening
 * reads the chosen file's bytes into the current IDFile, saves it and raises OnIdFileChanged.
 * Playing writes the bytes to a temporary file for the player, and deleting replaces the record
 * with a fresh IDFile. Database and File must be set before the buttons are used, as the handlers
 * read both directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelriVex.GT.Database;
using VallaFen.Core;
using RALLARIO.Winform.Sound;
using RALLARIO.Winform.Translations;

namespace SelriVex.GT.Controls
{
    public partial class AudioFileControl : UserControl, ITranslatable
    {
        [Translatable] private static string rsAudioFilesFilter = "Zvuky (*.mp3, *.wav)|*.mp3;*.wav";
        [Translatable] private static string rsMP3FilesFilter = "Zvuky ve formátu mp3 (*.mp3)|*.mp3";
        [Translatable] private static string rsWavFilesFilter = "Zvuky ve formátu wav (*.wav)|*.wav";
        [Translatable] private static string rsNoFileToPlay = "Není vybrán soubor k přehrání";
        
        /// <summary>
        /// Every temporary file written for playback is recorded here so the finalizer can delete
        /// it.
        /// </summary>
        private List<string>  _tempFiles = new List<string>();
        private Player        _player    = new Player();
        private string        _audioName = string.Empty;
        private GTDatabase    _database;
        private IDFile        _file;
        
        /// <summary>
        /// Raised after each save or delete, so the owner can pick up the changed IDFile.
        /// </summary>
        public event EventHandler OnIdFileChanged;

        public GTDatabase Database
        {
            get => _database;
            set => _database = value;
        }

        public IDFile File
        {
            get => _file;
            set
            {
                // Clearing _file first matters: setting checkBoxLoop.Checked fires
                // checkBoxLoop_CheckedChanged, which returns at once while _file is null, so
                // showing a file's loop flag does not save it back to the database.
                _file = null;
                if (value != null)
                {
                    // A file with no bytes is shown like no file at all: empty name and loop
                    // unchecked.
                    if (value.Data.Length > 0)
                    {
                        labelFileName.Text = value.Name + "." + value.Extension;
                        checkBoxLoop.Checked = value.Loop;
                    }
                    else
                    {
                        labelFileName.Text = string.Empty;
                        checkBoxLoop.Checked = false;
                    }
                }
                else
                {
                    labelFileName.Text = string.Empty;
                    checkBoxLoop.Checked = false;
                }

                // Stored only after the loop box is set, so later user clicks on the box do save.
                _file = value;
                EnableButtons();
            }
        }

        public string AudioName
        {
            get => labelAudioName.Text;
            set => labelAudioName.Text = value;
        }

        public AudioFileControl()
        {
            InitializeComponent();
            LoadStrings();

            TranslationManager.Manager.ActiveLanguageChanged += Manager_ActiveLanguageChanged;
        }

        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        ~AudioFileControl()
        {
            // Closes the player and removes the playback copies when the control is collected.
            _player.Close();
            _player = null;

            foreach (var tempFile in _tempFiles)
            {
                System.IO.File.Delete(tempFile);
            }
        }

        public void Stop()
        {
            _player.Close();
        }

        public NameValueCollection GetNames()
        {
            var names = TranslationManager.GetNames(this);
            // These two labels are dropped from the translatable names because their text comes
            // from the file record, not from translations.
            names.Remove(labelAudioName.Name);
            names.Remove(labelFileName.Name);

            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        private void EnableButtons()
        {
            if (_file != null)
            {
                Enabled = true;
                // An Id above zero counts as a stored record: the first icon is shown and delete
                // is enabled; otherwise the second icon is shown and delete is disabled.
                if (_file.Id > 0)
                {
                    pictureBoxAudioFileStatus.Image = imageListAudioFileState.Images[0];
                    buttonDeleteFile.Enabled        = true;
                }
                else
                {
                    pictureBoxAudioFileStatus.Image = imageListAudioFileState.Images[1];
                    buttonDeleteFile.Enabled        = false;
                }

                // Play follows delete, so a file without a positive Id can be neither played nor
                // deleted.
                buttonPlayFile.Enabled = buttonDeleteFile.Enabled;
            }
            else
            {
                // With no file the whole control is disabled, not just its buttons.
                Enabled                         = false;
                pictureBoxAudioFileStatus.Image = imageListAudioFileState.Images[1];
            }
        }

        private void buttonOpenFile_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            // Three description/pattern pairs joined by "|" give three filter choices, the first
            // covering both formats.
            openFileDialog.Filter = rsAudioFilesFilter + "|" + rsMP3FilesFilter + "|" + rsWavFilesFilter;
            openFileDialog.DefaultExt = ".mp3";
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    var stream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);

                    var data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                    stream.Close();

                    _file.Data = data;
                    _file.Name = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                    _file.Extension = Path.GetExtension(openFileDialog.FileName);
                    // Path.GetExtension keeps the leading dot, so ".wav" becomes "wav"; a name
                    // without an extension yields an empty string, which the length check leaves
                    // as it is.
                    if (_file.Extension.Length > 0)
                        _file.Extension = _file.Extension.Substring(1, _file.Extension.Length - 1);

                    _database.Save(_file);
                    OnIdFileChanged?.Invoke(this, EventArgs.Empty);
                    labelFileName.Text = _file.Name + "." + _file.Extension;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    // Runs even after a failed save, so the icon and buttons follow whatever Id
                    // the file holds at that point.
                    EnableButtons();
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (_file.Data != null)
            {
                try
                {
                    // Each press writes a new temporary file, so the list grows until the
                    // finalizer runs.
                    var tempFile = Path.GetTempFileName();
                    _tempFiles.Add(tempFile);

                    var stream = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                    stream.Write(_file.Data, 0, _file.Data.Length);
                    stream.Close();

                    pictureBoxAudioFileStatus.Image = imageListAudioFileState.Images[0];

                    // The current playback is closed before the new copy is opened, so repeated
                    // presses restart playback instead of stacking it.
                    _player.Close();
                    _player.Open(tempFile);
                    _player.Play(false);
                }
                catch (Exception exception)
                {
                    // On any failure the second icon replaces the first one set before playback.
                    pictureBoxAudioFileStatus.Image = imageListAudioFileState.Images[1];

                    MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(rsNoFileToPlay, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void checkBoxLoop_CheckedChanged(object sender, EventArgs e)
        {
            if (_file != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    
                    // The loop flag is saved as soon as the box changes, not on a separate save
                    // step.
                    _file.Loop = checkBoxLoop.Checked;

                    _database.Save(_file);
                    OnIdFileChanged?.Invoke(this, EventArgs.Empty);

                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void buttonDeleteFile_Click(object sender, EventArgs e)
        {
            if (_file != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    _database.Delete(_file);
                    // Assigning through the property rather than the field clears the labels and
                    // updates the buttons for the empty record.
                    File         = new IDFile();
                    File.Id_FileType  = IDFile.FileTypes.GTAudioAlertSignal;
                    // The new record is marked unchanged, then the owner is told the file was
                    // replaced.
                    File.Changed = false;
                    OnIdFileChanged?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }
    }
}
