/*
 * Numbers the constraint operators; Op_NULL at 0 means no operator.
 */
namespace SharedBlockModelManaged {
    
    
    public enum ConstraintOperatorT {
        LESS_THAN = 5,
        GREATER_THAN = 4,
        EQUALS = 3,
        INSIDE = 2,
        ABOVE = 1,
        Op_NULL = 0,
    }
}
