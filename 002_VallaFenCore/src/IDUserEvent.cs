/*
 * Describes a user event identified by a hardware controller address and an event code, with a
 * description and a Changed flag. It presents itself as a single GSButtonControl through
 * IGSControls and as a combo box string with a two-digit code. GetUserEventDefaultDescription
 * builds a default text by finding the controller in a controller collection. Depending on the
 * controller's system type, it then matches the code against that controller's user events or
 * against its modules.
 */
using System.Collections.Specialized;
using System.Collections.Generic;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
    public class IDUserEvent: ITranslatable, IGSControls
    {
        private int _hwController;
        private int _code;
        private string _description = "";
        /// <summary>
        /// Starts true and is set by the setters. Unlike GSSymbol, no event is raised, so callers
        /// read and reset the flag themselves.
        /// </summary>
        private bool _changed = true;

        private object _tag;

        #region Translatable texts
        [Translatable]
        private static string rsRemoteOpenDoor = "{0} (remote open door)";
        [Translatable]
        private static string rsIssueCard = "{0} (issue card)";

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
        public NameValueCollection GetNames()
        {
            NameValueCollection result = TranslationManager.GetNames(this);
            return result;
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Returns the format used to name a module-based user event. APSminiPlus and
        /// IssuingMachines each get one of the translatable texts, and every other system type gets
        /// the bare "{0}" placeholder. An instance is built and passed to
        /// TranslationManager.LoadStrings before the choice is made.
        /// </summary>
        public static string GetUserEventFormatString(SystemTypes systemType)
        {
            IDUserEvent ue = new IDUserEvent();
            TranslationManager.LoadStrings(ue);
            switch (systemType)
            {
                case SystemTypes.APSminiPlus:
                    return rsRemoteOpenDoor;
                case SystemTypes.IssuingMachines:
                    return rsIssueCard;
                default:
                    return ("{0}");
            }
        }
        #endregion

        #region Constructors
        public IDUserEvent()
        {
            // Load language strings
            this.LoadStrings();
        }
        public IDUserEvent(int hwController, int code, string description) : this()
        {
            _hwController = hwController;
            _code = code;
            _description = description;
        }
        #endregion

        #region Public properties

        public int HWController
        {
            get { return _hwController; }
            set
            {
                if (_hwController != value)
                {
                    _changed = true;
                    _hwController = value;
                }
            }
        }
        public int Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    _changed = true;
                    _code = value;
                }
            }
        }
        public int InternalCode
        {
            // Codes 1 to 8 are offset by 59, and every other code, including 0 and negatives, by
            // 152. Example: code 3 gives 62, code 9 gives 161, code 0 gives 152.
            get { return _code + ((_code > 0 && _code < 9) ? 59 : 152);}
        }
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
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
        #endregion

        #region IGSControls Members

        public List<IGSControl> IGSControls
        {
            get
            {
                List<IGSControl> list = new List<IGSControl>();
                // Controller and code are cast to byte for the control, and a new list and control
                // are built on every read.
                GSButtonControl control = new GSButtonControl((byte)this._hwController, (byte)this._code, this._description);
                control.UserEventName = this.Description;
                list.Add(control);
                return list;
            }
        }

        public string ComboBoxString
        {
            // Code is zero-padded to two digits, so code 5 with description "Exit" gives "05 -
            // Exit".
            get { return string.Format("{0} - {1}", this.Code.ToString("00"), this._description); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the empty string when no controller matches HWController, or when the matching
        /// controller has no user event or module for Code.
        /// </summary>
        public string GetUserEventDefaultDescription(IDControllerCollection controllers)
        {
            string result = string.Empty;
            IDUserEvent ue = new IDUserEvent();
            TranslationManager.LoadStrings(ue);
            foreach (IDController ctrl in controllers)
            {
                // Only the first controller with this hardware address is examined; the break
                // after the type checks leaves the loop whether or not a description was found.
                if (ctrl.HWAddress == this.HWController)
                {
                    if (ctrl.SystemType == SystemTypes.APS400)
                    {
                        foreach (IDUserEvent userEvent in ctrl.UserEvents)
                        {
                            if (userEvent.Code == this.Code)
                            {
                                result = string.Format("{0} - {1}", ctrl.Name, userEvent.Description);
                                break;
                            }
                        }
                    }
                    else if (ctrl.SystemType == SystemTypes.APSminiPlus || ctrl.SystemType == SystemTypes.IssuingMachines)
                    {
                        foreach (IDModuleDefinition module in ctrl.Modules)
                        {
                            // For these system types Code is compared with the module's hardware
                            // address rather than with a user event code. Example: controller
                            // "Gate" of type APSminiPlus with module text "Door" gives "Gate -
                            // Door (remote open door)" when the default text is in use.
                            if (module.HWAddress == this.Code)
                            {
                                result = string.Format("{0} - {1}", ctrl.Name, string.Format(IDUserEvent.GetUserEventFormatString(ctrl.SystemType), module.Text));
                                break;
                            }
                        }
                    }
                    break;
                }
            }
            return result;
        }
        #endregion
    }
}
