/*
 * Checks that a video transcoder writes two 4 x 2 in-memory raw frames turned clockwise, at
 * shifted times, followed by an empty end-of-stream sample.
 */
using Android.Media;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Transcode;

namespace Dalvilio.Transcoder.Tests;

public class VideoTests
{
	[Fact]
	public void ReEncodesEachFrameTurnedByNinetyDegreesAtTheInterpolatedTimes ()
	{
		// 4 x 2 frames, one byte a pixel: rows 0 1 2 3 / 4 5 6 7.
		var source = new MemorySource (TrackType.Video, MediaFormat.CreateVideoFormat ("video/raw", 4, 2),
			([0, 1, 2, 3, 4, 5, 6, 7], 0, true),
			([10, 11, 12, 13, 14, 15, 16, 17], 33_000, false));
		var sink = new MemorySink ();
		var transcoder = new VideoTrackTranscoder (source, sink, new LinearInterpolator (1, 100), 90);

		// The requested output format swaps width and height to match the turned frames.
		transcoder.SetUp (MediaFormat.CreateVideoFormat ("video/raw", 2, 4));
		Transcoding.RunToEnd (transcoder);
		transcoder.Release ();

		// Turned clockwise, 2 x 4: rows 4 0 / 5 1 / 6 2 / 7 3.
		Assert.Equal (2, sink.Format!.GetInteger (MediaFormat.KeyWidth));
		Assert.Equal (4, sink.Format.GetInteger (MediaFormat.KeyHeight));
		// The third, empty sample marks the end of the stream, as checked below.
		Assert.Equal ([[4, 0, 5, 1, 6, 2, 7, 3], [14, 10, 15, 11, 16, 12, 17, 13], []], sink.Samples.Select (s => s.Data));
		// The interpolator moves 0 to 100 and 33,000 to 33,100.
		Assert.Equal ([100, 33_100], sink.Samples.Take (2).Select (s => s.TimeUs));
		Assert.Equal (MediaCodecBufferFlags.EndOfStream, sink.Samples [^1].Flags);
	}
}
