/*
 * Forwards CSV export settings to a native exporter that this wrapper borrows and never frees.
 * Each setter passes _ptr and its argument to a matching native function, casting managed enums to
 * the native enum types by numeric value. Validate returns the native check's result as a one-byte
 * bool. Dispose only drops the pointer, so the engine stays responsible for the exporter's
 * lifetime.
 */
using System;
using System.Runtime.InteropServices;
using SharedBlockModelManaged;

namespace SharedBlockModelWrapper
{
	public class ExportCSV : IDisposable
	{
		internal unsafe SharedBlockModel.ExportCSV* _ptr;
		/// <summary>
		/// Borrows the engine's object: Dispose frees nothing, so it must outlive this wrapper.
		/// </summary>
		public unsafe ExportCSV(SharedBlockModel.ExportCSV* ptr)
		{
			_ptr = ptr;
		}
		private unsafe void ReleaseNative()
		{
			_ptr = null;
		}
		public unsafe void SetExportAttributes(BmExportCSVAttType exportType)
		{
			// This cast relies on the managed and native enums sharing the same numeric values.
			Module1.SetExportAttributes(_ptr, (SharedBlockModel.BmExportCSVAttType) exportType);
		}
		public unsafe void SetExportAttributeHeaders([MarshalAs (UnmanagedType.U1)] bool attHeaders)
		{
			Module1.SetExportAttributeHeaders(_ptr, attHeaders);
		}
		public unsafe void SetExportBlockVolume([MarshalAs (UnmanagedType.U1)] bool volume)
		{
			Module1.SetExportBlockVolume(_ptr, volume);
		}
		public unsafe void SetCoordinateDecimals(int decimals)
		{
			Module1.SetCoordinateDecimals(_ptr, decimals);
		}
		public unsafe void SetExportBlockSize(BmExportCSVCentType centroidType, [MarshalAs (UnmanagedType.U1)] bool exportBlockSize)
		{
			Module1.SetExportBlockSize(_ptr, (SharedBlockModel.BmExportCSVCentType) centroidType, exportBlockSize);
		}
		/// <summary>
		/// This overload always passes false, so block sizes are not exported.
		/// </summary>
		public unsafe void SetExportBlockSize(BmExportCSVCentType centroidType)
		{
			Module1.SetExportBlockSize(_ptr, (SharedBlockModel.BmExportCSVCentType) centroidType, false);
		}
		public unsafe void SetConstraints(ConstraintQueue constraintQueue)
		{
			// Only the queue's native pointer crosses over.
			Module1.SetConstraints(_ptr, constraintQueue._ptr);
		}
		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool Validate()
		{
			return Module1.Validate(_ptr);
		}
		protected virtual unsafe void Dispose([MarshalAs (UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				// The pointer is cleared but not deleted, because this wrapper does not own it.
				_ptr = null;
			}
		}
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
