// Java side of com.telvavo.transcoder.resample: interleaved 16-bit samples from one rate to another, and the
// presets, each of which refuses the direction it is not for.
using Java.Nio;

namespace com.telvavo.transcoder.resample;

public interface AudioResampler
{
	void resample (ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels);

	public static readonly AudioResampler DOWNSAMPLE = new DownsampleAudioResampler (), PASSTHROUGH = new PassThroughAudioResampler (), UPSAMPLE = new UpsampleAudioResampler ();

	/// <summary>Nearest neighbour: output frame f is input frame f x inputRate / outputRate. The input is consumed.</summary>
	internal static void Resample (ShortBuffer input, int inputRate, ShortBuffer output, int outputRate, int channels)
	{
		int start = input.Position (), inputFrames = input.Remaining () / channels;
		long outputFrames = (long) inputFrames * outputRate / inputRate;
		for (long frame = 0; frame < outputFrames; frame++)
			for (int channel = 0; channel < channels; channel++)
				output.Put (input.Get (start + (int) (frame * inputRate / outputRate) * channels + channel));
		input.Position (input.Limit ());
	}
}

public class DownsampleAudioResampler : AudioResampler
{
	public void resample (ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels)
	{
		if (inputSampleRate < outputSampleRate)
			throw new ArgumentException ($"Downsampling cannot raise the rate from {inputSampleRate} to {outputSampleRate}.");
		AudioResampler.Resample (inputBuffer, inputSampleRate, outputBuffer, outputSampleRate, channels);
	}
}

public class UpsampleAudioResampler : AudioResampler
{
	public void resample (ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels)
	{
		if (inputSampleRate > outputSampleRate)
			throw new ArgumentException ($"Upsampling cannot lower the rate from {inputSampleRate} to {outputSampleRate}.");
		AudioResampler.Resample (inputBuffer, inputSampleRate, outputBuffer, outputSampleRate, channels);
	}
}

public class PassThroughAudioResampler : AudioResampler
{
	public void resample (ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels)
	{
		if (inputSampleRate != outputSampleRate)
			throw new ArgumentException ($"Passing through cannot change the rate from {inputSampleRate} to {outputSampleRate}.");
		outputBuffer.Put (inputBuffer);
	}
}
