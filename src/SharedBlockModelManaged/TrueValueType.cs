/*
 * Matches BaseValueType's numbering for 0 to 4, then adds calculated at 5 and float at 18.
 */
namespace SharedBlockModelManaged {
    
    
    public enum TrueValueType {
        True_Type_CALCULATED = 5,
        True_Type_FLOAT = 18,
        True_Type_BOOL = 4,
        True_Type_STRING = 3,
        True_Type_DOUBLE = 2,
        True_Type_INT = 1,
        True_Type_NULL = 0,
    }
}
