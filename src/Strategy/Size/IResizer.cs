/*
 * Declares the managed interface for a Java resizer whose only method, getOutputSize, takes an
 * input Size and returns an output Size. The Register attributes bind the interface and the method
 * to their Java names and JNI signatures.
 */
using System;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Strategy.Size
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/strategy/size/Resizer", "", "TelvaVo.TranscoderLib.Strategy.Size.IResizerInvoker")]
	public interface IResizer : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		[global::Android.Runtime.Register("getOutputSize", "(Lcom/telvavo/transcoder/strategy/size/Size;)Lcom/telvavo/transcoder/strategy/size/Size;", "GetGetOutputSize_Lcom_telvavo_transcoder_strategy_size_Size_Handler:TelvaVo.TranscoderLib.Strategy.Size.IResizerInvoker, Dalvilio.Transcoder")]
		Size GetOutputSize(Size inputSize);
	}
}
