using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using SharedBlockModel;

namespace SharedBlockModelWrapper
{
    public class BmRptOutputStringColumn : BmRptOutputColumn
    {
        /// <summary>
        /// Borrows the engine's column, as the base class does.
        /// </summary>
        public unsafe BmRptOutputStringColumn(global::BmRptOutputColumn* ptr) : base(ptr)
        {
        }

        /// <summary>
        /// Runs only if Dispose was never called explicitly, and passes false so no other managed
        /// objects are touched.
        /// </summary>
        ~BmRptOutputStringColumn()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        // Dispose() calls protected Dispose(Boolean)
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The idea here is that Dispose(Boolean) knows whether it is 
            // being called to do explicit cleanup (the Boolean is true) 
            // versus being called due to a garbage collection (the Boolean 
            // is false). This distinction is useful because, when being 
            // disposed explicitly, the Dispose(Boolean) method can safely 
            // execute code using reference type fields that refer to other 
            // objects knowing for sure that these other objects have not been 
            // finalized or disposed of yet. When the Boolean is false, 
            // the Dispose(Boolean) method should not execute code that 
            // refer to reference type fields because those objects may 
            // have already been finalized.
            if (disposing) {
                // The base cleanup sits in a finally block so it still runs if code added to the
                // empty try throws. HandleProcessCorruptedStateExceptions lets this method catch
                // corrupted-state exceptions raised by native code.
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: the base class gets false, so it must release only unmanaged
                // state.
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

    }
}
