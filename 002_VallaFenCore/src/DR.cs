/*
 * Data model for the web display, linked in a chain: a resource family lists resources, and each
 * resource shows one module part and holds one rule per value. Each rule names a status and an
 * optional user event, and each status carries an icon. GetDefaultRules and GetAvailableParts
 * build the starting rules and the parts that can be chosen. Every object starts with Changed set.
 * Clone copies an object but shares the objects it refers to; DRResource and DRResourceFamily also
 * copy their own collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
    // The web display (DR = display resources): icons, statuses, resource families and resources
    // whose values are shown by rules, as IDDatabase reads and writes them (tables DisplayIcon,
    // DisplayStatus, DisplayResourceFamily, DisplayResource). In Flags of icons and statuses bit 0x02
    // marks a system item: it ships with the database (ids 1 to 3), is named in the current
    // language and cannot be edited or deleted.

    /// <summary>
    /// Kind of a resource part. Both spellings callers use stand for the same values; ALL asks for
    /// the resources of every person.
    /// </summary>
    public class DRResourceType : ICloneable
    {
        /// <summary>
        /// The upper-case names are aliases with equal values, so Input == INPUT, and a switch can
        /// use only one of each pair as a case label. ALL is 0, which is also the type of a new
        /// DRResourceType.
        /// </summary>
        public enum ResourceType
        {
            ALL = 0,
            Input = 1,
            INPUT = Input,
            Output = 2,
            OUTPUT = Output,
            Register = 3,
            REGISTER = Register,
            Timer = 4,
            TIMER_COUNTER = Timer,
            Disturbance = 5,
            USEREVENT = 6,
        }

        public DRResourceType()
        {
        }

        public DRResourceType(ResourceType type)
        {
            Type = type;
        }

        public ResourceType Type { get; set; }

        /// <summary>
        /// A register holds a byte; every other part is on or off.
        /// </summary>
        public int MaxValue
        {
            // This bounds the values a rule can match. A register gives 0 to 255, and so 256
            // default rules; any other type, ALL included, gives 0 and 1.
            get { return Type == ResourceType.Register ? 255 : 1; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class DRIcon : ICloneable, ITranslatable
    {
        /// <summary>
        /// The system bit, tested by both IsSystemIcon and DRStatus.IsSystemStatus. For example,
        /// Flags 3 counts as system and Flags 1 does not.
        /// </summary>
        public const int FlagSystem = 0x02;

        /// <summary>
        /// These are static, so one translation serves every icon; GetSystemIconName fills them
        /// before reading them.
        /// </summary>
        [Translatable]
        static string rsSystemIcon1 = "Off";
        [Translatable]
        static string rsSystemIcon2 = "On";
        [Translatable]
        static string rsSystemIcon3 = "Alarm";

        public DRIcon()
        {
        }

        /// <summary>
        /// Order and Flags stay 0, so an icon built this way is never a system icon.
        /// </summary>
        public DRIcon(int idIcon, string name, byte[] imageBytes)
        {
            IdIcon = idIcon;
            Name = name;
            ImageBytes = imageBytes;
        }

        public DRIcon(int idIcon, string name, byte[] imageBytes, int order, int flags) : this(idIcon, name, imageBytes)
        {
            Order = order;
            Flags = flags;
        }

        public int IdIcon { get; set; }
        public string Name { get; set; } = string.Empty;
        public byte[] ImageBytes { get; set; }
        public int Order { get; set; }
        public int Flags { get; set; }
        /// <summary>
        /// Starts true on every new icon, including those built by the constructors.
        /// </summary>
        public bool Changed { get; set; } = true;

        /// <summary>
        /// The picture decoded from ImageBytes (null without bytes).
        /// </summary>
        public Image Img
        {
            // Decoded anew on every read, so each call returns a separate Image; null or empty
            // bytes give null.
            get { return ImageBytes == null || ImageBytes.Length == 0 ? null : Image.FromStream(new MemoryStream(ImageBytes)); }
        }

        public bool IsSystemIcon
        {
            get { return (Flags & FlagSystem) == FlagSystem; }
        }

        public Color GetDataGridViewBackColor()
        {
            // Color.Empty leaves the grid's own background for ordinary icons.
            return IsSystemIcon ? APSColors.GreyBackground : Color.Empty;
        }

        public static string GetSystemIconName(int idIcon)
        {
            // Loading strings through a throwaway instance refills the static names in the current
            // language before the switch reads them. Ids outside 1 to 3 come back as their number;
            // for example, 7 gives "7".
            TranslationManager.LoadStrings(new DRIcon());
            switch (idIcon)
            {
                case 1: return rsSystemIcon1;
                case 2: return rsSystemIcon2;
                case 3: return rsSystemIcon3;
                default: return idIcon.ToString();
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return Name;
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
    }

    public class DRStatus : ICloneable, ITranslatable
    {
        [Translatable]
        static string rsSystemStatus1 = "Off";
        [Translatable]
        static string rsSystemStatus2 = "On";
        [Translatable]
        static string rsSystemStatus3 = "Alarm";

        public DRStatus()
        {
        }

        public DRStatus(int idStatus, string name, string description, DRIcon icon, int ordering, int flags)
        {
            IdStatus = idStatus;
            Name = name;
            Description = description;
            Icon = icon;
            Ordering = ordering;
            Flags = flags;
        }

        public int IdStatus { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public DRIcon Icon { get; set; }
        public int Ordering { get; set; }
        public int Flags { get; set; }
        public bool Changed { get; set; } = true;

        /// <summary>
        /// Id of the icon, -1 without one.
        /// </summary>
        public int IdIcon
        {
            // A missing icon and an icon with id 0 both give -1; a status whose icon has id 5
            // gives 5.
            get { return Icon == null || Icon.IdIcon == 0 ? -1 : Icon.IdIcon; }
        }

        public Image Img
        {
            // Null without an icon; each read decodes the icon's bytes again.
            get { return Icon?.Img; }
        }

        public bool IsSystemStatus
        {
            // Uses the icon's flag constant, so icons and statuses share the same system bit.
            get { return (Flags & DRIcon.FlagSystem) == DRIcon.FlagSystem; }
        }

        public Color GetDataGridViewBackColor()
        {
            return IsSystemStatus ? APSColors.GreyBackground : Color.Empty;
        }

        public static string GetSystemStatusName(int idStatus)
        {
            // Refreshes the static names in the same way as GetSystemIconName; unknown ids return
            // their number as text.
            TranslationManager.LoadStrings(new DRStatus());
            switch (idStatus)
            {
                case 1: return rsSystemStatus1;
                case 2: return rsSystemStatus2;
                case 3: return rsSystemStatus3;
                default: return idStatus.ToString();
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return Name;
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
    }

    /// <summary>
    /// What a resource shows for one value: a status, and the user function a click runs.
    /// </summary>
    public class DRRule : ICloneable
    {
        public DRRule(int value, DRStatus status, AssignedUserEvent userEvent)
        {
            Value = value;
            Status = status;
            UserEvent = userEvent;
        }

        /// <summary>
        /// The value this rule is for; GetDefaultRules also uses it as the dictionary key.
        /// </summary>
        public int Value { get; set; }
        public DRStatus Status { get; set; }
        public AssignedUserEvent UserEvent { get; set; }
        public bool Changed { get; set; } = true;

        public Image Img
        {
            get { return Status?.Img; }
        }

        public string StatusName
        {
            get { return Status == null ? string.Empty : Status.Name; }
        }

        public string UserEventName
        {
            get { return UserEvent == null ? string.Empty : UserEvent.Name; }
        }

        /// <summary>
        /// One rule per value: 0 off and 1 on for every part, 1 alarm for a disturbance; a
        /// register shows 0 off and 1 to 255 on. The system statuses (ids 1 off, 2 on, 3 alarm)
        /// are taken from statuses, where present.
        /// </summary>
        public static Dictionary<int, DRRule> GetDefaultRules(List<DRStatus> statuses, DRResourceType resourceType)
        {
            // Find gives null when there is no system status with id 1, and the off rule then has
            // no status, an empty StatusName and no image.
            DRStatus off = statuses.Find(s => s.IsSystemStatus && s.IdStatus == 1);
            // A disturbance uses status 3 for its set value; every other type uses status 2.
            DRStatus on = statuses.Find(s => s.IsSystemStatus && s.IdStatus == (resourceType.Type == DRResourceType.ResourceType.Disturbance ? 3 : 2));
            Dictionary<int, DRRule> rules = new Dictionary<int, DRRule>();
            // For example, an output gives keys 0 and 1, while a register gives 256 keys, and all
            // of them except 0 share one status object.
            for (int value = 0; value <= resourceType.MaxValue; value++)
                rules.Add(value, new DRRule(value, value == 0 ? off : on, null));
            return rules;
        }

        public object Clone()
        {
            // The copy shares Status and UserEvent with the original.
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// One input, output, register or disturbance of a module that a resource can show.
    /// </summary>
    public class DRPart
    {
        public DRPart(string name, int number, DRResourceType resourceType)
        {
            Name = name;
            Number = number;
            ResourceType = resourceType;
        }

        public string Name { get; set; }
        public int Number { get; set; }
        public DRResourceType ResourceType { get; set; }

        public static string GetName(DRResourceType.ResourceType type, int number)
        {
            // The array is indexed by the enum value, so aliases give the same text:
            // GetName(Output, 2) and GetName(OUTPUT, 2) both give "Output 2".
            string[] names = { "All", "Input", "Output", "Register", "Timer", "Disturbance", "User event" };
            return string.Format("{0} {1}", names[(int)type], number);
        }

        /// <summary>
        /// The parts of a module: the controller of an APS 400 system (module 0) offers its
        /// registers; every other module its two inputs, two outputs and its tamper as disturbance.
        /// </summary>
        public static List<DRPart> GetAvailableParts(IDModuleDefinition module, IDController controller)
        {
            List<DRPart> parts = new List<DRPart>();
            // Module 0 of an APS 400 controller yields registers 1 to 250 and nothing else.
            if (controller.SystemType == SystemTypes.APS400 && module.HWAddress == 0)
            {
                for (int i = 1; i <= 250; i++)
                    parts.Add(new DRPart(GetName(DRResourceType.ResourceType.Register, i), i, new DRResourceType(DRResourceType.ResourceType.Register)));
                return parts;
            }
            // Any other module yields five parts in this order: Input 1, Input 2, Output 1, Output
            // 2, Disturbance 1.
            foreach (DRResourceType.ResourceType type in new[] { DRResourceType.ResourceType.Input, DRResourceType.ResourceType.Output })
                for (int i = 1; i <= 2; i++)
                    parts.Add(new DRPart(GetName(type, i), i, new DRResourceType(type)));
            parts.Add(new DRPart(GetName(DRResourceType.ResourceType.Disturbance, 1), 1, new DRResourceType(DRResourceType.ResourceType.Disturbance)));
            return parts;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class DRResource : ICloneable
    {
        public DRResource()
        {
        }

        /// <summary>
        /// resourceType is the enum value given as an int. Number 0 means no part: Part stays null,
        /// so Number reads 0 and ResourceType reads ALL. For example, number 3 with type 2 builds
        /// the part "Output 3".
        /// </summary>
        public DRResource(int idResource, int idResourceFamily, int idSystem, int idModul, int resourceType, int number, string name, int order)
        {
            IDResource = idResource;
            ID_ResourceFamily = idResourceFamily;
            ID_System = idSystem;
            ID_Modul = idModul;
            Name = name;
            Order = order;
            if (number != 0)
                Part = new DRPart(DRPart.GetName((DRResourceType.ResourceType)resourceType, number), number, new DRResourceType((DRResourceType.ResourceType)resourceType));
        }

        public int IDResource { get; set; }
        public int ID_ResourceFamily { get; set; }
        public int ID_System { get; set; }
        public int ID_Modul { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public int Order { get; set; }
        public bool Changed { get; set; } = true;

        /// <summary>
        /// The part shown; null until one is chosen.
        /// </summary>
        public DRPart Part { get; set; }

        public int Number
        {
            get { return Part == null ? 0 : Part.Number; }
        }

        public DRResourceType ResourceType
        {
            // Without a part, each read returns a fresh ALL type, so changing that object does not
            // change the resource.
            get { return Part == null ? new DRResourceType() : Part.ResourceType; }
        }

        /// <summary>
        /// The rules by value.
        /// </summary>
        public Dictionary<int, DRRule> DisplayRules { get; set; } = new Dictionary<int, DRRule>();

        public object Clone()
        {
            DRResource clone = (DRResource)MemberwiseClone();
            // The clone gets its own dictionary, so adding or removing rules leaves the original
            // alone. Both still hold the same DRRule objects and the same Part.
            clone.DisplayRules = new Dictionary<int, DRRule>(DisplayRules);
            return clone;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class DRResourceFamily : ICloneable
    {
        public DRResourceFamily()
        {
        }

        public DRResourceFamily(int id, string name, string description, int order)
        {
            Id = id;
            Name = name;
            Description = description;
            Order = order;
        }

        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public int Order { get; set; }
        public bool Changed { get; set; } = true;
        public List<DRResource> Resources { get; set; } = new List<DRResource>();

        public object Clone()
        {
            DRResourceFamily clone = (DRResourceFamily)MemberwiseClone();
            // Copies the list but not the resources in it, so editing a resource through the clone
            // also changes it in the original.
            clone.Resources = new List<DRResource>(Resources);
            return clone;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
