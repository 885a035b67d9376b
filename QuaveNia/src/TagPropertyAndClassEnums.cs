/*
 * Declares three enums of fixed integer codes: tag property identifiers and two sets of tag class
 * values, with no logic or shared state.
 */
namespace QuaveNia
{
    /// <summary>
    /// Values fall in separate ranges (1–7, 0x11–0x24, 0x101–0x103, 0x300–0x311) with gaps between,
    /// so casting an arbitrary integer can yield an undefined member.
    /// </summary>
    public enum enumRfTagPropertyID
    {
        rftagPropNone = 0,
        rftagPropLinkedObjectList = 1,
        rftagPropTag = 2,
        rftagPropPictureName = 3,
        rftagPropPictureBrightness = 4,
        rftagPropPictureContrast = 5,
        rftagPropPictureFlip = 6,
        rftagPropVisibleBlockColumns = 7,
        rftagPropTop = 0x11,
        rftagPropLeft = 0x12,
        rftagPropHeight = 0x13,
        /// <summary>
        /// Decimal 20 is 0x14, so 0x11 through 0x24 stays contiguous once the last two members are
        /// counted.
        /// </summary>
        rftagPropWidth = 20,
        rftagPropAntennaGap = 0x15,
        rftagPropBlocksRetries = 0x16,
        rftagPropWriteEmptyBlocks = 0x17,
        rftagPropUniqueID = 0x18,
        rftagPropErrorHandling = 0x19,
        rftagPropMotionMode = 0x1a,
        rftagPropLabelRetries = 0x1b,
        rftagPropVerticalChipOffset = 0x1c,
        rftagPropBlocksLocked = 0x1d,
        rftagPropBlocksAccess = 30,
        rftagPropUniqueIDRetries = 0x1f,
        rftagPropLabelVoidPrintoutLength = 0x20,
        rftagPropLabelVoidPrintoutText = 0x21,
        rftagPropBlocksOutputFormat = 0x22,
        rftagPropReservedBlocks = 0x101,
        rftagPropClassObject = 0x102,
        rftagPropFieldsStructuresFilters = 0x103,
        rftagPropEASBit = 0x300,
        rftagPropEASBitRetries = 0x301,
        /// <summary>
        /// 770 is 0x302, between its neighbours 0x301 and 0x303.
        /// </summary>
        rftagPropUniqueIDFormat = 770,
        rftagPropReadSpecialMode = 0x303,
        rftagPropReadBlockRetries = 0x304,
        rftagPropReadBlockFormat = 0x305,
        rftagPropWriteBlockRetries = 0x306,
        rftagPropWriteBlockFormat = 0x307,
        rftagPropReadSpecialModeAlien = 0x308,
        rftagPropUseDefaultChipOffset = 0x309,
        /// <summary>
        /// Jumps from 0x309 to 0x310, leaving 0x30a–0x30f unassigned.
        /// </summary>
        rftagPropUseDefaultVoidLength = 0x310,
        rftagPropUHFLockCode = 0x311,
        rftagPropPassword = 0x23,
        rftagPropKill = 0x24
    }
    /// <summary>
    /// Without explicit values, members get 0 through 4 in declaration order.
    /// </summary>
    public enum enumTagSysClass
    {
        rftagTagSysC210,
        rftagTagSysC220,
        rftagTagSysC240,
        rftagTagSysC320Raw,
        rftagTagSysC370Raw
    }
    public enum enumUCodeClass
    {
        rftagUCodeHsl = 0,
        rftagUCodeHslRaw = 2,
        /// <summary>
        /// Declared last but valued 1, so sorting by value gives Hsl, Epc119, HslRaw.
        /// </summary>
        rftagUCodeEpc119 = 1
    }
}
