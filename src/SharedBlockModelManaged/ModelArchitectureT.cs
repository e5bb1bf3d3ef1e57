/*
 * Numbers model architectures from 1 to 3; no member has value 0.
 */
namespace SharedBlockModelManaged {
    
    
    public enum ModelArchitectureT {
        SIMPLE_BLOCK_MODEL = 3,
        VARIABLE_BLOCK_MODEL = 2,
        STANDARD_BLOCK_MODEL = 1,
    }
}
