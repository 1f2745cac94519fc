/*
 * Managed subclasses of BaseTrackTranscoder are driven through their overrides from the Java side.
 * An audio subclass builds its own AudioEngine in OnCodecsStarted, then hands it each decoded
 * buffer and each chance to feed the encoder. A second subclass overrides only the encoder's
 * format hook and calls base. A video subclass configures both codecs itself, with a rotated and
 * scaled decoder surface feeding an encoder input surface, and draws and stamps each frame.
 */
using Android.Media;
using Java.Nio;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Internal;
using TelvaVo.TranscoderLib.Resample;
using TelvaVo.TranscoderLib.Sink;
using TelvaVo.TranscoderLib.Source;
using TelvaVo.TranscoderLib.Stretch;
using TelvaVo.TranscoderLib.Time;
using TelvaVo.TranscoderLib.Transcode;
using TelvaVo.TranscoderLib.Transcode.Internal;
using static Dalvilio.Transcoder.Tests.Transcoding;

namespace Dalvilio.Transcoder.Tests;

public class SubclassTests
{
	/// <summary>A caller's audio transcoder: its own AudioEngine, made when the codecs start.</summary>
	class AudioSubclass (IDataSource source, IDataSink sink, ITimeInterpolator interpolator, IAudioStretcher stretcher, IAudioResampler resampler)
		: BaseTrackTranscoder (source, sink, TrackType.Audio)
	{
		/// <summary>
		/// Null until OnCodecsStarted; the drain and feed hooks dereference it, so they rely on the
		/// codecs starting first.
		/// </summary>
		AudioEngine? engine;

		protected override void OnCodecsStarted (MediaFormat? inputFormat, MediaFormat? outputFormat, MediaCodec? decoder, MediaCodec? encoder)
			=> engine = new AudioEngine (decoder, inputFormat, encoder, outputFormat, interpolator, stretcher, resampler);

		protected override void OnDrainDecoder (MediaCodec decoder, int bufferIndex, ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
			=> engine!.DrainDecoder (bufferIndex, bufferData, presentationTimeUs, endOfStream);

		protected override bool OnFeedEncoder (MediaCodec encoder, MediaCodecBuffers encoderBuffers, long timeoutUs) => engine!.FeedEncoder (encoderBuffers, timeoutUs);
	}

	static MemorySource StereoSource () => new (TrackType.Audio, MediaFormat.CreateAudioFormat ("audio/raw", 44100, 2),
		(Pcm (100, 300, -40, -20, 7, 9, 1000, -1000), 0, true));

	[Fact]
	public void ACallersAudioSubclassReEncodesThroughItsOwnEngine ()
	{
		var sink = new MemorySink ();
		// The interpolator adds 250 us: the buffer at 0 goes out at 250, and its 90 us length is
		// unchanged.
		var transcoder = new AudioSubclass (StereoSource (), sink, new LinearInterpolator (1, 250), new NearestStretcher (), UpsampleAudioResampler.InterfaceConsts.Downsample);

		transcoder.SetUp (MediaFormat.CreateAudioFormat ("audio/raw", 22050, 1));
		RunToEnd (transcoder);
		transcoder.Release ();

		// Four frames stay four after the 1x stretch; halving the rate keeps frames 0 and 2, (100,
		// 300) and (7, 9), which average to 200 and 8.
		Assert.Equal ([[200, 8], []], sink.Samples.Select (s => Samples (s.Data)));
		Assert.Equal (250, sink.Samples [0].TimeUs);
	}

	/// <summary>Counts the encoder's format changes and hands each on to the Java default.</summary>
	class FormatCountingSubclass (IDataSource source, IDataSink sink)
		: AudioSubclass (source, sink, new LinearInterpolator (1, 0), new NearestStretcher (), UpsampleAudioResampler.InterfaceConsts.Downsample)
	{
		public int FormatChanges;

		protected override void OnEncoderOutputFormatChanged (MediaCodec encoder, MediaFormat format)
		{
			FormatChanges++;
			// The base call hands the format to the Java default; a loop back into this override
			// would count more than one change.
			base.OnEncoderOutputFormatChanged (encoder, format);
		}
	}

	[Fact]
	public void HooksLeftAloneRunTheirJavaDefaultAndABaseCallRunsJavaWithoutLooping ()
	{
		var sink = new MemorySink ();
		var desired = MediaFormat.CreateAudioFormat ("audio/raw", 22050, 1);
		var transcoder = new FormatCountingSubclass (StereoSource (), sink);

		transcoder.SetUp (desired);
		RunToEnd (transcoder);

		// Configure and start are left alone (the codecs ran); the format reached the sink through the Java default.
		Assert.Equal (1, transcoder.FormatChanges);
		Assert.Same (desired, sink.Format);
		// One data sample and the end of stream.
		Assert.Equal (2, sink.Samples.Count);
	}

	/// <summary>A caller's video transcoder: its own decoder output and encoder input, turned and scaled.</summary>
	class VideoSubclass (IDataSource source, IDataSink sink, int rotation, float scaleX, float scaleY)
		: BaseTrackTranscoder (source, sink, TrackType.Video)
	{
		/// <summary>
		/// Made in the configure hooks; Release dereferences both, so it must come after the codecs
		/// were configured.
		/// </summary>
		VideoDecoderOutput? output;
		VideoEncoderInput? input;
		MediaCodec? encoder;

		protected override void OnConfigureEncoder (MediaFormat format, MediaCodec encoder)
		{
			// The Java default configures the encoder first, since MediaCodec allows
			// CreateInputSurface only after configure and before start.
			base.OnConfigureEncoder (format, encoder);
			this.encoder = encoder;
			input = new VideoEncoderInput (encoder.CreateInputSurface ());
		}

		protected override void OnConfigureDecoder (MediaFormat format, MediaCodec decoder)
		{
			output = new VideoDecoderOutput ();
			output.SetRotation (rotation);
			output.SetScale (scaleX, scaleY);
			// No base call: the decoder is configured once, here, to render into the surface that
			// turns and scales.
			decoder.Configure (format, output.Surface, null, 0);
		}

		protected override void OnDrainDecoder (MediaCodec decoder, int bufferIndex, ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
		{
			// The render flag is true for frames, so each is drawn to the surface; the
			// end-of-stream buffer is released without rendering.
			decoder.ReleaseOutputBuffer (bufferIndex, !endOfStream);
			if (endOfStream) {
				// An encoder fed through a surface gets its end of stream this way, not through an
				// input buffer.
				encoder!.SignalEndOfInputStream ();
				return;
			}
			output!.DrawFrame ();
			// Draws the decoded frame through the rotation and scale, then stamps it 7 us after
			// its input time.
			input!.OnFrame (presentationTimeUs + 7);
		}

		/// <summary>
		/// Frames reach the encoder only through its input surface, so there is never a buffer to
		/// feed.
		/// </summary>
		protected override bool OnFeedEncoder (MediaCodec encoder, MediaCodecBuffers encoderBuffers, long timeoutUs) => false;

		public override void Release ()
		{
			output!.Release ();
			input!.Release ();
			base.Release ();
		}
	}

	[Fact]
	public void ACallersVideoSubclassDrawsEachFrameWithItsRotationAndScale ()
	{
		// 4 x 2: rows 1 2 3 4 / 5 6 7 8; turned clockwise: 5 1 / 6 2 / 7 3 / 8 4.
		var source = new MemorySource (TrackType.Video, MediaFormat.CreateVideoFormat ("video/raw", 4, 2), ([1, 2, 3, 4, 5, 6, 7, 8], 1000, true));
		var sink = new MemorySink ();
		// A 90 degree turn makes the 4 x 2 frame 2 x 4, hence the 2 x 4 format given to SetUp; the
		// scale halves only the height.
		var transcoder = new VideoSubclass (source, sink, 90, 1f, 0.5f);

		transcoder.SetUp (MediaFormat.CreateVideoFormat ("video/raw", 2, 4));
		RunToEnd (transcoder);
		transcoder.Release ();

		// Half the height about the centre: the middle two rows take rows 1 and 3 of the turned frame, black around.
		Assert.Equal ([[0, 0, 6, 2, 8, 4, 0, 0], []], sink.Samples.Select (s => s.Data));
		// 1000 us plus the 7 that OnDrainDecoder adds.
		Assert.Equal (1007, sink.Samples [0].TimeUs);
	}
}
