/*
 * Declares the managed interface for a Java track transcoder. setUp takes the desired output
 * MediaFormat, transcode takes the forceInputEos flag and returns a boolean, isFinished reports a
 * boolean, and release takes no arguments. Each member's Register attribute carries its Java name,
 * JNI signature and handler connector.
 */
using System;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Transcode
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/transcode/TrackTranscoder", "", "TelvaVo.TranscoderLib.Transcode.ITrackTranscoderInvoker")]
	public interface ITrackTranscoder : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		bool IsFinished
		{
			[global::Android.Runtime.Register("isFinished", "()Z", "GetIsFinishedHandler:TelvaVo.TranscoderLib.Transcode.ITrackTranscoderInvoker, Dalvilio.Transcoder")]
			get;
		}

		[global::Android.Runtime.Register("release", "()V", "GetReleaseHandler:TelvaVo.TranscoderLib.Transcode.ITrackTranscoderInvoker, Dalvilio.Transcoder")]
		void Release();

		[global::Android.Runtime.Register("setUp", "(Landroid/media/MediaFormat;)V", "GetSetUp_Landroid_media_MediaFormat_Handler:TelvaVo.TranscoderLib.Transcode.ITrackTranscoderInvoker, Dalvilio.Transcoder")]
		void SetUp(MediaFormat desiredOutputFormat);

		[global::Android.Runtime.Register("transcode", "(Z)Z", "GetTranscode_ZHandler:TelvaVo.TranscoderLib.Transcode.ITrackTranscoderInvoker, Dalvilio.Transcoder")]
		bool Transcode(bool forceInputEos);
	}
}
