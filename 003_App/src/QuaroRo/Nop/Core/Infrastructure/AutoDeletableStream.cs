/*
 * Wraps another stream and forwards every read, write, seek, flush and length call to it. Once the
 * wrapped stream is closed, it runs the subclass's Delete. Close and Dispose share the same
 * close-then-delete step. Clearing BaseStream afterwards means the step runs once per instance.
 */
using System;
using System.IO;

namespace QuaroRo.Nop.Core.Infrastructure
{
#pragma warning disable CA1063 // Implement IDisposable Correctly
	/// <summary>Provides a way to delete file after handle release</summary>
	public abstract class AutoDeletableStream : Stream
#pragma warning restore CA1063 // Implement IDisposable Correctly
	{
		/// <summary>
		/// The wrapped stream becomes owned by this object: closing or disposing the wrapper closes
		/// it.
		/// </summary>
		public AutoDeletableStream(Stream stream)
		{
			BaseStream = stream;
		}

		protected Stream BaseStream { get; private set; }
		protected abstract void Delete();
		public override bool CanRead => BaseStream.CanRead;
		public override bool CanSeek => BaseStream.CanSeek;
		public override bool CanWrite => BaseStream.CanWrite;
		public override long Length => BaseStream.Length;

		public override long Position
		{
			get => BaseStream.Position;

			set => BaseStream.Position = value;
		}

		public override void Flush() 
			=> BaseStream.Flush();
		public override int Read(byte[] buffer, int offset, int count) 
			=> BaseStream.Read(buffer, offset, count);
		public override long Seek(long offset, SeekOrigin origin) 
			=> BaseStream.Seek(offset, origin);
		public override void SetLength(long value) 
			=> BaseStream.SetLength(value);
		public override void Write(byte[] buffer, int offset, int count) 
			=> BaseStream.Write(buffer, offset, count);

#pragma warning disable CA1816 // Call GC.SuppressFinalize correctly
		/// <summary>
		/// Stream.Close calls Dispose(true). By then BaseStream is already null here, so Dispose
		/// skips its own close-and-delete step.
		/// </summary>
		public override void Close()
#pragma warning restore CA1816 // Call GC.SuppressFinalize correctly
		{
			if (BaseStream != null)
			{
				BaseStream.Close();
				// Delete runs only after the wrapped stream is closed, so its handle is released
				// before the subclass removes what it backed.
				Delete();
				BaseStream = null;
			}

			base.Close();
		}

		/// <summary>
		/// Set on the first Dispose call so that repeated calls return at once.
		/// </summary>
		private bool Disposed;
		protected override void Dispose(bool disposing)
		{
			if (Disposed)
			{
				return;
			}

			if (disposing)
			{
#pragma warning disable IDE0069 // Disposable fields should be disposed
				if (BaseStream != null)
				{
					BaseStream.Close();
					Delete();
					BaseStream = null;
				}
#pragma warning restore IDE0069 // Disposable fields should be disposed
			}

			Disposed = true;
			base.Dispose(disposing);
		}
	}
}
