/*
 * Numbers the colours; white is 0, so it is the default value.
 */
namespace SharedBlockModelWrapper {
    
    
    public enum Colour {
        
        GREY = 2,
        
        BLACK = 1,
        
        WHITE = 0,
    }
}
