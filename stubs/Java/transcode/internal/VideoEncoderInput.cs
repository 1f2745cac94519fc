// Java side of com.telvavo.transcoder.transcode.internal.VideoEncoderInput: makes the encoder's input surface the
// one that drawing goes to; onFrame hands the drawn frame to the encoder at that time.
using Android.Views;

namespace com.telvavo.transcoder.transcode.@internal;

public class VideoEncoderInput
{
	readonly Surface surface;

	public VideoEncoderInput (Surface surface)
	{
		this.surface = surface;
		surface.MakeCurrent ();
	}

	public void onFrame (long presentationTimeUs) => surface.SwapBuffers (presentationTimeUs);

	public void release () => surface.Release ();
}
