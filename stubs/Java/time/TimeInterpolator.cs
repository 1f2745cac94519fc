// Java side of com.telvavo.transcoder.time.TimeInterpolator: maps a track's input time to its output time.
using com.telvavo.transcoder.engine;

namespace com.telvavo.transcoder.time;

public interface TimeInterpolator
{
	long interpolate (TrackType type, long time);
}
