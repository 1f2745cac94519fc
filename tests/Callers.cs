using Android.Media;
using Java.Nio;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Sink;
using TelvaVo.TranscoderLib.Source;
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

static class Transcoding
{
	/// <summary>Steps a transcoder until it is finished, as an engine would.</summary>
	public static void RunToEnd (ITrackTranscoder transcoder)
	{
		for (int steps = 0; !transcoder.IsFinished; steps++) {
			Assert.True (steps < 1000, "the transcoder never finished");
			transcoder.Transcode (false);
		}
	}
}
