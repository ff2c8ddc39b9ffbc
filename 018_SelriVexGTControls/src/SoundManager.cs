/*
 * Plays alarm sounds from audio bytes held in a GTSetting. Assigning Setting writes each non-empty
 * sound to a new temporary file and hands that path and its loop flag to one of four AlarmStatus
 * objects. Each AlarmStatus owns a Player and keeps a set of tour ids and a set of control objects
 * that want its sound. Adding a requester starts or restarts playback, and removing the last one
 * stops it. The temporary files are deleted only when the SoundManager is finalized.
 */
using VallaFen.Core;
using System;
using System.Collections.Generic;
using System.IO;
using RALLARIO.Winform.Sound;
using RALLARIO.Winform.Controls;

namespace SelriVex.GT.Controls
{
    public class SoundManager
    {
        /// <summary>
        /// Holds every temporary file written by the Setting setter. Each assignment of Setting
        /// adds new paths, and none are removed before the finalizer runs.
        /// </summary>
        private List<string> _tempFiles = new List<string>();
        private List<KeyValuePair<object, SoundTypes>> _networkModuleControls = new List<KeyValuePair<object, SoundTypes>>();

        private GTSetting _setting;
        public GTSetting Setting
        {
            get { return _setting; }
            // Each sound gets TempFileName before Loop. The new file is opened and may start
            // playing before the flag changes, and a changed flag then reopens and plays it again.
            // An empty sound clears TempFileName, which closes the player and leaves its Loop flag
            // as it was.
            set
            {
                _setting = value;
                if (_setting.TourStartMissing.Data.Length != 0)
                {
                    string tempFile = Path.GetTempFileName();
                    _tempFiles.Add(tempFile);
                    FileStream file = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                    file.Write(_setting.TourStartMissing.Data, 0, _setting.TourStartMissing.Data.Length);
                    file.Close();
                    _tourStartMissing.TempFileName = tempFile;
                    _tourStartMissing.Loop = _setting.TourStartMissing.Loop;
                }
                else
                {
                    _tourStartMissing.TempFileName = string.Empty;
                }
                if (_setting.TourStart.Data.Length != 0)
                {
                    string tempFile = Path.GetTempFileName();
                    _tempFiles.Add(tempFile);
                    FileStream file = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                    file.Write(_setting.TourStart.Data, 0, _setting.TourStart.Data.Length);
                    file.Close();
                    _tourStart.TempFileName = tempFile;
                    _tourStart.Loop = _setting.TourStart.Loop;
                }
                else
                {
                    _tourStart.TempFileName = string.Empty;
                }
                if (_setting.CheckpointMissing.Data.Length != 0)
                {
                    string tempFile = Path.GetTempFileName();
                    _tempFiles.Add(tempFile);
                    FileStream file = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                    file.Write(_setting.CheckpointMissing.Data, 0, _setting.CheckpointMissing.Data.Length);
                    file.Close();
                    _checkpointMissing.TempFileName = tempFile;
                    _checkpointMissing.Loop = _setting.CheckpointMissing.Loop;
                }
                else
                {
                    _checkpointMissing.TempFileName = string.Empty;
                }
                // AlarmEvent is tested for null rather than for an empty Data array like the three
                // sounds above.
                if (_setting.AlarmEvent != null)
                {
                    string tempFile = Path.GetTempFileName();
                    _tempFiles.Add(tempFile);
                    FileStream file = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                    file.Write(_setting.AlarmEvent.Data, 0, _setting.AlarmEvent.Data.Length);
                    file.Close();
                    _alarmEvent.TempFileName = tempFile;
                    _alarmEvent.Loop = _setting.AlarmEvent.Loop;
                }
                else
                {
                    _alarmEvent.TempFileName = string.Empty;
                }
            }
        }

        private AlarmStatus _tourStart;
        public AlarmStatus TourStart
        {
            get { return _tourStart; }
        }

        private AlarmStatus _tourStartMissing;
        public AlarmStatus TourStartMissing
        {
            get { return _tourStartMissing; }
        }

        private AlarmStatus _checkpointMissing;
        public AlarmStatus CheckpointMissing
        {
            get { return _checkpointMissing; }
        }

        private AlarmStatus _alarmEvent;
        public AlarmStatus AlarmEvent
        {
            get { return _alarmEvent; }
        }


        /// <summary>
        /// The four AlarmStatus objects must exist before Setting is assigned, because its setter
        /// writes straight into them.
        /// </summary>
        public SoundManager(GTSetting setting)
        {
            _tourStart = new AlarmStatus();
            _tourStartMissing = new AlarmStatus();
            _checkpointMissing = new AlarmStatus();
            _alarmEvent = new AlarmStatus();

            Setting = setting;
        }

        /// <summary>
        /// Each delete failure is swallowed so that one locked or missing file does not stop the
        /// remaining files from being removed.
        /// </summary>
        ~SoundManager()
        {
            foreach (string file in _tempFiles)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// Plays one sound file for any number of tour ids and control objects. Playback runs while
        /// at least one of the two lists is non-empty.
        /// </summary>
        public class AlarmStatus
        {
            private bool _loop;
            public bool Loop
            {
                get { return _loop; }
                set
                {
                    // Changing the flag reopens the file and restarts playback only when tours or
                    // controls are registered.
                    if (_loop != value)
                    {
                        _loop = value;
                        if (_tempFileName != string.Empty)
                        {
                            _player.Open(_tempFileName);
                            if (_tours.Count > 0 || _controls.Count > 0)
                            {
                                _player.Play(_loop);
                            }
                        }
                    }
                }
            }

            private string _tempFileName = string.Empty;
            public string TempFileName
            {
                get { return _tempFileName; }
                set
                {
                    // Assigning the same path does nothing, so an already playing sound is not
                    // interrupted. A new path closes the old one first, and if any tour or control
                    // is registered the new file starts at once.
                    if (_tempFileName != value)
                    {
                        lock (_tours)
                        {
                            Close();
                        }
                        _tempFileName = value;
                        if (_tempFileName != string.Empty)
                        {
                            _player.Open(_tempFileName);
                            if (_tours.Count > 0 || _controls.Count > 0)
                            {
                                _player.Play(_loop);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Tour ids are kept without duplicates. The Add and Remove methods guard this list
            /// with a lock, but their later count checks run outside it.
            /// </summary>
            private List<int> _tours = new List<int>();
            private List<object> _controls = new List<object>();
            private Player _player;

            public AlarmStatus()
            {
                _player = new Player();
            }

            /// <summary>
            /// Close tests _player for null, so running it here before clearing the field is
            /// harmless.
            /// </summary>
            ~AlarmStatus()
            {
                Close();
                _player = null;
            }

            public void Close()
            {
                if (_player != null)
                {
                    _player.Close();
                }
            }

            /// <summary>
            /// The restart checks count tours only, so adding the first tour restarts the sound
            /// even when controls already hold it. Example: with tours {5}, a second AddTour(5)
            /// adds nothing, but the count is still 1, so the sound restarts. With Loop false and
            /// tours {5}, AddTour(7) makes the count 2 and plays the sound once more from the
            /// start.
            /// </summary>
            public void AddTour(int id)
            {
                lock (_tours)
                {
                    if (!_tours.Contains(id))
                    {
                        _tours.Add(id);
                    }
                }
                // With no file assigned, the id is still recorded. A later TempFileName assignment
                // will then see it and start playback.
                if (_tempFileName == string.Empty)
                {
                    return;
                }
                if (_tours.Count == 1)
                {
                    _player.Close();
                    _player.Open(_tempFileName);
                    _player.Play(_loop);
                }
                else
                {
                    // A looping sound that is already playing is left alone when more tours join.
                    // Only a one-shot sound is replayed for each new tour.
                    if (_tours.Count > 1 && !_loop)
                    {
                        _player.Close();
                        _player.Open(_tempFileName);
                        _player.Play(_loop);
                    }
                }
            }

            public void RemoveTour(int id)
            {
                lock (_tours)
                {
                    if (_tours.Contains(id))
                    {
                        _tours.Remove(id);
                    }
                }
                // Playback stops only when neither tours nor controls remain. This check also runs
                // when the id was not in the list.
                if (_tours.Count == 0 && _controls.Count == 0)
                {
                    _player.Close();
                }
            }

            /// <summary>
            /// Mirrors AddTour for control objects, using reference equality from List.Contains
            /// unless the object overrides Equals. The lock is on _controls, so it does not exclude
            /// concurrent tour changes.
            /// </summary>
            public void AddControl(object control)
            {
                lock (_controls)
                {
                    if (!_controls.Contains(control))
                    {
                        _controls.Add(control);
                    }
                }
                if (_tempFileName == string.Empty)
                {
                    return;
                }
                // The first control restarts the sound even if tours are already playing it. With
                // Loop false, each additional control replays it from the start.
                if (_controls.Count == 1)
                {
                    _player.Close();
                    _player.Open(_tempFileName);
                    _player.Play(_loop);
                }
                else
                {
                    if (_controls.Count > 1 && !_loop)
                    {
                        _player.Close();
                        _player.Open(_tempFileName);
                        _player.Play(_loop);
                    }
                }
            }

            public void RemoveControl(object control)
            {
                lock (_controls)
                {
                    if (_controls.Contains(control))
                    {
                        _controls.Remove(control);
                    }
                }
                // Stops the player only once both lists are empty, matching RemoveTour.
                if (_controls.Count == 0 && _tours.Count == 0)
                {
                    _player.Close();
                }
            }
        }
    }
}
