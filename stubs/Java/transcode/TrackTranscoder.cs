// Java side of com.telvavo.transcoder.transcode.TrackTranscoder: transcodes one track, a step at a time.
using Android.Media;

namespace com.telvavo.transcoder.transcode;

public interface TrackTranscoder
{
	void setUp (MediaFormat desiredOutputFormat);

	/// <summary>One step; true if it did any work.</summary>
	bool transcode (bool forceInputEos);

	bool isFinished ();

	void release ();
}
