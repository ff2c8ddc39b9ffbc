namespace RALLARIO.SDK
{
    public enum DeviceDesign
    {
        /// <summary>
        /// Basic and BRASADEX_Classic share 0, so ToString on 0 may return either name.
        /// </summary>
        Basic = 0,
        BRASADEX_Classic = 0,
        MLX_Classic = 1,
        MLX_No5 = 257, // 0x00000101
        SFT_Classic = 2,
        CTG_Classic = 3,
        VIS_Classic = 4,
        OST_Classic = 5,
        STR_Classic = 6,
        LKS_Classic = 7,
        KAZ_Classic = 8,
        VIS2_Classic = 9,
        Unknown = 65535, // 0x0000FFFF
    }
}
