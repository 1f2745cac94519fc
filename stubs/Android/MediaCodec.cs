// Stand-in for android.media.MediaCodec (a device): the raw codecs, which pass bytes through Android's
// buffer-queue API unchanged.
namespace Android.Media;

public class MediaCodec : Java.Lang.Object
{
	public sealed class BufferInfo : Java.Lang.Object
	{
	}
}
