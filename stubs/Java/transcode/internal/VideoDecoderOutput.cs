// Java side of com.telvavo.transcoder.transcode.internal.VideoDecoderOutput: the surface that the decoder
// renders into; drawFrame draws the last frame, rotated and scaled, onto the current surface (the encoder's input).
using Android.Views;

namespace com.telvavo.transcoder.transcode.@internal;

public class VideoDecoderOutput
{
	readonly Surface surface = new ();
	int rotation;
	float scaleX = 1, scaleY = 1;

	public Surface getSurface () => surface;

	public void setRotation (int rotation) => this.rotation = rotation;

	public void setScale (float scaleX, float scaleY) => (this.scaleX, this.scaleY) = (scaleX, scaleY);

	public void drawFrame () => Surface.Current!.Draw (surface, rotation, scaleX, scaleY);

	public void release () => surface.Release ();
}
