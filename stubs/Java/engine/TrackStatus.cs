// Java side of com.telvavo.transcoder.engine.TrackStatus (a Java enum): what a transcoding does to a track.
namespace com.telvavo.transcoder.engine;

public sealed class TrackStatus
{
	public static readonly TrackStatus ABSENT = new (), REMOVED = new (), PASS_THROUGH = new (), REENCODED = new ();

	TrackStatus () { }
}
