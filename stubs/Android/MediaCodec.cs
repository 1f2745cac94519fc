// Stand-in for android.media.MediaCodec (a device): the raw codecs, "audio/raw" (interleaved 16-bit PCM) and
// "video/raw" (one byte a pixel), which pass bytes through Android's buffer-queue API unchanged: the output
// format first, then each input buffer as an output buffer, end of stream included. A video decoder renders
// into the surface it is configured with; a video encoder takes its frames from its input surface.
using Android.Views;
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
	Surface? surface;
	bool inputDequeued, formatReported;
	int lastOutput;

	MediaCodec () { }

	public static MediaCodec CreateDecoderByType (string type) => Create (type);

	public static MediaCodec CreateEncoderByType (string type) => Create (type);

	static MediaCodec Create (string type) => type is "audio/raw" or "video/raw" ? new () : throw new IOException ($"No codec for {type}.");

	public void Configure (MediaFormat format, Surface? surface, object? crypto, int flags) => (this.format, this.surface) = (format, surface);

	public Surface CreateInputSurface ()
		=> new (format.GetInteger (MediaFormat.KeyWidth), format.GetInteger (MediaFormat.KeyHeight), (frame, timeUs) => Queue (frame, timeUs, MediaCodecBufferFlags.None));

	public void SignalEndOfInputStream () => Queue ([], 0, MediaCodecBufferFlags.EndOfStream);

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
		Queue (input.Bytes [offset..(offset + size)], presentationTimeUs, flags);
	}

	void Queue (byte[] data, long timeUs, MediaCodecBufferFlags flags) => pending.Enqueue ((ByteBuffer.Wrap (data), timeUs, flags));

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

	/// <summary>Rendering draws the buffer's frame onto the surface that the codec is configured with.</summary>
	public void ReleaseOutputBuffer (int index, bool render)
	{
		if (outputs.Remove (index, out var frame) && render)
			surface?.Render (frame.Bytes, format.GetInteger (MediaFormat.KeyWidth), format.GetInteger (MediaFormat.KeyHeight));
	}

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
