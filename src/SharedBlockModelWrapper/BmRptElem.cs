using System;
using System.Runtime.InteropServices;
using SharedUtilitiesManaged;
using System.Collections.Generic;

namespace SharedBlockModelWrapper
{
    /// <summary>
    /// Class BmRptElem is wrapper for an element in the linked list of category attribute report elements.
    /// </summary>
    public partial class BmRptElem : IDisposable
    {
        /// <summary>
        /// Borrowed pointer. Dispose frees nothing, so the native element must outlive this
        /// wrapper.
        /// </summary>
        internal unsafe global::BmRptElem* _ptr;

        public unsafe BmRptElem(global::BmRptElem* ptr)
        {
            _ptr = ptr;
        }

        public string GetStringAttributeValue(BlockModelReportParameters @params, ulong attIndex)
        {
            // These shortcuts pass an empty final string. attIndex is unsigned, so a negative
            // index cannot reach the native call.
            return GetStringAttributeValue(@params, attIndex, "");
        }

        public double GetAttributeValue(BlockModelReportParameters @params, ulong attIndex)
        {
            return GetAttributeValue(@params, attIndex, "");
        }

        /// <summary>
        /// Gets the text of the attribute at attIndex in the column under heading; "" is the
        /// attribute's own column.
        /// </summary>
        public unsafe string GetStringAttributeValue(BlockModelReportParameters @params, ulong attIndex, string heading)
        {
            return Module1.GetStringAttributeValue(_ptr, @params._ptr, attIndex, heading);
        }

        public unsafe double GetAttributeValue(BlockModelReportParameters @params, ulong attIndex, string heading)
        {
            return Module1.GetAttributeValue(_ptr, @params._ptr, attIndex, heading);
        }

        /// Set display group range. Must be a string group type to succeed.
        public unsafe void SetGroupRange(double rng_low, double rng_high)
        {
            Module1.dgv(_ptr, rng_low, rng_high);
        }

        /// Determines if the report row is an elementary, or the top level of a category heirarchy.
        public unsafe bool IsRowData
        {
            // U1 reads the result as a one-byte bool, matching the native bool rather than a
            // four-byte Win32 BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.dgy(_ptr); }
        }

        /// <summary>
        /// Determines of the report row is a category or context entity.
        /// </summary>
        public unsafe bool IsGroup
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.dgz(_ptr); }
        }

        /// <summary>
        /// Gets the total tonnage for this row or group.
        /// </summary>
        public unsafe double TotalTonnage
        {
            get { return Module1.dhc(_ptr); }
        }

        public unsafe double TotalVolume
        {
            get { return Module1.dhd(_ptr); }
        }

        /// <summary>
        /// Returns values for all string group values.
        /// </summary>
        public List<string> GetStringList(ulong attIndex)
        {
            // Same empty final string as the other shortcuts in this class.
            return GetStringList(attIndex, "");
        }

        public double GetStringWeighting(ulong attIndex, string @string)
        {
            return GetStringWeighting(attIndex, @string, "");
        }

        public unsafe List<string> GetStringList(ulong attIndex, string heading)
        {
            return Module1.GetStringList(_ptr, attIndex, heading);
        }

        /// <summary>
        /// Returns the weighting of one string group value.
        /// </summary>
        public unsafe double GetStringWeighting(ulong attIndex, string @string, string heading)
        {
            return Module1.GetStringWeighting(_ptr, attIndex, @string, heading);
        }


        /// <summary>
        /// Does nothing, because this wrapper does not own the element it points to.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
