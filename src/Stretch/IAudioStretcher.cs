using System;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Stretch
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/stretch/AudioStretcher", "", "TelvaVo.TranscoderLib.Stretch.IAudioStretcherInvoker")]
	public interface IAudioStretcher : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		/// <summary>
		/// ShortBuffer binds java.nio.ShortBuffer, so samples are 16-bit values. The channel count
		/// is passed as a plain Java int.
		/// </summary>
		[global::Android.Runtime.Register("stretch", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;I)V", "GetStretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_IHandler:TelvaVo.TranscoderLib.Stretch.IAudioStretcherInvoker, Dalvilio.Transcoder")]
		void Stretch(ShortBuffer input, ShortBuffer output, int channels);
	}
}
