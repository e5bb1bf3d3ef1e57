/*
 * Chooses IJK column output for CSV export: none, single, or multiple.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmExportCSVIJKType {
        EXPORT_CSV_IJK_MULTIPLE = 2,
        EXPORT_CSV_IJK_SINGLE = 1,
        EXPORT_CSV_IJK_NONE = 0,
    }
}
