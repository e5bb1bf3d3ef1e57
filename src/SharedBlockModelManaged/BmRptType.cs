/*
 * Numbers report types; the two standard kinds come before multiple and reblock.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmRptType {
        RPT_TYPE_REBLOCK = 3,
        RPT_TYPE_MULTIPLE = 2,
        RPT_TYPE_STANDARD_IK = 1,
        RPT_TYPE_STANDARD = 0,
    }
}
