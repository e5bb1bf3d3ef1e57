using System;
using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper
{
    /// <summary>
    /// Class BmRptOutputColumn is wrapper class for a single attribute in a output report.
    /// </summary>
    public class BmRptOutputColumn : IDisposable
    {
        /// <summary>
        /// Borrowed pointer. Dispose frees nothing here, so the native column must outlive this
        /// wrapper.
        /// </summary>
        internal unsafe global::BmRptOutputColumn* _ptr;

        public unsafe BmRptOutputColumn(global::BmRptOutputColumn* ptr)
        {
            _ptr = ptr;
        }

        /// <summary>
        /// Gets the volume occupied by this attribute (category or attribute).
        /// </summary>
        public unsafe double Volume
        {
            // Reads the first double at the native address, so volume must remain the first field
            // of the native layout.
            get { return *(double*)_ptr; }
        }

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
