// Java side of com.telvavo.transcoder.source.DataSource, the members that the transcoders call, and
// DataSource$Chunk: the buffer that the source puts one sample into, its time and whether it is a key frame.
using Android.Media;
using Java.Nio;
using com.telvavo.transcoder.engine;

namespace com.telvavo.transcoder.source;

public interface DataSource
{
	MediaFormat getTrackFormat (TrackType type);

	/// <summary>Whether the next sample belongs to this track.</summary>
	bool canReadTrack (TrackType type);

	void readTrack (Chunk chunk);

	bool isDrained ();

	public class Chunk
	{
		public ByteBuffer buffer = null!;
		public long timeUs;
		public bool keyframe;
	}
}
