/*
 * Declares the managed interface for a Java validator whose validate method takes a video
 * TrackStatus and an audio TrackStatus and returns a boolean. The Register attribute links it to
 * the Java method by name and JNI signature.
 */
using System;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Validator
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/validator/Validator", "", "TelvaVo.TranscoderLib.Validator.IValidatorInvoker")]
	public interface IValidator : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		[global::Android.Runtime.Register("validate", "(Lcom/telvavo/transcoder/engine/TrackStatus;Lcom/telvavo/transcoder/engine/TrackStatus;)Z", "GetValidate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_Handler:TelvaVo.TranscoderLib.Validator.IValidatorInvoker, Dalvilio.Transcoder")]
		bool Validate(TrackStatus videoStatus, TrackStatus audioStatus);
	}
}
