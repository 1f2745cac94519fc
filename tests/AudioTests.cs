/*
 * Runs the audio path end to end and then piece by piece. A stereo 44100 Hz source is re-encoded
 * through AudioTrackTranscoder with a preset resampler, a managed IAudioResampler and a managed
 * subclass of the bound upsampler, each reached from the Java side. The preset resamplers and
 * remixers are then called directly on small ShortBuffers. The expected samples come from
 * stretching each buffer to its interpolated length, changing the rate, and averaging or copying
 * channels.
 */
using Android.Media;
using Java.Nio;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Remix;
using TelvaVo.TranscoderLib.Resample;
using TelvaVo.TranscoderLib.Transcode;
using static Dalvilio.Transcoder.Tests.Transcoding;

namespace Dalvilio.Transcoder.Tests;

public class AudioTests
{
	/// <summary>
	/// Shared by every test here; at this rate a buffer of four stereo frames lasts 4 x 1e6 / 44100
	/// = 90 us after integer division, the figure the expected outputs below are traced from.
	/// </summary>
	static readonly MediaFormat Stereo44100 = MediaFormat.CreateAudioFormat ("audio/raw", 44100, 2);

	/// <summary>Two buffers of four stereo frames, the second at 1000 us.</summary>
	static MemorySource StereoSource () => new (TrackType.Audio, Stereo44100,
		(Pcm (100, 300, -40, -20, 7, 9, 1000, -1000), 0, true),
		(Pcm (2, 4, 6, 8, 10, 12, 14, 16), 1000, false));

	[Fact]
	public void ReEncodesStereoToMonoAtHalfTheRateStretchedToTheInterpolatedTimes ()
	{
		var desired = MediaFormat.CreateAudioFormat ("audio/raw", 22050, 1);
		var sink = new MemorySink ();
		// The downsampling preset fits because the rate falls from 44100 to 22050; the preset for
		// the other direction would throw.
		var transcoder = new AudioTrackTranscoder (StereoSource (), sink, new LinearInterpolator (2, 0), new NearestStretcher (), UpsampleAudioResampler.InterfaceConsts.Downsample);

		transcoder.SetUp (desired);
		RunToEnd (transcoder);
		transcoder.Release ();

		// Twice as long, then half the rate: as many frames as went in, each the mean of its stereo pair.
		Assert.Equal (22050, sink.Format!.GetInteger (MediaFormat.KeySampleRate));
		Assert.Equal (1, sink.Format.GetInteger (MediaFormat.KeyChannelCount));
		// Each buffer's 90 us is doubled to 180 us, which is round (180 x 44100 / 1e6) = 8 stereo
		// frames, halved in rate to 4. Each pair then averages, as (100 + 300) / 2 = 200. The
		// last, empty, entry is the end of stream.
		Assert.Equal ([[200, -30, 8, 0], [3, 7, 11, 15], []], sink.Samples.Select (s => Samples (s.Data)));
		// The interpolator doubles each time, so 1000 becomes 2000; the end-of-stream entry
		// carries 0.
		Assert.Equal ([0, 2000, 0], sink.Samples.Select (s => s.TimeUs));
		Assert.Equal (MediaCodecBufferFlags.EndOfStream, sink.Samples [^1].Flags);
	}

	/// <summary>A caller's resampler that keeps the second frame of each pair.</summary>
	class OddFramesResampler : Java.Lang.Object, IAudioResampler
	{
		/// <summary>
		/// One entry per call, so a test can count the calls and see the rates and channel count
		/// passed from Java.
		/// </summary>
		public readonly List<(int InputRate, int OutputRate, int Channels)> Calls = [];

		public void Resample (ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels)
		{
			Calls.Add ((inputSampleRate, outputSampleRate, channels));
			// Consumes two frames per step, drops the first and copies the second; a lone frame
			// left at the end stays unread in inputBuffer.
			while (inputBuffer.Remaining () >= 2 * channels) {
				for (int channel = 0; channel < channels; channel++)
					inputBuffer.Get ();
				for (int channel = 0; channel < channels; channel++)
					outputBuffer.Put (inputBuffer.Get ());
			}
		}
	}

	/// <summary>A caller's subclass of the bound resampler that counts its calls and lets Java resample.</summary>
	class CountingResampler : UpsampleAudioResampler
	{
		public int Calls;

		public override void Resample (ShortBuffer? inputBuffer, int inputSampleRate, ShortBuffer? outputBuffer, int outputSampleRate, int channels)
		{
			Calls++;
			// The base call resamples on the Java side; the test's count of exactly 2 shows it
			// does not come back into this override.
			base.Resample (inputBuffer, inputSampleRate, outputBuffer, outputSampleRate, channels);
		}
	}

	[Fact]
	public void ReEncodeReachesTheCallersOwnResampler ()
	{
		var resampler = new OddFramesResampler ();
		var sink = new MemorySink ();
		// The 1x interpolator leaves each buffer at 90 us, round (90 x 44100 / 1e6) = 4 frames, so
		// only the resampler changes the frame count.
		var transcoder = new AudioTrackTranscoder (StereoSource (), sink, new LinearInterpolator (1, 0), new NearestStretcher (), resampler);

		transcoder.SetUp (MediaFormat.CreateAudioFormat ("audio/raw", 22050, 1));
		RunToEnd (transcoder);

		// One call per data buffer, none for the end of stream; the channel count is still 2
		// because remixing to mono comes after resampling.
		Assert.Equal ([(44100, 22050, 2), (44100, 22050, 2)], resampler.Calls);
		// Of the frames (100, 300), (-40, -20), (7, 9) and (1000, -1000) the resampler keeps the
		// second and fourth, which average to -30 and 0.
		Assert.Equal ([[-30, 0], [7, 15], []], sink.Samples.Select (s => Samples (s.Data)));

		// A subclass's override is reached too, and its base call resamples on the Java side.
		var subclass = new CountingResampler ();
		sink = new MemorySink ();
		transcoder = new AudioTrackTranscoder (StereoSource (), sink, new LinearInterpolator (1, 0), new NearestStretcher (), subclass);

		// 88200 Hz makes this a rise in rate, which the upsampler accepts; at 22050 it would
		// throw.
		transcoder.SetUp (MediaFormat.CreateAudioFormat ("audio/raw", 88200, 1));
		RunToEnd (transcoder);

		Assert.Equal (2, subclass.Calls);
		// Doubling the rate repeats each of the four averaged frames.
		Assert.Equal ([200, 200, -30, -30, 8, 8, 0, 0], Samples (sink.Samples [0].Data));
	}

	[Fact]
	public void ResamplersChangeTheRateOfInterleavedFrames ()
	{
		var upsampled = ShortBuffer.Allocate (8);
		// Two stereo frames at twice the rate become four, each input frame written twice.
		new UpsampleAudioResampler ().Resample (Buffer (1, 2, 3, 4), 22050, upsampled, 44100, 2);
		Assert.Equal ([1, 2, 1, 2, 3, 4, 3, 4], Written (upsampled));

		var downsampled = ShortBuffer.Allocate (2);
		// Halving the rate keeps frame 0 of the two.
		UpsampleAudioResampler.InterfaceConsts.Downsample.Resample (Buffer (1, 2, 3, 4), 44100, downsampled, 22050, 2);
		Assert.Equal ([1, 2], Written (downsampled));

		var passed = ShortBuffer.Allocate (4);
		UpsampleAudioResampler.InterfaceConsts.Passthrough.Resample (Buffer (1, 2, 3, 4), 44100, passed, 44100, 2);
		Assert.Equal ([1, 2, 3, 4], Written (passed));

		var doubled = ShortBuffer.Allocate (4);
		UpsampleAudioResampler.InterfaceConsts.Upsample.Resample (Buffer (5, 6), 22050, doubled, 44100, 1);
		Assert.Equal ([5, 5, 6, 6], Written (doubled));
	}

	[Fact]
	public void EachResamplerRefusesTheDirectionItIsNotFor ()
	{
		var output = ShortBuffer.Allocate (16);

		Assert.Throws<ArgumentException> (() => new UpsampleAudioResampler ().Resample (Buffer (1, 2), 44100, output, 22050, 2));
		Assert.Throws<ArgumentException> (() => UpsampleAudioResampler.InterfaceConsts.Downsample.Resample (Buffer (1, 2), 22050, output, 44100, 2));
		// Passthrough refuses any change of rate, in either direction.
		Assert.Throws<ArgumentException> (() => UpsampleAudioResampler.InterfaceConsts.Passthrough.Resample (Buffer (1, 2), 22050, output, 44100, 2));
		// The shared output is still at position 0, so each check throws before anything is
		// written.
		Assert.Equal (0, output.Position ());
	}

	[Fact]
	public void RemixersDownmixUpmixAndPassThrough ()
	{
#pragma warning disable CS0618 // AudioRemixer is obsolete in favour of IAudioRemixer, whose constants are the same Java objects.
		Assert.Same (IAudioRemixer.Downmix, AudioRemixer.Downmix);
		Assert.Same (IAudioRemixer.Upmix, AudioRemixer.Upmix);
		Assert.Same (IAudioRemixer.Passthrough, AudioRemixer.Passthrough);
#pragma warning restore CS0618

		var mono = ShortBuffer.Allocate (2);
		IAudioRemixer.Downmix.Remix (Buffer (10, 20, -5, -8), mono);
		// Each pair averages: (10 + 20) / 2 = 15, and -5 with -8 gives -6.5, kept as -6.
		Assert.Equal ([15, -6], Written (mono));

		var stereo = ShortBuffer.Allocate (4);
		IAudioRemixer.Upmix.Remix (Buffer (3, -4), stereo);
		// Each mono sample goes to both channels.
		Assert.Equal ([3, 3, -4, -4], Written (stereo));

		var copy = ShortBuffer.Allocate (3);
		IAudioRemixer.Passthrough.Remix (Buffer (1, 2, 3), copy);
		Assert.Equal ([1, 2, 3], Written (copy));
	}
}
