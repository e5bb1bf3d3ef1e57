/*
 * X is 0, Y is 1 and Z is 2, whatever the declaration order.
 */
namespace SharedManaged {
    
    
    public enum CoordT {
        Y = 1,
        X = 0,
        Z = 2,
    }
}
