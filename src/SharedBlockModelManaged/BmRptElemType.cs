/*
 * Numbers report element kinds: whole report 0, group 1, row 2.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmRptElemType {
        RPT_ELEM_TYPE_ROW = 2,
        RPT_ELEM_TYPE_GROUP = 1,
        RPT_ELEM_TYPE_REPORT = 0,
    }
}
