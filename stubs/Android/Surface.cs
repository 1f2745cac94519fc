// Stand-in for android.view.Surface and the GL drawing onto it (a renderer): a raw frame, one byte a pixel,
// that a decoder renders into or that feeds an encoder's input.
namespace Android.Views;

public class Surface : Java.Lang.Object
{
	/// <summary>The surface that drawing goes to on this thread, as EGL's current surface.</summary>
	[ThreadStatic] static Surface? current;

	readonly Action<byte[], long>? encoder;
	int width, height;
	byte[] pixels = [];

	public Surface () { }

	/// <summary>An encoder's input surface: what is drawn on it goes to the encoder.</summary>
	internal Surface (int width, int height, Action<byte[], long> encoder)
		=> (this.width, this.height, pixels, this.encoder) = (width, height, new byte [width * height], encoder);

	internal static Surface? Current => current;

	internal void MakeCurrent () => current = this;

	/// <summary>A decoder renders a decoded frame.</summary>
	internal void Render (byte[] frame, int frameWidth, int frameHeight) => (pixels, width, height) = (frame, frameWidth, frameHeight);

	/// <summary>Draws a frame turned clockwise by 0, 90, 180 or 270 degrees, stretched to fill this surface and
	/// then scaled about its centre; nearest neighbour, black where the frame does not reach.</summary>
	internal void Draw (Surface frame, int rotation, float scaleX, float scaleY)
	{
		bool turned = rotation % 180 != 0;
		int turnedWidth = turned ? frame.height : frame.width, turnedHeight = turned ? frame.width : frame.height;
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++) {
				double u = ((x + 0.5) / width - 0.5) / scaleX + 0.5, v = ((y + 0.5) / height - 0.5) / scaleY + 0.5;
				if (u < 0 || u >= 1 || v < 0 || v >= 1) {
					pixels [y * width + x] = 0;
					continue;
				}
				int tx = (int) (u * turnedWidth), ty = (int) (v * turnedHeight);
				var (fx, fy) = rotation switch {
					90 => (ty, frame.height - 1 - tx),
					180 => (frame.width - 1 - tx, frame.height - 1 - ty),
					270 => (frame.width - 1 - ty, tx),
					_ => (tx, ty),
				};
				pixels [y * width + x] = frame.pixels [fy * frame.width + fx];
			}
	}

	/// <summary>Hands what was drawn to the encoder, at that time.</summary>
	internal void SwapBuffers (long presentationTimeUs) => encoder! ((byte[]) pixels.Clone (), presentationTimeUs);

	public void Release () { }
}
