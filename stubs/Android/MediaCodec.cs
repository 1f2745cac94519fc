// Stand-in for android.media.MediaCodec (a device): the raw codecs, which pass bytes through Android's
// buffer-queue API unchanged.
namespace Android.Media;

public class MediaCodec : Java.Lang.Object
{
	public sealed class BufferInfo : Java.Lang.Object
	{
		public int Offset, Size;
		public long PresentationTimeUs;
		public MediaCodecBufferFlags Flags;

		public void Set (int newOffset, int newSize, long newTimeUs, MediaCodecBufferFlags newFlags)
			=> (Offset, Size, PresentationTimeUs, Flags) = (newOffset, newSize, newTimeUs, newFlags);
	}
}

[Flags]
public enum MediaCodecBufferFlags
{
	None = 0,
	KeyFrame = 1,
	EndOfStream = 4,
}
