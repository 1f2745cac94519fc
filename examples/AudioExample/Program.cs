// Re-encodes a generated stereo tone (raw 16-bit PCM, 44100 Hz) to mono 22050 Hz with AudioTrackTranscoder and
// the DOWNSAMPLE preset, through an in-memory source and sink, and prints what went in and what came out.
using System.Runtime.InteropServices;
using Android.Media;
using Java.Nio;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Resample;
using TelvaVo.TranscoderLib.Sink;
using TelvaVo.TranscoderLib.Source;
using TelvaVo.TranscoderLib.Stretch;
using TelvaVo.TranscoderLib.Time;
using TelvaVo.TranscoderLib.Transcode;

// Each buffer holds FramesPerBuffer stereo frames, which is 2048 shorts; Rate also converts frame
// indexes into seconds and microseconds.
const int Rate = 44100, FramesPerBuffer = 1024;
var inputFormat = MediaFormat.CreateAudioFormat ("audio/raw", Rate, 2);
var buffers = new List<(short[] Samples, long TimeUs)> ();
// Three buffers, so 3072 input frames in all.
for (int b = 0; b < 3; b++) {
	var samples = new short [2 * FramesPerBuffer];
	for (int f = 0; f < FramesPerBuffer; f++) {
		// The time comes from the frame's index across all buffers, so neither tone jumps at
		// buffer edges; the cast keeps the division from being an integer division.
		double t = (double) (b * FramesPerBuffer + f) / Rate;
		// Interleaved: left (440 Hz) at even indexes, right (660 Hz) at odd ones.
		samples [2 * f] = (short) (8000 * Math.Sin (2 * Math.PI * 440 * t));
		samples [2 * f + 1] = (short) (8000 * Math.Sin (2 * Math.PI * 660 * t));
	}
	// Start time in microseconds, multiplied before dividing: buffer 1 gets 1024 * 1000000 / 44100
	// = 23219, and buffer 2 gets 46439.
	buffers.Add ((samples, b * FramesPerBuffer * 1_000_000L / Rate));
}

var sink = new MemorySink ();
var transcoder = new AudioTrackTranscoder (new MemorySource (inputFormat, buffers), sink, new SameTime (), new CopyStretcher (), UpsampleAudioResampler.InterfaceConsts.Downsample);
transcoder.SetUp (MediaFormat.CreateAudioFormat ("audio/raw", 22050, 1));
// Loops on IsFinished alone, so the transcoder decides how many Transcode calls it takes.
while (!transcoder.IsFinished)
	transcoder.Transcode (false);
transcoder.Release ();

Print ("input ", inputFormat, buffers.SelectMany (b => b.Samples).ToArray ());
// Format stays null unless SetTrackFormat was called; the ! only silences the compiler.
Print ("output", sink.Format!, sink.Samples.SelectMany (s => s.Pcm).ToArray ());
Console.WriteLine ("times written (us): " + string.Join (", ", sink.Samples.Select (s => s.TimeUs)));

static void Print (string name, MediaFormat format, short[] samples)
{
	// For the input, 6144 shorts over 2 channels print as 3072 frames.
	int channels = format.GetInteger (MediaFormat.KeyChannelCount);
	Console.WriteLine ($"{name}: {format.GetString (MediaFormat.KeyMime)}, {format.GetInteger (MediaFormat.KeySampleRate)} Hz, {channels} channel(s), "
		+ $"{samples.Length / channels} frames, first samples {string.Join (" ", samples.Take (8))}");
}

/// <summary>The source: one audio track held in memory.</summary>
class MemorySource (MediaFormat format, List<(short[] Samples, long TimeUs)> buffers) : Java.Lang.Object, IDataSource
{
	int next;

	public MediaFormat GetTrackFormat (TrackType type) => format;
	public bool CanReadTrack (TrackType type) => type == TrackType.Audio;
	/// <summary>
	/// Drained once every buffer has been read; nothing resets next.
	/// </summary>
	public bool IsDrained => next == buffers.Count;

	public void ReadTrack (DataSourceChunk chunk)
	{
		var (samples, timeUs) = buffers [next++];
		// Puts the shorts' bytes, in the platform's byte order, at the chunk buffer's position:
		// 2048 shorts become 4096 bytes.
		chunk.Buffer.Put (MemoryMarshal.AsBytes<short> (samples).ToArray ());
		chunk.TimeUs = timeUs;
		chunk.Keyframe = true;
	}

	/// <summary>
	/// These members throw, so the source supports only a straight read of its one audio track from
	/// the start.
	/// </summary>
	public long DurationUs => throw new NotSupportedException ();
	public double[] GetLocation () => throw new NotSupportedException ();
	public int Orientation => throw new NotSupportedException ();
	public long ReadUs => throw new NotSupportedException ();
	public void ReleaseTrack (TrackType type) => throw new NotSupportedException ();
	public void Rewind () => throw new NotSupportedException ();
	public long SeekTo (long desiredTimestampUs) => throw new NotSupportedException ();
	public void SelectTrack (TrackType type) => throw new NotSupportedException ();
}

/// <summary>The sink: keeps the format and every sample written, the end of stream included.</summary>
class MemorySink : Java.Lang.Object, IDataSink
{
	public MediaFormat? Format;
	public readonly List<(short[] Pcm, long TimeUs)> Samples = [];

	/// <summary>
	/// Keeps only the latest format; the track type is ignored.
	/// </summary>
	public void SetTrackFormat (TrackType type, MediaFormat format) => Format = format;

	public void WriteTrack (TrackType type, ByteBuffer byteBuffer, MediaCodec.BufferInfo bufferInfo)
	{
		// Copies Size bytes from the buffer's current position; a zero Size still adds an entry
		// with its time.
		var bytes = new byte [bufferInfo.Size];
		byteBuffer.Get (bytes);
		// Cast reinterprets byte pairs as shorts in the platform's byte order; an odd trailing
		// byte would be dropped.
		Samples.Add ((MemoryMarshal.Cast<byte, short> (bytes).ToArray (), bufferInfo.PresentationTimeUs));
	}
}

/// <summary>Output times are the input times.</summary>
class SameTime : Java.Lang.Object, ITimeInterpolator
{
	public long Interpolate (TrackType type, long time) => time;
}

/// <summary>With the same times, the stretched length is the input's: a copy.</summary>
class CopyStretcher : Java.Lang.Object, IAudioStretcher
{
	/// <summary>
	/// Put copies everything remaining in input and advances both positions; it throws if output
	/// has too little room.
	/// </summary>
	public void Stretch (ShortBuffer input, ShortBuffer output, int channels) => output.Put (input);
}
