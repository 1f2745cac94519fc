using System;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Time
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/time/TimeInterpolator", "", "TelvaVo.TranscoderLib.Time.ITimeInterpolatorInvoker")]
	public interface ITimeInterpolator : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		/// <summary>
		/// The track type is passed with each call, so one instance can map video and audio times
		/// differently.
		/// </summary>
		[global::Android.Runtime.Register("interpolate", "(Lcom/telvavo/transcoder/engine/TrackType;J)J", "GetInterpolate_Lcom_telvavo_transcoder_engine_TrackType_JHandler:TelvaVo.TranscoderLib.Time.ITimeInterpolatorInvoker, Dalvilio.Transcoder")]
		long Interpolate(TrackType type, long time);
	}
}
