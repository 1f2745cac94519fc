/*
 * PassThroughTrackTranscoder copies each sample's bytes unchanged and only moves its time, and it
 * stops early when end of input is forced. NoOpTrackTranscoder is finished as soon as it is set up
 * and never produces output.
 */
using Android.Media;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Transcode;

namespace Dalvilio.Transcoder.Tests;

public class PassThroughTests
{
	static readonly MediaFormat Format = MediaFormat.CreateAudioFormat ("audio/raw", 44100, 2);

	/// <summary>
	/// Buffers at 0, 1000 and 2000 us; the first one's true marks a key frame, as the expected
	/// flags show.
	/// </summary>
	static MemorySource Source () => new (TrackType.Audio, Format, ([1, 2, 3], 0, true), ([4, 5], 1000, false), ([6, 7, 8, 9], 2000, false));

	[Fact]
	public void CopiesEverySampleUnchangedAtTheInterpolatedTimes ()
	{
		var sink = new MemorySink ();
		var transcoder = new PassThroughTrackTranscoder (Source (), sink, TrackType.Audio, new LinearInterpolator (2, 500));

		transcoder.SetUp (Format);
		Transcoding.RunToEnd (transcoder);
		transcoder.Release ();

		Assert.Same (Format, sink.Format);
		Assert.Equal ([[1, 2, 3], [4, 5], [6, 7, 8, 9], []], sink.Samples.Select (s => s.Data));
		// LinearInterpolator (2, 500) gives 2 x t + 500, so 0, 1000 and 2000 become 500, 2500 and
		// 4500; the end-of-stream entry has 0.
		Assert.Equal ([500, 2500, 4500, 0], sink.Samples.Select (s => s.TimeUs));
		Assert.Equal ([MediaCodecBufferFlags.KeyFrame, MediaCodecBufferFlags.None, MediaCodecBufferFlags.None, MediaCodecBufferFlags.EndOfStream], sink.Samples.Select (s => s.Flags));
	}

	[Fact]
	public void ForcedInputEndOfStreamEndsTheTrackEarly ()
	{
		var sink = new MemorySink ();
		var transcoder = new PassThroughTrackTranscoder (Source (), sink, TrackType.Audio, new LinearInterpolator (1, 0));
		transcoder.SetUp (Format);

		Assert.True (transcoder.Transcode (false));
		// Forcing end of input after the first sample skips the other two, so only the key frame
		// and the end of stream reach the sink.
		Assert.True (transcoder.Transcode (true));

		Assert.True (transcoder.IsFinished);
		Assert.False (transcoder.Transcode (false));
		Assert.Equal ([MediaCodecBufferFlags.KeyFrame, MediaCodecBufferFlags.EndOfStream], sink.Samples.Select (s => s.Flags));
	}

	[Fact]
	public void NoOpTranscoderSkipsTheTrack ()
	{
		var transcoder = new NoOpTrackTranscoder ();

		transcoder.SetUp (Format);

		Assert.True (transcoder.IsFinished);
		Assert.False (transcoder.Transcode (false));
		transcoder.Release ();
	}
}
