// Java side of com.telvavo.transcoder.transcode.internal.AudioEngine: keeps the decoder's PCM until the encoder
// has room, then stretches it to the length that the interpolated times give, resamples it to the encoder's
// rate, remixes it to the encoder's channel count and queues it at the interpolated time.
using Android.Media;
using Java.Nio;
using com.telvavo.transcoder.engine;
using com.telvavo.transcoder.@internal;
using com.telvavo.transcoder.remix;
using com.telvavo.transcoder.resample;
using com.telvavo.transcoder.stretch;
using com.telvavo.transcoder.time;

namespace com.telvavo.transcoder.transcode.@internal;

public class AudioEngine
{
	readonly MediaCodec decoder, encoder;
	readonly TimeInterpolator interpolator;
	readonly AudioStretcher stretcher;
	readonly AudioResampler resampler;
	readonly AudioRemixer remixer;
	readonly int inputRate, inputChannels, outputRate;
	readonly Queue<(int Index, ShortBuffer Samples, long TimeUs, bool EndOfStream)> pending = new ();

	public AudioEngine (MediaCodec decoder, MediaFormat decoderOutputFormat, MediaCodec encoder, MediaFormat encoderOutputFormat,
		TimeInterpolator timeInterpolator, AudioStretcher audioStretcher, AudioResampler audioResampler)
	{
		(this.decoder, this.encoder, interpolator, stretcher, resampler) = (decoder, encoder, timeInterpolator, audioStretcher, audioResampler);
		inputRate = decoderOutputFormat.GetInteger (MediaFormat.KeySampleRate);
		inputChannels = decoderOutputFormat.GetInteger (MediaFormat.KeyChannelCount);
		outputRate = encoderOutputFormat.GetInteger (MediaFormat.KeySampleRate);
		int outputChannels = encoderOutputFormat.GetInteger (MediaFormat.KeyChannelCount);
		remixer = inputChannels > outputChannels ? AudioRemixer.DOWNMIX : inputChannels < outputChannels ? AudioRemixer.UPMIX : AudioRemixer.PASSTHROUGH;
	}

	public void drainDecoder (int bufferIndex, ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
		=> pending.Enqueue ((bufferIndex, bufferData.AsShortBuffer (), presentationTimeUs, endOfStream));

	/// <summary>Queues the oldest decoded buffer into the encoder; false when there is none or no room.</summary>
	public bool feedEncoder (MediaCodecBuffers encoderBuffers, long timeoutUs)
	{
		if (pending.Count == 0)
			return false;
		int index = encoder.DequeueInputBuffer (timeoutUs);
		if (index < 0)
			return false;
		var (decoderIndex, input, timeUs, endOfStream) = pending.Dequeue ();
		if (endOfStream)
			encoder.QueueInputBuffer (index, 0, 0, 0, MediaCodecBufferFlags.EndOfStream);
		else
			queue (input, timeUs, encoderBuffers, index);
		decoder.ReleaseOutputBuffer (decoderIndex, false);
		return true;
	}

	void queue (ShortBuffer input, long timeUs, MediaCodecBuffers encoderBuffers, int index)
	{
		long durationUs = input.Remaining () / inputChannels * 1_000_000L / inputRate;
		long outputTimeUs = interpolator.interpolate (TrackType.AUDIO, timeUs);
		long stretchedUs = interpolator.interpolate (TrackType.AUDIO, timeUs + durationUs) - outputTimeUs;
		int stretchedFrames = (int) Math.Round (stretchedUs * inputRate / 1e6);
		var stretched = ShortBuffer.Allocate (stretchedFrames * inputChannels);
		stretcher.stretch (input, stretched, inputChannels);
		stretched.Flip ();
		var resampled = ShortBuffer.Allocate (((int) ((long) stretchedFrames * outputRate / inputRate) + 1) * inputChannels);
		resampler.resample (stretched, inputRate, resampled, outputRate, inputChannels);
		resampled.Flip ();
		var output = encoderBuffers.getInputBuffer (index).AsShortBuffer ();
		remixer.remix (resampled, output);
		encoder.QueueInputBuffer (index, 0, 2 * output.Position (), outputTimeUs, MediaCodecBufferFlags.None);
	}
}
