using System.IO;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Core.Infrastructure
{
	/// <summary>Stream over a blob that deletes the blob once the stream is closed</summary>
	public class TemporaryBlobStream : AutoDeletableStream
	{
		private readonly IBlobService _blobService;
		private readonly string _blobName;

		public TemporaryBlobStream(Stream stream, IBlobService blobService, string blobName) : base(stream)
		{
			_blobService = blobService;
			_blobName = blobName;
		}

		protected override void Delete()
			=> _blobService.Delete(_blobName);
	}
}
