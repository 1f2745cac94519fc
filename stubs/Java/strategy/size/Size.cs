// Java side of com.telvavo.transcoder.strategy.size.Size: a width and a height, which a Resizer reads and makes.
namespace com.telvavo.transcoder.strategy.size;

public sealed class Size (int width, int height)
{
	public int getWidth () => width;

	public int getHeight () => height;
}
