/*
 * Keeps a flat, typed list of IDFolder objects whose Parent references form a tree, and lets
 * callers find a folder by Id and test whether it lies under a given root folder. Lookups by Id
 * scan the list in order, and ancestry is checked by following Parent references upward from the
 * found folder. IDFolder stores several settings packed into one int: bit 0x2 for the APS400
 * display flag, 0x4 for attendance exclusion and the two bits at 0x30 for the key card group.
 * Every group of HardwareSubTypes values shares a high byte, and the low byte numbers the variants
 * within the group.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VallaFen.Core
{
    /// <summary>
    /// Only Add, Remove, Contains, IndexOf and the read-only indexer are typed here; CollectionBase
    /// still offers Clear and RemoveAt.
    /// </summary>
    public class IDFolderCollection : CollectionBase
    {
        public IDFolderCollection()
        {
        }

        /// <summary>
        /// CollectionBase rejects a null item. Duplicates are allowed, and IndexOf finds the first
        /// equal entry, so adding a folder already in the list returns its earlier index.
        /// </summary>
        public int Add(IDFolder item)
        {
            List.Add(item);
            return IndexOf(item);
        }

        public void Remove(IDFolder item)
        {
            // IDFolder does not override Equals, so Remove, Contains and IndexOf match by
            // reference: a different object with the same Id does not count. CollectionBase throws
            // if the item is not in the list.
            List.Remove(item);
        }

        public bool Contains(IDFolder item)
        {
            return List.Contains(item);
        }

        public IDFolder this[int index]
        {
            get
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException; there is no
                // setter, so entries are replaced only by Remove and Add.
                return List[index] as IDFolder;
            }
        }

        public int IndexOf(IDFolder item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Linear scan in list order: with duplicate Ids the first match wins, and null means no
        /// folder has that Id.
        /// </summary>
        public IDFolder ItemId(int id)
        {
            foreach (IDFolder item in List)
                if (item.Id == id)
                    return item;

            return null;
        }

        /// <summary>
        /// True when the folder with this id is ehsRootId itself or lies under it (through Parent).
        /// </summary>
        public bool IsEHSSubFolder(int folderId, int ehsRootId)
        {
            // The walk starts only from a folder in this list, so an unknown folderId gives false
            // even when it equals ehsRootId. Example: folder 5 with parent 3, whose parent is 1;
            // IsEHSSubFolder(5, 1) checks 5, then 3, then 1 and returns true. Parent links must
            // not form a cycle, or the loop never ends.
            for (IDFolder folder = ItemId(folderId); folder != null; folder = folder.Parent)
                if (folder.Id == ehsRootId)
                    return true;
            return false;
        }
    }

    public class IDFolder
    {
        private int _id;
        private string _name = "";
        private IDFolder _parent = null;
        /// <summary>
        /// The same int also holds bit 0x4 and bits 0x30, which are read by the properties below.
        /// </summary>
        private int _flags = 0; // bit 1 = ShowInAPS400Opn
        private object _tag = null;

        /// <summary>
        /// Leaves Id at 0 and Name empty until they are set.
        /// </summary>
        public IDFolder(IDFolder parent)
        {
            _parent = parent;
        }

        public IDFolder(IDFolder parent, int id, string name)
        {
            _parent = parent;
            _id = id;
            _name = name;
        }

        /// <summary>
        /// A folder with the company data of its Uzly row (from schema version 62).
        /// </summary>
        public IDFolder(IDFolder parent, int id, string name, int flags, string companyName, string branch, string field, string ic, string dic,
            string country, string city, string street, string postCode, string note) : this(parent, id, name)
        {
            // Runs after the three-argument constructor has set parent, id and name. Flags are
            // stored raw, and a null string argument replaces the empty-string default of its
            // property.
            _flags = flags;
            CompanyName = companyName;
            Branch = branch;
            Field = field;
            IC = ic;
            DIC = dic;
            Country = country;
            City = city;
            Street = street;
            PostCode = postCode;
            Note = note;
        }

        /// <summary>
        /// These initializers make the company fields empty strings for folders built by the
        /// shorter constructors.
        /// </summary>
        public string CompanyName { get; set; } = "";
        public string Branch { get; set; } = "";
        public string Field { get; set; } = "";
        public string IC { get; set; } = "";
        public string DIC { get; set; } = "";
        public string Country { get; set; } = "";
        public string City { get; set; } = "";
        public string Street { get; set; } = "";
        public string PostCode { get; set; } = "";
        public string Note { get; set; } = "";

        /// <summary>
        /// Bit 2 (0x4) of Flags: the folder's persons are left out of attendance processing.
        /// </summary>
        public bool ExcludeFromTAProcessing
        {
            get { return (_flags & 0x4) == 0x4; }
            // The other bits are kept: with Flags 0x6, setting false gives 0x6 & ~0x4 = 0x2.
            set { _flags = value ? _flags | 0x4 : _flags & ~0x4; }
        }

        /// <summary>
        /// Bits 4 and 5 (0x30) of Flags: the APS Key card group, 0 resident, 1 hotel, 2 visitor,
        /// 3 special.
        /// </summary>
        public byte APSKeyCardGroup
        {
            // Example: Flags 0x25 gives (0x25 >> 4) & 0x3 = 2.
            get { return (byte)((_flags >> 4) & 0x3); }
            // The value is cut to two bits, so setting 5 stores 1. With Flags 0x3F, setting 2
            // gives (0x3F & ~0x30) | 0x20 = 0x2F.
            set { _flags = (_flags & ~0x30) | ((value & 0x3) << 4); }
        }

        /// <summary>
        /// Set at run time by the attendance program: the folder may be hidden from its tree.
        /// </summary>
        public bool CanBeHiddenInSelriVex { get; set; }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public IDFolder Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Writing Flags replaces every packed bit at once, including those read by
        /// ShowInAPS400OPN, ExcludeFromTAProcessing and APSKeyCardGroup.
        /// </summary>
        public int Flags
        {
            get { return _flags; }
            set { _flags = value; }
        }

        public bool ShowInAPS400OPN
        {
            get { return (_flags & 0x2) == 0x2; }
            set 
            {
                if (value)
                    _flags |= 0x2;
                else
                    _flags &= 0xFFFD;
            }
        }

        /// <summary>
        /// An untyped slot for the caller's own data; nothing in this class reads it.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public override string ToString()
        {
            // A folder converted to text shows only its Name, which is empty for folders built
            // with the one-argument constructor.
            return _name;
        }
    }

    public enum HardwareSubTypes
    {
        /// <summary>
        /// Zero is the default value of this enum, so an unassigned field of this type reads as
        /// Unknown__.
        /// </summary>
        Unknown__ = 0x0000,    //      0

        RRF12__ = 0xc00,                          //      3072
            RRF12_BNC_ = 0xc01,                           //      3073

        IO22__ = 0x1600,                          //      5632

        DEM31__ = 0x1f00,                         //      7936
            DEM31__IP = 0x1f01,                           //      7937

        RIF32__ = 0x2000,                         //      8192
            RIF32__IP = 0x2001,                           //      8193

        WGD46__ = 0x2e00,                         //     11776
            WGD46__IP = 0x2e01,                           //     11777

        WGD46_XT_ = 0x2f00,                       //     12032
            WGD46_XT_IP = 0x2f01,                         //     12033

        WGD46_Lift_ = 0x3000,                     //     12288
            WGD46_Lift_IP = 0x3001,                       //     12289

        ABA46__ = 0x9200,                         //     37376
            ABA46__IP = 0x9201,                           //     37377

        ABA46_XT_ = 0x9300,                       //     37632
            ABA46_XT_IP = 0x9301,                         //     37633

        ABA46_Lift_ = 0x9400,                     //     37888
            ABA46_Lift_IP = 0x9401,                       //     37889

        /// <summary>
        /// In the groups from here on, the variants are written at the same indent as the group's
        /// base value; the low byte still numbers them from 0.
        /// </summary>
        REM53__ = 0x3500,                         //     13568
        RED53__ = 0x3501,                         //     13569
        REP53__ = 0x3502,                         //     13570
        
        REM54__ = 0x3600,                         //     13824
        
        REM55_GR_ = 0x3700,                       //     14080
        REM55_GH_ = 0x3701,                       //     14081
        
        REM56__ = 0x3800,                         //     14336
            REM56_E_ = 0x3801,                            //     14337
            REM56_BTS_ = 0x3802,                          //     14338
            REM56_BTW_ = 0x3803,                          //     14339

        REM57__ = 0x3900,                         //     14592
            REM57_U_ = 0x3901,                            //     14593
            REM57_L_ = 0x3902,                            //     14594
        
        REM58__ = 0x3a00,                         //     14848
        REM58_SferAN_ = 0x3a01,                   //     14849

        REM59__ = 0x3b00,                         //     15104

        REM63_BK_ = 0x3f00,                       //     16128
        REM63_GR_ = 0x3f01,                       //     16129

        REM64_BK_ = 0x4000,                       //     16384
        REM64_GR_ = 0x4001,                       //     16385

        REM65_BK_ = 0x4100,                       //     16640
        REM65_GR_ = 0x4101,                       //     16641

        REM73__ = 0x4900,                         //     18688
        RED73__ = 0x4901,                         //     18689
        REP73__ = 0x4902,                         //     18690

        REM76__ = 0x4c00,                         //     19456
        REM76_E_ = 0x4c01,                        //     19457
        REM76_BTS_ = 0x4c02,                      //     19458
        REM76_BTW = 0x4c03,                       //     19459
        REM76_SintSI_ = 0x4c04,                      //     19460

        REP78__ = 0x4e00,                         //     19968
        REP78_X_ = 0x4e01,                        //     19969
        REP78_E_ = 0x4e02,                        //     19970

        REM79__ = 0x4f00,                         //     20224

        REM80_ThanGH_ = 0x5000,                   //     20480
        REM80_LithGH_ = 0x5001,                   //     20481
        REM80_TargGR_ = 0x5002,                   //     20482
        REM80_TargGH_ = 0x5003,                   //     20483
        REM80_SmylTR_ = 0x5004,                   //     20484
        REM80_AgorGR_ = 0x5005,                   //     20485

        REF163__ = 0xa300,                        //     41728

        RIF232_GP_ = 0xe800,                      //     59392
            RIF232_IB_ = 0xe801,                          //     59393
            RIF232_BCE13_ = 0xe802,                       //     59394

        /// <summary>
        /// The largest 16-bit value; every member fits in 16 bits.
        /// </summary>
        NotSet__ = 0xffff,                        //     65535
    }
}
