/*
 * Exercises the two validators' answers for pairs of track statuses. Also shows that a Java object
 * is refused when wrapped as an interface its class does not implement.
 */
using Android.Runtime;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Transcode;
using TelvaVo.TranscoderLib.Validator;

namespace Dalvilio.Transcoder.Tests;

public class ValidatorTests
{
	[Fact]
	public void WriteVideoValidatorWritesOnlyWhenTheVideoChangedAndWriteAlwaysValidatorAlways ()
	{
		var video = new WriteVideoValidator ();
		var always = new WriteAlwaysValidator ();

		// Only the first status decides: Reencoded and Removed give true, PassThrough and Absent
		// false, whatever the second.
		Assert.True (video.Validate (TrackStatus.Reencoded, TrackStatus.Absent));
		Assert.True (video.Validate (TrackStatus.Removed, TrackStatus.PassThrough));
		Assert.False (video.Validate (TrackStatus.PassThrough, TrackStatus.Reencoded));
		Assert.False (video.Validate (TrackStatus.Absent, TrackStatus.Removed));
		Assert.True (always.Validate (TrackStatus.Absent, TrackStatus.Absent));
		Assert.True (always.Validate (TrackStatus.PassThrough, TrackStatus.Removed));
	}

	[Fact]
	public void AJavaObjectThatIsNoTrackTranscoderCannotBeWrappedAsOne ()
	{
		var validator = new WriteAlwaysValidator ();

		// The validator's Java class is not a TrackTranscoder, so the wrap fails and the message
		// names the Java interface.
		var error = Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<ITrackTranscoder> (validator.Handle, JniHandleOwnership.DoNotTransfer));
		Assert.Contains ("com.telvavo.transcoder.transcode.TrackTranscoder", error.Message);
	}
}
