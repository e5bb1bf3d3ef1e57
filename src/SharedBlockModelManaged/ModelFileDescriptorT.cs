/*
 * Several names share values and so are aliases of each other: FORMAT_DEFAULT equals
 * FORMAT_MODEL50, and the Datamine names reuse 0 to 2.
 */
namespace SharedBlockModelManaged {
    
    
    public enum ModelFileDescriptorT {
        FORMAT_DEFAULT = 4,
        FORMAT_CONSTRAINT50 = 5,
        FORMAT_MODEL50 = 4,
        FORMAT_MODEL40 = 3,
        FORMAT_CONSTRAINT40 = 2,
        FORMAT_MODEL32 = 1,
        FORMAT_MODEL2 = 0,
        OLD_EXTENDED_DATAMINE_FILE = 2,
        EXTENDED_DATAMINE_FILE = 1,
        DATAMINE_FILE = 0,
    }
}
