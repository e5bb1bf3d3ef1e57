/*
 * Lists attribute sort orders: alphabetical is 0 and user-defined is 1.
 */
namespace SharedBlockModelManaged {
    
    
    public enum AttSortTypeT {
        
        BM_SORT_ATTS_USER_DEFINED = 1,
        BM_SORT_ATTS_ALPHA = 0,
    }
}
