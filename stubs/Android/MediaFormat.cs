// Stand-in for android.media.MediaFormat: a media format as keys and values; the managed object is the Java object.
namespace Android.Media;

public class MediaFormat : Java.Lang.Object
{
	public const string KeyMime = "mime", KeySampleRate = "sample-rate", KeyChannelCount = "channel-count", KeyWidth = "width", KeyHeight = "height";

	readonly Dictionary<string, object> values = [];

	public static MediaFormat CreateAudioFormat (string mime, int sampleRate, int channelCount)
	{
		var format = new MediaFormat ();
		format.values [KeyMime] = mime;
		format.values [KeySampleRate] = sampleRate;
		format.values [KeyChannelCount] = channelCount;
		return format;
	}

	public static MediaFormat CreateVideoFormat (string mime, int width, int height)
	{
		var format = new MediaFormat ();
		format.values [KeyMime] = mime;
		format.values [KeyWidth] = width;
		format.values [KeyHeight] = height;
		return format;
	}

	public string? GetString (string name) => (string?) values.GetValueOrDefault (name);

	/// <summary>
	/// A missing key throws KeyNotFoundException in this stub, where Android throws
	/// NullPointerException.
	/// </summary>
	public int GetInteger (string name) => (int) values [name];
}
