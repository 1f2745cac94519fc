// Java side of com.telvavo.transcoder.transcode.PassThroughTrackTranscoder: copies a track's samples from
// the source to the sink unchanged, at the interpolator's times.
using Android.Media;
using Java.Nio;
using com.telvavo.transcoder.engine;
using com.telvavo.transcoder.sink;
using com.telvavo.transcoder.source;
using com.telvavo.transcoder.time;

namespace com.telvavo.transcoder.transcode;

public class PassThroughTrackTranscoder (DataSource source, DataSink sink, TrackType type, TimeInterpolator interpolator) : TrackTranscoder
{
	/// <summary>The largest sample that the copy takes.</summary>
	const int MaxSampleSize = 1 << 20;

	readonly DataSource.Chunk chunk = new () { buffer = ByteBuffer.Allocate (MaxSampleSize) };
	readonly MediaCodec.BufferInfo info = new ();
	bool finished;

	/// <summary>The output format is the track's own.</summary>
	public void setUp (MediaFormat desiredOutputFormat) => sink.setTrackFormat (type, source.getTrackFormat (type));

	public bool transcode (bool forceInputEos)
	{
		if (finished)
			return false;
		chunk.buffer.Clear ();
		if (forceInputEos || source.isDrained ()) {
			chunk.buffer.Flip ();
			info.Set (0, 0, 0, MediaCodecBufferFlags.EndOfStream);
			sink.writeTrack (type, chunk.buffer, info);
			finished = true;
			return true;
		}
		if (!source.canReadTrack (type))
			return false;
		source.readTrack (chunk);
		chunk.buffer.Flip ();
		info.Set (0, chunk.buffer.Remaining (), interpolator.interpolate (type, chunk.timeUs), chunk.keyframe ? MediaCodecBufferFlags.KeyFrame : MediaCodecBufferFlags.None);
		sink.writeTrack (type, chunk.buffer, info);
		return true;
	}

	public bool isFinished () => finished;

	public void release () { }
}
