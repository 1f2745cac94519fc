// Java side of com.telvavo.transcoder.transcode.BaseTrackTranscoder: the codec loop of a re-encoded track. Its
// hooks run the subclass's code: a Java-side subclass's overrides, or a caller's C# overrides through the
// binding's connectors.
using Android.Media;
using Android.Runtime;
using Java.Nio;
using com.telvavo.transcoder.engine;
using com.telvavo.transcoder.@internal;
using com.telvavo.transcoder.sink;
using com.telvavo.transcoder.source;

namespace com.telvavo.transcoder.transcode;

/// <summary>Abstract in Java; a class here, so that a caller's C# subclass has a Java object to stand on.</summary>
public class BaseTrackTranscoder (DataSource source, DataSink sink, TrackType type) : TrackTranscoder
{
	readonly DataSource.Chunk chunk = new ();
	readonly MediaCodec.BufferInfo encoderInfo = new (), decoderInfo = new ();
	protected MediaCodec decoder = null!, encoder = null!;
	MediaCodecBuffers encoderBuffers = null!;
	bool inputEnded, finished;

	/// <summary>The encoder for the desired format, the decoder for the track's own.</summary>
	public void setUp (MediaFormat desiredOutputFormat)
	{
		var inputFormat = source.getTrackFormat (type);
		encoder = MediaCodec.CreateEncoderByType (desiredOutputFormat.GetString (MediaFormat.KeyMime)!);
		Hook ("onConfigureEncoder", () => onConfigureEncoder (desiredOutputFormat, encoder), desiredOutputFormat, encoder);
		Hook ("onStartEncoder", () => onStartEncoder (desiredOutputFormat, encoder), desiredOutputFormat, encoder);
		decoder = MediaCodec.CreateDecoderByType (inputFormat.GetString (MediaFormat.KeyMime)!);
		Hook ("onConfigureDecoder", () => onConfigureDecoder (inputFormat, decoder), inputFormat, decoder);
		Hook ("onStartDecoder", () => onStartDecoder (inputFormat, decoder), inputFormat, decoder);
		encoderBuffers = new MediaCodecBuffers (encoder);
		Hook ("onCodecsStarted", () => onCodecsStarted (inputFormat, desiredOutputFormat, decoder, encoder), inputFormat, desiredOutputFormat, decoder, encoder);
	}

	/// <summary>One step: drain the encoder, drain the decoder, feed the encoder, feed the decoder.</summary>
	public bool transcode (bool forceInputEos)
	{
		if (finished)
			return false;
		return drainEncoder () | drainDecoder () | feedEncoder () | feedDecoder (forceInputEos);
	}

	bool drainEncoder ()
	{
		int index = encoder.DequeueOutputBuffer (encoderInfo, 0);
		if (index == MediaCodec.InfoOutputFormatChanged)
			Hook ("onEncoderOutputFormatChanged", () => onEncoderOutputFormatChanged (encoder, encoder.OutputFormat), encoder, encoder.OutputFormat);
		if (index < 0)
			return index == MediaCodec.InfoOutputFormatChanged;
		sink.writeTrack (type, encoderBuffers.getOutputBuffer (index), encoderInfo);
		encoder.ReleaseOutputBuffer (index, false);
		finished = encoderInfo.Flags.HasFlag (MediaCodecBufferFlags.EndOfStream);
		return true;
	}

	bool drainDecoder ()
	{
		int index = decoder.DequeueOutputBuffer (decoderInfo, 0);
		if (index == MediaCodec.InfoOutputFormatChanged)
			Hook ("onDecoderOutputFormatChanged", () => onDecoderOutputFormatChanged (decoder, decoder.OutputFormat), decoder, decoder.OutputFormat);
		if (index < 0)
			return index == MediaCodec.InfoOutputFormatChanged;
		var data = decoder.GetOutputBuffer (index);
		long timeUs = decoderInfo.PresentationTimeUs;
		bool endOfStream = decoderInfo.Flags.HasFlag (MediaCodecBufferFlags.EndOfStream);
		Hook ("onDrainDecoder", () => onDrainDecoder (decoder, index, data, timeUs, endOfStream), decoder, index, data, timeUs, endOfStream);
		return true;
	}

	bool feedEncoder ()
		=> JavaVm.CallOverride (this, "onFeedEncoder", [encoder, encoderBuffers, 0L], out var fed) ? (bool) fed! : onFeedEncoder (encoder, encoderBuffers, 0);

	/// <summary>One sample of the track from the source, or the end of stream when it is drained or forced.</summary>
	bool feedDecoder (bool forceInputEos)
	{
		bool endOfStream = forceInputEos || source.isDrained ();
		if (inputEnded || !endOfStream && !source.canReadTrack (type))
			return false;
		int index = decoder.DequeueInputBuffer (0);
		if (index < 0)
			return false;
		if (endOfStream) {
			decoder.QueueInputBuffer (index, 0, 0, 0, MediaCodecBufferFlags.EndOfStream);
			inputEnded = true;
			return true;
		}
		chunk.buffer = decoder.GetInputBuffer (index);
		source.readTrack (chunk);
		decoder.QueueInputBuffer (index, 0, chunk.buffer.Position (), chunk.timeUs, chunk.keyframe ? MediaCodecBufferFlags.KeyFrame : MediaCodecBufferFlags.None);
		return true;
	}

	/// <summary>Finished when the encoder's end of stream has reached the sink.</summary>
	public bool isFinished () => finished;

	public virtual void release ()
	{
		decoder?.Release ();
		encoder?.Release ();
	}

	protected virtual void onConfigureEncoder (MediaFormat format, MediaCodec encoder) => encoder.Configure (format, null, null, MediaCodec.ConfigureFlagEncode);

	protected virtual void onStartEncoder (MediaFormat format, MediaCodec encoder) => encoder.Start ();

	protected virtual void onConfigureDecoder (MediaFormat format, MediaCodec decoder) => decoder.Configure (format, null, null, 0);

	protected virtual void onStartDecoder (MediaFormat format, MediaCodec decoder) => decoder.Start ();

	protected virtual void onCodecsStarted (MediaFormat inputFormat, MediaFormat outputFormat, MediaCodec decoder, MediaCodec encoder) { }

	protected virtual void onEncoderOutputFormatChanged (MediaCodec encoder, MediaFormat format) => sink.setTrackFormat (type, format);

	protected virtual void onDecoderOutputFormatChanged (MediaCodec decoder, MediaFormat format) { }

	/// <summary>Abstract in Java: every subclass gives it.</summary>
	protected virtual void onDrainDecoder (MediaCodec decoder, int bufferIndex, ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
		=> throw new InvalidOperationException ("onDrainDecoder is abstract.");

	/// <summary>Abstract in Java: every subclass gives it.</summary>
	protected virtual bool onFeedEncoder (MediaCodec encoder, MediaCodecBuffers encoderBuffers, long timeoutUs)
		=> throw new InvalidOperationException ("onFeedEncoder is abstract.");

	/// <summary>Runs a hook: through its connector when a caller's subclass overrides it, else here.</summary>
	void Hook (string name, Action java, params object?[] args)
	{
		if (!JavaVm.CallOverride (this, name, args, out _))
			java ();
	}
}
