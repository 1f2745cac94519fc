// Java side of com.telvavo.transcoder.transcode.VideoTrackTranscoder: the decoder renders into a
// VideoDecoderOutput turned by the rotation, each frame is drawn onto the encoder's input surface at its
// interpolated time, and the input's end of stream is signalled to the encoder.
using Android.Media;
using Java.Nio;
using com.telvavo.transcoder.engine;
using com.telvavo.transcoder.@internal;
using com.telvavo.transcoder.sink;
using com.telvavo.transcoder.source;
using com.telvavo.transcoder.time;
using com.telvavo.transcoder.transcode.@internal;

namespace com.telvavo.transcoder.transcode;

public class VideoTrackTranscoder (DataSource source, DataSink sink, TimeInterpolator interpolator, int rotation)
	: BaseTrackTranscoder (source, sink, TrackType.VIDEO)
{
	VideoDecoderOutput decoderOutput = null!;
	VideoEncoderInput encoderInput = null!;

	protected override void onConfigureEncoder (MediaFormat format, MediaCodec encoder)
	{
		base.onConfigureEncoder (format, encoder);
		encoderInput = new VideoEncoderInput (encoder.CreateInputSurface ());
	}

	protected override void onConfigureDecoder (MediaFormat format, MediaCodec decoder)
	{
		decoderOutput = new VideoDecoderOutput ();
		decoderOutput.setRotation (rotation);
		decoder.Configure (format, decoderOutput.getSurface (), null, 0);
	}

	protected override void onDrainDecoder (MediaCodec decoder, int bufferIndex, ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
	{
		decoder.ReleaseOutputBuffer (bufferIndex, !endOfStream);
		if (endOfStream) {
			encoder.SignalEndOfInputStream ();
			return;
		}
		decoderOutput.drawFrame ();
		encoderInput.onFrame (interpolator.interpolate (TrackType.VIDEO, presentationTimeUs));
	}

	/// <summary>The encoder is fed through its input surface.</summary>
	protected override bool onFeedEncoder (MediaCodec encoder, MediaCodecBuffers encoderBuffers, long timeoutUs) => false;

	public override void release ()
	{
		decoderOutput?.release ();
		encoderInput?.release ();
		base.release ();
	}
}
