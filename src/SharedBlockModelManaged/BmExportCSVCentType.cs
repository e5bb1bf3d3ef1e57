/*
 * Chooses centroid handling for CSV export; user resolution is 0.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmExportCSVCentType {
        EXPORT_CSV_CENT_EXISTING = 2,
        EXPORT_CSV_CENT_MAX_RES = 1,
        EXPORT_CSV_CENT_USER_RES = 0,
    }
}
