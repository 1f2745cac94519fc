// Java side of com.telvavo.transcoder.sink.DataSink, the members that the transcoders call.
using Android.Media;
using Java.Nio;
using com.telvavo.transcoder.engine;

namespace com.telvavo.transcoder.sink;

public interface DataSink
{
	void setTrackFormat (TrackType type, MediaFormat format);

	void writeTrack (TrackType type, ByteBuffer byteBuffer, MediaCodec.BufferInfo bufferInfo);
}
