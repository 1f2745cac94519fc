// Stand-in for java.nio.ShortBuffer: 16-bit samples over bytes (little-endian, as a ByteBuffer's view in native
// order on a device); the managed object is the Java object.
using System.Buffers.Binary;

namespace Java.Nio;

public sealed class ShortBuffer : Buffer
{
	readonly byte[] bytes;
	readonly int offset;

	internal ShortBuffer (byte[] bytes, int offset, int capacity) : base (capacity) => (this.bytes, this.offset) = (bytes, offset);

	public static ShortBuffer Allocate (int capacity) => new (new byte [2 * capacity], 0, capacity);

	/// <summary>The sample at an index, whatever the position.</summary>
	public short Get (int index) => BinaryPrimitives.ReadInt16LittleEndian (bytes.AsSpan (offset + 2 * index));

	public short Get () => Get (Next (1));

	public ShortBuffer Get (short[] dst)
	{
		for (int i = 0; i < dst.Length; i++)
			dst [i] = Get ();
		return this;
	}

	public ShortBuffer Put (short value)
	{
		BinaryPrimitives.WriteInt16LittleEndian (bytes.AsSpan (offset + 2 * Next (1)), value);
		return this;
	}

	public ShortBuffer Put (short[] src)
	{
		foreach (var value in src)
			Put (value);
		return this;
	}

	public ShortBuffer Put (ShortBuffer src)
	{
		while (src.Remaining () > 0)
			Put (src.Get ());
		return this;
	}
}
