// Java side of com.telvavo.transcoder.transcode.NoOpTrackTranscoder: a track that is skipped.
using Android.Media;

namespace com.telvavo.transcoder.transcode;

public class NoOpTrackTranscoder : TrackTranscoder
{
	public void setUp (MediaFormat desiredOutputFormat) { }

	public bool transcode (bool forceInputEos) => false;

	public bool isFinished () => true;

	public void release () { }
}
