using System.Runtime.InteropServices;
using Android.Media;
using Java.Nio;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Sink;
using TelvaVo.TranscoderLib.Source;
using TelvaVo.TranscoderLib.Stretch;
using TelvaVo.TranscoderLib.Time;
using TelvaVo.TranscoderLib.Transcode;

namespace Dalvilio.Transcoder.Tests;

/// <summary>A caller's source: one track of samples held in memory.</summary>
class MemorySource (TrackType track, MediaFormat format, params (byte[] Data, long TimeUs, bool Keyframe)[] samples) : Java.Lang.Object, IDataSource
{
	int next;

	public bool CanReadTrack (TrackType type) => type == track;

	public MediaFormat GetTrackFormat (TrackType type) => format;

	public void ReadTrack (DataSourceChunk chunk)
	{
		var (data, timeUs, keyframe) = samples [next++];
		chunk.Buffer.Put (data);
		chunk.TimeUs = timeUs;
		chunk.Keyframe = keyframe;
	}

	public bool IsDrained => next == samples.Length;

	public long DurationUs => throw new NotSupportedException ();
	public double[] GetLocation () => throw new NotSupportedException ();
	public int Orientation => throw new NotSupportedException ();
	public long ReadUs => throw new NotSupportedException ();
	public void ReleaseTrack (TrackType type) => throw new NotSupportedException ();
	public void Rewind () => throw new NotSupportedException ();
	public long SeekTo (long desiredTimestampUs) => throw new NotSupportedException ();
	public void SelectTrack (TrackType type) => throw new NotSupportedException ();
}

/// <summary>A caller's sink: keeps the format and a copy of every sample written.</summary>
class MemorySink : Java.Lang.Object, IDataSink
{
	public MediaFormat? Format;
	public readonly List<(byte[] Data, long TimeUs, MediaCodecBufferFlags Flags)> Samples = [];

	public void SetTrackFormat (TrackType type, MediaFormat format) => Format = format;

	public void WriteTrack (TrackType type, ByteBuffer byteBuffer, MediaCodec.BufferInfo bufferInfo)
	{
		var data = new byte [bufferInfo.Size];
		byteBuffer.Get (data);
		Samples.Add ((data, bufferInfo.PresentationTimeUs, bufferInfo.Flags));
	}
}

/// <summary>A caller's interpolator: output time = input time x scale + shift.</summary>
class LinearInterpolator (long scale, long shift) : Java.Lang.Object, ITimeInterpolator
{
	public long Interpolate (TrackType type, long time) => time * scale + shift;
}

/// <summary>A caller's stretcher: fills the output by repeating or skipping whole frames (nearest neighbour).</summary>
class NearestStretcher : Java.Lang.Object, IAudioStretcher
{
	public void Stretch (ShortBuffer input, ShortBuffer output, int channels)
	{
		int start = input.Position (), inputFrames = input.Remaining () / channels, outputFrames = output.Remaining () / channels;
		for (int frame = 0; frame < outputFrames; frame++)
			for (int channel = 0; channel < channels; channel++)
				output.Put (input.Get (start + frame * inputFrames / outputFrames * channels + channel));
	}
}

static class Transcoding
{
	public static byte[] Pcm (params short[] samples) => MemoryMarshal.AsBytes<short> (samples).ToArray ();

	public static short[] Samples (byte[] pcm) => MemoryMarshal.Cast<byte, short> (pcm).ToArray ();

	/// <summary>A buffer ready to read: the samples from position 0 to the limit.</summary>
	public static ShortBuffer Buffer (params short[] samples)
	{
		var buffer = ShortBuffer.Allocate (samples.Length);
		buffer.Put (samples);
		buffer.Flip ();
		return buffer;
	}

	/// <summary>What was put into a buffer, from 0 to its position.</summary>
	public static short[] Written (ShortBuffer buffer)
	{
		buffer.Flip ();
		var samples = new short [buffer.Remaining ()];
		buffer.Get (samples);
		return samples;
	}

	/// <summary>Steps a transcoder until it is finished, as an engine would.</summary>
	public static void RunToEnd (ITrackTranscoder transcoder)
	{
		for (int steps = 0; !transcoder.IsFinished; steps++) {
			Assert.True (steps < 1000, "the transcoder never finished");
			transcoder.Transcode (false);
		}
	}
}
