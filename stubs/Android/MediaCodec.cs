// Stand-in for android.media.MediaCodec (a device): the raw codecs, "audio/raw" (interleaved 16-bit PCM), which
// pass bytes through Android's buffer-queue API unchanged: the output format first, then each input buffer as
// an output buffer, end of stream included.
using Java.Nio;

namespace Android.Media;

public class MediaCodec : Java.Lang.Object
{
	public const int InfoTryAgainLater = -1, InfoOutputFormatChanged = -2;
	public const int ConfigureFlagEncode = 1;
	/// <summary>Output buffers that the codec holds before it takes no more input.</summary>
	const int MaxPendingOutputs = 2;
	const int InputBufferSize = 1 << 20;

	readonly ByteBuffer input = ByteBuffer.Allocate (InputBufferSize);
	readonly Queue<(ByteBuffer Data, long TimeUs, MediaCodecBufferFlags Flags)> pending = new ();
	readonly Dictionary<int, ByteBuffer> outputs = [];
	MediaFormat format = null!;
	bool inputDequeued, formatReported;
	int lastOutput;

	MediaCodec () { }

	public static MediaCodec CreateDecoderByType (string type) => Create (type);

	public static MediaCodec CreateEncoderByType (string type) => Create (type);

	static MediaCodec Create (string type) => type is "audio/raw" ? new () : throw new IOException ($"No codec for {type}.");

	public void Configure (MediaFormat format, Views.Surface? surface, object? crypto, int flags) => this.format = format;

	public void Start () { }

	public void Release () { }

	public MediaFormat OutputFormat => format;

	public int DequeueInputBuffer (long timeoutUs)
	{
		if (inputDequeued || pending.Count >= MaxPendingOutputs)
			return InfoTryAgainLater;
		inputDequeued = true;
		input.Clear ();
		return 0;
	}

	public ByteBuffer GetInputBuffer (int index) => input;

	public void QueueInputBuffer (int index, int offset, int size, long presentationTimeUs, MediaCodecBufferFlags flags)
	{
		inputDequeued = false;
		pending.Enqueue ((ByteBuffer.Wrap (input.Bytes [offset..(offset + size)]), presentationTimeUs, flags));
	}

	public int DequeueOutputBuffer (BufferInfo info, long timeoutUs)
	{
		if (!formatReported) {
			formatReported = true;
			return InfoOutputFormatChanged;
		}
		if (!pending.TryDequeue (out var output))
			return InfoTryAgainLater;
		info.Set (0, output.Data.Remaining (), output.TimeUs, output.Flags);
		outputs [++lastOutput] = output.Data;
		return lastOutput;
	}

	public ByteBuffer GetOutputBuffer (int index) => outputs [index];

	public void ReleaseOutputBuffer (int index, bool render) => outputs.Remove (index);

	public sealed class BufferInfo : Java.Lang.Object
	{
		public int Offset, Size;
		public long PresentationTimeUs;
		public MediaCodecBufferFlags Flags;

		public void Set (int newOffset, int newSize, long newTimeUs, MediaCodecBufferFlags newFlags)
			=> (Offset, Size, PresentationTimeUs, Flags) = (newOffset, newSize, newTimeUs, newFlags);
	}
}

[Flags]
public enum MediaCodecBufferFlags
{
	None = 0,
	KeyFrame = 1,
	EndOfStream = 4,
}
