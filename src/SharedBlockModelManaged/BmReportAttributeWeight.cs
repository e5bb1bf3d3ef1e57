/*
 * Chooses report weighting by volume (0), mass (1), or none (2).
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmReportAttributeWeight {
        WEIGHT_NONE = 2,
        WEIGHT_MASS = 1,
        WEIGHT_VOLUME = 0,
    }
}
