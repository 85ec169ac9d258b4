/*
 * Four near-identical owners each hold one wrapper object, for parse, read-only parse, execution
 * or read-only execution state, and dispose it when the owner is disposed. GetHandle hands out the
 * wrapper without giving up ownership, so the returned object is already disposed once the owner's
 * Dispose has run. None of the four has a finalizer, so the wrapper is released only through
 * Dispose().
 */
using System;
using System.Runtime.InteropServices;

namespace msclr
{
	internal class ParseStateHandle : IDisposable
	{
		/// <summary>
		/// The wrapper this handle owns; it may be null, in which case disposal does nothing.
		/// </summary>
		private ZALTALIN.FormulaNET.ParseStateWrapper m_handle;

		/// <summary>
		/// Takes ownership of the given wrapper; null is accepted.
		/// </summary>
		public ParseStateHandle(ZALTALIN.FormulaNET.ParseStateWrapper _ptr)
		{
			m_handle = _ptr;
		}

		public ZALTALIN.FormulaNET.ParseStateWrapper GetHandle()
		{
			return m_handle;
		}

		private void ReleaseHandle()
		{
			// The null check lets a handle built around null be disposed without error.
			if (m_handle != null) { m_handle.Dispose(); }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool valid()
		{
			return (m_handle != null);
		}

		/// <summary>
		/// The wrapper is released only when disposing is true, as it is from Dispose(); this class has
		/// no finalizer.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops finalization in any derived class that adds a finalizer, because cleanup has
			// already happened.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Same ownership and disposal pattern as ParseStateHandle, for the read-only parse state
	/// wrapper.
	/// </summary>
	internal class ConstParseStateHandle : IDisposable
	{
		private ZALTALIN.FormulaNET.ConstParseStateWrapper m_handle;

		public ConstParseStateHandle(ZALTALIN.FormulaNET.ConstParseStateWrapper _ptr)
		{
			m_handle = _ptr;
		}

		public ZALTALIN.FormulaNET.ConstParseStateWrapper GetHandle()
		{
			return m_handle;
		}

		private void ReleaseHandle()
		{
			if (m_handle != null) { m_handle.Dispose(); }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool valid()
		{
			return (m_handle != null);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Same ownership and disposal pattern, for the execution state wrapper.
	/// </summary>
	internal class ExecStateHandle : IDisposable
	{
		private ZALTALIN.FormulaNET.ExecStateWrapper m_handle;

		public ExecStateHandle(ZALTALIN.FormulaNET.ExecStateWrapper _ptr)
		{
			m_handle = _ptr;
		}

		public ZALTALIN.FormulaNET.ExecStateWrapper GetHandle()
		{
			return m_handle;
		}

		private void ReleaseHandle()
		{
			if (m_handle != null) { m_handle.Dispose(); }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool valid()
		{
			return (m_handle != null);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Same ownership and disposal pattern, for the read-only execution state wrapper.
	/// </summary>
	internal class ConstExecStateHandle : IDisposable
	{
		private ZALTALIN.FormulaNET.ConstExecStateWrapper m_handle;

		public ConstExecStateHandle(ZALTALIN.FormulaNET.ConstExecStateWrapper _ptr)
		{
			m_handle = _ptr;
		}

		public ZALTALIN.FormulaNET.ConstExecStateWrapper GetHandle()
		{
			return m_handle;
		}

		private void ReleaseHandle()
		{
			if (m_handle != null) { m_handle.Dispose(); }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool valid()
		{
			return (m_handle != null);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit Dispose() path reaches this branch, so the wrapper is never
			// released during finalization.
			if (disposing)
			{
				ReleaseHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
