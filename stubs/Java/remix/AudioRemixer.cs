// Java side of com.telvavo.transcoder.remix.AudioRemixer and its presets: interleaved 16-bit samples from one
// channel layout to another.
using Java.Nio;

namespace com.telvavo.transcoder.remix;

public interface AudioRemixer
{
	void remix (ShortBuffer inputBuffer, ShortBuffer outputBuffer);

	public static readonly AudioRemixer DOWNMIX = new DownMixAudioRemixer (), UPMIX = new UpMixAudioRemixer (), PASSTHROUGH = new PassThroughAudioRemixer ();
}

/// <summary>Stereo to mono: each sample the mean of its pair.</summary>
public class DownMixAudioRemixer : AudioRemixer
{
	public void remix (ShortBuffer inputBuffer, ShortBuffer outputBuffer)
	{
		while (inputBuffer.Remaining () > 1)
			outputBuffer.Put ((short) ((inputBuffer.Get () + inputBuffer.Get ()) / 2));
	}
}

/// <summary>Mono to stereo: each sample doubled.</summary>
public class UpMixAudioRemixer : AudioRemixer
{
	public void remix (ShortBuffer inputBuffer, ShortBuffer outputBuffer)
	{
		while (inputBuffer.Remaining () > 0) {
			short sample = inputBuffer.Get ();
			outputBuffer.Put (sample).Put (sample);
		}
	}
}

public class PassThroughAudioRemixer : AudioRemixer
{
	public void remix (ShortBuffer inputBuffer, ShortBuffer outputBuffer) => outputBuffer.Put (inputBuffer);
}
