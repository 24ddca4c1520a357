/*
 * Declares the kernel32 ReadDirectoryChangesW entry point, which reports changes inside a
 * directory; it takes a NativeOverlapped pointer, so callers need an unsafe context.
 */
namespace Clarity.IProjectMonitor.Win32Replacements
{
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Security.Permissions;
	using System.Security.Principal;
	using System.Threading;

	using Microsoft.Win32.SafeHandles;

	[
	SuppressUnmanagedCodeSecurity,
	HostProtection(SecurityAction.LinkDemand, MayLeakOnAbort=true)
	]
	internal static class UnsafeNativeMethods {
		/// <summary>
		/// SetLastError lets a caller read the Win32 error code through Marshal.GetLastWin32Error
		/// when the call returns false.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern unsafe bool ReadDirectoryChangesW(SafeFileHandle hDirectory, HandleRef lpBuffer, int nBufferLength,
								 int bWatchSubtree, int dwNotifyFilter, out int lpBytesReturned, NativeOverlapped* overlappedPointer, 
								 HandleRef lpCompletionRoutine);
	}
}
