// Java side of com.telvavo.transcoder.validator: whether the output is worth writing, given what happened to
// the video and the audio track.
using com.telvavo.transcoder.engine;

namespace com.telvavo.transcoder.validator;

public interface Validator
{
	bool validate (TrackStatus videoStatus, TrackStatus audioStatus);
}

public class WriteAlwaysValidator : Validator
{
	public bool validate (TrackStatus videoStatus, TrackStatus audioStatus) => true;
}

/// <summary>Writes only when the video track changed: re-encoded or removed, whatever the audio.</summary>
public class WriteVideoValidator : Validator
{
	public bool validate (TrackStatus videoStatus, TrackStatus audioStatus)
		=> videoStatus == TrackStatus.REENCODED || videoStatus == TrackStatus.REMOVED;
}
