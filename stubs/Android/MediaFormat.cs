// Stand-in for android.media.MediaFormat: a media format as keys and values; the managed object is the Java object.
namespace Android.Media;

public class MediaFormat : Java.Lang.Object
{
}
