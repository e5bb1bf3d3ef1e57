/*
 * Wraps a natively allocated report object. The constructor allocates raw memory, runs the native
 * constructor with the parameters' native pointer, and keeps the result in _ptr. GenerateReport
 * forwards to native code. Dispose runs the native destructor, frees the memory and clears _ptr.
 */
using System;
using System.Runtime.InteropServices;

namespace SharedBlockModelWrapper
{
	public class BlockModelReport : IDisposable
	{
		internal unsafe global::BlockModelReport* _ptr;
		public unsafe BlockModelReport(BlockModelReportParameters @params) {
			// Raw 24-byte allocation. If BlockModelReport__ throws, ownMem stays false and the
			// finally block frees it, so nothing leaks.
			var obj = (global::BlockModelReport *) Module1.@new(24ul);
			bool ownMem = false;
			global::BlockModelReport * ret;
			try
			{
				if (obj != null) {
					// The native constructor's return value, not obj itself, becomes _ptr.
					ret = Module1.BlockModelReport__(obj, @params._ptr);
					ownMem = true;
				} else
				{
					// A failed allocation leaves _ptr null; nothing is freed.
					ret = null;
					ownMem = true;
				}
			} finally
			{
				if (!ownMem)
				{
					Module1.delete(obj);
				}
			}
			_ptr = ret;
		}
		private unsafe void ReleaseNative()
		{
			var ptr = _ptr;
			if (ptr != null) {
				Module1.BlockModelReport_destructor(ptr);
				Module1.delete(ptr);
			}
		}
		public unsafe int GenerateReport()
		{
			return Module1.GenerateReport(_ptr);
		}
		protected virtual unsafe void Dispose([MarshalAs (UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				var ptr = _ptr;
				if (ptr != null) {
					Module1.BlockModelReport_destructor(ptr);
					Module1.delete(ptr);
					// Clearing _ptr makes a second Dispose do nothing.
					_ptr = null;
				}
			}
		}
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
