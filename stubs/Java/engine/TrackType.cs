// Java side of com.telvavo.transcoder.engine.TrackType (a Java enum).
namespace com.telvavo.transcoder.engine;

public sealed class TrackType
{
	public static readonly TrackType AUDIO = new (), VIDEO = new ();

	TrackType () { }
}
