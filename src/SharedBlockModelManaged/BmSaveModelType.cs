/*
 * Numbers the save-model formats from 0 to 10, with INVALID placed at 11, after every named
 * format.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmSaveModelType {
        INVALID = 11,
        CSV = 10,
        BMC_STREAM = 9,
        VULCAN = 8,
        GEMS = 7,
        FREE_BLOCK_MODEL = 6,
        DATAMINE_DOUBLE = 5,
        DATAMINE_SINGLE = 4,
        LATEST_SURPAC = 3,
        SURPAC_V50 = 2,
        SURPAC_V40 = 1,
        SURPAC_V32 = 0,
    }
}
