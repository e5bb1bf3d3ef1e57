/*
 * Names the report attribute calculations: four average variants take 0 to 3, and four aggregate
 * variants take 4 to 7, in matching order.
 */
namespace SharedBlockModelManaged {
    
    
    public enum BmReportAttributeCalculation {
        /// <summary>
        /// Frequency, at 8, comes after both groups.
        /// </summary>
        CALCULATION_FREQUENCY = 8,
        CALCULATION_AGGREGATE = 7,
        CALCULATION_AGGREGATE_REPLACE_BACKGROUND = 6,
        CALCULATION_AGGREGATE_IGNORE_NEGATIVES = 5,
        CALCULATION_AGGREGATE_REPLACE_NEGATIVES = 4,
        CALCULATION_AVERAGE = 3,
        CALCULATION_AVERAGE_REPLACE_BACKGROUND = 2,
        CALCULATION_AVERAGE_IGNORE_NEGATIVES = 1,
        CALCULATION_AVERAGE_REPLACE_NEGATIVES = 0,
    }
}
