// Java side of com.telvavo.transcoder.internal.MediaCodecBuffers: a codec's input and output buffers by index.
using Android.Media;
using Java.Nio;

namespace com.telvavo.transcoder.@internal;

public class MediaCodecBuffers (MediaCodec codec)
{
	public ByteBuffer getInputBuffer (int index) => codec.GetInputBuffer (index);

	public ByteBuffer getOutputBuffer (int index) => codec.GetOutputBuffer (index);
}
