// Java side of com.telvavo.transcoder.transcode.AudioTrackTranscoder: re-encodes the audio track through an
// AudioEngine made when the codecs start.
using Android.Media;
using Java.Nio;
using com.telvavo.transcoder.engine;
using com.telvavo.transcoder.@internal;
using com.telvavo.transcoder.resample;
using com.telvavo.transcoder.sink;
using com.telvavo.transcoder.source;
using com.telvavo.transcoder.stretch;
using com.telvavo.transcoder.time;
using com.telvavo.transcoder.transcode.@internal;

namespace com.telvavo.transcoder.transcode;

public class AudioTrackTranscoder (DataSource source, DataSink sink, TimeInterpolator interpolator, AudioStretcher stretcher, AudioResampler resampler)
	: BaseTrackTranscoder (source, sink, TrackType.AUDIO)
{
	AudioEngine engine = null!;

	protected override void onCodecsStarted (MediaFormat inputFormat, MediaFormat outputFormat, MediaCodec decoder, MediaCodec encoder)
		=> engine = new AudioEngine (decoder, inputFormat, encoder, outputFormat, interpolator, stretcher, resampler);

	protected override void onDrainDecoder (MediaCodec decoder, int bufferIndex, ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
		=> engine.drainDecoder (bufferIndex, bufferData, presentationTimeUs, endOfStream);

	protected override bool onFeedEncoder (MediaCodec encoder, MediaCodecBuffers encoderBuffers, long timeoutUs)
		=> engine.feedEncoder (encoderBuffers, timeoutUs);
}
