/*
 * Exception with the fixed message "Caller not licensed"; it takes no arguments.
 */
using System;

namespace SharedBlockModelWrapper
{
    public class UnLicensedException : Exception
    {
        public UnLicensedException(): base("Caller not licensed")
        { }
    }
}
