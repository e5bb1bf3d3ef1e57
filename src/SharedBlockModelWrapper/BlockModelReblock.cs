using System;
using SharedBlockModelManaged;
using SharedUtilities;
using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper
{
    /// <summary>
    /// Class BlockModelReblock is wrapper class for reblocking one block model into another.
    /// </summary>
    public partial class BlockModelReblock : IDisposable
    {
        /// <summary>
        /// Owned native reblock. DeleteNative frees it and leaves null, so calls after Dispose pass
        /// a null pointer.
        /// </summary>
        internal unsafe global::BlockModelReblock* _ptr;

        public unsafe BlockModelReblock()
        {
            // Allocation and the constructor call are separate steps, as in ConstraintQueue(), so a
            // throw from the constructor can still free the raw block.
            global::BlockModelReblock* obj = (global::BlockModelReblock*)Module1.@new(sizeof(global::BlockModelReblock));
            bool ownMem = false;
            global::BlockModelReblock* ret;
            try
            {
                if (obj != null)
                {
                    ret = Module1.BlockModelReblock__(obj);
                    ownMem = true;
                }
                else
                {
                    ret = null;
                    ownMem = true;
                }
            }
            finally
            {
                if (!ownMem)
                {
                    Module1.delete(obj);
                }
            }

            _ptr = ret;
        }

        private unsafe void DeleteNative()
        {
            global::BlockModelReblock* obj = _ptr;
            if (obj != null)
            {
                // Runs on the live object before its memory is returned. This is the same order
                // rule as ConstraintQueue.DeleteNative.
                Module1.dkh(obj);
                Module1.delete(obj);
            }

            _ptr = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeleteNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set the file type to export at the end of the reblocking. Default is binary.
        /// </summary>
        public unsafe void SetOutputType(BmSaveModelType modelType)
        {
            // The cast is by numeric value. The managed and native BmSaveModelType must keep
            // matching values.
            Module1.djn(_ptr, (SharedBlockModel.BmSaveModelType)modelType);
        }

        /// <summary>
        /// Get the file type to export at the end of the reblocking.
        /// </summary>
        public unsafe BmSaveModelType GetOutputType()
        {
            return (BmSaveModelType)Module1.djo(_ptr);
        }

        /// <summary>
        /// Determines type of output from reblocking.
        /// </summary>
        public unsafe void SetReportType(BmRptType report_type)
        {
            // Cast by numeric value, so the managed and native BmRptType must stay in step.
            Module1.djr(_ptr, (SharedBlockModel.BmRptType)report_type);
        }

        /// <summary>
        /// Add an attribute to report (exclude calculation densities) for whole model.
        /// </summary>
        public void AddAttribute(string name)
        {
            // Shortest form: volume weighting, empty density, average, and 0.0 for both
            // replacement and density replacement. BlockModelReportParameters.AddReportAttribute
            // instead defaults density replacement to -1.
            AddAttribute(name, BmReportAttributeWeight.WEIGHT_VOLUME, "",
                BmReportAttributeCalculation.CALCULATION_AVERAGE, 0.0, 0.0, "");
        }

        /// <summary>
        /// Add an attribute to report (with densities)  for whole model.
        /// </summary>
        public void AddAttribute(string name, BmReportAttributeWeight weightBy)
        {
            AddAttribute(name, weightBy, "", BmReportAttributeCalculation.CALCULATION_AVERAGE,
                0.0, 0.0, "");
        }

        /// <summary>
        /// Add an attribute to report (with densities)  for whole model.
        /// </summary>
        public void AddAttribute(string name, BmReportAttributeWeight weightBy,
            string densityValue)
        {
            AddAttribute(name, weightBy, densityValue,
                BmReportAttributeCalculation.CALCULATION_AVERAGE, 0.0, 0.0, "");
        }

        /// <summary>
        /// Add an attribute to report (with densities)  for whole model.
        /// </summary>
        public void AddAttribute(string name, BmReportAttributeWeight weightBy,
            string densityValue, BmReportAttributeCalculation average)
        {
            AddAttribute(name, weightBy, densityValue, average, 0.0, 0.0, "");
        }

        /// <summary>
        /// Add an attribute to report (with densities)  for whole model. Replacement value.
        /// </summary>
        public void AddAttribute(string name, BmReportAttributeWeight weightBy,
            string densityValue, BmReportAttributeCalculation average, double replacement)
        {
            AddAttribute(name, weightBy, densityValue, average, replacement, 0.0, "");
        }

        /// <summary>
        /// Add an attribute to report (with densities)  for whole model. Replacement value.
        /// Replacement value for the density.
        /// </summary>
        public void AddAttribute(string name, BmReportAttributeWeight weightBy,
            string densityValue, BmReportAttributeCalculation average, double replacement,
            double densityReplacement)
        {
            AddAttribute(name, weightBy, densityValue, average, replacement, densityReplacement, "");
        }

        /// <summary>
        /// Add an attribute to report (with densities)  for whole model, under the given column
        /// heading.
        /// </summary>
        public unsafe void AddAttribute(string name, BmReportAttributeWeight weightBy,
            string densityValue, BmReportAttributeCalculation average, double replacement,
            double densityReplacement, string heading)
        {
            Module1.AddAttribute(_ptr, name, (int)weightBy, densityValue, (int)average, replacement,
                densityReplacement, heading);
        }

        /// <summary>
        /// Set constraints from queue. Ownership not transferred.
        /// </summary>
        public unsafe void SetConstraints(ConstraintQueue constraintQueue)
        {
            // Only the raw pointer is passed. The ConstraintQueue wrapper still frees its native
            // queue on its own Dispose, whatever happens here. A null queue throws
            // NullReferenceException, and a disposed one passes null.
            Module1.dka(_ptr, constraintQueue._ptr);
        }

        /// <summary>
        /// Validate all aspects of the reblock.
        /// </summary>
        public unsafe bool validate()
        {
            return Module1.dkb(_ptr);
        }
    }
}
