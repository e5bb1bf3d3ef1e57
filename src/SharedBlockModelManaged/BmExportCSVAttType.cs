/*
 * Chooses which attributes a CSV export includes: all, listed, or none.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmExportCSVAttType {
        EXPORT_CSV_ATT_NONE = 2,
        EXPORT_CSV_ATT_LIST = 1,
        EXPORT_CSV_ATT_ALL = 0,
    }
}
