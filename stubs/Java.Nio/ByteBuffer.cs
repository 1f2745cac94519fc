// Stand-in for java.nio.Buffer and java.nio.ByteBuffer; the managed object is the Java object.
namespace Java.Nio;

/// <summary>A position, a limit and a capacity, as in java.nio.</summary>
public abstract class Buffer : Java.Lang.Object
{
	readonly int capacity;
	int position, limit;

	protected Buffer (int capacity) => this.capacity = limit = capacity;

	public int Capacity () => capacity;

	public int Position () => position;

	public Buffer Position (int newPosition)
	{
		position = newPosition;
		return this;
	}

	public int Limit () => limit;

	public int Remaining () => limit - position;

	public Buffer Clear ()
	{
		position = 0;
		limit = capacity;
		return this;
	}

	public Buffer Flip ()
	{
		limit = position;
		position = 0;
		return this;
	}

	/// <summary>Moves the position past count elements and returns where they start.</summary>
	protected int Next (int count)
	{
		if (count > Remaining ())
			throw new InvalidOperationException ($"{count} elements past the buffer's limit {limit} at {position}.");
		position += count;
		return position - count;
	}
}

public sealed class ByteBuffer : Buffer
{
	ByteBuffer (byte[] bytes) : base (bytes.Length) => Bytes = bytes;

	internal byte[] Bytes { get; }

	public static ByteBuffer Allocate (int capacity) => new (new byte [capacity]);

	public static ByteBuffer Wrap (byte[] array) => new (array);

	public ByteBuffer Put (byte[] src)
	{
		src.CopyTo (Bytes, Next (src.Length));
		return this;
	}

	public ByteBuffer Get (byte[] dst)
	{
		Array.Copy (Bytes, Next (dst.Length), dst, 0, dst.Length);
		return this;
	}

	/// <summary>The bytes from the position to the limit as 16-bit samples, little-endian, shared with this buffer.</summary>
	public ShortBuffer AsShortBuffer () => new (Bytes, Position (), Remaining () / 2);
}
