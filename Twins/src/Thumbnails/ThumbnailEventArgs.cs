using System;

namespace Twins.Thumbnails
{
	/// <summary>
	/// Reports how many index entries a load, save or clear dealt with.
	/// </summary>
	public class ProcessCountEventArgs : EventArgs
	{
		public ProcessCountEventArgs(int count)
		{
			Count = count;
		}

		public int Count { get; private set; }
	}

	/// <summary>
	/// Carries the thumbnail data of a request.
	/// </summary>
	public class ThumbnailDataEventArgs : EventArgs
	{
		public ThumbnailDataEventArgs(ThumbnailData data)
		{
			Data = data;
		}

		public ThumbnailData Data { get; private set; }
	}
}
