// Stand-in for java.nio.ByteBuffer; the managed object is the Java object.
namespace Java.Nio;

public class ByteBuffer : Java.Lang.Object
{
}
