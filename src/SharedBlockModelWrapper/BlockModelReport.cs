using System;
using System.Runtime.InteropServices;

namespace SharedBlockModelWrapper
{
	public class BlockModelReport : IDisposable
	{
		internal unsafe global::BlockModelReport* _ptr;
		public unsafe BlockModelReport(BlockModelReportParameters @params) {
			// Raw 24-byte allocation. If BlockModelReport__ throws, m stays false and the finally
			// block frees it, so nothing leaks.
			var d = (global::BlockModelReport *) Module1.@new(24ul);
			bool m = false;
			global::BlockModelReport * i;
			try
			{
				if (d != null) {
					i = Module1.BlockModelReport__(d, @params._ptr);
					m = true;
				} else
				{
					i = null;
					m = true;
				}
			} finally
			{
				if (!m)
				{
					Module1.delete((void*)d);
				}
			}
			// A failed allocation leaves _ptr null.
			_ptr = i;
			return;
		}
		private unsafe void ReleaseNative()
		{
			var ptr = _ptr;
			if (ptr != null) {
				Module1.BlockModelReport_destructor(ptr);
				Module1.delete((void*)ptr);
			}
		}
		public unsafe int GenerateReport()
		{
			return Module1.GenerateReport(_ptr);
		}
		protected virtual unsafe void Dispose([MarshalAs (UnmanagedType.U1)] bool d) {
			if (d) {
				var ptr = _ptr;
				if (ptr != null) {
					Module1.BlockModelReport_destructor(ptr);
					Module1.delete((void*)ptr);
					// Cleared so that a second Dispose call deletes nothing.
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
