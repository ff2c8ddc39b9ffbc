/*
 * Holds one access-control system: its name, hardware address, a Flags value that names the system
 * type, and its module and user event collections. Name, HWAddress, Flags and DefinitionChanged
 * raise _changed only on a real change, while replacing Modules or UserEvents does not. The
 * derived properties read Flags and the module list. They tell the system type, whether access
 * groups can be assigned and whether management can be divided. They also tell whether every APS
 * Key reader already holds the image computed for it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace VallaFen.Core
{
    public class IDController
    {
        private string _name = "";
        private int _port;
        private int _hwAddress;
        private int _flags;
        private IDModuleDefinitionCollection _modules = new IDModuleDefinitionCollection();
        private IDUserEventCollection _userEvents = new IDUserEventCollection();
        private DateTime _definitionChanged;
        private object _tag;
        /// <summary>
        /// True on construction, so a new controller counts as changed until it is reset.
        /// </summary>
        private bool _changed = true;

        public IDController()
        {
        }

        public IDController(int hwAddress, string name, int flags)
        {
            _name = name;
            _hwAddress = hwAddress;
            _flags = flags;
        }

        /// <summary>
        /// Jmeno systemu spracovani pristupu
        /// </summary>
        public string Name
        {
            get {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Hardwarova adresa systemu spracovani pristupu
        /// </summary>
        public int HWAddress
        {
            get {
                return _hwAddress;
            }
            set
            {
                if (_hwAddress != value)
                {
                    _hwAddress = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Priznaky systemu spracovani pristupu
        /// </summary>
        public int Flags
        {
            get {
                return _flags;
            }
            set
            {
                if (_flags != value)
                {
                    _flags = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Nacte typ systemu, pro ktery je zadany SPP - na zaklade hodnoty priznaku
        /// </summary>
        public SystemTypes SystemType
        {
            get
            {
                // Flags is read as a whole number, not as bits: 0 is APS400, 1 APSminiPlus, 2
                // APSKey, 3 IssuingMachines and 4 JA100. Any other value, such as 5 or -1, is
                // Unknown.
                if (_flags == 0)
                    return SystemTypes.APS400;
                else if (_flags == 1)
                    return SystemTypes.APSminiPlus;
                else if (_flags == 2)
                    return SystemTypes.APSKey;
                else if (_flags == 3)
                    return SystemTypes.IssuingMachines;
                else if (_flags == 4)
                    return SystemTypes.JA100;
                else
                    return SystemTypes.Unknown;
            }
        }

        public bool AccessGroupsCanBeAssigned
        {
           get
            {
                // True only for Flags 0, 1 and 2, so issuing machines, JA100 and unknown systems
                // cannot take access groups.
                return
                       Flags == 0 /*APS400 (both Software/Firmware)*/
                    || Flags == 1 /*APSminiPlus*/
                    || Flags == 2 /*APSKey*/
                ;
           }
        }

        /// <summary>
        /// Kolekce SMP v systemu spracovani pristupu
        /// </summary>
        public IDModuleDefinitionCollection Modules
        {
            get {
                return _modules;
            }
            set
            {
                _modules = value;
            }
        }

        /// <summary>
        /// Kolekce uzivatelskych udalosti
        /// </summary>
        public IDUserEventCollection UserEvents
        {
            get
            {
                return _userEvents;
            }
            set
            {
                _userEvents = value;
            }
        }

        /// <summary>
        /// Cas zmeny definice
        /// </summary>
        public DateTime DefinitionChanged
        {
            get {
                return _definitionChanged;
            }
            set
            {
                if (_definitionChanged != value)
                {
                    _definitionChanged = value;
                    _changed = true;
                }
            }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public override string ToString()
        {
            return _name;
        }

        public string ComboBoxString
        {
            get
            {
                // A negative address shows the name alone. Otherwise the address is padded to two
                // digits, so address 5 and name Hall give "05 - Hall".
                if (_hwAddress < 0)
                    return _name;
                else
                    return String.Format("{0} - {1}", _hwAddress.ToString("00"), _name);
            }
        }

        public bool AbleToDivideManagement
        {
            get
            {
                // An APS400 qualifies when any module at hardware address 0 has the DV license
                // bit; otherwise it falls through to false.
                if (this.SystemType == SystemTypes.APS400)
                    foreach (IDModuleDefinition smp in _modules)
                        if ((smp.HWAddress == 0) && ((smp.Licenses & SoftwareLicenseTypes.DV) == SoftwareLicenseTypes.DV))
                            return true;
                if (this.SystemType == SystemTypes.APSminiPlus)
                {
                    // An APSminiPlus qualifies only when every module has DV. With no modules the
                    // loop never runs and the result is true.
                    bool ret = true;
                    foreach (IDModuleDefinition smp in _modules)
                        if ((smp.Licenses & SoftwareLicenseTypes.DV) != SoftwareLicenseTypes.DV)
                        {
                            ret = false;
                            break;
                        }
                    return ret;
                }

                return false;
            }
        }

        public bool AllReadersConfigured(IDSystemProperties properties, IDTimePlanCollection timeplans, IDHolidayCollection holidays, Dictionary<int, IDModuleDefinition.IDOfflineAccess> offlineAccesses)
        {
            // Only APS Key systems are checked. Each KeyReader module's stored PlainData must
            // match the image computed from the properties, time plans, holidays and its offline
            // access entry. offlineAccesses needs an entry for each such reader's HWAddress, or
            // the Dictionary indexer throws KeyNotFoundException. Other system types return true.
            if (this.SystemType == SystemTypes.APSKey)
                foreach (IDModuleDefinition smp in _modules)
                    if(smp.Flags == IDModuleDefinition.IDModuleType.KeyReader)
                        if (!StructuralComparisons.StructuralEqualityComparer.Equals(smp.PlainData, smp.GetAPSKeyReaderActualPlainData(properties, timeplans, holidays, offlineAccesses[smp.HWAddress])))
                            return false;
            return true;
        }
    }
}
