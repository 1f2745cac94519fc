// Stand-in for java.nio.ShortBuffer; the managed object is the Java object.
namespace Java.Nio;

public class ShortBuffer : Java.Lang.Object
{
}
