/*
 * Declares the managed interface for a Java strategy with one method, createOutputFormat. The
 * method receives a java.util.List of input MediaFormat objects and an output MediaFormat, and
 * returns a TrackStatus. The Register attribute links it to the Java name and JNI signature.
 */
using System;
using System.Collections.Generic;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Strategy
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/strategy/TrackStrategy", "", "TelvaVo.TranscoderLib.Strategy.ITrackStrategyInvoker")]
	public interface ITrackStrategy : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		[global::Android.Runtime.Register("createOutputFormat", "(Ljava/util/List;Landroid/media/MediaFormat;)Lcom/telvavo/transcoder/engine/TrackStatus;", "GetCreateOutputFormat_Ljava_util_List_Landroid_media_MediaFormat_Handler:TelvaVo.TranscoderLib.Strategy.ITrackStrategyInvoker, Dalvilio.Transcoder")]
		TrackStatus CreateOutputFormat(IList<MediaFormat> inputFormats, MediaFormat outputFormat);
	}
}
