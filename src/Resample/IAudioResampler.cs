using System;
using Java.Interop;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Resample
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/resample/AudioResampler", "", "TelvaVo.TranscoderLib.Resample.IAudioResamplerInvoker")]
	public interface IAudioResampler : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		/// <summary>
		/// Interleaved 16-bit samples of the given channel count, from the input rate to the output rate.
		/// </summary>
		[global::Android.Runtime.Register("resample", "(Ljava/nio/ShortBuffer;ILjava/nio/ShortBuffer;II)V", "GetResample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_IIHandler:TelvaVo.TranscoderLib.Resample.IAudioResamplerInvoker, Dalvilio.Transcoder")]
		void Resample(ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels);
	}
}
