using System;
using SharedBlockModelManaged;

namespace SharedBlockModelWrapper
{
    /// <summary>
    /// Class BlockModelReportParameters is wrapper class for parameters for computing report from
    /// block model.
    /// </summary>
    public partial class BlockModelReportParameters : IDisposable
    {
        /// <summary>
        /// Owned native parameters. DeleteNative frees them and leaves null, so calls after Dispose
        /// pass a null pointer.
        /// </summary>
        internal unsafe global::BlockModelReportParameters* _ptr;

        public unsafe BlockModelReportParameters()
        {
            // Allocation and the constructor call are separate steps, as in ConstraintQueue(), so a
            // throw from the constructor can still free the raw block.
            global::BlockModelReportParameters* obj =
                (global::BlockModelReportParameters*)Module1.@new(sizeof(global::BlockModelReportParameters));
            bool ownMem = false;
            global::BlockModelReportParameters* ret;
            try
            {
                if (obj != null)
                {
                    ret = Module1.BlockModelReportParameters__(obj);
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
            global::BlockModelReportParameters* objPtr = _ptr;
            if (objPtr != null)
            {
                // Runs on the live object before its memory is returned. Swapping the two calls
                // would touch freed memory.
                Module1.dih(objPtr);
                Module1.delete(objPtr);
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

        public unsafe void SetReportType(BmRptType report_type)
        {
            // Cast by numeric value, so the managed and native BmRptType must keep matching
            // values.
            Module1.dhn(_ptr, (SharedBlockModel.BmRptType)report_type);
        }

        /// <summary>
        /// Adds report attribute (see  table) , heading is empty, and groups must not be empty
        /// if calculation type is CALCULATION_AVERAGE or CALCULATION_AVER_HEAD.
        /// </summary>
        public void AddReportAttribute(string name)
        {
            // For example, AddReportAttribute("x") equals AddReportAttribute("x", WEIGHT_VOLUME,
            // "", CALCULATION_AVERAGE, 0, -1, true). Density replacement defaults to -1 here but
            // to 0.0 in BlockModelReblock.AddAttribute. Moving a call between the two classes
            // therefore changes that default.
            AddReportAttribute(name, BmReportAttributeWeight.WEIGHT_VOLUME, "",
                BmReportAttributeCalculation.CALCULATION_AVERAGE, 0, -1, true);
        }

        /// <summary>
        /// Adds report attribute (see  table) , heading is empty, and groups must not be empty
        /// if calculation type is CALCULATION_AVERAGE or CALCULATION_AVER_HEAD.
        /// </summary>
        public void AddReportAttribute(string name, BmReportAttributeWeight weight)
        {
            AddReportAttribute(name, weight, "",
                BmReportAttributeCalculation.CALCULATION_AVERAGE, 0, -1, true);
        }

        /// <summary>
        /// Adds report attribute (see  table) , heading is empty, and groups must not be empty
        /// if calculation type is CALCULATION_AVERAGE or CALCULATION_AVER_HEAD.
        /// </summary>
        public void AddReportAttribute(string name, BmReportAttributeWeight weight, string densityValue)
        {
            AddReportAttribute(name, weight, densityValue,
                BmReportAttributeCalculation.CALCULATION_AVERAGE, 0, -1, true);
        }

        /// <summary>
        /// Adds report attribute (see  table) , heading is empty, and groups must not be empty
        /// if calculation type is CALCULATION_AVERAGE or CALCULATION_AVER_HEAD.
        /// </summary>
        public void AddReportAttribute(string name, BmReportAttributeWeight weight, string densityValue,
            BmReportAttributeCalculation average)
        {
            AddReportAttribute(name, weight, densityValue, average, 0, -1, true);
        }

        /// <summary>
        /// Adds report attribute (see  table) , heading is empty, and groups must not be empty
        /// if calculation type is CALCULATION_AVERAGE or CALCULATION_AVER_HEAD.
        /// </summary>
        public void AddReportAttribute(string name, BmReportAttributeWeight weight, string densityValue,
            BmReportAttributeCalculation average, double replacement)
        {
            // Supplying replacement still leaves density replacement at -1 and the final flag
            // true.
            AddReportAttribute(name, weight, densityValue, average, replacement, -1, true);
        }

        /// <summary>
        /// Adds report attribute (see  table) , heading is empty, and groups must not be empty
        /// if calculation type is CALCULATION_AVERAGE or CALCULATION_AVER_HEAD.
        /// </summary>
        public void AddReportAttribute(string name, BmReportAttributeWeight weight, string densityValue,
            BmReportAttributeCalculation average, double replacement, double densityReplacement)
        {
            AddReportAttribute(name, weight, densityValue, average, replacement, densityReplacement, true);
        }

        /// <summary>
        /// Adds report attribute (see  table) , heading is empty, and groups must not be empty
        /// if calculation type is CALCULATION_AVERAGE or CALCULATION_AVER_HEAD.
        /// </summary>
        public unsafe void AddReportAttribute(string name, BmReportAttributeWeight weight, string densityValue,
            BmReportAttributeCalculation average, double replacement, double densityReplacement, bool option)
        {
            // The enums are passed by numeric value.
            Module1.AddReportAttribute(_ptr, name, (int)weight, densityValue, (int)average, replacement,
                densityReplacement, option);
        }

        /// <summary>
        /// Add an atrribute that is computed from the value of a different attribute via a
        /// expression. The expression attribute is the only attribute evaluated, so so for example
        /// the following throws an error 'x = tag*tag' but 'x=tag+tag' works (assuming the tag
        /// label is in the model).
        /// </summary>
        public void AddCalculatedReportAttribute(string name, string expression)
        {
            // The final flag is true, matching every other attribute shortcut in this class.
            AddCalculatedReportAttribute(name, expression, true);
        }

        public unsafe void AddCalculatedReportAttribute(string name, string expression, bool option)
        {
            Module1.AddCalculatedReportAttribute(_ptr, name, expression, option);
        }

        /// <summary>
        /// Adds an attribute whose value is determined by whether it falls in the range specified.
        /// </summary>
        public void AddReportIKAttribute(string name, double low_cutoff, double high_cutoff)
        {
            // Cut-offs are forwarded as given, and this wrapper does not check their order. The
            // calculation defaults to CALCULATION_AVERAGE and the final flag to true.
            AddReportIKAttribute(name, low_cutoff, high_cutoff,
                BmReportAttributeCalculation.CALCULATION_AVERAGE, true);
        }

        /// <summary>
        /// Adds an attribute whose value is determined by whether it falls in the range specified.
        /// </summary>
        public void AddReportIKAttribute(string name, double low_cutoff, double high_cutoff,
            BmReportAttributeCalculation average)
        {
            AddReportIKAttribute(name, low_cutoff, high_cutoff, average, true);
        }

        public unsafe void AddReportIKAttribute(string name, double low_cutoff, double high_cutoff,
            BmReportAttributeCalculation average, bool option)
        {
            Module1.AddReportIKAttribute(_ptr, name, low_cutoff, high_cutoff, (int)average, option);
        }

        /// <summary>
        /// Sets the geometry grouping to be a file grouping. Only needed if grouping.
        /// </summary>
        public void SetSolidGeometryGrouping(string fileName, string objectRange)
        {
            // Shorter overloads default usePartialPercentages to false, precision to 3 and the
            // final string to empty. For example, SetSolidGeometryGrouping(f, r) equals
            // SetSolidGeometryGrouping(f, r, false, 3, "").
            SetSolidGeometryGrouping(fileName, objectRange, false, 3, "");
        }

        public void SetSolidGeometryGrouping(string fileName, string objectRange, bool usePartialPercentages)
        {
            SetSolidGeometryGrouping(fileName, objectRange, usePartialPercentages, 3, "");
        }

        public void SetSolidGeometryGrouping(string fileName, string objectRange, bool usePartialPercentages,
            int precision)
        {
            SetSolidGeometryGrouping(fileName, objectRange, usePartialPercentages, precision, "");
        }

        public unsafe void SetSolidGeometryGrouping(string fileName, string objectRange, bool usePartialPercentages,
            int precision, string label)
        {
            Module1.SetSolidGeometryGrouping(_ptr, fileName, objectRange, usePartialPercentages, precision, label);
        }

        /// <summary>
        /// Set the geometry grouping to be a string grouping.
        /// </summary>
        public void SetStringGeometryGrouping(string fileName, string stringRange, SharedUtilities.AxisT direction,
            string low_bound, string high_bound)
        {
            // Same defaults as the solid grouping shortcuts: false, 3, then an empty final string.
            SetStringGeometryGrouping(fileName, stringRange, direction, low_bound, high_bound, false, 3, "");
        }

        public void SetStringGeometryGrouping(string fileName, string stringRange, SharedUtilities.AxisT direction,
            string low_bound, string high_bound, bool usePartialPercentages)
        {
            SetStringGeometryGrouping(fileName, stringRange, direction, low_bound, high_bound, usePartialPercentages,
                3, "");
        }

        public void SetStringGeometryGrouping(string fileName, string stringRange, SharedUtilities.AxisT direction,
            string low_bound, string high_bound, bool usePartialPercentages, int precision)
        {
            SetStringGeometryGrouping(fileName, stringRange, direction, low_bound, high_bound,
                usePartialPercentages, precision, "");
        }

        public unsafe void SetStringGeometryGrouping(string fileName, string stringRange, SharedUtilities.AxisT direction,
            string low_bound, string high_bound, bool usePartialPercentages, int precision, string label)
        {
            Module1.SetStringGeometryGrouping(_ptr, fileName, stringRange, direction, low_bound, high_bound,
                usePartialPercentages, precision, label);
        }

        /// <summary>
        /// Set the geometry grouping to be a between two triangulations grouping. Only needed if
        /// grouping.
        /// </summary>
        public void SetBetweenDTMGeometryGrouping(string topFile, int topObjectNumber, int topTrisolationNumber,
            string bottomFile, int botObjectNumber, int botTrisolationNumber, string boundaryStringFile,
            string boundaryStringRange)
        {
            // Same defaults again: usePartialPercentages false, precision 3, empty final string.
            SetBetweenDTMGeometryGrouping(topFile, topObjectNumber, topTrisolationNumber, bottomFile, botObjectNumber,
                botTrisolationNumber, boundaryStringFile, boundaryStringRange, false, 3, "");
        }

        public void SetBetweenDTMGeometryGrouping(string topFile, int topObjectNumber, int topTrisolationNumber,
            string bottomFile, int botObjectNumber, int botTrisolationNumber, string boundaryStringFile,
            string boundaryStringRange, bool usePartialPercentages)
        {
            SetBetweenDTMGeometryGrouping(topFile, topObjectNumber, topTrisolationNumber, bottomFile, botObjectNumber,
                botTrisolationNumber, boundaryStringFile, boundaryStringRange, usePartialPercentages, 3, "");
        }

        public void SetBetweenDTMGeometryGrouping(string topFile, int topObjectNumber, int topTrisolationNumber,
            string bottomFile, int botObjectNumber, int botTrisolationNumber, string boundaryStringFile,
            string boundaryStringRange, bool usePartialPercentages, int precision)
        {
            SetBetweenDTMGeometryGrouping(topFile, topObjectNumber, topTrisolationNumber, bottomFile, botObjectNumber,
                botTrisolationNumber, boundaryStringFile, boundaryStringRange, usePartialPercentages, precision, "");
        }

        public unsafe void SetBetweenDTMGeometryGrouping(string topFile, int topObjectNumber, int topTrisolationNumber,
            string bottomFile, int botObjectNumber, int botTrisolationNumber, string boundaryStringFile,
            string boundaryStringRange, bool usePartialPercentages, int precision, string label)
        {
            Module1.SetBetweenDTMGeometryGrouping(_ptr, topFile, topObjectNumber, topTrisolationNumber, bottomFile,
                botObjectNumber, botTrisolationNumber, boundaryStringFile, boundaryStringRange,
                usePartialPercentages, precision, label);
        }

        public unsafe void SetDratatoIKMethod(bool dratatoIK)
        {
            Module1.dhz(_ptr, dratatoIK);
        }

        /// <summary>
        /// Adds a attribute report summary. If grouping by geometry entity is used, this method
        /// will only be honored if partial volume adjustment is used (percentages need to be
        /// reported). A column will be inserted per BmRptPercentageGeometryGrouping entity. If
        /// grouping by a string or file, a single 'others' column will be reported.
        /// </summary>
        public void AddMultiPercentageReportAttribute(string category, string columnLabel, string gradeAttribute)
        {
            // The calculation defaults to CALCULATION_AVERAGE. The grouping shortcuts above pass
            // usePartialPercentages as false.
            AddMultiPercentageReportAttribute(category, columnLabel, gradeAttribute,
                BmReportAttributeCalculation.CALCULATION_AVERAGE);
        }

        public unsafe void AddMultiPercentageReportAttribute(string category, string columnLabel, string gradeAttribute,
            BmReportAttributeCalculation average)
        {
            Module1.AddMultiPercentageReportAttribute(_ptr, category, columnLabel, gradeAttribute, (int)average);
        }

        /// <summary>
        /// Set constraints from queue. Ownership is not transferred.
        /// </summary>
        public unsafe void SetConstraints(ConstraintQueue constraintQueue)
        {
            // Only the raw pointer is passed. The ConstraintQueue wrapper still frees its native
            // queue on its own Dispose. A null queue throws NullReferenceException.
            Module1.die(_ptr, constraintQueue._ptr);
        }

        /// <summary>
        /// Called to validate all aspects of the report.
        /// </summary>
        public unsafe bool Validate()
        {
            return Module1.dif(_ptr);
        }
    }
}
