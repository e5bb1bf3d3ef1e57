/*
 * Numbers base value kinds from null at 0 up to bool at 4.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BaseValueType {
        Base_Type_BOOL = 4,
        Base_Type_STRING = 3,
        Base_Type_REAL = 2,
        Base_Type_INT = 1,
        Base_Type_NULL = 0,
    }
}
